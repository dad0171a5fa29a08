using System.Windows.Controls;

namespace Wizard.Resources.Controls
{
    /// <summary>
    /// Notice shown when no Ether1616 expansion board is connected.
    /// </summary>
    public partial class NoEther1616 : UserControl
    {
        /// <summary>
        /// Construction
        /// </summary>
        public NoEther1616()
        {
            InitializeComponent();
        }
    }
}
