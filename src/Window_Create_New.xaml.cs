using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;

namespace Sticky_Notes
{
    /// <summary>
    /// Interaction logic for Window_Create_New.xaml
    /// </summary>
    public partial class Window_Create_New : Window
    {

        private ListView coloursListView;

        //الخلفيات الملونة لملاحظة
        private string[] Backgrounds = new string[] { "#fef4ac", "#f0f0f0", "#b1f5aa", "#ff9a96", "#aae5f5", "#ffb1d6", "#ffb785", "#e0c7f1", "#9a97fe", "#fbf480" };

        //أسماء الألوان المقابلة للارقام لاستخدامها في ملف ResourceDictionary 
        private string[] ColorsNames = new string[] { "yellow", "whiteGray", "green", "red", "blue", "pink", "orange", "purple", "darkblue", "2yellow" };


        //ملاحظة سيتم إضافتها في حال تم الضغط على زر الحفظ
        private TableSticky_Note mainNote = new TableSticky_Note();


        //محددات العرض , يحتوي المتغير على قيمة حالية وهي القيمة التي سيتم عرضها في حال تم حفظ الملاحظة
        //يتم الآن تحديدها برقم
        private static int MOD_INKCANVAS = 1;
        private static int MOD_TEXT = 0;
        /// <summary>
        /// Starts in text mode to match the Text radio button, which the XAML checks by default.
        /// </summary>
        private int MOD = MOD_TEXT;



        public Window_Create_New()
        {
            //يتم توليد الملف برمجيا من خلال هذه الدالة
            InitializeComponent();

            // Must be set before the ItemsSource and SelectedIndex assignments below, because
            // setting the index fires ListView_ColourSelected, which reads this field.
            coloursListView = W_create_new_Colours_ListView;

            //نص عنصر التاريخ بالوقت الحالي
            DateTime dateTime = DateTime.Now;
            // The "d" format shows only the current culture's short date, while mainNote keeps the
            // full time.
            W_create_new_Date_TextBlock.Text = dateTime.ToString("d");

            mainNote.date = dateTime;  // DateTime now

            //الخلفيات الملونة عبارة عن مصفوفة من رموز نصية لألوان, 
            coloursListView.ItemsSource = Backgrounds;

            //إختيار خلفية عشوائية عند بداية التشغيل
            coloursListView.SelectedIndex = new Random().Next(Backgrounds.Length);
        }

        //دالة حنثية تستدعى في حال تم تغيير الخلفية من خلال تغيير التحديد في قائمة الخلفيات
        private void ListView_ColourSelected(object sender, SelectionChangedEventArgs e)
        {
            //في حال إختار المستخدم خلفية معينة سيتم تغيير خلفية واجهة الشرح إلى ذلك اللون
            if (coloursListView.SelectedIndex > -1)
                W_create_new_Color_Layout.Background = (System.Windows.Media.Brush)new BrushConverter().ConvertFrom(Backgrounds[coloursListView.SelectedIndex]); //convert sting hexadec to brush
        }


        //دالة حنثية تستدعى في حال تم الضغط على زر الخروج من الواجهة
        private void CloseBtnClick(object sender, RoutedEventArgs e)
        {
            // Closing without setting DialogResult makes ShowDialog return false, so MainWindow
            // discards the note.
            Close();
        }

        //للسحب
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
                DragMove();
        }


        //دالة حنثية تستدعى في حال تم الضغط على زر الحفظ
        private void Btn_Save(object sender, RoutedEventArgs e)
        {
            
            mainNote.mod = MOD;
            // The selected item is one of the Backgrounds hex strings, stored as-is and later
            // bound as the row's Background in MainWindow.
            mainNote.background = coloursListView.SelectedItem.ToString();
            // Only the field for the active mode is filled; the other one stays null on the new
            // note.
            if (MOD == MOD_TEXT)
                mainNote.content = W_create_new_TextBox_content.Text;



            if (MOD == MOD_INKCANVAS)
            {


                // ActualWidth and ActualHeight are in device-independent units, so at 96 DPI a 330
                // by 300 canvas gives a 330 by 300 pixel image. Fractions are truncated.
                RenderTargetBitmap rtb = new RenderTargetBitmap((int)W_create_new_InkCanvas.ActualWidth,
                    (int)W_create_new_InkCanvas.ActualHeight, 96d, 96d, PixelFormats.Default);

                rtb.Render(W_create_new_InkCanvas);



                BmpBitmapEncoder encoder = new BmpBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(rtb));
                rtb.Render(W_create_new_InkCanvas);
                MemoryStream memories = new MemoryStream();
                encoder.Save(memories);




                Bitmap bitmap = new Bitmap(memories);
                // Nothing reads the BMP copy, so its GDI+ handle and stream are released at once.
                bitmap.Dispose();
                memories.Dispose();



                // Stored as PNG bytes, which the Image binding in MainWindow's list decodes back
                // into a picture.
                mainNote.ink_canvas = BitmapSourceToByteArray(rtb);


            }



            // Setting DialogResult closes the dialog and makes ShowDialog return true, which is
            // what tells MainWindow to save getNewNote.
            this.DialogResult = true;
        }

        //دالة حنثية تستدعى في حال تم الضغط على زر الإلغاء
        private void Btn_Cancel(object sender, RoutedEventArgs e)
        {
            Close();
        }

        //النضام الأساسي الذي سيتم استخدامه في حال تم حفظ الملاحظة لإدراجها في قاعدة البيانات
        public TableSticky_Note getNewNote
        {
            // Returns the same instance every time, and it is only complete after Btn_Save has
            // run.
            get { return mainNote; }
        }

        /// <summary>
        /// Only visibility changes, so strokes or typed text in the hidden control are kept, but
        /// Btn_Save stores just the active one.
        /// </summary>
        private void Btn_InkCanvasMod(object sender, RoutedEventArgs e)
        {
            MOD = MOD_INKCANVAS;
            W_create_new_TextBox_content.Visibility = Visibility.Hidden;
            W_create_new_InkCanvas.Visibility = Visibility.Visible;
        }
        private void Btn_TextMod(object sender, RoutedEventArgs e)
        {
            MOD = MOD_TEXT;
            W_create_new_TextBox_content.Visibility = Visibility.Visible;
            W_create_new_InkCanvas.Visibility = Visibility.Hidden;
        }

        private void CanvasMenu_Item_clear(object sender, RoutedEventArgs e)
        {
            W_create_new_InkCanvas.Strokes.Clear();
        }
        private void CanvasMenu_Item_cancel(object sender, RoutedEventArgs e) {
            Close();
        }


        /// <summary>
        /// Encodes one frame of the given bitmap as PNG and returns the whole stream as a byte
        /// array.
        /// </summary>
        private byte[] BitmapSourceToByteArray(BitmapSource image)
        {
            using (var stream = new MemoryStream())
            {
                PngBitmapEncoder encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(image));
                encoder.Save(stream);
                return stream.ToArray();
            }
        }

    }
}
