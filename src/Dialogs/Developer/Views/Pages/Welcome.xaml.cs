using System.Windows.Controls;

namespace Wizard.Dialogs.Developer.Views.Pages
{
    /// <summary>
    /// Interaction logic for welcome.xaml
    /// </summary>
    public partial class Welcome : Page
    {
        /// <summary>
        /// This page only loads its markup and has no logic of its own.
        /// </summary>
        public Welcome()
        {
            this.InitializeComponent();
        }
    }
}
