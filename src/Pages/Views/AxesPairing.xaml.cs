/*
 * Edits the paired-axes settings in data.PairedAxes: whether 4th and 5th axis pairing is on, which
 * axis each is paired to, whether its direction is reversed, and the squaring values. The
 * constructor fills the two paired-to combo boxes, adjusts the labels and rows for the board in
 * SetupForBoard, then runs Load and SetBindings. Save parses all six numeric boxes before changing
 * anything and returns false at the first failure. Otherwise it writes the flags, derives the
 * paired-to axis numbers and packs them into SlaveAxisPairingValue.
 */
using System;
using System.Windows.Controls;
using Wizard.Utility;
using Wizard.Utility.Validation;

namespace Wizard.Pages.Views
{
    /// <summary>
    /// Interaction logic for AxesPairing.xaml
    /// </summary>
    public partial class AxesPairing : Page, IWizardPage
    {
        /// <summary>
        /// Kept from Load so Save writes back into the same PairedAxes object that was shown.
        /// </summary>
        private Data data;
        /// <summary>
        /// A position in these lists plus one is the stored axis number, so "Axis 3" at index 2
        /// saves as 3.
        /// </summary>
        private readonly string[] fourthAxisPairedToComboBoxItems = { "Axis 1", "Axis 2", "Axis 3" };
        private readonly string[] fifthAxisPairedToComboBoxItems = { "Axis 1", "Axis 2", "Axis 3", "Axis 4" };
        private readonly ParmVisibility parmVisibility = new ParmVisibility();

        public AxesPairing(Data data)
        {
            InitializeComponent();

            fourthAxisPairedToComboBox.ItemsSource = fourthAxisPairedToComboBoxItems;
            fifthAxisPairedToComboBox.ItemsSource = fifthAxisPairedToComboBoxItems;
            // Runs before Load so the parameter labels and collapsed rows match the board before
            // any value is shown.
            SetupForBoard();
            Load(data);
            SetBindings();
            GeneralUtils.RemoveDragDropFromTextBoxes(this);
            masterAxisInput.LostFocus += Number.IsTextBoxTextInteger;
            masterInputInput.LostFocus += Number.IsTextBoxTextInteger;
            slaveInputInput.LostFocus += Number.IsTextBoxTextInteger;
            distanceInput.LostFocus += Number.IsTextBoxTextDouble;
            feedrateInput.LostFocus += Number.IsTextBoxTextPositiveDouble;
            deadbandInput.LostFocus += Number.IsTextBoxTextPositiveDouble;
        }

        public void Load(Data data)
        {
            this.data = data;

            // Any nonzero mode counts as on; Save only ever writes back 1 or 0.
            pairingModeBox.IsChecked = data.PairedAxes.PairedAxesMode != 0;
            is4thAxisPairingEnabledBox.IsChecked = data.PairedAxes.Is4thAxisPairingEnabled;
            // A stored 0 means unpaired, and Math.Max turns it into index 0 rather than -1; a
            // stored 2 selects index 1, "Axis 2".
            fourthAxisPairedToComboBox.SelectedIndex = Math.Max(data.PairedAxes.FourthAxisPairedTo - 1, 0);
            fourthAxisDirectionReversedBox.IsChecked = data.PairedAxes.FourthAxisDirectionReversed;
            is5thAxisPairingEnabledBox.IsChecked = data.PairedAxes.Is5thAxisPairingEnabled;
            fifthAxisPairedToComboBox.SelectedIndex = Math.Max(data.PairedAxes.FifthAxisPairedTo - 1, 0);
            fifthAxisDirectionReversedBox.IsChecked = data.PairedAxes.FifthAxisDirectionReversed;
            autoSquaringBox.IsChecked = data.PairedAxes.IsAutoSquaringSelected;
            masterAxisInput.Text = data.PairedAxes.MasterAxisPairingValue.ToString();
            masterInputInput.Text = data.PairedAxes.MasterInput.ToString();
            slaveInputInput.Text = data.PairedAxes.SlaveInput.ToString();
            distanceInput.Text = data.PairedAxes.Distance.ToString();
            feedrateInput.Text = data.PairedAxes.Feedrate.ToString();
            deadbandInput.Text = data.PairedAxes.DeadbandDistance.ToString();
        }

        public bool Save()
        {
            if (!Number.IsValidNumber(masterAxisInput.Text, out double masterAxis)
                || !Number.IsValidNumber(masterInputInput.Text, out double masterInput)
                || !Number.IsValidNumber(slaveInputInput.Text, out double slaveInput)
                || !Number.IsValidNumber(distanceInput.Text, out double distance)
                || !Number.IsValidNumber(feedrateInput.Text, out double feedrate)
                || !Number.IsValidNumber(deadbandInput.Text, out double deadband))
            {
                return false;
            }

            data.PairedAxes.PairedAxesMode = (bool)pairingModeBox.IsChecked ? 1 : 0;

            // The enabled flag is written first because the next two lines read it back from data
            // to choose their values.
            data.PairedAxes.Is4thAxisPairingEnabled = (bool)is4thAxisPairingEnabledBox.IsChecked;
            // While pairing is off, the stored axis is 0 whatever the combo shows, so the next
            // Load displays "Axis 1".
            data.PairedAxes.FourthAxisPairedTo = data.PairedAxes.Is4thAxisPairingEnabled ? fourthAxisPairedToComboBox.SelectedIndex + 1 : 0;
            // Reversal is kept only while pairing is enabled; the direct cast expects a two-state
            // checkbox.
            data.PairedAxes.FourthAxisDirectionReversed = data.PairedAxes.Is4thAxisPairingEnabled && (bool)fourthAxisDirectionReversedBox.IsChecked;

            // The 5th axis follows the same pattern. Both paired-to numbers must be final before
            // the packing below; for example, 4th paired to 2 and 5th paired to 3 gives 2 + (3 <<
            // 4) = 50.
            data.PairedAxes.Is5thAxisPairingEnabled = (bool)is5thAxisPairingEnabledBox.IsChecked;
            data.PairedAxes.FifthAxisPairedTo = data.PairedAxes.Is5thAxisPairingEnabled ? fifthAxisPairedToComboBox.SelectedIndex + 1 : 0;
            data.PairedAxes.FifthAxisDirectionReversed = data.PairedAxes.Is5thAxisPairingEnabled && (bool)fifthAxisDirectionReversedBox.IsChecked;

            // Bits 0-1 hold the axis the 4th axis is paired to, bits 4-6 the axis the 5th axis is paired to
            data.PairedAxes.SlaveAxisPairingValue = data.PairedAxes.FourthAxisPairedTo + (data.PairedAxes.FifthAxisPairedTo << 4);

            data.PairedAxes.IsAutoSquaringSelected = (bool)autoSquaringBox.IsChecked;
            // The squaring choice is stored twice, as a flag and as a 1/0 value.
            data.PairedAxes.AutomaticOrManualSquaring = data.PairedAxes.IsAutoSquaringSelected ? 1 : 0;
            // Parsed as a double like the other fields, even though this box's focus check is for
            // integers.
            data.PairedAxes.MasterAxisPairingValue = masterAxis;
            data.PairedAxes.MasterInput = masterInput;
            data.PairedAxes.SlaveInput = slaveInput;
            data.PairedAxes.Distance = distance;
            data.PairedAxes.Feedrate = feedrate;
            data.PairedAxes.DeadbandDistance = deadband;

            return true;
        }

        public void Refresh()
        {
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
        }

        /// <summary>
        /// Shows the 5th axis pairing on the boards that have it and names the parameter the 4th axis pairing is saved to.
        /// </summary>
        private void SetupForBoard()
        {
            if (MainWindow.mainWindow.IsAcornSix || MainWindow.mainWindow.IsHickory)
            {
                // Each label shows "P" followed by the integer value of the board's parameter
                // enum.
                fourthAxisPairedToParmValue.Text = "P" + (int)CNC12Parameters.AXIS_PAIRING_PARM;
                fourthAxisDirectionReversedParmValue.Text = "P" + (int)CNC12Parameters.ACORN_AXES_SQUARING_SLAVE_AXIS_VALUE;
            }
            else
            {
                // Here both 4th-axis labels name the same parameter and the 5th-axis rows are
                // collapsed; Load and Save still read and write those hidden controls.
                fourthAxisPairedToParmValue.Text = "P" + (int)CNC12Parameters.ACORN_PAIRING_4_PARM;
                fourthAxisDirectionReversedParmValue.Text = "P" + (int)CNC12Parameters.ACORN_PAIRING_4_PARM;
                GeneralUtils.CollapseGridRow(GridMain, is5thAxisPairingEnabledBox);
                GeneralUtils.CollapseGridRow(GridMain, fifthAxisPairedToComboBox);
                GeneralUtils.CollapseGridRow(GridMain, fifthAxisDirectionReversedBox);
            }
        }

        private void SetBindings()
        {
            // Set before the binding is created so the labels start in the current visibility
            // state.
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;

            var binding = new System.Windows.Data.Binding("ParameterVisibility");
            binding.Source = parmVisibility;

            pairingModeParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            fourthAxisPairedToParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            fourthAxisDirectionReversedParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            fifthAxisPairedToParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            fifthAxisDirectionReversedParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            autoSquaringParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            masterAxisParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            masterInputParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            slaveInputParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            distanceParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            feedrateParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            deadbandParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
        }
    }
}
