using System.Windows.Controls;
using Wizard.Resources.Strings;
using Wizard.Utility;

namespace Wizard.Pages.Views
{
    /// <summary>
    /// Interaction logic for HardwiredMPG.xaml
    /// </summary>
    public partial class HardwiredMPG : Page, IWizardPage
    {
        private Data data;
        private readonly ParmVisibility parmVisibility = new ParmVisibility();

        public HardwiredMPG(Data data)
        {
            InitializeComponent();

            Load(data);
            SetBindings();
            Wizard.Utility.GeneralUtils.RemoveDragDropFromTextBoxes(this);
            mpg1DetentsInput.LostFocus += Wizard.Utility.Validation.Number.IsTextBoxTextPositiveDouble;
            mpg1CountsInput.LostFocus += Wizard.Utility.Validation.Number.IsTextBoxTextPositiveDouble;
            mpg2DetentsInput.LostFocus += Wizard.Utility.Validation.Number.IsTextBoxTextPositiveDouble;
            mpg2CountsInput.LostFocus += Wizard.Utility.Validation.Number.IsTextBoxTextPositiveDouble;
            mpg3DetentsInput.LostFocus += Wizard.Utility.Validation.Number.IsTextBoxTextPositiveDouble;
            mpg3CountsInput.LostFocus += Wizard.Utility.Validation.Number.IsTextBoxTextPositiveDouble;
        }

        public void Load(Data data)
        {
            this.data = data;

            mpg1EnableBox.IsChecked = data.HardwiredMPG.MPG1EncoderPort;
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
            if (!TryGetDouble(mpg1DetentsInput, out double mpg1Detents) || !TryGetDouble(mpg1CountsInput, out double mpg1Counts)
                || !TryGetDouble(mpg2DetentsInput, out double mpg2Detents) || !TryGetDouble(mpg2CountsInput, out double mpg2Counts)
                || !TryGetDouble(mpg3DetentsInput, out double mpg3Detents) || !TryGetDouble(mpg3CountsInput, out double mpg3Counts))
            {
                return false;
            }

            data.HardwiredMPG.MPG1EncoderPort = mpg1EnableBox.IsChecked == true;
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
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
        }

        /// <summary>
        /// Reads a number from a text box, telling the user when it is not one.
        /// </summary>
        private static bool TryGetDouble(TextBox textBox, out double value)
        {
            if (double.TryParse(textBox.Text, out value))
            {
                return true;
            }
            MessageUtils.ShowErrorMessage(Messages.DoubleMessage);
            textBox.Focus();
            return false;
        }

        private void SetBindings()
        {
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;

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
