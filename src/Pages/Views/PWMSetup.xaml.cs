/*
 * Edits the PWM output settings in data.PWMSetup: enable, frequency, inverse, the Velocity100 flag
 * and the minimums floor. The constructor collapses the enable row on AcornSix and Hickory, then
 * runs Load, SetBindings and the numeric LostFocus checks. Save parses both numeric boxes before
 * writing anything, and stores a frequency of 0 when PWM is unchecked.
 */
using System.Windows.Controls;
using Wizard.Utility;
using Wizard.Utility.Validation;

namespace Wizard.Pages.Views
{
    /// <summary>
    /// Interaction logic for PWMSetup.xaml
    /// </summary>
    public partial class PWMSetup : Page, IWizardPage
    {
        /// <summary>
        /// Kept from Load so that Save writes into the Data that was shown.
        /// </summary>
        private Data data;
        private readonly ParmVisibility parmVisibility = new ParmVisibility();

        public PWMSetup(Data data)
        {
            InitializeComponent();

            // PWM is always on with AcornSix and Hickory
            if (MainWindow.mainWindow.IsAcornSix || MainWindow.mainWindow.IsHickory)
            {
                // Collapsing only hides the row; Save still reads pwmEnableBox, which holds
                // whatever Load put there.
                GeneralUtils.CollapseGridRow(GridMain, pwmEnableBox);
            }

            Load(data);
            SetBindings();
            GeneralUtils.RemoveDragDropFromTextBoxes(this);
            pwmFrequencyInput.LostFocus += Number.IsTextBoxTextPositiveDouble;
            floorInput.LostFocus += Number.IsTextBoxTextPositiveDouble;
        }

        public void Load(Data data)
        {
            this.data = data;

            pwmEnableBox.IsChecked = data.PWMSetup.isPWMEnabled;
            pwmFrequencyInput.Text = data.PWMSetup.PWMFrequency.ToString();
            // with a second spindle the frequency follows the spindle output range
            pwmFrequencyInput.IsEnabled = !data.SecondSpindleSetup.SecondSpindleEnable;
            inverseBox.IsChecked = data.PWMSetup.isinverseEnabled;
            velocity100Box.IsChecked = data.PWMSetup.PWMVelocity100;
            floorInput.Text = data.PWMSetup.minimums.ToString();
        }

        public bool Save()
        {
            // Both boxes are parsed even when the frequency box is disabled, so its text must
            // still be a valid number.
            if (!Number.IsValidNumber(pwmFrequencyInput.Text, out double frequency)
                || !Number.IsValidNumber(floorInput.Text, out double floor))
            {
                return false;
            }

            // Written first because the frequency on the next line depends on it: unchecked with
            // 1000 typed, PWMFrequency is stored as 0.
            data.PWMSetup.isPWMEnabled = pwmEnableBox.IsChecked == true;
            // a frequency of 0 turns PWM off
            data.PWMSetup.PWMFrequency = data.PWMSetup.isPWMEnabled ? frequency : 0;
            data.PWMSetup.isinverseEnabled = inverseBox.IsChecked == true;
            data.PWMSetup.PWMVelocity100 = velocity100Box.IsChecked == true;
            data.PWMSetup.minimums = floor;

            return true;
        }

        public void Refresh()
        {
            // Updates the shared source read by the five parameter TextBlocks.
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
        }

        private void SetBindings()
        {
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;

            var binding = new System.Windows.Data.Binding("ParameterVisibility");
            binding.Source = parmVisibility;

            pwmEnableParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            pwmFrequencyParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            inverseParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            velocity100ParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            floorParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
        }
    }
}
