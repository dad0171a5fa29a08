using System;
using System.Windows;
using System.Windows.Controls;
using Wizard.Resources.Strings;
using Wizard.Utility;

namespace Wizard.Pages.Views
{
    /// <summary>
    /// Interaction logic for PWMSetup.xaml
    /// </summary>
    public partial class PWMSetup : Page, IWizardPage
    {
        private Data data;
        private readonly ParmVisibility parmVisibility = new ParmVisibility();
        private readonly ParmVisibility enableParmVisibility = new ParmVisibility();
        private readonly double[] frequencies = { 76, 610, 1221, 4883 };

        public PWMSetup(Data data)
        {
            InitializeComponent();

            pwmFrequencyComboBox.ItemsSource = frequencies;
            Load(data);
            SetBindings();
            Wizard.Utility.GeneralUtils.RemoveDragDropFromTextBoxes(this);
            floorInput.LostFocus += Wizard.Utility.Validation.Number.IsTextBoxTextPositiveDouble;

            // PWM is always on with AcornSix and Hickory
            if (MainWindow.mainWindow.IsAcornSix || MainWindow.mainWindow.IsHickory)
            {
                pwmEnableTextBlock.Visibility = Visibility.Collapsed;
                pwmEnableBox.Visibility = Visibility.Collapsed;
                enableParmVisibility.MillVisibility = Visibility.Collapsed;
            }
        }

        public void Load(Data data)
        {
            this.data = data;

            pwmEnableBox.IsChecked = data.PWMSetup.isPWMEnabled;
            pwmFrequencyComboBox.SelectedIndex = Array.IndexOf(frequencies, data.PWMSetup.PWMFrequency);
            // with a second spindle the frequency follows the spindle output range
            pwmFrequencyComboBox.IsEnabled = !data.SecondSpindleSetup.SecondSpindleEnable;
            inverseBox.IsChecked = data.PWMSetup.isinverseEnabled;
            velocity100Box.IsChecked = data.PWMSetup.PWMVelocity100;
            floorInput.Text = data.PWMSetup.minimums.ToString();
        }

        public bool Save()
        {
            bool enabled = pwmEnableBox.IsChecked == true;

            if (!double.TryParse(floorInput.Text, out double floor))
            {
                MessageUtils.ShowErrorMessage(Messages.DoubleMessage);
                return false;
            }
            if (enabled && pwmFrequencyComboBox.IsEnabled && pwmFrequencyComboBox.SelectedIndex == -1)
            {
                MessageUtils.ShowErrorMessage("Choose a PWM frequency.");
                return false;
            }

            data.PWMSetup.isPWMEnabled = enabled;
            data.PWMSetup.isinverseEnabled = inverseBox.IsChecked == true;
            data.PWMSetup.PWMVelocity100 = velocity100Box.IsChecked == true;
            data.PWMSetup.minimums = floor;

            // a frequency of 0 turns PWM off
            if (!enabled)
            {
                data.PWMSetup.PWMFrequency = 0;
            }
            else if (pwmFrequencyComboBox.SelectedIndex != -1)
            {
                data.PWMSetup.PWMFrequency = frequencies[pwmFrequencyComboBox.SelectedIndex];
            }

            return true;
        }

        public void Refresh()
        {
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
            enableParmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
        }

        private void SetBindings()
        {
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
            enableParmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;

            var binding = new System.Windows.Data.Binding("ParameterVisibility");
            binding.Source = parmVisibility;
            var enableBinding = new System.Windows.Data.Binding("MillParmVisibility");
            enableBinding.Source = enableParmVisibility;

            pwmEnableParmValue.SetBinding(TextBlock.VisibilityProperty, enableBinding);
            pwmFrequencyParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            inverseParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            velocity100ParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            floorParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
        }
    }
}
