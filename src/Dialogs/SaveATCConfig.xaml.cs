using System.Windows;
using System.Windows.Controls;

namespace Wizard.Dialogs
{
	/// <summary>
	/// Dialog for saving a new ATC configuration.
	/// </summary>
   public partial class SaveATCConfig : Window
    {

       /// <summary>
       /// Only loads the XAML layout; this class adds no behaviour.
       /// </summary>
       public SaveATCConfig()
        {
            InitializeComponent();
        }
    }
}
