/*
 * Help window owned by the given window. HelpContent shows a flow document, and HelpTitle becomes
 * the window title with " Help" appended.
 */
using System.Windows;
using System.Windows.Documents;

namespace Wizard.Dialogs
{
    /// <summary>
    /// Interaction logic for WizardHelp.xaml
    /// </summary>
    public partial class WizardHelp : Window
    {
        public FlowDocument HelpContent { set { this.RichTextBoxMain.Document = value; } }

        public string HelpTitle { set { this.Title = value + " Help"; } }

        public WizardHelp(Window window)
        {
            InitializeComponent();
            this.Owner = window;
        }
    }
}
