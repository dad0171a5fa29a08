using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Wizard.Pages;
using Wizard.Resources.Strings;
using Wizard.Utility;
using Wizard.Utility.Validation;

namespace Wizard.Pages.Views
{
    /// <summary>
    /// Interaction logic for Probing.xaml
    /// </summary>
    public partial class Probing : System.Windows.Controls.Page, IWizardPage
    {
        public Probing(Data data)
        {
            InitializeComponent();
            SetBindings();
            // The combo needs its items before Load assigns SelectedIndex, so that the stored
            // probe type selects an existing entry.
            LoadComboBoxContents();
            UpdateUnitLabels();
            LoadToolTips();
            // This only hides the axis 5 and 6 controls; Load and Save still read and write all
            // six array slots.
            LoadAcornSix();
            Load(data);
            GeneralUtils.RemoveDragDropFromTextBoxes(this);
        }

        public void Load(Data data)
        {
            // From here on, the field this.data is the probing sub-object, while the parameter
            // data is the whole Data passed on to HandleProbePlcInput.
            this.data = data.Probing;
            CheckBoxProbeProtection.IsChecked = this.data.ProbeProtection;
            slowProbeRateInput.Text = this.data.SlowProbeRate.ToString();
            fastProbeRateInput.Text = this.data.FastProbeRate.ToString();
            probingDistanceTextBox.Text = this.data.ProbingDistance.ToString();
            TextboxProbeToolNum.Text = this.data.ProbeToolNum.ToString();
            TextBoxRecoveryDistance.Text = this.data.ProbeRecoveryDistance.ToString();
            // A checked box means normally open and an unchecked box means normally closed; Save
            // applies the same mapping in reverse.
            CheckBoxProbeInputType.IsChecked = this.data.ProbeInputType == InputType.normallyOpen;
            // The enum value is used directly as the combo index, so the order of
            // ProbeTypeComboBoxItems must match the ProbeType numbering.
            ProbeTypeComboBox.SelectedIndex = (int)this.data.ProbeType;
            CheckBoxProbeInhibit.IsChecked = this.data.ProbeInhibit;
            CheckBoxProbeWarning.IsChecked = this.data.ProbeWarning;
            HandleProbePlcInput(data);
            // This runs after the checkbox is set from data, so it can override the stored input
            // type: KP-3 forces unchecked, while Conductive and DP-4 force checked.
            HandleProbeType();
            // Each of the three jog arrays must hold at least six elements, or this indexing
            // throws.
            axis1SlowJogRate.Text = this.data.ProbeSlowJog[0].ToString();
            axis2SlowJogRate.Text = this.data.ProbeSlowJog[1].ToString();
            axis3SlowJogRate.Text = this.data.ProbeSlowJog[2].ToString();
            axis4SlowJogRate.Text = this.data.ProbeSlowJog[3].ToString();
            axis5SlowJogRate.Text = this.data.ProbeSlowJog[4].ToString();
            axis6SlowJogRate.Text = this.data.ProbeSlowJog[5].ToString();
            axis1FastJogMinusRate.Text = this.data.ProbeFastMinusJog[0].ToString();
            axis2FastJogMinusRate.Text = this.data.ProbeFastMinusJog[1].ToString();
            axis3FastJogMinusRate.Text = this.data.ProbeFastMinusJog[2].ToString();
            axis4FastJogMinusRate.Text = this.data.ProbeFastMinusJog[3].ToString();
            axis5FastJogMinusRate.Text = this.data.ProbeFastMinusJog[4].ToString();
            axis6FastJogMinusRate.Text = this.data.ProbeFastMinusJog[5].ToString();
            axis1FastJogPlusRate.Text = this.data.ProbeFastPlusJog[0].ToString();
            axis2FastJogPlusRate.Text = this.data.ProbeFastPlusJog[1].ToString();
            axis3FastJogPlusRate.Text = this.data.ProbeFastPlusJog[2].ToString();
            axis4FastJogPlusRate.Text = this.data.ProbeFastPlusJog[3].ToString();
            axis5FastJogPlusRate.Text = this.data.ProbeFastPlusJog[4].ToString();
            axis6FastJogPlusRate.Text = this.data.ProbeFastPlusJog[5].ToString();
        }

        public void LoadComboBoxContents()
        {
            ProbeTypeComboBox.ItemsSource = ProbeTypeComboBoxItems;
        }

        public bool Save()
        {
            // IsChecked is a nullable bool and is stored as is here, whereas the inhibit and
            // warning values below go through Convert.ToBoolean, which turns null into false.
            data.ProbeProtection = CheckBoxProbeProtection.IsChecked;
            data.ProbeInputType =
                CheckBoxProbeInputType.IsChecked == true ? InputType.normallyOpen : InputType.normallyClosed;
            data.ProbeType = (ProbeType)ProbeTypeComboBox.SelectedIndex;
            // The tool touch-off input type is made to follow the probe only when the ProbeTripped
            // PLC input is selected and ToolTouchOffTriggered is not. The checks read
            // MainWindow.data.Probing, which matches the values set just above only when that is
            // the object given to Load.
            if (!MainWindow.data.Plc.Definitions.IsSelected(
                    "ToolTouchOffTriggered") && // Don't change ToolTouchOff (TTO) settings if TTO is enabled
                MainWindow.data.Plc.Definitions.IsSelected("ProbeTripped"))
            {
                if (MainWindow.data.Probing.ProbeType ==
                    ProbeType.KP3) // Set Default TTO to Manual if KP-3 Selected as Touch Probe
                    MainWindow.data.ToolTouchOff.ToolTouchOffType = 0;
                MainWindow.data.ToolTouchOff.ToolTouchOffInputType = MainWindow.data.Probing.ProbeInputType;
            }

            data.ProbingDistance = Convert.ToDouble(probingDistanceTextBox.Text);
            data.ProbeToolNum = Convert.ToDouble(TextboxProbeToolNum.Text);
            data.ProbeRecoveryDistance = Convert.ToDouble(TextBoxRecoveryDistance.Text);
            data.ProbeInhibit = Convert.ToBoolean(CheckBoxProbeInhibit.IsChecked);
            data.ProbeWarning = Convert.ToBoolean(CheckBoxProbeWarning.IsChecked);
            data.ProbeSlowJog[0] = Convert.ToDouble(axis1SlowJogRate.Text);
            data.ProbeSlowJog[1] = Convert.ToDouble(axis2SlowJogRate.Text);
            data.ProbeSlowJog[2] = Convert.ToDouble(axis3SlowJogRate.Text);
            data.ProbeSlowJog[3] = Convert.ToDouble(axis4SlowJogRate.Text);
            data.ProbeSlowJog[4] = Convert.ToDouble(axis5SlowJogRate.Text);
            data.ProbeSlowJog[5] = Convert.ToDouble(axis6SlowJogRate.Text);
            data.ProbeFastMinusJog[0] = Convert.ToDouble(axis1FastJogMinusRate.Text);
            data.ProbeFastMinusJog[1] = Convert.ToDouble(axis2FastJogMinusRate.Text);
            data.ProbeFastMinusJog[2] = Convert.ToDouble(axis3FastJogMinusRate.Text);
            data.ProbeFastMinusJog[3] = Convert.ToDouble(axis4FastJogMinusRate.Text);
            data.ProbeFastMinusJog[4] = Convert.ToDouble(axis5FastJogMinusRate.Text);
            data.ProbeFastMinusJog[5] = Convert.ToDouble(axis6FastJogMinusRate.Text);
            data.ProbeFastPlusJog[0] = Convert.ToDouble(axis1FastJogPlusRate.Text);
            data.ProbeFastPlusJog[1] = Convert.ToDouble(axis2FastJogPlusRate.Text);
            data.ProbeFastPlusJog[2] = Convert.ToDouble(axis3FastJogPlusRate.Text);
            data.ProbeFastPlusJog[3] = Convert.ToDouble(axis4FastJogPlusRate.Text);
            data.ProbeFastPlusJog[4] = Convert.ToDouble(axis5FastJogPlusRate.Text);
            data.ProbeFastPlusJog[5] = Convert.ToDouble(axis6FastJogPlusRate.Text);
            // Save reports success whenever it gets this far; it performs no validation of its
            // own.
            return true;
        }

        #region Event Handlers

        private void FastProbeRateInput_LostFocus(object sender, RoutedEventArgs e)
        {
            string value = ((TextBox)sender).Text;
            // The range runs from 0 to 1,000,000, with the maximum passed first. When the check
            // fails, data keeps its old rate and the text box keeps the rejected text.
            if (!Limit.CheckLimitValue(1000000.0, 0.0, value, true))
                return;
            // The TryParse result is ignored, so if parsing fails, val stays 0 and is stored.
            double.TryParse(value, out double val);
            data.FastProbeRate = val;
        }

        /// <summary>
        /// Shows "Input " followed by the number that FindIONumber returns for ProbeTripped, or an
        /// empty box when that input is not selected.
        /// </summary>
        private void HandleProbePlcInput(Data data)
        {
            const string probeDetectedPLCInputName = "ProbeTripped";
            // Populate PLC input number if applicable
            TextboxProbePLCInput.Text = data.Plc.Definitions.IsSelected(probeDetectedPLCInputName)
                ? "Input " + data.Plc.Definitions.FindIONumber(probeDetectedPLCInputName)
                : string.Empty;
            // A disabled inhibit checkbox keeps its checked state, and Save still stores it.
            CheckBoxProbeInhibit.IsEnabled = data.Plc.Definitions.IsSelected("ProbeDetect");
        }

        /// <summary>
        /// Works from the combo's current index rather than from data, so it reflects the selection
        /// on screen; the input type is editable only for Mechanical probes.
        /// </summary>
        private void HandleProbeType()
        {
            if (ProbeTypeComboBox.SelectedIndex == (int)ProbeType.Mechanical)
            {
                CheckBoxProbeInputType.IsEnabled = true;
            }
            else if (ProbeTypeComboBox.SelectedIndex == (int)ProbeType.KP3)
            {
                CheckBoxProbeInputType.IsChecked = false;
                CheckBoxProbeInputType.IsEnabled = false;
            }
            else // Conductive or DP-4
            {
                CheckBoxProbeInputType.IsChecked = true;
                CheckBoxProbeInputType.IsEnabled = false;
            }
        }


        private void LabelProbeSetupHyper_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Opens the link's absolute URI through a separate process. Setting Handled stops the
            // hyperlink from also trying to navigate inside the page's frame.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        private void LoadToolTips()
        {
            TextboxProbePLCInput.ToolTip = ToolTips.Probing_TextboxProbePLCInputToolTip;
            ProbeTypeComboBox.ToolTip = ToolTips.Probing_ProbeTypeComboBoxToolTip;
            CheckBoxProbeInputType.ToolTip = ToolTips.Probing_CheckBoxProbeInputTypeToolTip;
            TextboxProbeToolNum.ToolTip = ToolTips.Probing_TextboxProbeToolNumToolTip;
            fastProbeRateInput.ToolTip = ToolTips.Probing_FastProbeRateInputToolTip;
            slowProbeRateInput.ToolTip = ToolTips.Probing_SlowProbeRateInputToolTip;
            TextBoxRecoveryDistance.ToolTip = ToolTips.Probing_TextBoxRecoveryDistanceToolTip;
            probingDistanceTextBox.ToolTip = ToolTips.Probing_ProbingDistanceTextBoxToolTip;
        }

        /// <summary>
        /// Runs every time the list closes, whether or not the selection changed; repeated calls
        /// give the same result.
        /// </summary>
        private void ProbeTypeComboBox_DropDownClosed(object sender, EventArgs e)
        {
            HandleProbeType();
        }

        private void SlowProbeRateInput_LostFocus(object sender, RoutedEventArgs e)
        {
            string value = ((TextBox)sender).Text;
            if (!Limit.CheckLimitValue(1000000.0, 0.0, value, true))
                return;
            double.TryParse(value, out double val);
            data.SlowProbeRate = val;
        }

        /// <summary>
        /// When the controller is an Acorn, the labels and all three jog-rate boxes for axes 5 and
        /// 6 are collapsed.
        /// </summary>
        private void LoadAcornSix()
        {
            if (MainWindow.mainWindow.IsAcorn)
            {
                axis5Label.Visibility = Visibility.Collapsed;
                axis6Label.Visibility = Visibility.Collapsed;
                axis5SlowJogRate.Visibility = Visibility.Collapsed;
                axis6SlowJogRate.Visibility = Visibility.Collapsed;
                axis5FastJogMinusRate.Visibility = Visibility.Collapsed;
                axis6FastJogMinusRate.Visibility = Visibility.Collapsed;
                axis5FastJogPlusRate.Visibility = Visibility.Collapsed;
                axis6FastJogPlusRate.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// The metric limits equal the inch limits times 25.4 (0.5 × 25.4 = 12.7, 50 × 25.4 =
        /// 1270). Because this runs only in the constructor, a later change of units does not
        /// update the labels or the limits.
        /// </summary>
        private void UpdateUnitLabels()
        {
            if (MainWindow.data.Units == Unit.Metric)
            {
                SlowJogUnitTextBlock.Text = "(mm/min)";
                FastJogMinusUnitTextBlock.Text = "(mm/min)";
                FastJogPlusUnitTextBlock.Text = "(mm/min)";
                probeJoggingRateMin = 12.7;
                probeJoggingRateMax = 1270;
            }
            else
            {
                SlowJogUnitTextBlock.Text = "(in/min)";
                FastJogMinusUnitTextBlock.Text = "(in/min)";
                FastJogPlusUnitTextBlock.Text = "(in/min)";
                probeJoggingRateMin = 0.5;
                probeJoggingRateMax = 50;
            }
        }

        private void ProbeJogRate_LostFocus(object sender, RoutedEventArgs e)
        {
            // Uses the unit-dependent bounds from UpdateUnitLabels, passed maximum first. When the
            // check fails, the box is set to "0", which Save then stores as 0 for that axis.
            string value = ((TextBox)sender).Text;
            if (!Limit.CheckLimitValue(probeJoggingRateMax, probeJoggingRateMin, value, true))
            {
                ((TextBox)sender).Text = "0";
            }
        }

        #endregion

        #region Parameter Support

        /// <summary>
        /// The index of each entry is cast to ProbeType in Save and compared with ProbeType values
        /// in HandleProbeType.
        /// </summary>
        private readonly string[] ProbeTypeComboBoxItems = { "Mechanical", "Conductive", "DP-4", "KP-3" };

        private Data.ProbingData data;

        /// <summary>
        /// These defaults are the inch limits; UpdateUnitLabels replaces them in the constructor
        /// before any jog box can lose focus.
        /// </summary>
        private double probeJoggingRateMin = 0.5;
        private double probeJoggingRateMax = 50;
        /// <summary>
        /// The single binding source shared by the Visibility of every parameter-value label.
        /// </summary>
        private readonly ParmVisibility parmVisibility = new ParmVisibility();

        //*******************************************
        //* Refresh all display parameters
        //*******************************************
        public void Refresh()
        {
            // Writes only the shared source object; the labels are tied to it by the bindings
            // created in SetBindings.
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
        }


        //*******************************************
        //* Bind display parameters to parameter visibility flag
        //*******************************************
        private void SetBindings()
        {
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
            // One Binding instance is reused for all ten labels, so they all follow the same
            // ParameterVisibility value.
            var visibilityBinding = new System.Windows.Data.Binding("ParameterVisibility") { Source = parmVisibility };
            probeTypeParmValue.SetBinding(VisibilityProperty, visibilityBinding);
            probeInputTypeParmValue.SetBinding(VisibilityProperty, visibilityBinding);
            probeToolNumParmValue.SetBinding(VisibilityProperty, visibilityBinding);
            fastProbeRateParmValue.SetBinding(VisibilityProperty, visibilityBinding);
            slowProbeRateParmValue.SetBinding(VisibilityProperty, visibilityBinding);
            recoveryDistanceParmValue.SetBinding(VisibilityProperty, visibilityBinding);
            probingDistanceParmValue.SetBinding(VisibilityProperty, visibilityBinding);
            probeProtectionParmValue.SetBinding(VisibilityProperty, visibilityBinding);
            probeInhibitParmValue.SetBinding(VisibilityProperty, visibilityBinding);
            probeWarningParmValue.SetBinding(VisibilityProperty, visibilityBinding);
        }

        #endregion
    }
}
