/*
 * Edits the input-device settings in data.InputDevices: the USB operator control type, the virtual
 * control panel and touch screen flags, and the laser X and Y offsets. Save parses both offsets
 * first and returns false with nothing changed if either fails. Otherwise it writes every value,
 * keeping the stored control type when no item is selected.
 */
using System.Windows.Controls;
using Wizard.Utility;
using Wizard.Utility.Validation;

namespace Wizard.Pages.Views
{
    /// <summary>
    /// Interaction logic for ControlPeriph.xaml
    /// </summary>
    public partial class ControlPeriph : Page, IWizardPage
    {
        private Data data;
        private readonly ParmVisibility parmVisibility = new ParmVisibility();

        public ControlPeriph(Data data)
        {
            InitializeComponent();

            Load(data);
            SetBindings();
            GeneralUtils.RemoveDragDropFromTextBoxes(this);
            // The offsets get the plain Double check, not the PositiveDouble check used for other
            // fields.
            laserXOffsetInput.LostFocus += Number.IsTextBoxTextDouble;
            laserYOffsetInput.LostFocus += Number.IsTextBoxTextDouble;
        }

        public void Load(Data data)
        {
            this.data = data;

            // The enum value is used directly as the combo index.
            usbOperatorControlComboBox.SelectedIndex = (int)data.InputDevices.USBOperatorControlType;
            virtualControlPanelBox.IsChecked = data.InputDevices.VirtualControlPanelEnabled;
            touchScreenBox.IsChecked = data.InputDevices.TouchScreenEnabled;
            laserXOffsetInput.Text = data.InputDevices.LaserXOffset.ToString();
            laserYOffsetInput.Text = data.InputDevices.LaserYOffset.ToString();
        }

        public bool Save()
        {
            if (!Number.IsValidNumber(laserXOffsetInput.Text, out double laserX) || !Number.IsValidNumber(laserYOffsetInput.Text, out double laserY))
            {
                return false;
            }

            // -1 means no item is selected; the stored type is then left as it is.
            if (usbOperatorControlComboBox.SelectedIndex != -1)
            {
                data.InputDevices.USBOperatorControlType = (USBOperatorControl)usbOperatorControlComboBox.SelectedIndex;
            }
            // == true treats an unset checkbox as unchecked.
            data.InputDevices.VirtualControlPanelEnabled = virtualControlPanelBox.IsChecked == true;
            data.InputDevices.TouchScreenEnabled = touchScreenBox.IsChecked == true;
            data.InputDevices.LaserXOffset = laserX;
            data.InputDevices.LaserYOffset = laserY;

            return true;
        }

        public void Refresh()
        {
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
        }

        private void SetBindings()
        {
            // Set before the binding is created so the labels start in the current visibility
            // state.
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;

            var binding = new System.Windows.Data.Binding("ParameterVisibility");
            binding.Source = parmVisibility;

            usbOperatorControlParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            virtualControlPanelParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            touchScreenParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            laserXOffsetParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            laserYOffsetParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
        }
    }
}
