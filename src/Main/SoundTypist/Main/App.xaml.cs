using System;
using System.Threading;
using System.Windows;
using System.Windows.Interop;

namespace WPFTypist
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        public static string startDir;
        public static Mutex mutex;

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // The program's own folder: at login Windows starts us elsewhere
            startDir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');

            // Keep to one copy: a second one asks the first to show its window, and leaves
            bool createdNew;
            mutex = new Mutex(true, "SoundTypist", out createdNew);
            if (!createdNew)
            {
                NativeMethods.PostMessage((IntPtr) NativeMethods.HWND_BROADCAST, NativeMethods.WM_SHOWME, IntPtr.Zero, IntPtr.Zero);
                Shutdown();
                return;
            }

            MainWindow window = new MainWindow();

            // A broken AudioSets.json: the window showed the error and shut down
            if (window.Content == null)
            {
                return;
            }

            // The tray icon, created now since a hidden window is never loaded
            window.taskbarIcon.Icon = WPFTypist.Properties.Resources.typist_icon2;
            window.taskbarIcon.ForceCreate(false);

            // A handle even when hidden, so that WndProc answers WM_SHOWME
            new WindowInteropHelper(window).EnsureHandle();
            if (!RegistrySettings.instance.hidden)
            {
                window.Show();
            }
        }
    }
}
