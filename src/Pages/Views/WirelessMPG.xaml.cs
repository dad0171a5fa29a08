/*
 * Page for the wireless MPG pendant settings: pendant model, response profile, a lockout flag and,
 * on plasma machines, whether macro 1 acts as torch on. The constructor binds parameter-value
 * labels to four visibility helpers and fills the model list, adding one extra model at the end on
 * plasma machines. It then calls Load, which copies data.WirelessMpg into the controls; Save
 * copies them back by casting each list index to its enum. Edit buttons open one of four macro
 * files through the shell, and DisplayMacroEdits hides the editors that the plasma model or the
 * torch-on option make irrelevant.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Diagnostics;
using Wizard.Utility;
using Wizard.Resources.Strings;

namespace Wizard.Pages.Views
{
    /// <summary>
    /// Interaction logic for WirelessMPG.xaml
    /// </summary>
    public partial class WirelessMPG : Page, IWizardPage
    {
        private Data data;
        /// <summary>
        /// These are relative paths. Process.Start resolves them against the process's working
        /// directory, while the tooltips show them under MainWindow.rootPath.
        /// </summary>
        private readonly string Macro1Location = "system\\MPGmacro1.mac";  
        private readonly string Macro2Location = "system\\MPGmacro2.mac";
        private readonly string Macro3Location = "system\\MPGmacro3.mac";
        private readonly string Macro4Location = "system\\MPGmacro4.mac";

        /// <summary>
        /// Order matters: Load and Save treat each item's index as the UsbMpgType value, and index
        /// 0, "None", is the one choice that skips the license check.
        /// </summary>
        private readonly string[] UsbMpgControlPanelBoxItems = {
            "None",
            "CWP-4",
            "WMPG-4", //has Macros
            "WMPG-6"
        };

        /// <summary>
        /// Index order gives the UsbMpgPerformance value that Save stores.
        /// </summary>
        private readonly string[] UsbMpgPerformancePanelBoxItems = {
            "Smooth Response",
            "Balanced Response",
            "Quick Response"
        };

        /// <summary>
        /// Added after the four standard items only on plasma machines, so it occupies index 4
        /// there.
        /// </summary>
        readonly string wmpgPlasma = "WMPG-4 Plasma";//has torch on/off

        // For anything that is not plasma. Don't show when plasma. 
        ParmVisibility parmVisibility = new ParmVisibility();
        /// <summary>
        /// Drives the macro 2 to 4 parameter labels; DisplayMacroEdits collapses it when the plasma
        /// pendant is selected.
        /// </summary>
        ParmVisibility notPlasmaVisibility = new ParmVisibility();
        /// <summary>
        /// Drives the torch-on parameter label; the constructor sets its MillVisibility once from
        /// the machine type.
        /// </summary>
        ParmVisibility plasmaVisibility = new ParmVisibility();
        /// <summary>
        /// Drives the macro 1 parameter label; it is collapsed when macro 1 is used as torch on.
        /// </summary>
        ParmVisibility macro1Visibility = new ParmVisibility();

        public WirelessMPG(Data data)
        {
            InitializeComponent();
            // Bindings are created before Load, so the labels already follow their helpers when
            // values are assigned.
            SetBindings();

            foreach (string item in UsbMpgControlPanelBoxItems)
            {
                usbMpgControlPanelBox.Items.Add(item);
            }

            if (MainWindow.mainWindow.IsPlasma)
            {
                usbMpgControlPanelBox.Items.Add(wmpgPlasma);
                plasmaVisibility.MillVisibility = Visibility.Visible;
            }
            else
            {
                // Non-plasma machines never show the torch-on option. DisplayMacroEdits does
                // nothing for them, so their macro editors keep their XAML visibility.
                useMacro1TextBlock.Visibility = Visibility.Hidden;
                useMacro1Box.Visibility = Visibility.Hidden;
                plasmaVisibility.MillVisibility = Visibility.Collapsed;
            }

            usbMpgPerformancePanelBox.ItemsSource = UsbMpgPerformancePanelBoxItems;

            Load(data);
        }

        #region IWizardPage Members

        /// <summary>
        /// Loads the data and refreshes the screen
        /// </summary>
        public void Load(Data data)
        {
            this.data = data;

            // Checkboxes
            useMacro1Box.IsChecked = data.WirelessMpg.UseMacro1AsTorchOn;

            // Listboxes/Comboboxes
            usbMpgControlPanelBox.SelectedIndex = (int)data.WirelessMpg.UsbMpgType;
            // A stored UsbMpgType of 4 maps to "WMPG-4 Plasma" only when that item was added; on
            // other machines the list has only indexes 0 to 3.
            usbMpgPerformancePanelBox.SelectedIndex = (int)data.WirelessMpg.UsbMpgPerformance;

            lockOutZx100Box.IsChecked = data.WirelessMpg.LockOutZx100;

            // ToolTips
            ButtonEditMacro1.ToolTip = "Edits " + MainWindow.rootPath + "\\" + Macro1Location;
            ButtonEditMacro2.ToolTip = "Edits " + MainWindow.rootPath + "\\" + Macro2Location;
            ButtonEditMacro3.ToolTip = "Edits " + MainWindow.rootPath + "\\" + Macro3Location;
            ButtonEditMacro4.ToolTip = "Edits " + MainWindow.rootPath + "\\" + Macro4Location;
        }

        /// <summary>
        /// Saves the data to the property data 
        /// </summary>
        /// <returns>returns true if no errors, false if there are errors</returns>
        public bool Save()
        {
            // With nothing selected, SelectedIndex is -1, and that value is cast into the enum.
            data.WirelessMpg.UsbMpgType = (UsbMpgType) usbMpgControlPanelBox.SelectedIndex;
            data.WirelessMpg.UsbMpgPerformance = (UsbMpgPerformance) usbMpgPerformancePanelBox.SelectedIndex;
            // IsChecked.Value throws InvalidOperationException if a box is in the null,
            // indeterminate state.
            data.WirelessMpg.LockOutZx100 = lockOutZx100Box.IsChecked.Value;
            data.WirelessMpg.UseMacro1AsTorchOn = useMacro1Box.IsChecked.Value;

            // Always reports success; no field is validated.
            return true;
        }

        #endregion

        #region Control event handlers

        /// <summary>
        /// Open the specified macro in notepad
        /// </summary>
        private void ButtonEditMacro1_Click(object sender, RoutedEventArgs e)
        {
            LaunchEditMacro(1);
        }

        private void ButtonEditMacro2_Click(object sender, RoutedEventArgs e)
        {
            LaunchEditMacro(2);
        }

        private void ButtonEditMacro3_Click(object sender, RoutedEventArgs e)
        {
            LaunchEditMacro(3);
        }

        private void ButtonEditMacro4_Click(object sender, RoutedEventArgs e)
        {
            LaunchEditMacro(4);
        }

        private void LaunchEditMacro(int macroNum)
        {
            // Numbers other than 1 to 4 leave the path empty.
            string macroToEdit = string.Empty;
            switch (macroNum)
            {
                case 1:
                    macroToEdit = Macro1Location;
                    break;

                case 2:
                    macroToEdit = Macro2Location;
                    break;

                case 3:
                    macroToEdit = Macro3Location;
                    break;

                case 4:
                    macroToEdit = Macro4Location;
                    break;
            }

            try
            {
                // Given a file path, Process.Start opens the file in the program the shell
                // associates with its extension.
                Process.Start(macroToEdit);
            }
            catch (Exception ex)
            {
                // The message is filled in with the macro number, for example 3 for the third
                // button.
                MessageUtils.ShowErrorMessage(string.Format(Messages.FailedOpenMPGMacro, macroNum), MessageBoxButton.OK);
                new WizardException(string.Format(Messages.FailedOpenMPGMacro, macroNum), ex);
            }
        }

        private void USBMpgControlPanelBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DisplayMacroEdits();
            // Any model other than "None" triggers the license message when no Pro license is
            // found. The selection itself stays, so Save still stores it.
            if (usbMpgControlPanelBox.SelectedIndex != 0 && !GeneralUtils.HasProLicense())
            {
                MessageUtils.ShowErrorMessage(Messages.WMPGLicense);
            }
        }

        #endregion

        #region Private functions
        /// <summary>
        /// When display parameters is pressed, the appropriate items will be displayed
        /// </summary>
        public void Refresh()
        {
            // Each helper receives the current display-parameters flag; the bound labels follow
            // their helper's properties.
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
            notPlasmaVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
            plasmaVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
            macro1Visibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
        }

        private void SetBindings()
        {
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
            notPlasmaVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
            plasmaVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
            macro1Visibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
            // Create bindings
            Binding displayBind = new Binding("ParameterVisibility");
            // These three bindings read MillParmVisibility from their own helper, whose
            // MillVisibility is set by the constructor and by DisplayMacroEdits.
            Binding notPlasmaBind = new Binding("MillParmVisibility");
            Binding plasmaBind = new Binding("MillParmVisibility");
            Binding macro1Bind = new Binding("MillParmVisibility");
            displayBind.Source = parmVisibility;
            notPlasmaBind.Source = notPlasmaVisibility;
            plasmaBind.Source = plasmaVisibility;
            macro1Bind.Source = macro1Visibility;

            // Bind controls
            usbMPGPanelParmValue.SetBinding(Control.VisibilityProperty, displayBind);
            usbMPGPerformanceParmValue.SetBinding(Control.VisibilityProperty, displayBind);
            lockOutZx100ParmValue.SetBinding(Control.VisibilityProperty, displayBind);

            // For anything that is not plasma. Don't show when plasma. 
            macro1ParmValue.SetBinding(Control.VisibilityProperty, macro1Bind);
            // Macros 2 to 4 share one helper, so their labels are shown or collapsed together.
            macro2ParmValue.SetBinding(Control.VisibilityProperty, notPlasmaBind);
            macro3ParmValue.SetBinding(Control.VisibilityProperty, notPlasmaBind);
            macro4ParmValue.SetBinding(Control.VisibilityProperty, notPlasmaBind);

            // Plasma Only
            useMacro1ParmValue.SetBinding(Control.VisibilityProperty, plasmaBind);
        }

        private void useMacro1Box_Click(object sender, RoutedEventArgs e)
        {
            // Re-runs the visibility rules so the macro 1 editor hides or returns as soon as the
            // box is toggled.
            DisplayMacroEdits();
        }

        private void DisplayMacroEdits()
        {
            // Only plasma machines change visibility here; on other machines the call has no
            // effect.
            if (MainWindow.mainWindow.IsPlasma)
            {
                // SelectedItem is null when nothing is selected, which counts as a non-plasma
                // model and shows macros 2 to 4.
                if ((string)usbMpgControlPanelBox.SelectedItem == wmpgPlasma)
                {
                    TextBlockMacro2.Visibility = Visibility.Hidden;
                    ButtonEditMacro2.Visibility = Visibility.Hidden;
                    TextBlockMacro3.Visibility = Visibility.Hidden;
                    ButtonEditMacro3.Visibility = Visibility.Hidden;
                    TextBlockMacro4.Visibility = Visibility.Hidden;
                    ButtonEditMacro4.Visibility = Visibility.Hidden;
                    // Hidden keeps the editors' layout space, while the helper for their parameter
                    // labels is set to Collapsed.
                    notPlasmaVisibility.MillVisibility = Visibility.Collapsed;
                }
                else
                {
                    TextBlockMacro2.Visibility = Visibility.Visible;
                    ButtonEditMacro2.Visibility = Visibility.Visible;
                    TextBlockMacro3.Visibility = Visibility.Visible;
                    ButtonEditMacro3.Visibility = Visibility.Visible;
                    TextBlockMacro4.Visibility = Visibility.Visible;
                    ButtonEditMacro4.Visibility = Visibility.Visible;
                    notPlasmaVisibility.MillVisibility = Visibility.Visible;
                }

                // Macro 1 is evaluated independently of the model choice: when it is the torch-on
                // trigger, its editor and parameter label are hidden.
                if (useMacro1Box.IsChecked.Value)
                {
                    TextBlockMacro1.Visibility = Visibility.Hidden;
                    ButtonEditMacro1.Visibility = Visibility.Hidden;
                    macro1Visibility.MillVisibility = Visibility.Collapsed;
                }
                else
                {
                    TextBlockMacro1.Visibility = Visibility.Visible;
                    ButtonEditMacro1.Visibility = Visibility.Visible;
                    macro1Visibility.MillVisibility = Visibility.Visible;
                }
            }
        }

        #endregion

    }
}
