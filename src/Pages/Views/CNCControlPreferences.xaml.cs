using System.Windows;
using System.Windows.Controls;
using Wizard.Resources.Strings;
using Wizard.Utility;

namespace Wizard.Pages.Views
{
    /// <summary>
    /// Interaction logic for CNCControlPreferences.xaml
    /// </summary>
    public partial class CNCControlPreferences : Page, IWizardPage
    {
        private Data data;
        private readonly ParmVisibility parmVisibility = new ParmVisibility();
        private readonly ParmVisibility plasmaParmVisibility = new ParmVisibility();

        public CNCControlPreferences(Data data)
        {
            InitializeComponent();

            displayActiveGCodesParmValue.Text = "P" + (MainWindow.mainWindow.IsLathe
                ? (int)CNC12LatheParameters.ACTIVE_G_CODES_DISPLAY_PARM
                : (int)CNC12Parameters.ACTIVE_G_CODES_DISPLAY_PARM);

            // the arc diameter is the plasma's
            if (!MainWindow.mainWindow.IsPlasma)
            {
                arcDiameterTextBlock.Visibility = Visibility.Collapsed;
                arcDiameterInput.Visibility = Visibility.Collapsed;
                plasmaParmVisibility.MillVisibility = Visibility.Collapsed;
            }

            Load(data);
            SetBindings();
            Wizard.Utility.GeneralUtils.RemoveDragDropFromTextBoxes(this);
            passwordInput.LostFocus += Wizard.Utility.Validation.Number.IsTextBoxTextInteger;
            droPrecisionInput.LostFocus += Wizard.Utility.Validation.Number.IsTextBoxTextInteger;
            filterDateInput.LostFocus += Wizard.Utility.Validation.Number.IsTextBoxTextPositiveDouble;
            feedrateOverrideMaxInput.LostFocus += Wizard.Utility.Validation.Number.IsTextBoxTextInteger;
            feedrateOverrideMinInput.LostFocus += Wizard.Utility.Validation.Number.IsTextBoxTextInteger;
            arcDiameterInput.LostFocus += Wizard.Utility.Validation.Number.IsTextBoxTextPositiveDouble;
        }

        public void Load(Data data)
        {
            this.data = data;
            var preferences = data.CncControlPreferences;

            usbStartupBox.IsChecked = preferences.USBStartup;
            // UsePassword also sets Password, so it is read first
            usePasswordBox.IsChecked = preferences.UsePassword;
            passwordInput.Text = preferences.Password.ToString();
            displayMachineCoordinatesBox.IsChecked = preferences.DisplayMachineCoordinates;
            displayDistToGoBox.IsChecked = preferences.DisplayDistToGo;
            droPrecisionInput.Text = preferences.DroPrecision.ToString();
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
            if (!TryGetInteger(passwordInput, out int password) || !TryGetInteger(droPrecisionInput, out int droPrecision)
                || !TryGetInteger(feedrateOverrideMaxInput, out int feedrateOverrideMax)
                || !TryGetInteger(feedrateOverrideMinInput, out int feedrateOverrideMin))
            {
                return false;
            }
            if (!double.TryParse(filterDateInput.Text, out double filterDate) || !double.TryParse(arcDiameterInput.Text, out double arcDiameter))
            {
                MessageUtils.ShowErrorMessage(Messages.DoubleMessage);
                return false;
            }

            var preferences = data.CncControlPreferences;

            preferences.USBStartup = usbStartupBox.IsChecked == true;
            // UsePassword encodes Password, so Password is set first
            preferences.Password = password;
            preferences.UsePassword = usePasswordBox.IsChecked == true;
            preferences.DisplayMachineCoordinates = displayMachineCoordinatesBox.IsChecked == true;
            preferences.DisplayDistToGo = displayDistToGoBox.IsChecked == true;
            preferences.DroPrecision = droPrecision;
            if (displayActiveGCodesComboBox.SelectedIndex != -1)
            {
                preferences.DisplayActiveGCodes = (DisplayActiveGCodes)displayActiveGCodesComboBox.SelectedIndex;
            }
            preferences.FilterDate = filterDate;
            preferences.DefaultSimplePLCDiagnostics = defaultSimplePLCDiagnosticsBox.IsChecked == true;
            preferences.FeedrateOverrideMax = feedrateOverrideMax;
            preferences.FeedrateOverrideMin = feedrateOverrideMin;
            preferences.RunTimeGraphics = runTimeGraphicsBox.IsChecked == true;
            preferences.ForgetLastJob = forgetLastJobBox.IsChecked == true;
            preferences.AllowCycleStartInRunMenu = allowCycleStartInRunMenuBox.IsChecked == true;
            preferences.DisplayKeyboardJogging = displayKeyboardJoggingBox.IsChecked == true;
            preferences.SetEnterKey = setEnterKeyBox.IsChecked == true;
            preferences.Worklight = worklightBox.IsChecked == true;
            preferences.Poppins = poppinsBox.IsChecked == true;
            preferences.ArcDiameter = arcDiameter;
            preferences.PreviewGcode = previewGcodeBox.IsChecked == true;
            preferences.UnhomeAfterEstop = unhomeAfterEstopBox.IsChecked == true;

            return true;
        }

        public void Refresh()
        {
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
            plasmaParmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
        }

        /// <summary>
        /// Reads a whole number from a text box, telling the user when it is not one.
        /// </summary>
        private static bool TryGetInteger(TextBox textBox, out int value)
        {
            if (int.TryParse(textBox.Text, out value))
            {
                return true;
            }
            MessageUtils.ShowErrorMessage(Messages.IsInterger);
            textBox.Focus();
            return false;
        }

        private void SetBindings()
        {
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
            plasmaParmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;

            var binding = new System.Windows.Data.Binding("ParameterVisibility");
            binding.Source = parmVisibility;
            var plasmaBinding = new System.Windows.Data.Binding("MillParmVisibility");
            plasmaBinding.Source = plasmaParmVisibility;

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
            arcDiameterParmValue.SetBinding(TextBlock.VisibilityProperty, plasmaBinding);
            previewGcodeParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            unhomeAfterEstopParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
        }
    }
}
