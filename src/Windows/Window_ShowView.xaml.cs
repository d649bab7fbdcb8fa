using System.Windows;
using System.Windows.Input;

namespace Sticky_Notes.Windows
{
    /// <summary>
    /// Interaction logic for Window_ShowView.xaml
    /// Shows one note only; it reads the note and never writes it back.
    /// </summary>
    public partial class Window_ShowView : Window
    {
        private static int MOD_INKCANVAS = 1;

        public Window_ShowView(TableSticky_Note note)
        {
            InitializeComponent();

            //ربط الواجهة مع الملاحظة المعروضة
            DataContext = note;

            //الملاحظة المرسومة تعرض كصورة بدل النص
            if (note.mod == MOD_INKCANVAS)
            {
                W_ShowView_Content.Visibility = Visibility.Collapsed;
                W_ShowView_Ink.Visibility = Visibility.Visible;
            }
        }

        //دالة حنثية تستدعى في حال تم الضغط على زر الإغلاق
        private void CloseBtnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        //للسحب
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
                DragMove();
        }
    }
}
