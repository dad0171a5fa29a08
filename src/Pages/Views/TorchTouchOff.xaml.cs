/*
 * Edits the torch touch-off settings in the shared wizard data. Load copies the stored values into
 * the check boxes and text boxes, then fills the input-number boxes from the PLC definitions; Save
 * writes the controls back and always returns true. The float-switch distance box is filtered as
 * the user types and checked when it loses focus. Whenever that distance is zero, the
 * trigger-state check box is disabled. All parameter labels share one visibility source, which
 * Refresh re-reads from the main window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Wizard.Utility.Validation;
using Wizard.Utility;
using static Wizard.Utility.GeneralUtils;




namespace Wizard.Pages.Views
{
    public partial class TorchTouchOff : Page, IWizardPage
    {

        /// <summary>
        /// This is the single binding source for every parameter label, so one assignment to
        /// ParameterVisibility shows or hides all of them together.
        /// </summary>
        private ParmVisibility parmVisibility = new ParmVisibility();
        /// <summary>
        /// This is set by Load and written by Save, so Load must run before any Save.
        /// </summary>
        private Data.TorchTouchOffData data;

        public TorchTouchOff(Data data)
        {
            InitializeComponent();
            SetBindings();
            TextBoxFloatSwitchDistance.PreviewTextInput += new TextCompositionEventHandler(Utility.Validation.Number.ValidateTextBoxInputAsDouble);
            TextBoxFloatSwitchDistance.LostFocus += new RoutedEventHandler(Utility.Validation.Number.IsTextBoxTextPositiveDouble);
            // Handlers run in the order they were added, so the positive-number check runs before
            // the trigger-state check box is enabled or disabled.
            TextBoxFloatSwitchDistance.LostFocus += TextBoxFloatSwitchDistance_LostFocus;
            Load(data);

            GeneralUtils.RemoveDragDropFromTextBoxes(this);

            // This applies the LostFocus rule once to the loaded value: a stored distance of 0
            // leaves the trigger-state box disabled, while 0.5 enables it.
            if (Convert.ToDouble(TextBoxFloatSwitchDistance.Text) != 0)
                CheckBoxTriggerState.IsEnabled = true;
            else
                CheckBoxTriggerState.IsEnabled = false;

        }

        public void Load(Data data)
        {
            this.data = data.TorchTouchOff;
            // Checked means normally open; Save maps an unchecked box back to normally closed.
            CheckBoxFloatSwitchType.IsChecked = this.data.TorchFloatSwitchInputType == InputType.normallyOpen;
            CheckBoxTriggerState.IsChecked = this.data.FloatSwitchBeforeAfter;
            CheckBoxFloatSwitch.IsChecked = this.data.FloatHeadandTorchTip;
            TextBoxFloatSwitchDistance.Text = this.data.FloatTriggerHeight.ToString();            
            TextBoxOhmic.Text = this.data.OhmicDistance.ToString();
            //For the PLC tab
            HandleTorchTouchOffPlcInput(data);
        }

        public bool Save()
        {
            data.TorchFloatSwitchInputType = CheckBoxFloatSwitchType.IsChecked == true ? InputType.normallyOpen : InputType.normallyClosed;
            data.FloatTriggerHeight = Convert.ToDouble((TextBoxFloatSwitchDistance.Text));
            data.FloatSwitchBeforeAfter = Convert.ToBoolean(CheckBoxTriggerState.IsChecked);
            data.FloatHeadandTorchTip = Convert.ToBoolean(CheckBoxFloatSwitch.IsChecked);
            data.OhmicDistance = Convert.ToDouble(TextBoxOhmic.Text);



            return true;
        }

        private void HandleTorchTouchOffPlcInput(Data data)
        {
            // The input-number boxes show an assigned I/O number only when the definition with
            // this fixed name is selected in the PLC definitions.
            string definedTorchFloatInputName = "TorchFloatSwitch_I";
            string definedBreakawayInputName = "TorchBreakawayOk";

            if (data.Plc.Definitions.IsSelected(definedTorchFloatInputName))
            {
                TextBoxfloatswitchInput.Text = data.Plc.Definitions.FindIONumber(definedTorchFloatInputName).ToString();

                CheckBoxFloatSwitch.IsEnabled = true;
            }
            else
            {
                // With no float-switch input selected, the option is forced on and locked, so Save
                // then stores true for FloatHeadandTorchTip.
                CheckBoxFloatSwitch.IsEnabled = false;
                CheckBoxFloatSwitch.IsChecked = true;
            }
           
            if (data.Plc.Definitions.IsSelected(definedBreakawayInputName))
            {
                // When the breakaway definition is not selected, this box keeps whatever text it
                // already had.
                TextBoxtorchbreakInput.Text = data.Plc.Definitions.FindIONumber(definedBreakawayInputName).ToString();
            }


            // The torch-tip box always gets this fixed text, whatever the PLC definitions hold.
            TextBoxtorchtipInput.Text = "9";
        }

        private void TextBoxFloatSwitchDistance_LostFocus(object sender, RoutedEventArgs e)
        {
            if (Convert.ToDouble(((TextBox)sender).Text) != 0)
                CheckBoxTriggerState.IsEnabled = true;
            else
                CheckBoxTriggerState.IsEnabled = false;
        }

        public void Refresh()
        {
            // Assigning the shared source updates every bound label through its binding.
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
        }
        private void SetBindings()
        {
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;


            Binding visibility = new Binding("ParameterVisibility");
            visibility.Source = parmVisibility;


            floatSwitchParmValue.SetBinding(Label.VisibilityProperty, visibility);
            floatSwitchTypeParmValue.SetBinding(Label.VisibilityProperty, visibility);
            floatSwitchDistanceParmValue.SetBinding(Label.VisibilityProperty, visibility);
            triggerStateParmValue.SetBinding(Label.VisibilityProperty, visibility);
            ohmicParmValue.SetBinding(Label.VisibilityProperty, visibility);
        }
    }
}
