using System.Windows.Controls;
using Wizard.Pages.Data;

namespace Wizard.Pages.Views
{
    /// <summary>
    /// Interaction logic for Update.xaml
    /// </summary>
    public partial class Update : Page
    {
        public Update()
        {
            InitializeComponent();
        }


    }
}
