/*
 * Page for settings of the wizard itself: start position, start size, always-on-top, custom PLC
 * and password. Unlike other pages, it reads and writes MainWindow.wizardSettings and ignores the
 * Data it is given, and all its parameter-value labels follow one visibility helper.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Wizard.Resources.Strings;

namespace Wizard.Pages.Views
{
    /// <summary>
    /// Interaction logic for WizardPreferences.xaml
    /// </summary>
    public partial class WizardPreferences : Page, IWizardPage
    {
        /// <summary>
        /// Evaluated once, when the class is first used, so MainWindow.mainWindow must exist by
        /// then. The flags are tried in the order mill, router, plasma, with lathe as the fallback.
        /// </summary>
        public static readonly string plcFileName = MainWindow.rootPath + @"\" +
            (MainWindow.mainWindow.IsMill ? Files.MillPLC :
            MainWindow.mainWindow.IsRouter ? Files.RouterPLC :
            MainWindow.mainWindow.IsPlasma ? Files.PlasmaPLC :
            Files.LathePLC);
        /// <summary>
        /// Item order must match the StartLocation values, because Load and Save use the index
        /// directly; "Center" is index 4.
        /// </summary>
        private readonly string[] ComboBoxStartLocationItems =
        {
            "Top Left",
            "Top Right",
            "Bottom Left",
            "Bottom Right",
            "Center"
        };

        /// <summary>
        /// Index order maps to StartupSize; the first item's text includes the product name from
        /// the resources.
        /// </summary>
        private readonly string[] ComboBoxStartSizeItems =
        {
            "Match " + PageText.CNCSoftwareVersionName + " Screen Size",
            "Normal",
            "Maximized"
        };

        ParmVisibility parmVisibility = new ParmVisibility();

        public WizardPreferences(Data data)
        {
            InitializeComponent();
            SetBindings();
            // The items must exist before Load sets SelectedIndex.
            LoadComboBoxContents();
            LoadToolTips();
            Load(data);
        }

        private void LoadComboBoxContents()
        {
            ComboBoxStartSize.ItemsSource = ComboBoxStartSizeItems;
            ComboBoxStartLocation.ItemsSource = ComboBoxStartLocationItems;
        }

        private void LoadToolTips()
        { }

        #region IWizardPage Members

        /// <summary>
        /// Loads the data
        /// </summary>
        public void Load(Data data)
        {
            // The data parameter is not read; every value comes from the shared settings.
            ComboBoxStartLocation.SelectedIndex = (int)MainWindow.wizardSettings.WizardStartLocation;
            ComboBoxStartSize.SelectedIndex = (int)MainWindow.wizardSettings.WizardStartupSize;
            CheckBoxAlwaysOnTop.IsChecked = MainWindow.wizardSettings.AlwaysOnTop;
            CheckBoxCustomPLC.IsChecked = MainWindow.wizardSettings.CustomPLC;
            CheckBoxWizardPassword.IsChecked = MainWindow.wizardSettings.Password;

        }

        /// <summary>
        /// Saves the data to the property _data 
        /// </summary>
        /// <returns>returns true if no errors, false if there are errors</returns>
        public bool Save()
        {
            // Writes straight into the shared settings object; with no selection, -1 would be cast
            // into the enum.
            MainWindow.wizardSettings.WizardStartLocation = (StartLocation)ComboBoxStartLocation.SelectedIndex;
            MainWindow.wizardSettings.WizardStartupSize = (StartupSize)ComboBoxStartSize.SelectedIndex;
            // IsChecked.Value throws if a box is left in the indeterminate state.
            MainWindow.wizardSettings.AlwaysOnTop = CheckBoxAlwaysOnTop.IsChecked.Value;
            MainWindow.wizardSettings.CustomPLC = CheckBoxCustomPLC.IsChecked.Value;
            MainWindow.wizardSettings.Password = CheckBoxWizardPassword.IsChecked.Value;


            // Always reports success.
            return true;
        }

        #endregion

        #region Private functions

        /// <summary>
        /// When display parameters is pressed, the appropriate items will be displayed
        /// </summary>
        public void Refresh()
        {
            // Re-reads the display-parameters flag so that all five labels bound in SetBindings
            // follow it.
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
        }

        private void SetBindings()
        {
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
            // Create binding
            Binding displayBind = new Binding("ParameterVisibility");
            displayBind.Source = parmVisibility;

            // Bind controls
            startSizeParmValue.SetBinding(Control.VisibilityProperty, displayBind);
            // All five labels share one binding and helper, so they show and hide together.
            startLocationParmValue.SetBinding(Control.VisibilityProperty, displayBind);
            alwaysOnTopParmValue.SetBinding(Control.VisibilityProperty, displayBind);
            customPLCParmValue.SetBinding(Control.VisibilityProperty, displayBind);
            wizardPasswordParmValue.SetBinding(Control.VisibilityProperty, displayBind);
        }

        #endregion
    }
}
