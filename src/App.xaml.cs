using System;
using System.Linq;
using System.Windows;

using App;

using Wizard.Dialogs;

namespace Wizard
{
    /// <summary>
    /// Interaction logic for App.xaml: reads the start options, shows the splash screen and opens the main window.
    /// </summary>
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            StartupOptions options = new StartupOptions
            {
                IsDevMode = e.Args.Contains("--dev")
            };

            if (options.IsDevMode)
            {
                VersionSelector versionSelector = new VersionSelector();
                versionSelector.ShowDialog();
                options.BoardRev = versionSelector.Rev;
            }

            Dialogs.SplashScreen.Instance.Show();

            MainWindow window = new MainWindow(options);
            window.Show();

            Dialogs.SplashScreen.Instance.Close();
        }
    }
}
