// Stand-in for the Notification.Wpf package, which the package registry here does not serve.
// Written from its two callers (App.OnStartup and Window_Settings.Btn_DeleteAll_Click): only
// what they use is here.
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace Notification.Wpf
{
    public enum NotificationType
    {
        Notification
    }

    public class NotificationManager
    {
        /// <summary>
        /// Puts up a small topmost toast at the bottom right of the work area that closes itself
        /// after a few seconds. It runs on its own background thread, so it returns at once, is
        /// not one of the application's windows and never keeps the program running.
        /// </summary>
        public void Show(string title, string message, NotificationType type = NotificationType.Notification)
        {
            Thread thread = new Thread(() =>
            {
                StackPanel panel = new StackPanel { Margin = new Thickness(12) };
                panel.Children.Add(new TextBlock { Text = title, FontWeight = FontWeights.Bold, Foreground = Brushes.White });
                panel.Children.Add(new TextBlock { Text = message, TextWrapping = TextWrapping.Wrap, Foreground = Brushes.White });

                Window toast = new Window
                {
                    Content = panel,
                    Width = 300,
                    SizeToContent = SizeToContent.Height,
                    WindowStyle = WindowStyle.None,
                    ResizeMode = ResizeMode.NoResize,
                    Background = new SolidColorBrush(Color.FromRgb(0x2d, 0x2d, 0x2d)),
                    Topmost = true,
                    ShowInTaskbar = false,
                    ShowActivated = false,
                    Left = SystemParameters.WorkArea.Right - 310
                };
                toast.Loaded += (s, e) => toast.Top = SystemParameters.WorkArea.Bottom - toast.ActualHeight - 10;
                toast.Closed += (s, e) => toast.Dispatcher.BeginInvokeShutdown(DispatcherPriority.Background);

                DispatcherTimer timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(4) };
                timer.Tick += (s, e) =>
                {
                    timer.Stop();
                    toast.Close();
                };

                toast.Show();
                timer.Start();
                Dispatcher.Run();
            });

            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }
    }
}
