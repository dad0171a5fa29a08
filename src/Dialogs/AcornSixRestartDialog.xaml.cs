using System.Windows;

namespace Wizard.Dialogs
{
    /// <summary>
    /// Dialog asking whether to restart CNC12 now so that the new PLC configuration takes effect.
    /// </summary>
    public partial class AcornSixRestartDialog : Window
    {
        /// <summary>
        /// Creates the dialog.
        /// </summary>
        public AcornSixRestartDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// True when the user chose to restart CNC12 now.
        /// </summary>
        public bool Result { get; private set; }

        /// <summary>
        /// Places the dialog's top left corner at the given screen position.
        /// </summary>
        /// <param name="x">Left edge of the dialog.</param>
        /// <param name="y">Top edge of the dialog.</param>
        public void SetStartingPosition(int x, int y)
        {
            WindowStartupLocation = WindowStartupLocation.Manual;
            Left = x;
            Top = y;
        }

        private void ButtonYes_Click(object sender, RoutedEventArgs e)
        {
            Result = true;
            Close();
        }

        private void ButtonNo_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
