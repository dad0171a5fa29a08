using System.Windows.Controls;

namespace Wizard.Dialogs
{
    /// <summary>
    /// Page that shows the progress of a save.
    /// </summary>
    public partial class Saving : Page
    {
        /// <summary>
        /// Creates the page with its progress bar at 0.
        /// </summary>
        public Saving()
        {
            // Builds the controls declared in the page's markup; nothing on the page exists before
            // this call.
            InitializeComponent();
        }
    }
}
