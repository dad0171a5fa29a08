using System.Windows.Controls;

namespace Wizard.Resources.Controls
{
    /// <summary>
    /// Notice shown when no encoder expansion board is connected.
    /// </summary>
    public partial class NoEncoderExp : UserControl
    {
        /// <summary>
        /// Construction
        /// </summary>
        public NoEncoderExp()
        {
            InitializeComponent();
        }
    }
}
