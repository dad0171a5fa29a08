/*
 * Edits the rigid tapping settings in data.SpindleSetup: three flags, the spindle decel time,
 * minimum RPM and its duration, drift, two distances, and the MfuncToRunBottomOfG84 and G74
 * values. The constructor runs Load, then SetBindings, then attaches a positive-number,
 * plain-number or integer check to each numeric box's LostFocus. Save parses all eight numeric
 * boxes before any write, saves the three flags, folds them into RigidTappingEnabledBits and then
 * stores the numbers. A shared ParmVisibility object feeds the eleven parameter TextBlocks, and
 * Refresh updates it.
 */
using System.Windows.Controls;
using Wizard.Utility;
using Wizard.Utility.Validation;

namespace Wizard.Pages.Views
{
    /// <summary>
    /// Interaction logic for RigidTapping.xaml
    /// </summary>
    public partial class RigidTapping : Page, IWizardPage
    {
        private Data data;
        /// <summary>
        /// The single source for all eleven parameter TextBlock bindings.
        /// </summary>
        private readonly ParmVisibility parmVisibility = new ParmVisibility();

        public RigidTapping(Data data)
        {
            InitializeComponent();

            Load(data);
            SetBindings();
            GeneralUtils.RemoveDragDropFromTextBoxes(this);
            // Decel time, minimum RPM and its duration get the positive-number check; drift and
            // the two distances get the plain-number check; the G84 and G74 boxes get the integer
            // check.
            spindleDecelTimeInput.LostFocus += Number.IsTextBoxTextPositiveDouble;
            minimumRigidTappingRpmInput.LostFocus += Number.IsTextBoxTextPositiveDouble;
            durationforMinTappingRpmInput.LostFocus += Number.IsTextBoxTextPositiveDouble;
            spindleDriftInput.LostFocus += Number.IsTextBoxTextDouble;
            rigidTappingAccelDistanceInput.LostFocus += Number.IsTextBoxTextDouble;
            rigidTappingSyncDistanceInput.LostFocus += Number.IsTextBoxTextDouble;
            mfuncG84Input.LostFocus += Number.IsTextBoxTextInteger;
            mfuncG74Input.LostFocus += Number.IsTextBoxTextInteger;
        }

        public void Load(Data data)
        {
            this.data = data;

            rigidTappingEnableBox.IsChecked = data.SpindleSetup.RigidTappingIsEnabled;
            doNotWaitForIndexPulseBox.IsChecked = data.SpindleSetup.DoNotWaitForIndexPulse;
            allowSpindleOverrideBox.IsChecked = data.SpindleSetup.AllowSpindleOverride;
            spindleDecelTimeInput.Text = data.SpindleSetup.SpindleDecelTime.ToString();
            minimumRigidTappingRpmInput.Text = data.SpindleSetup.MinimumRigidTappingRpm.ToString();
            durationforMinTappingRpmInput.Text = data.SpindleSetup.DurationforMinTappingRpm.ToString();
            spindleDriftInput.Text = data.SpindleSetup.SpindleDrift.ToString();
            rigidTappingAccelDistanceInput.Text = data.SpindleSetup.RigidTappingAccelDistance.ToString();
            rigidTappingSyncDistanceInput.Text = data.SpindleSetup.RigidTappingSyncDistance.ToString();
            mfuncG84Input.Text = data.SpindleSetup.MfuncToRunBottomOfG84.ToString();
            mfuncG74Input.Text = data.SpindleSetup.MfuncToRunBottomOfG74.ToString();
        }

        public bool Save()
        {
            // Every box, the G84 and G74 ones included, is parsed as double; a failure anywhere
            // returns false before any field changes.
            if (!Number.IsValidNumber(spindleDecelTimeInput.Text, out double decelTime)
                || !Number.IsValidNumber(minimumRigidTappingRpmInput.Text, out double minimumRpm)
                || !Number.IsValidNumber(durationforMinTappingRpmInput.Text, out double minimumRpmDuration)
                || !Number.IsValidNumber(spindleDriftInput.Text, out double drift)
                || !Number.IsValidNumber(rigidTappingAccelDistanceInput.Text, out double accelDistance)
                || !Number.IsValidNumber(rigidTappingSyncDistanceInput.Text, out double syncDistance)
                || !Number.IsValidNumber(mfuncG84Input.Text, out double mfuncG84)
                || !Number.IsValidNumber(mfuncG74Input.Text, out double mfuncG74))
            {
                return false;
            }

            // These three flags are saved first because the bit field below is built from the
            // saved properties, not from the checkboxes.
            data.SpindleSetup.RigidTappingIsEnabled = (bool)rigidTappingEnableBox.IsChecked;
            data.SpindleSetup.DoNotWaitForIndexPulse = (bool)doNotWaitForIndexPulseBox.IsChecked;
            data.SpindleSetup.AllowSpindleOverride = (bool)allowSpindleOverrideBox.IsChecked;

            // Bit 0 enables rigid tapping, bit 1 skips the index pulse wait, bit 2 allows the spindle override
            int bits = (int)data.SpindleSetup.RigidTappingEnabledBits;
            // Starts from the stored value, so bits other than 0, 1 and 2 carry over. Example, if
            // ModifyBit sets the bit for true and clears it for false: stored 3 with rigid tapping
            // unchecked, the wait skipped and override allowed gives 6.
            bits = GeneralUtils.ModifyBit(bits, 0, data.SpindleSetup.RigidTappingIsEnabled);
            bits = GeneralUtils.ModifyBit(bits, 1, data.SpindleSetup.DoNotWaitForIndexPulse);
            bits = GeneralUtils.ModifyBit(bits, 2, data.SpindleSetup.AllowSpindleOverride);
            // The int result replaces the previous stored value as a whole.
            data.SpindleSetup.RigidTappingEnabledBits = bits;

            data.SpindleSetup.SpindleDecelTime = decelTime;
            data.SpindleSetup.MinimumRigidTappingRpm = minimumRpm;
            data.SpindleSetup.DurationforMinTappingRpm = minimumRpmDuration;
            data.SpindleSetup.SpindleDrift = drift;
            data.SpindleSetup.RigidTappingAccelDistance = accelDistance;
            data.SpindleSetup.RigidTappingSyncDistance = syncDistance;
            data.SpindleSetup.MfuncToRunBottomOfG84 = mfuncG84;
            data.SpindleSetup.MfuncToRunBottomOfG74 = mfuncG74;

            return true;
        }

        public void Refresh()
        {
            // Updates only the shared source the bindings read.
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
        }

        private void SetBindings()
        {
            // Seeded before the binding exists so the TextBlocks start with the current setting.
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;

            var binding = new System.Windows.Data.Binding("ParameterVisibility");
            binding.Source = parmVisibility;

            rigidTappingEnableParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            doNotWaitForIndexPulseParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            allowSpindleOverrideParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            spindleDecelTimeParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            minimumRigidTappingRpmParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            durationforMinTappingRpmParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            spindleDriftParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            rigidTappingAccelDistanceParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            rigidTappingSyncDistanceParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            mfuncG84ParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            mfuncG74ParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
        }
    }
}
