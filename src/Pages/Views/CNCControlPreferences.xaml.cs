/*
 * Edits the control preferences held in data.CncControlPreferences: checkboxes, numeric entries
 * and the active G-code display choice. The constructor picks the lathe or general parameter
 * number for the G-code label, collapses the arc diameter row when the machine is not a plasma,
 * then loads the values and binds the parameter labels. Save parses all six numeric boxes before
 * writing, casts the integer ones to int, and maps each checkbox with == true so an unset state
 * counts as false. Password and UsePassword must be handled in a set order in both Load and Save.
 */
using System.Windows.Controls;
using Wizard.Utility;
using Wizard.Utility.Validation;

namespace Wizard.Pages.Views
{
    /// <summary>
    /// Interaction logic for CNCControlPreferences.xaml
    /// </summary>
    public partial class CNCControlPreferences : Page, IWizardPage
    {
        /// <summary>
        /// Kept from Load so Save writes into the same preferences object.
        /// </summary>
        private Data data;
        private readonly ParmVisibility parmVisibility = new ParmVisibility();

        public CNCControlPreferences(Data data)
        {
            InitializeComponent();

            // The label shows "P" followed by the parameter number from the lathe or general enum,
            // chosen once at construction.
            displayActiveGCodesParmValue.Text = "P" + (MainWindow.mainWindow.IsLathe
                ? (int)CNC12LatheParameters.ACTIVE_G_CODES_DISPLAY_PARM
                : (int)CNC12Parameters.ACTIVE_G_CODES_DISPLAY_PARM);

            // the arc diameter is the plasma's
            if (!MainWindow.mainWindow.IsPlasma)
            {
                // The row is collapsed but still loaded and saved, so a non-plasma machine writes
                // back the arc diameter already in data.
                GeneralUtils.CollapseGridRow(GridMain, arcDiameterInput);
            }

            Load(data);
            SetBindings();
            GeneralUtils.RemoveDragDropFromTextBoxes(this);
            passwordInput.LostFocus += Number.IsTextBoxTextInteger;
            droPrecisionInput.LostFocus += Number.IsTextBoxTextInteger;
            filterDateInput.LostFocus += Number.IsTextBoxTextPositiveDouble;
            feedrateOverrideMaxInput.LostFocus += Number.IsTextBoxTextInteger;
            feedrateOverrideMinInput.LostFocus += Number.IsTextBoxTextInteger;
            arcDiameterInput.LostFocus += Number.IsTextBoxTextPositiveDouble;
        }

        public void Load(Data data)
        {
            this.data = data;
            // A local alias; every read below comes from this one object.
            var preferences = data.CncControlPreferences;

            usbStartupBox.IsChecked = preferences.USBStartup;
            // UsePassword also sets Password, so it is read first
            usePasswordBox.IsChecked = preferences.UsePassword;
            passwordInput.Text = preferences.Password.ToString();
            displayMachineCoordinatesBox.IsChecked = preferences.DisplayMachineCoordinates;
            displayDistToGoBox.IsChecked = preferences.DisplayDistToGo;
            droPrecisionInput.Text = preferences.DroPrecision.ToString();
            // The enum value is used directly as the combo index.
            displayActiveGCodesComboBox.SelectedIndex = (int)preferences.DisplayActiveGCodes;
            filterDateInput.Text = preferences.FilterDate.ToString();
            defaultSimplePLCDiagnosticsBox.IsChecked = preferences.DefaultSimplePLCDiagnostics;
            feedrateOverrideMaxInput.Text = preferences.FeedrateOverrideMax.ToString();
            feedrateOverrideMinInput.Text = preferences.FeedrateOverrideMin.ToString();
            runTimeGraphicsBox.IsChecked = preferences.RunTimeGraphics;
            forgetLastJobBox.IsChecked = preferences.ForgetLastJob;
            allowCycleStartInRunMenuBox.IsChecked = preferences.AllowCycleStartInRunMenu;
            displayKeyboardJoggingBox.IsChecked = preferences.DisplayKeyboardJogging;
            setEnterKeyBox.IsChecked = preferences.SetEnterKey;
            worklightBox.IsChecked = preferences.Worklight;
            poppinsBox.IsChecked = preferences.Poppins;
            arcDiameterInput.Text = preferences.ArcDiameter.ToString();
            previewGcodeBox.IsChecked = preferences.PreviewGcode;
            unhomeAfterEstopBox.IsChecked = preferences.UnhomeAfterEstop;
        }

        public bool Save()
        {
            if (!Number.IsValidNumber(passwordInput.Text, out double password)
                || !Number.IsValidNumber(droPrecisionInput.Text, out double droPrecision)
                || !Number.IsValidNumber(filterDateInput.Text, out double filterDate)
                || !Number.IsValidNumber(feedrateOverrideMaxInput.Text, out double feedrateOverrideMax)
                || !Number.IsValidNumber(feedrateOverrideMinInput.Text, out double feedrateOverrideMin)
                || !Number.IsValidNumber(arcDiameterInput.Text, out double arcDiameter))
            {
                return false;
            }

            // The same object that Load read from.
            var preferences = data.CncControlPreferences;

            // == true maps both false and null to false.
            preferences.USBStartup = usbStartupBox.IsChecked == true;
            // UsePassword encodes Password, so Password is set first
            preferences.Password = (int)password;
            preferences.UsePassword = usePasswordBox.IsChecked == true;
            preferences.DisplayMachineCoordinates = displayMachineCoordinatesBox.IsChecked == true;
            preferences.DisplayDistToGo = displayDistToGoBox.IsChecked == true;
            // The cast truncates toward zero, so 3.7 becomes 3.
            preferences.DroPrecision = (int)droPrecision;
            // -1 means no item is selected; the stored value is then kept.
            if (displayActiveGCodesComboBox.SelectedIndex != -1)
            {
                preferences.DisplayActiveGCodes = (DisplayActiveGCodes)displayActiveGCodesComboBox.SelectedIndex;
            }
            // Stored as a double, unlike the other numeric fields, which are cast to int.
            preferences.FilterDate = filterDate;
            preferences.DefaultSimplePLCDiagnostics = defaultSimplePLCDiagnosticsBox.IsChecked == true;
            preferences.FeedrateOverrideMax = (int)feedrateOverrideMax;
            preferences.FeedrateOverrideMin = (int)feedrateOverrideMin;
            preferences.RunTimeGraphics = runTimeGraphicsBox.IsChecked == true;
            preferences.ForgetLastJob = forgetLastJobBox.IsChecked == true;
            preferences.AllowCycleStartInRunMenu = allowCycleStartInRunMenuBox.IsChecked == true;
            preferences.DisplayKeyboardJogging = displayKeyboardJoggingBox.IsChecked == true;
            preferences.SetEnterKey = setEnterKeyBox.IsChecked == true;
            preferences.Worklight = worklightBox.IsChecked == true;
            preferences.Poppins = poppinsBox.IsChecked == true;
            // Written even when the row is collapsed, so the text must still parse on non-plasma
            // machines.
            preferences.ArcDiameter = arcDiameter;
            preferences.PreviewGcode = previewGcodeBox.IsChecked == true;
            preferences.UnhomeAfterEstop = unhomeAfterEstopBox.IsChecked == true;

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

            usbStartupParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            usePasswordParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            passwordParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            displayMachineCoordinatesParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            displayDistToGoParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            droPrecisionParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            displayActiveGCodesParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            filterDateParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            defaultSimplePLCDiagnosticsParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            feedrateOverrideMaxParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            feedrateOverrideMinParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            runTimeGraphicsParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            forgetLastJobParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            allowCycleStartInRunMenuParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            displayKeyboardJoggingParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            setEnterKeyParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            worklightParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            poppinsParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            arcDiameterParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            previewGcodeParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            unhomeAfterEstopParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
        }
    }
}
