/*
 * Edits the second spindle settings: enable, max and min speed, encoder counts, and encoder
 * enable. It also shows the limit range and OK delay, which are shared with spindle 1. Load copies
 * values from Data into the controls, and DisableEverything greys the inputs while the enable box
 * is unchecked. Save writes the values back, and when spindle 2 is enabled it picks the PWM
 * frequency from the limit range index. LostFocus handlers check each entry with
 * Limit.CheckLimitValue and replace rejected text. Parameter-value labels follow a shared
 * ParmVisibility source.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Wizard.Utility;
using Wizard.Utility.Validation;

namespace Wizard.Pages.Views
{
    /// <summary>
    /// Interaction logic for SecondSpindleSetup.xaml
    /// </summary>
    public partial class SecondSpindleSetup : Page, IWizardPage
    {
        Data data;
        /// <summary>
        /// Not used by the code shown. The limit range items below are what the combo box displays.
        /// </summary>
        private readonly string[] encoderSelectionComboBoxItems = { "Encoder Port 1", "Encoder Port 2", "Encoder Port 3" };
        private readonly string[] limitspindleComboBoxItems = { "0 to +10VDC", "0 to +5VDC", "-5 to +5VDC", "-10 to + 10VDC" };
        ParmVisibility parmVisibility = new ParmVisibility();

        public SecondSpindleSetup(Data data)
        {
            InitializeComponent();
            this.data = data;

            SetBindings();
            // The combo box must get its items before Load sets SelectedIndex.
            // LoadComboBoxContents first selects index 0, and Load then overrides that with
            // spindle 1's range.
            LoadComboBoxContents();
            Load(data);
            // Runs after Load, so the enabled state matches the checkbox value loaded from data.
            DisableEverything(!spindle2EnableBox.IsChecked.Value);

            Wizard.Utility.GeneralUtils.RemoveDragDropFromTextBoxes(this);

            //below are not displayed at the moment
            spindleEncoderEnableTextBlock.Visibility = Visibility.Hidden;
            // Hidden keeps the layout space. These controls are still loaded and their text is
            // still parsed by Save.
            spindleEncoderEnableBox.Visibility = Visibility.Hidden;
            spindleEncoderCountsTextBlock.Visibility = Visibility.Hidden;
            spindleEncoderCountsInput.Visibility = Visibility.Hidden;
            spindleMaxSpeedTextBlock.Visibility = Visibility.Hidden;
            spindleMaxSpeedInput.Visibility = Visibility.Hidden;
            spindleMinSpeedTextBlock.Visibility = Visibility.Hidden;
            spindleMinSpeedInput.Visibility = Visibility.Hidden;
        }

        public void Load(Data data)
        {
            spindle2EnableBox.IsChecked = data.SecondSpindleSetup.SecondSpindleEnable;
            spindleMaxSpeedInput.Text = data.SecondSpindleSetup.SpindleMaxSpeed.ToString();
            spindleMinSpeedInput.Text = data.SecondSpindleSetup.SpindleMinSpeed.ToString();
            // Disabled here and never re-enabled by DisableEverything, so the shared range is
            // shown but cannot be changed on this page.
            limitspindleComboBox.IsEnabled = false;          //spindle 2 uses the same limit range as spindle 1 - greyed out
            // The integer value of LimitSpindleRange is used as an index into
            // limitspindleComboBoxItems, so the item order must line up with it.
            limitspindleComboBox.SelectedIndex = (int)data.SpindleSetup.LimitSpindleRange;
            spindleEncoderCountsInput.Text = data.SecondSpindleSetup.SpindleEncoderCounts.ToString();
            spindleEncoderEnableBox.IsChecked = data.SecondSpindleSetup.IsSpindleEncoderEnabled;
            // Read from spindle 1's setup, and Save writes it back there, so editing it here
            // changes spindle 1's delay.
            spindleOKDelayInput.Text = data.SpindleSetup.SpindleOKDelay.ToString();            //spindle 2 uses the same delay as spindle 1
        }

        public bool Save()
        {
            data.SecondSpindleSetup.SecondSpindleEnable = (bool)spindle2EnableBox.IsChecked;

            if ((bool)spindle2EnableBox.IsChecked)
            {
                // Index 3 (-10 to +10VDC) gives 76, 2 (-5 to +5VDC) gives 610, and 0 (0 to +10VDC)
                // gives 4883. Index 1, or any other value such as -1, gives 1221. When spindle 2
                // is disabled, PWMFrequency is left unchanged.
                switch (limitspindleComboBox.SelectedIndex)        //sort out the PWM frequency based on the setting of limitspindle
                {
                    case 3:
                        data.PWMSetup.PWMFrequency = 76;
                        break;
                    case 2:
                        data.PWMSetup.PWMFrequency = 610;
                        break;
                    case 0:
                        data.PWMSetup.PWMFrequency = 4883;
                        break;
                    default:
                        data.PWMSetup.PWMFrequency = 1221;
                        break;
                }
            }

            // These are stored whether or not spindle 2 is enabled.
            data.SecondSpindleSetup.SpindleMaxSpeed = Convert.ToDouble(spindleMaxSpeedInput.Text);
            data.SecondSpindleSetup.SpindleMinSpeed = Convert.ToDouble(spindleMinSpeedInput.Text);
            data.SecondSpindleSetup.SpindleEncoderCounts = Convert.ToDouble(spindleEncoderCountsInput.Text);
            data.SecondSpindleSetup.IsSpindleEncoderEnabled = (bool)spindleEncoderEnableBox.IsChecked;
            data.SpindleSetup.SpindleOKDelay =Convert.ToDouble(spindleOKDelayInput.Text);

            return true;
        }

        // to load items into limitspindle combobox
        public void LoadComboBoxContents()
        {
            limitspindleComboBox.ItemsSource = limitspindleComboBoxItems;
            limitspindleComboBox.SelectedItem = limitspindleComboBoxItems[0];
        }

        // Check that the spindle max speed <= 500,000
        private void spindleMaxSpeedInput_LostFocus(object sender, RoutedEventArgs e)
        {
            string tempValue = ((System.Windows.Controls.TextBox)sender).Text;

            // Bounds are 500000 and 0. Text outside them is replaced with the last value saved in
            // data, not cleared.
            if (!Limit.CheckLimitValue(500000, 0, tempValue))
                ((System.Windows.Controls.TextBox)sender).Text = data.SecondSpindleSetup.SpindleMaxSpeed.ToString();
        }

        // Check that the spindle min speed <= spindle max speed
        private void spindleMinSpeedInput_LostFocus(object sender, RoutedEventArgs e)
        {
            string tempValue = ((System.Windows.Controls.TextBox)sender).Text;

            // The upper bound is whatever the max speed box holds now. For example, with a max of
            // 3000, an entry of 3500 is rejected and the box is emptied.
            if (!Limit.CheckLimitValue(Convert.ToDouble(spindleMaxSpeedInput.Text), 0, tempValue))
                ((System.Windows.Controls.TextBox)sender).Text = "";
        }

        // Check that the spindle encoder counts <= 1,000,000
        private void spindleEncoderCountsInput_LostFocus(object sender, RoutedEventArgs e)
        {
            string tempValue = ((System.Windows.Controls.TextBox)sender).Text;

            // Encoder counts may be negative, down to -1000000. Rejected text is cleared.
            if (!Limit.CheckLimitValue(1000000, -1000000, tempValue))
                ((System.Windows.Controls.TextBox)sender).Text = "";
        }

        // Check that the spindle OK delay <= 1000000
        private void spindleOKDelayInput_LostFocus(object sender, RoutedEventArgs e)
        {
            string tempValue = ((System.Windows.Controls.TextBox)sender).Text;

            // Unlike the other checks, a rejected delay is reset to "0" rather than cleared.
            if (!Limit.CheckLimitValue(1000000, 0, tempValue))
                ((System.Windows.Controls.TextBox)sender).Text = "0";
        }

        private void spindle2EnableBox_Click(object sender, RoutedEventArgs e)
        {
            // Unchecking the box disables the inputs, and checking it enables them again.
            DisableEverything(!((CheckBox)sender).IsChecked.Value);
        }

        private void DisableEverything(Boolean disable)
        {
            // The enable checkbox itself and the limit combo box are left alone here.
            spindleMaxSpeedInput.IsEnabled = !disable;
            spindleMinSpeedInput.IsEnabled = !disable;
            spindleEncoderCountsInput.IsEnabled = !disable;
            spindleEncoderEnableBox.IsEnabled = !disable;
            spindleOKDelayInput.IsEnabled = !disable;
        }

        public void Refresh()
        {
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
        }

        private void SetBindings()
        {
            // The value is set before the binding is created, so the labels start in the current
            // state.
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;

            var binding = new System.Windows.Data.Binding("ParameterVisibility");
            binding.Source = parmVisibility;

            spindle2EnableParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            limitspindleParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            spindleOKDelayParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
        }
    }
}
