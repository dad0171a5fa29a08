using System.Windows.Controls;

namespace Wizard.Resources.Controls
{
    /// <summary>
    /// Notice shown when no PLCEXP1616 expansion board is connected.
    /// </summary>
    public partial class NoPLCEXP1616 : UserControl
    {
        /// <summary>
        /// Construction
        /// </summary>
        public NoPLCEXP1616()
        {
            InitializeComponent();
        }
    }
}
