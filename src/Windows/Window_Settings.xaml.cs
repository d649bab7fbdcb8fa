using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Sticky_Notes.Windows
{
    /// <summary>
    /// Interaction logic for Window_Settings.xaml
    /// </summary>
    public partial class Window_Settings : Window
    {
        public Window_Settings()
        {
            InitializeComponent();
        }

        //عند الضغط على زر الفلتر الأول
        private void Radio_None_Checked(object sender, RoutedEventArgs e)
        {
            //إظهار المربع الأول وإخفاء البقية
            W_Settings_Box1.Visibility = Visibility.Visible;
            // This handler also runs inside InitializeComponent because the XAML checks None. It
            // works because the boxes are declared above the radio buttons and are already
            // assigned.
            W_Settings_Box2.Visibility = Visibility.Collapsed;
            W_Settings_Box3.Visibility = Visibility.Collapsed;
        }

        //عند الضغط على زر الفلتر الثاني
        private void Radio_Filter1_Checked(object sender, RoutedEventArgs e)
        {
            //إظهار المربع الثاني وإخفاء البقية
            W_Settings_Box1.Visibility = Visibility.Collapsed;
            W_Settings_Box2.Visibility = Visibility.Visible;
            W_Settings_Box3.Visibility = Visibility.Collapsed;
        }


        //عند الضغط على زر الفلتر الثالث
        private void Radio_Filter2_Checked(object sender, RoutedEventArgs e)
        {
            //إظهار المربع الثالث وإخفاء البقية
            W_Settings_Box1.Visibility = Visibility.Collapsed;
            W_Settings_Box2.Visibility = Visibility.Collapsed;
            W_Settings_Box3.Visibility = Visibility.Visible;
        }



        //عند حذف البيانات من قاعدة البيانات 
        private void Btn_DeleteAll_Click(object sender, RoutedEventArgs e)
        {
            // This context is separate from MainWindow's, so MainWindow sees the deletions only
            // when loadData runs again.
            DatabaseEntities database = new DatabaseEntities();
            foreach (TableSticky_Note element in database.TableSticky_Note)
            {
                database.TableSticky_Note.Remove(element);
            }
            // A single SaveChanges sends all the deletes, and on an empty table it sends none.
            database.SaveChanges();
            database.Dispose();
            Notification.Wpf.NotificationManager n = new Notification.Wpf.NotificationManager();
            n.Show("Notification", "All Notes has been deleted");
            // True makes MainWindow reload its list; closing the window any other way skips the
            // reload.
            this.DialogResult = true;
        }
    }
}
