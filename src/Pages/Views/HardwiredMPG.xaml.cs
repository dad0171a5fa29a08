/*
 * Edits the settings of three MPG encoders held in data.HardwiredMPG: for each, an enable flag, an
 * axis index, detents per revolution and counts per revolution. The constructor runs Load to copy
 * the stored values into the controls, then SetBindings, then attaches a Number check to each
 * numeric box's LostFocus. Save parses all six numeric boxes before it writes anything, so a
 * single bad entry returns false and leaves data untouched. One ParmVisibility object feeds every
 * parameter-number TextBlock through a shared binding, and SetBindings and Refresh both copy
 * MainWindow's ParametersVisible into it.
 */
using System.Windows.Controls;
using Wizard.Utility;
using Wizard.Utility.Validation;

namespace Wizard.Pages.Views
{
    /// <summary>
    /// Interaction logic for HardwiredMPG.xaml
    /// </summary>
    public partial class HardwiredMPG : Page, IWizardPage
    {
        /// <summary>
        /// Kept from Load so that Save writes back into the same Data object whose values were
        /// shown.
        /// </summary>
        private Data data;
        /// <summary>
        /// The single source for all twelve parameter TextBlock bindings made in SetBindings;
        /// changing its ParameterVisibility is how Refresh reaches them.
        /// </summary>
        private readonly ParmVisibility parmVisibility = new ParmVisibility();

        public HardwiredMPG(Data data)
        {
            InitializeComponent();

            Load(data);
            SetBindings();
            GeneralUtils.RemoveDragDropFromTextBoxes(this);
            // These checks run as the user leaves a box; Save does not rely on them and parses the
            // text again itself.
            mpg1DetentsInput.LostFocus += Number.IsTextBoxTextPositiveDouble;
            mpg1CountsInput.LostFocus += Number.IsTextBoxTextPositiveDouble;
            mpg2DetentsInput.LostFocus += Number.IsTextBoxTextPositiveDouble;
            mpg2CountsInput.LostFocus += Number.IsTextBoxTextPositiveDouble;
            mpg3DetentsInput.LostFocus += Number.IsTextBoxTextPositiveDouble;
            mpg3CountsInput.LostFocus += Number.IsTextBoxTextPositiveDouble;
        }

        public void Load(Data data)
        {
            this.data = data;

            mpg1EnableBox.IsChecked = data.HardwiredMPG.MPG1EncoderPort;
            // The stored axis is used directly as the combo index, so axis numbers must follow the
            // order of the combo's items.
            mpg1AxisComboBox.SelectedIndex = data.HardwiredMPG.MPG1Axis;
            mpg1DetentsInput.Text = data.HardwiredMPG.MPG1DetentsPerRev.ToString();
            mpg1CountsInput.Text = data.HardwiredMPG.MPG1CountsPerRev.ToString();

            mpg2EnableBox.IsChecked = data.HardwiredMPG.MPG2EncoderPort;
            mpg2AxisComboBox.SelectedIndex = data.HardwiredMPG.MPG2Axis;
            mpg2DetentsInput.Text = data.HardwiredMPG.MPG2DetentsPerRev.ToString();
            mpg2CountsInput.Text = data.HardwiredMPG.MPG2CountsPerRev.ToString();

            mpg3EnableBox.IsChecked = data.HardwiredMPG.MPG3EncoderPort;
            mpg3AxisComboBox.SelectedIndex = data.HardwiredMPG.MPG3Axis;
            mpg3DetentsInput.Text = data.HardwiredMPG.MPG3DetentsPerRev.ToString();
            mpg3CountsInput.Text = data.HardwiredMPG.MPG3CountsPerRev.ToString();
        }

        public bool Save()
        {
            // The || chain stops at the first box that fails, and every assignment comes after it,
            // so a rejected Save changes nothing. Example: "abc" in mpg2CountsInput returns false
            // and MPG1's values also stay as they were.
            if (!Number.IsValidNumber(mpg1DetentsInput.Text, out double mpg1Detents)
                || !Number.IsValidNumber(mpg1CountsInput.Text, out double mpg1Counts)
                || !Number.IsValidNumber(mpg2DetentsInput.Text, out double mpg2Detents)
                || !Number.IsValidNumber(mpg2CountsInput.Text, out double mpg2Counts)
                || !Number.IsValidNumber(mpg3DetentsInput.Text, out double mpg3Detents)
                || !Number.IsValidNumber(mpg3CountsInput.Text, out double mpg3Counts))
            {
                return false;
            }

            // IsChecked is a nullable bool; comparing with true turns null into false.
            data.HardwiredMPG.MPG1EncoderPort = mpg1EnableBox.IsChecked == true;
            // SelectedIndex is -1 when nothing is selected; the stored MPG1Axis is then kept
            // instead of being overwritten with -1.
            if (mpg1AxisComboBox.SelectedIndex != -1)
            {
                data.HardwiredMPG.MPG1Axis = mpg1AxisComboBox.SelectedIndex;
            }
            data.HardwiredMPG.MPG1DetentsPerRev = mpg1Detents;
            data.HardwiredMPG.MPG1CountsPerRev = mpg1Counts;

            data.HardwiredMPG.MPG2EncoderPort = mpg2EnableBox.IsChecked == true;
            if (mpg2AxisComboBox.SelectedIndex != -1)
            {
                data.HardwiredMPG.MPG2Axis = mpg2AxisComboBox.SelectedIndex;
            }
            data.HardwiredMPG.MPG2DetentsPerRev = mpg2Detents;
            data.HardwiredMPG.MPG2CountsPerRev = mpg2Counts;

            data.HardwiredMPG.MPG3EncoderPort = mpg3EnableBox.IsChecked == true;
            if (mpg3AxisComboBox.SelectedIndex != -1)
            {
                data.HardwiredMPG.MPG3Axis = mpg3AxisComboBox.SelectedIndex;
            }
            data.HardwiredMPG.MPG3DetentsPerRev = mpg3Detents;
            data.HardwiredMPG.MPG3CountsPerRev = mpg3Counts;

            return true;
        }

        public void Refresh()
        {
            // Only the shared source changes; the TextBlocks bound in SetBindings read it, so no
            // control is touched directly.
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
        }

        private void SetBindings()
        {
            // Seeded before the binding is created so the TextBlocks show the current setting from
            // the start.
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;

            // One Binding instance serves all twelve TextBlocks, each tying its Visibility to
            // parmVisibility.ParameterVisibility.
            var binding = new System.Windows.Data.Binding("ParameterVisibility");
            binding.Source = parmVisibility;

            mpg1EnableParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            mpg1AxisParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            mpg1DetentsParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            mpg1CountsParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            mpg2EnableParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            mpg2AxisParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            mpg2DetentsParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            mpg2CountsParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            mpg3EnableParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            mpg3AxisParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            mpg3DetentsParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            mpg3CountsParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
        }
    }
}
