/*
 * Edits the torch preferences of the shared Data. Load fills the G28 check box and the X and Y
 * boxes. Save writes them back only when both boxes parse as numbers; otherwise it returns false
 * and changes nothing. The G28 parameter text block is bound to a ParmVisibility source that
 * Refresh updates from the main window.
 */
using System.Windows.Controls;
using Wizard.Utility;
using Wizard.Utility.Validation;

namespace Wizard.Pages.Views
{
    /// <summary>
    /// Interaction logic for TorchPreferences.xaml
    /// </summary>
    public partial class TorchPreferences : Page, IWizardPage
    {
        private Data data;
        private readonly ParmVisibility parmVisibility = new ParmVisibility();

        public TorchPreferences(Data data)
        {
            InitializeComponent();

            Load(data);
            SetBindings();
            GeneralUtils.RemoveDragDropFromTextBoxes(this);
            xPositionInput.LostFocus += Number.IsTextBoxTextDouble;
            yPositionInput.LostFocus += Number.IsTextBoxTextDouble;
        }

        public void Load(Data data)
        {
            this.data = data;

            useG28Box.IsChecked = data.TorchPreferences.UseG28;
            xPositionInput.Text = data.TorchPreferences.Xposition.ToString();
            yPositionInput.Text = data.TorchPreferences.Yposition.ToString();
        }

        public bool Save()
        {
            // Y is parsed only when X parsed, since || short-circuits. A failure on either leaves
            // data untouched.
            if (!Number.IsValidNumber(xPositionInput.Text, out double x) || !Number.IsValidNumber(yPositionInput.Text, out double y))
            {
                return false;
            }

            // Only a true IsChecked counts, so an indeterminate box saves false.
            data.TorchPreferences.UseG28 = useG28Box.IsChecked == true;
            data.TorchPreferences.Xposition = x;
            data.TorchPreferences.Yposition = y;

            return true;
        }

        public void Refresh()
        {
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
        }

        private void SetBindings()
        {
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;

            var binding = new System.Windows.Data.Binding("ParameterVisibility");
            binding.Source = parmVisibility;

            useG28ParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
        }
    }
}
