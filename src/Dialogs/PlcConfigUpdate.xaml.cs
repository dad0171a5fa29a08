/*
 * Warning dialog with four closing buttons. Three of them set a flag the caller reads after
 * closing: IsUpdating, IsCustom or Safety. "Use defaults" sets none, so it looks the same as
 * closing the window from its title bar, with all three false. At most one flag is set, because
 * every button closes the dialog.
 */
using System.Drawing;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using Wizard.Resources.Strings;

namespace Wizard.Dialogs
{
    public partial class PlcConfigUpdate : Window
    {
        public PlcConfigUpdate()
        {
            InitializeComponent();

            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            // Turns the system warning icon handle into a WPF bitmap for the image control.
            ImageIcon.Source = Imaging.CreateBitmapSourceFromHIcon(SystemIcons.Warning.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

            Title = Messages.MessageboxTitleWarning;
        }

        public bool IsUpdating { get; private set; }

        private void ButtonUpdate_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            IsUpdating = true;
            Close();
        }

        public bool IsCustom { get; private set; }

        private void ButtonUseDefaults_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Close();
        }

        private void ButtonUseCustom_Click(object sender, RoutedEventArgs e)
        {
            IsCustom = true;
            Close();
        }

        public bool Safety { get; private set; }

        private void ButtonUseSafety_Click(object sender, RoutedEventArgs e)
        {
            Safety = true;
            Close();
        }
    }
}
