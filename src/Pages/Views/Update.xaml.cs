using System.Windows.Controls;

namespace Wizard.Pages.Views
{
    /// <summary>
    /// Interaction logic for Update.xaml
    /// </summary>
    public partial class Update : Page
    {
        /// <summary>
        /// This page has no logic beyond its XAML.
        /// </summary>
        public Update()
        {
            InitializeComponent();
        }


    }
}
