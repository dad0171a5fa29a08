/*
 * Edits the spindle settings in data.SpindleSetup: encoder, speed range, gear ratios, delays, the
 * analog output range and the lathe-only options. The constructor fills the range combo, collapses
 * rows that do not apply, then runs Load, SetBindings and the numeric LostFocus checks. The board
 * picks the analog control: AcornSix and Hickory use the range combo and other boards the
 * Analogsetto5 checkbox, and HideRows and Save apply the same test, so only the visible one of the
 * two is saved. Save parses all nine numeric boxes before writing anything and returns false on
 * the first failure.
 */
using System.Windows.Controls;
using Wizard.Utility;
using Wizard.Utility.Validation;

namespace Wizard.Pages.Views
{
    /// <summary>
    /// Interaction logic for SpindleSetup.xaml
    /// </summary>
    public partial class SpindleSetup : Page, IWizardPage
    {
        /// <summary>
        /// Kept from Load so that Save writes into the same Data.
        /// </summary>
        private Data data;
        /// <summary>
        /// The item's position is the stored LimitSpindleRange: index 0 is "0 to +10VDC" and index
        /// 3 is "-10 to + 10VDC".
        /// </summary>
        private readonly string[] limitspindleComboBoxItems = { "0 to +10VDC", "0 to +5VDC", "-5 to +5VDC", "-10 to + 10VDC" };
        private readonly ParmVisibility parmVisibility = new ParmVisibility();

        public SpindleSetup(Data data)
        {
            InitializeComponent();

            // Filled before Load so that the index set there refers to an existing item.
            limitspindleComboBox.ItemsSource = limitspindleComboBoxItems;
            HideRows();
            Load(data);
            SetBindings();
            GeneralUtils.RemoveDragDropFromTextBoxes(this);
            spindleEncoderCountsInput.LostFocus += Number.IsTextBoxTextDouble;
            encoderPortInput.LostFocus += Number.IsTextBoxTextInteger;
            rtgSpindleDisplayInput.LostFocus += Number.IsTextBoxTextInteger;
            spindleMaxSpeedInput.LostFocus += Number.IsTextBoxTextPositiveDouble;
            spindleMinSpeedInput.LostFocus += Number.IsTextBoxTextPositiveDouble;
            spindleLowRatioInput.LostFocus += Number.IsTextBoxTextDouble;
            spindleMediumRatioInput.LostFocus += Number.IsTextBoxTextDouble;
            spindleOKDelayInput.LostFocus += Number.IsTextBoxTextPositiveDouble;
            spindleCoolingFanDelayInput.LostFocus += Number.IsTextBoxTextPositiveDouble;
        }

        public void Load(Data data)
        {
            this.data = data;

            spindleEncoderEnableBox.IsChecked = data.SpindleSetup.IsSpindleEncoderEnabled;
            spindleEncoderCountsInput.Text = data.SpindleSetup.SpindleEncoderCounts.ToString();
            encoderPortInput.Text = data.SpindleSetup.EncoderPort.ToString();
            rtgSpindleDisplayInput.Text = data.SpindleSetup.RTGSpindleDisplay.ToString();
            spindleMaxSpeedInput.Text = data.SpindleSetup.spindleMaxSpeed.ToString();
            spindleMinSpeedInput.Text = data.SpindleSetup.spindleMinSpeed.ToString();
            analogsetto5Box.IsChecked = data.SpindleSetup.Analogsetto5;
            // The stored range is cast to int and used as the combo index; for example, 2 selects
            // "-5 to +5VDC".
            limitspindleComboBox.SelectedIndex = (int)data.SpindleSetup.LimitSpindleRange;
            spindleLowRatioInput.Text = data.SpindleSetup.SpindleLowRatio.ToString();
            spindleMediumRatioInput.Text = data.SpindleSetup.SpindleMediumRatio.ToString();
            spindleOKDelayInput.Text = data.SpindleSetup.SpindleOKDelay.ToString();
            spindleCoolingFanDelayInput.Text = data.SpindleSetup.SpindleCoolingFanDelayTimer.ToString();
            gangBox.IsChecked = data.SpindleSetup.IsGangOn;
            g98DefaultBox.IsChecked = data.SpindleSetup.IsG98Default;
            // The two lathe orientations are stored as 1 or 0; only 1 checks the box, so any other
            // stored value shows unchecked.
            toolOrientationBox.IsChecked = data.SpindleSetup.LatheToolOrientation == 1;
            reverseDirectionBox.IsChecked = data.SpindleSetup.ReverseDirection;
            machineOrientationBox.IsChecked = data.SpindleSetup.LatheMachineOrientation == 1;
        }

        public bool Save()
        {
            // Because all parsing comes first, a rejected entry leaves every SpindleSetup field
            // unchanged.
            if (!Number.IsValidNumber(spindleEncoderCountsInput.Text, out double encoderCounts)
                || !Number.IsValidNumber(encoderPortInput.Text, out double encoderPort)
                || !Number.IsValidNumber(rtgSpindleDisplayInput.Text, out double rtgSpindleDisplay)
                || !Number.IsValidNumber(spindleMaxSpeedInput.Text, out double maxSpeed)
                || !Number.IsValidNumber(spindleMinSpeedInput.Text, out double minSpeed)
                || !Number.IsValidNumber(spindleLowRatioInput.Text, out double lowRatio)
                || !Number.IsValidNumber(spindleMediumRatioInput.Text, out double mediumRatio)
                || !Number.IsValidNumber(spindleOKDelayInput.Text, out double okDelay)
                || !Number.IsValidNumber(spindleCoolingFanDelayInput.Text, out double coolingFanDelay))
            {
                return false;
            }

            data.SpindleSetup.IsSpindleEncoderEnabled = (bool)spindleEncoderEnableBox.IsChecked;
            data.SpindleSetup.SpindleEncoderCounts = encoderCounts;
            data.SpindleSetup.EncoderPort = encoderPort;
            // The cast to int drops the fraction: 12.7 becomes 12.
            data.SpindleSetup.RTGSpindleDisplay = (int)rtgSpindleDisplay;
            data.SpindleSetup.spindleMaxSpeed = maxSpeed;
            data.SpindleSetup.spindleMinSpeed = minSpeed;
            // Same board test as HideRows; only the visible analog control is saved, and the other
            // stored value is left as it was.
            if (MainWindow.mainWindow.IsAcornSix || MainWindow.mainWindow.IsHickory)
            {
                data.SpindleSetup.LimitSpindleRange = limitspindleComboBox.SelectedIndex;
            }
            else
            {
                data.SpindleSetup.Analogsetto5 = (bool)analogsetto5Box.IsChecked;
            }
            data.SpindleSetup.SpindleLowRatio = lowRatio;
            data.SpindleSetup.SpindleMediumRatio = mediumRatio;
            data.SpindleSetup.SpindleOKDelay = okDelay;
            data.SpindleSetup.SpindleCoolingFanDelayTimer = coolingFanDelay;
            data.SpindleSetup.IsGangOn = (bool)gangBox.IsChecked;
            data.SpindleSetup.IsG98Default = (bool)g98DefaultBox.IsChecked;
            // Checked becomes 1 and unchecked 0, the reverse of the == 1 test in Load.
            data.SpindleSetup.LatheToolOrientation = (bool)toolOrientationBox.IsChecked ? 1 : 0;
            data.SpindleSetup.ReverseDirection = (bool)reverseDirectionBox.IsChecked;
            data.SpindleSetup.LatheMachineOrientation = (bool)machineOrientationBox.IsChecked ? 1 : 0;

            return true;
        }

        public void Refresh()
        {
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
        }

        /// <summary>
        /// Hides the rows that do not apply to this machine and board.
        /// </summary>
        private void HideRows()
        {
            // Exactly one of the two analog controls stays visible.
            if (MainWindow.mainWindow.IsAcornSix || MainWindow.mainWindow.IsHickory)
            {
                GeneralUtils.CollapseGridRow(GridMain, analogsetto5Box);
            }
            else
            {
                GeneralUtils.CollapseGridRow(GridMain, limitspindleComboBox);
            }

            // On non-lathe machines the four lathe rows are hidden, yet Save still writes their
            // checkboxes, which keep the values Load set.
            if (!MainWindow.mainWindow.IsLathe)
            {
                GeneralUtils.CollapseGridRow(GridMain, g98DefaultBox);
                GeneralUtils.CollapseGridRow(GridMain, toolOrientationBox);
                GeneralUtils.CollapseGridRow(GridMain, reverseDirectionBox);
                GeneralUtils.CollapseGridRow(GridMain, machineOrientationBox);
            }
        }

        /// <summary>
        /// One Binding serves all fifteen parameter TextBlocks, including those in collapsed rows.
        /// </summary>
        private void SetBindings()
        {
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;

            var binding = new System.Windows.Data.Binding("ParameterVisibility");
            binding.Source = parmVisibility;

            spindleEncoderEnableParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            spindleEncoderCountsParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            encoderPortParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            rtgSpindleDisplayParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            analogsetto5ParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            limitspindleParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            spindleLowRatioParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            spindleMediumRatioParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            spindleOKDelayParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            spindleCoolingFanDelayParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            gangParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            g98DefaultParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            toolOrientationParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            reverseDirectionParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            machineOrientationParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
        }
    }
}
