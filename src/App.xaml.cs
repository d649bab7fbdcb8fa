using System.Windows;

namespace Sticky_Notes
{
    /// <summary>
    /// Starting point for the entire application
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        // A field, so the window threads can change it with Interlocked.
        public static int OpenWindowsCount;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            // Counts the main window. AnyWindow_Closed in MainWindow decrements this and calls
            // Environment.Exit when it reaches zero.
            OpenWindowsCount = 1; //significant at least one windows is open while the program is running

            Notification.Wpf.NotificationManager n = new Notification.Wpf.NotificationManager();
            n.Show("Notification", "Welcome to Sticky Notes :)\nauthor: Sam Carter", Notification.Wpf.NotificationType.Notification);
        }
    }
}
