/*
 * Shows and edits the step frequency, the drive fault delay and a per-axis inversion bit mask, all
 * read from and written to Axis members. The constructor gathers the six inversion checkboxes into
 * an array, hides rows 5 and 6 on Acorn, then calls Load before SetBindings. Save parses both
 * numbers before writing anything, so a bad entry returns false and leaves Axis unchanged. Refresh
 * copies the main window's parameter visibility into the ParmVisibility object that the labels
 * bind to.
 */
using System.Windows.Controls;
using Wizard.Utility;
using Wizard.Utility.Validation;

namespace Wizard.Pages.Views
{
    /// <summary>
    /// Interaction logic for AdvAxisConfig.xaml
    /// </summary>
    public partial class AdvAxisConfig : Page, IWizardPage
    {
        /// <summary>
        /// Entry i belongs to axis i + 1 and to bit i of AxisInversion; the loops over
        /// Constants.NumAxes expect it to be no more than these six boxes.
        /// </summary>
        private readonly CheckBox[] inversionBoxes;
        /// <summary>
        /// The one source object for every parameter label's Visibility binding; SetBindings and
        /// Refresh both write its ParameterVisibility.
        /// </summary>
        private readonly ParmVisibility parmVisibility = new ParmVisibility();

        public AdvAxisConfig(Data data)
        {
            InitializeComponent();

            inversionBoxes = new[] { axis1InversionBox, axis2InversionBox, axis3InversionBox, axis4InversionBox, axis5InversionBox, axis6InversionBox };

            // Acorn has four axes
            if (MainWindow.mainWindow.IsAcorn)
            {
                // Only the rows are collapsed; boxes 5 and 6 stay in inversionBoxes, so Load and
                // Save still read and write their bits.
                GeneralUtils.CollapseGridRow(GridMain, axis5InversionBox);
                GeneralUtils.CollapseGridRow(GridMain, axis6InversionBox);
            }

            Load(data);
            SetBindings();
            GeneralUtils.RemoveDragDropFromTextBoxes(this);
            stepFrequencyInput.LostFocus += Number.IsTextBoxTextPositiveDouble;
            driveFaultDelayInput.LostFocus += Number.IsTextBoxTextPositiveDouble;
        }

        public void Load(Data data)
        {
            stepFrequencyInput.Text = Axis.StepFrequency.ToString();
            driveFaultDelayInput.Text = Axis.DriveFaultDelay.ToString();

            for (int i = 0; i < Constants.NumAxes; i++)
            {
                // Each checkbox mirrors one bit; for example, an AxisInversion of 5 (binary 101)
                // checks axes 1 and 3.
                inversionBoxes[i].IsChecked = GeneralUtils.IsBitSet(Axis.AxisInversion, i);
            }
        }

        public bool Save()
        {
            if (!Number.IsValidNumber(stepFrequencyInput.Text, out double stepFrequency)
                || !Number.IsValidNumber(driveFaultDelayInput.Text, out double driveFaultDelay))
            {
                return false;
            }

            Axis.StepFrequency = stepFrequency;
            Axis.DriveFaultDelay = driveFaultDelay;

            // Bit n of the inversion belongs to axis n + 1
            for (int i = 0; i < Constants.NumAxes; i++)
            {
                // Each pass feeds the updated AxisInversion back in, so the value after the loop
                // reflects every box; the direct cast expects IsChecked to be non-null.
                Axis.AxisInversion = GeneralUtils.ModifyBit(Axis.AxisInversion, i, (bool)inversionBoxes[i].IsChecked);
            }

            return true;
        }

        public void Refresh()
        {
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
        }

        private void SetBindings()
        {
            // Set before the binding exists so the labels start in the current visibility state.
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;

            var binding = new System.Windows.Data.Binding("ParameterVisibility");
            binding.Source = parmVisibility;

            stepFrequencyParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            driveFaultDelayParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            axis1InversionParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            axis2InversionParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            axis3InversionParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            axis4InversionParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            axis5InversionParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            axis6InversionParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
        }
    }
}
