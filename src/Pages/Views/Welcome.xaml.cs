using System.Windows.Controls;

namespace Wizard.Pages.Views
{
    /// <summary>
    /// Interaction logic for Welcome.xaml
    /// </summary>
    public partial class Welcome : Page
    {
        /// <summary>
        /// This page has no logic beyond its XAML.
        /// </summary>
        public Welcome()
        {
            InitializeComponent();
         
        }
    }
}
