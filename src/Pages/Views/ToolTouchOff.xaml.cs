using System.Windows;
using System.Windows.Controls;
using Wizard.Resources.Strings;
using Wizard.Utility;

namespace Wizard.Pages.Views
{
    /// <summary>
    /// Interaction logic for ToolTouchOff.xaml
    /// </summary>
    public partial class ToolTouchOff : Page, IWizardPage
    {
        private Data data;
        private readonly ParmVisibility parmVisibility = new ParmVisibility();

        public ToolTouchOff(Data data)
        {
            InitializeComponent();

            Load(data);
            ShowMachineTypeRows();
            SetBindings();
            Wizard.Utility.GeneralUtils.RemoveDragDropFromTextBoxes(this);
            toolTouchOffTypeInput.LostFocus += Wizard.Utility.Validation.Number.IsTextBoxTextInteger;
            detectorHeightInput.LostFocus += Wizard.Utility.Validation.Number.IsTextBoxTextDouble;
            fixedTTXPosInput.LostFocus += Wizard.Utility.Validation.Number.IsTextBoxTextDouble;
            fixedTTYPosInput.LostFocus += Wizard.Utility.Validation.Number.IsTextBoxTextDouble;
            fixedTTZPosInput.LostFocus += Wizard.Utility.Validation.Number.IsTextBoxTextDouble;
            ttSafetyClearanceInput.LostFocus += Wizard.Utility.Validation.Number.IsTextBoxTextPositiveDouble;
            xStylusSizeInput.LostFocus += Wizard.Utility.Validation.Number.IsTextBoxTextPositiveDouble;
            zStylusSizeInput.LostFocus += Wizard.Utility.Validation.Number.IsTextBoxTextPositiveDouble;
        }

        public void Load(Data data)
        {
            this.data = data;

            toolTouchOffTypeInput.Text = data.ToolTouchOff.ToolTouchOffType.ToString();
            inputTypeComboBox.SelectedIndex = (int)data.ToolTouchOff.ToolTouchOffInputType;
            detectorHeightInput.Text = data.ToolTouchOff.ToolTouchOffHeight.ToString();
            ttInhibitBox.IsChecked = data.ToolTouchOff.TTInhibit;

            useTTDeviceForZRefBox.IsChecked = data.ToolTouchOff.UseTTDeviceForZRef;
            subtractTTDeviceHeightBox.IsChecked = data.ToolTouchOff.SubtractTTDeviceHeight;
            detectorLocationReturnPointBox.IsChecked = data.ToolTouchOff.DetectorLocationReturnPoint;
            fixedTTXPosInput.Text = data.ToolTouchOff.FixedTTXPOS.ToString();
            fixedTTYPosInput.Text = data.ToolTouchOff.FixedTTYPOS.ToString();
            fixedTTZPosInput.Text = data.ToolTouchOff.FixedTTZPOS.ToString();

            ttSafetyClearanceInput.Text = data.ToolTouchOff.TTSafetyClearance.ToString();
            xStylusSizeInput.Text = data.ToolTouchOff.XStylusSize.ToString();
            zStylusSizeInput.Text = data.ToolTouchOff.ZStylusSize.ToString();
        }

        public bool Save()
        {
            if (!int.TryParse(toolTouchOffTypeInput.Text, out int toolTouchOffType))
            {
                MessageUtils.ShowErrorMessage(Messages.IsInterger);
                return false;
            }
            if (!TryGetDouble(detectorHeightInput, out double height)
                || !TryGetDouble(fixedTTXPosInput, out double fixedX) || !TryGetDouble(fixedTTYPosInput, out double fixedY)
                || !TryGetDouble(fixedTTZPosInput, out double fixedZ) || !TryGetDouble(ttSafetyClearanceInput, out double clearance)
                || !TryGetDouble(xStylusSizeInput, out double xStylus) || !TryGetDouble(zStylusSizeInput, out double zStylus))
            {
                return false;
            }

            data.ToolTouchOff.ToolTouchOffType = toolTouchOffType;
            if (inputTypeComboBox.SelectedIndex != -1)
            {
                data.ToolTouchOff.ToolTouchOffInputType = (InputType)inputTypeComboBox.SelectedIndex;
            }
            data.ToolTouchOff.ToolTouchOffHeight = height;
            data.ToolTouchOff.TTInhibit = ttInhibitBox.IsChecked == true;

            data.ToolTouchOff.UseTTDeviceForZRef = useTTDeviceForZRefBox.IsChecked == true;
            data.ToolTouchOff.SubtractTTDeviceHeight = subtractTTDeviceHeightBox.IsChecked == true;
            data.ToolTouchOff.DetectorLocationReturnPoint = detectorLocationReturnPointBox.IsChecked == true;
            data.ToolTouchOff.FixedTTXPOS = fixedX;
            data.ToolTouchOff.FixedTTYPOS = fixedY;
            data.ToolTouchOff.FixedTTZPOS = fixedZ;

            data.ToolTouchOff.TTSafetyClearance = clearance;
            data.ToolTouchOff.XStylusSize = xStylus;
            data.ToolTouchOff.ZStylusSize = zStylus;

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

        /// <summary>
        /// The stylus values are the lathe's; the detector options and position are the mill's, router's and plasma's.
        /// </summary>
        private void ShowMachineTypeRows()
        {
            UIElement[] millRows =
            {
                useTTDeviceForZRefTextBlock, useTTDeviceForZRefBox,
                subtractTTDeviceHeightTextBlock, subtractTTDeviceHeightBox,
                detectorLocationReturnPointTextBlock, detectorLocationReturnPointBox,
                fixedTTXPosTextBlock, fixedTTXPosInput,
                fixedTTYPosTextBlock, fixedTTYPosInput,
                fixedTTZPosTextBlock, fixedTTZPosInput
            };
            UIElement[] latheRows =
            {
                ttSafetyClearanceTextBlock, ttSafetyClearanceInput,
                xStylusSizeTextBlock, xStylusSizeInput,
                zStylusSizeTextBlock, zStylusSizeInput
            };

            bool isLathe = MainWindow.mainWindow.IsLathe;
            parmVisibility.MillVisibility = isLathe ? Visibility.Collapsed : Visibility.Visible;
            parmVisibility.LatheVisibility = isLathe ? Visibility.Visible : Visibility.Collapsed;
            foreach (var element in isLathe ? millRows : latheRows)
            {
                element.Visibility = Visibility.Collapsed;
            }
        }

        private void SetBindings()
        {
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;

            var binding = new System.Windows.Data.Binding("ParameterVisibility");
            binding.Source = parmVisibility;
            var millBinding = new System.Windows.Data.Binding("MillParmVisibility");
            millBinding.Source = parmVisibility;
            var latheBinding = new System.Windows.Data.Binding("LatheParmVisibility");
            latheBinding.Source = parmVisibility;

            toolTouchOffTypeParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            inputTypeParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            detectorHeightParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            ttInhibitParmValue.SetBinding(TextBlock.VisibilityProperty, binding);

            useTTDeviceForZRefParmValue.SetBinding(TextBlock.VisibilityProperty, millBinding);
            subtractTTDeviceHeightParmValue.SetBinding(TextBlock.VisibilityProperty, millBinding);
            detectorLocationReturnPointParmValue.SetBinding(TextBlock.VisibilityProperty, millBinding);

            ttSafetyClearanceParmValue.SetBinding(TextBlock.VisibilityProperty, latheBinding);
            xStylusSizeParmValue.SetBinding(TextBlock.VisibilityProperty, latheBinding);
            zStylusSizeParmValue.SetBinding(TextBlock.VisibilityProperty, latheBinding);
        }
    }
}
