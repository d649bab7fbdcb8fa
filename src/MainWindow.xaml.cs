using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;


using Sticky_Notes.Properties;
using Sticky_Notes.Windows;

namespace Sticky_Notes
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        //الخلفيات الملونة لملاحظة
        private string[] Backgrounds = new string[] { "#fef4ac", "#f0f0f0", "#b1f5aa", "#ff9a96", "#aae5f5", "#ffb1d6", "#ffb785", "#e0c7f1", "#9a97fe", "#fbf480" };

        //أسماء الألوان المقابلة للارقام لاستخدامها في ملف ResourceDictionary 
        private string[] ColorsNames = new string[] { "yellow", "whiteGray", "green", "red", "blue", "pink", "orange", "purple", "darkblue", "2yellow" };


        /// <summary>
        /// Holds the entities tracked by the context, so removing or editing these items can be
        /// written with SaveChanges directly.
        /// </summary>
        ObservableCollection<TableSticky_Note> listStickyNotes;

        //محددات العرض , يحتوي المتغير على قيمة حالية وهي القيمة التي سيتم عرضها في حال تم حفظ الملاحظة
        //يتم الآن تحديدها برقم
        private static int MOD_INKCANVAS = 1; 
        private static int MOD_TEXT = 0;

        private static ListView listView;

        private DatabaseEntities entities;


        private string word = "";

        public MainWindow()
        {
            //يتم توليد الملف برمجيا من خلال هذه الدالة
            InitializeComponent();

            // Closing the main window goes through the same counter as the note windows.
            this.Closed += AnyWindow_Closed;

            listView = Sticky_Notes_List_View;

            //متغير يمثل أداة عرض هذه القائمة على الواجهة
            listStickyNotes = new ObservableCollection<TableSticky_Note>();

            //ربط الأداة مع المصدر
            listView.ItemsSource = listStickyNotes;

            // This is the default view of the bound collection. The search filter set on it stays
            // in place across loadData's Clear and re-add.
            view = (CollectionView)CollectionViewSource.GetDefaultView(listView.ItemsSource);


            //التعامل مع الجداول الخاصة بالقاعدة
            entities = new DatabaseEntities();


            //loading data to the listview
            loadData();
        }


        /// <summary>
        /// Rebuilds the list from the database with pinned notes first; the order within each group
        /// is left to the database. Call it after every SaveChanges so the list and Empty_Layout
        /// match the table.
        /// </summary>
        private void loadData()
        {
            //call this method as necessary to reload the data

            //remove all items that exist in this listView before loading data
            listStickyNotes.Clear();

            //جلب البيانات من قاعدة البيانات وترتيبها بحيث تظهر الملاحظات المثبتة أولاً
            var notes = entities.TableSticky_Note.OrderByDescending(x => x.isPinned);
            // Each enumeration queries the database again, and rows already tracked by entities
            // come back as the same instances.
            foreach (TableSticky_Note note in notes)
            {
                listStickyNotes.Add(note);
            }

            //نظهر مربع فارغ في حال كانت لا توجد أي بيانات
            if (listStickyNotes.Count < 1)
                Empty_Layout.Visibility = Visibility.Visible;
            else
                Empty_Layout.Visibility = Visibility.Hidden;

        }


        //دالة حنثية تستدعى في حال تم إجراء سحب على الشاشة
        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
                DragMove();
        }

        //دالة حنثية تستدعى في حال تم الضغط على زر الإغلاق
        private void CloseBtnClick(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }

        //دالة حنثية تستدعى في حال تم الضغط على زر التصغير
        private void MinimizeBtnClick(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }



        //دالة حنثية تستدعى في حال تم تغيير التحديد
        private void ListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //بحسب المحدد إما أن نظهر زري النسخ والحذف أو لا نظهرهما
            if (listView.SelectedIndex > -1)
            {
                Btn_remove.Visibility = Visibility.Visible;
                Btn_copy.Visibility = Visibility.Visible;
            }
            else
            {
                Btn_remove.Visibility = Visibility.Hidden;
                Btn_copy.Visibility = Visibility.Hidden;
            }
        }

        //دالة حنثية تستدعى في حال تم النقر على زر التثبيت لملاحظة ما
        private void ListVwItem_ChkBoxPin_Checked(object sender, RoutedEventArgs e)
        {
            
            CheckBox chk = sender as CheckBox;
            // The CheckBox's DataContext is the note bound to that row, which is the tracked
            // entity itself.
            TableSticky_Note note = (chk.DataContext as TableSticky_Note);
            //إستدعاء الملاحظة من قاعدة البيانات
            var row = entities.TableSticky_Note.Single(x => x.Id == note.Id);
            if (row != null)
            {
                // The click has already toggled the box, which shows isPinned, so the box's
                // current state is written rather than toggled.
                row.isPinned = (bool)chk.IsChecked;
                entities.SaveChanges();
            }

            // Reloading re-sorts the list, so a newly pinned note moves to the top.
            loadData();
        }

        //دالة حنثية تستدعى في حال تم النقر على زر الإضافة
        private void Btn_add_click(object sender, RoutedEventArgs e)
        {
            //يتم فتح واجهة إضافة ملاحظة جديدة
            Window_Create_New w = new Window_Create_New();
            // Only a true result, which Btn_Save sets, adds the note. Cancel or close returns
            // false.
            if (w.ShowDialog() == true)
            {
                //إضافة الملاحظة إلى قاعدة البيانات
                TableSticky_Note newNote = w.getNewNote;

                entities.TableSticky_Note.Add(newNote);
                entities.SaveChanges();


                loadData();
            }
        }


        //دالة حنثية تستدعى في حال تم النقر على زر المجموعات
        private void Btn_groups_click(object sender, RoutedEventArgs e)
        {
        }

        //دالة حنثية تستدعى في حال تم النقر على زر النسخ
        //هذا الزر يستطيع النسخ في حال كانت الملاحظة نصية فقط
        private void Btn_copy_click(object sender, RoutedEventArgs e)
        {

            //الحصول على الملاحظة المحددة
            TableSticky_Note selectedNote = (TableSticky_Note)listView.SelectedItem;

            //النسخ في حال كانت الملاحظة نصية فقط
            if (selectedNote.mod == MOD_TEXT)
                Clipboard.SetText(selectedNote.content);
        }

        //دالة حنثية تستدعى في حال تم النقر على زر الحذف
        private void Btn_remove_click(object sender, RoutedEventArgs e)
        {
            //إذ كان هناك تحديد على الملاحظات في ListView
            if (listView.SelectedIndex > -1)
            {
                //الحصول على الملاحظة المحددة
                TableSticky_Note selectedNote = (TableSticky_Note)listView.SelectedItem;
                // Clearing the selection first hides the copy and remove buttons before the item
                // leaves the list.
                listView.SelectedIndex = -1;



                //حذفها من قاعدة البيانات
                entities.TableSticky_Note.Remove(selectedNote);
                entities.SaveChanges();
                loadData();
            }
        }


        //دالة حنثية تستدعى في حال تم النفر على زر الإعدادات
        private void Btn_settings_click(object sender, RoutedEventArgs e) {
            //إظهار واجهة الإعدادات
            Windows.Window_Settings w = new Windows.Window_Settings();
            if (w.ShowDialog() == true)
            {
                loadData();
            }
        }



        CollectionView view;
        private void TextBox_Search_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Refresh below re-runs UserFilter over every note with the new word.
            view.Filter = UserFilter;
            // Filter
            word = TextBox_Search.Text;
            CollectionViewSource.GetDefaultView(listView.ItemsSource).Refresh();
        }
        /// <summary>
        /// An empty search shows all notes. Otherwise only text notes whose content contains the
        /// word pass, ignoring case; for example, "milk" matches "Buy MILK". Drawings never match a
        /// non-empty search.
        /// </summary>
        private bool UserFilter(object obj)
        {
            TableSticky_Note stickyNote = obj as TableSticky_Note;
            System.Console.WriteLine("UserFilter method call");
            if (string.IsNullOrEmpty(word))
                return true;
            else if (stickyNote.mod == MOD_TEXT) {
                return (stickyNote.content.IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0);
            }
            else
                return false;

        }




        //دالة حنثية تستدعى في حال تم النقر المزدوج على لائحة الملاحظات
        private void Sticky_Notes_List_View_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            //الحصول على الملاحظة
            // Double-clicking empty space leaves no selection, so the index is -1.
            if (listView.SelectedIndex < 0)
                return;
            TableSticky_Note noteToView = (TableSticky_Note)listView.SelectedItem;


            //إمكانية فتح عدة ملاحظات في نفس الوقت
            Thread thread = new Thread(() =>
            {

                // Each note window gets its own thread and dispatcher, so several notes stay open
                // and responsive independently of the main window.
                Windows.Window_ShowView windowShowView = new Windows.Window_ShowView(noteToView);

                //let MainWindow know that contains many windows
                Interlocked.Increment(ref App.OpenWindowsCount);
                // AnyWindow_Closed runs on this note's own thread when the window closes.
                windowShowView.Closed += this.AnyWindow_Closed; //بحاجة ليعر النافذة الرئيسية أن عدد الملاحظات المفتوحة قد قل
                // Once the window is closed its dispatcher stops, so this thread ends.
                windowShowView.Closed += (s, args) => windowShowView.Dispatcher.BeginInvokeShutdown(System.Windows.Threading.DispatcherPriority.Background);
                // Dispatcher.Run below blocks this thread and pumps messages until its dispatcher
                // shuts down, which keeps the window alive.
                windowShowView.Show();

                // Start the dispatcher 
                System.Windows.Threading.Dispatcher.Run();

            });

            
            // WPF windows need an STA thread; without this, creating the window on the new thread
            // throws.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();


        }

        /// <summary>
        /// Decrements the open-window count, and at zero ends the whole process, including any note
        /// window threads still running.
        /// </summary>
        public void AnyWindow_Closed(object sender, EventArgs e)
        {
            // called when window closed; the windows close on their own threads, so the count
            // changes atomically
            if (Interlocked.Decrement(ref App.OpenWindowsCount) == 0)
            {
                Environment.Exit(System.Environment.ExitCode);
            }


        }


    }
}
