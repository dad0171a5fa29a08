/*
 * Edits the jogging and control-panel options in the VCP section of the shared wizard data.
 * Construction sets up the label bindings, loads the saved values, and applies the custom-VCP rule
 * to the XY jogging box. It then collapses the panel choices when the main window reports Acorn.
 * Load maps the stored JogPanelorVCP value onto three check boxes, and Save maps them back,
 * checking VCP only, then panel only, then both. Save also requests a forced PLC write when either
 * jogging start option changes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Wizard.Pages.Views
{
    public partial class VCPConfig : Page, IWizardPage
    {
        /// <summary>
        /// This keeps the whole data object, because Save reads the old VCPConfig values before
        /// overwriting them.
        /// </summary>
        private Data data;
        private readonly ParmVisibility parmVisibility = new ParmVisibility();
        /// <summary>
        /// This is a separate source for the panel-choice label, so HideItems can control that
        /// label apart from the others.
        /// </summary>
        private readonly ParmVisibility acornParmVis = new ParmVisibility();

        public VCPConfig(Data data)
        {
            InitializeComponent();
            SetBindings();
            Load(data);
            // This must follow Load so it sees the loaded CustomVCP value. When custom VCP is on,
            // a stored XYJogging of true is cleared here, and Save then stores false.
            HandleCustomVCP();
            // This runs last so Acorn hiding overrides any state that Load set.
            HideItems();

        }

        public void Load(Data data)
        {
            this.data = data;
            CheckBoxSlowFastJogging.IsChecked = data.VCPConfig.FastJogEnabledOnStart;
            CheckBoxIncrementalContinuousJogging.IsChecked = data.VCPConfig.ContinuousJogEnabledOnStart;

            //This step forces the continuous jogging checkbox to show its checked state on page
            if ((bool)CheckBoxIncrementalContinuousJogging.IsChecked == false)
            {
                CheckBoxIncrementalContinuousJogging.IsChecked = true;
                CheckBoxIncrementalContinuousJogging.IsChecked = false;
            }
            CheckBoxCustomVCP.IsChecked = data.VCPConfig.CustomVCP;
            xyjogCheckBox.IsChecked = data.VCPConfig.XYJogging;
            // If the stored value matches none of the three cases, the check boxes keep their
            // markup state.
            if (data.VCPConfig.VCPorJogPanel == JogPanelorVCP.VCPOnly)
            {
                VCPonly.IsChecked = true;
                Panelonly.IsChecked = false;
                VCPwithPanel.IsChecked = false;
            }
            else if (data.VCPConfig.VCPorJogPanel == JogPanelorVCP.JogPanelOnly)
            {
                VCPonly.IsChecked = false;
                Panelonly.IsChecked = true;
                VCPwithPanel.IsChecked = false;
            }
            else if (data.VCPConfig.VCPorJogPanel == JogPanelorVCP.Both)
            {
                VCPonly.IsChecked = false;
                Panelonly.IsChecked = false;
                VCPwithPanel.IsChecked = true;
            }
        }

        public bool Save()
        {

            data.VCPConfig.CustomVCP = (bool)CheckBoxCustomVCP.IsChecked;
            // The comparison must come before the assignments below, while data still holds the
            // old values. For example, if the stored fast jog is true and the box is now
            // unchecked, ForcePlcWrite is set. Nothing here ever sets it back to false.
            if (data.VCPConfig.FastJogEnabledOnStart != (bool)CheckBoxSlowFastJogging.IsChecked || data.VCPConfig.ContinuousJogEnabledOnStart != (bool)CheckBoxIncrementalContinuousJogging.IsChecked) {
                MainWindow.wizardSettings.ForcePlcWrite = true;
            }
            data.VCPConfig.FastJogEnabledOnStart = (bool)CheckBoxSlowFastJogging.IsChecked;
            data.VCPConfig.ContinuousJogEnabledOnStart = (bool)CheckBoxIncrementalContinuousJogging.IsChecked;
            data.VCPConfig.XYJogging = (bool)xyjogCheckBox.IsChecked;
            // If several boxes are checked, the first in this order wins. If none is checked,
            // VCPorJogPanel keeps its previous value.
            if (VCPonly.IsChecked == true)
            {
                data.VCPConfig.VCPorJogPanel = JogPanelorVCP.VCPOnly;
            }
            else if (Panelonly.IsChecked == true)
            {
                data.VCPConfig.VCPorJogPanel = JogPanelorVCP.JogPanelOnly;
            }
            else if (VCPwithPanel.IsChecked == true)
            {
                data.VCPConfig.VCPorJogPanel = JogPanelorVCP.Both;
            }
            return true;
        }

        /// <summary>
        /// If running on Acorn, manage visibility of various ui items
        /// </summary>
        private void HideItems()
        {

            // This resets to Visible first, so only the Acorn branch collapses the panel-choice
            // label.
            acornParmVis.MillVisibility = Visibility.Visible;
            if (MainWindow.mainWindow.IsAcorn)
            {
                //hide all vestiges of vcp
                acornParmVis.MillVisibility = Visibility.Collapsed;
                VCPorPanelTextBlock.Visibility = Visibility.Collapsed;
                VCPonly.Visibility = Visibility.Collapsed;
                VCPwithPanel.Visibility = Visibility.Collapsed;
                Panelonly.Visibility = Visibility.Collapsed;
            }
        }

        private void HandleCustomVCP()
        {
            // Custom VCP and XY jogging exclude each other: turning custom VCP on clears and locks
            // XY jogging, and turning it off only unlocks the box without restoring its old value.
            if (CheckBoxCustomVCP.IsChecked == true)
            {
                xyjogCheckBox.IsChecked = false;
                xyjogCheckBox.IsEnabled = false;
            }
            else
            {
                xyjogCheckBox.IsEnabled = true;
            }
        }

        private void CheckBoxCustomVCP_Click(object sender, RoutedEventArgs e)
        {
            // This reapplies the same rule every time the user toggles custom VCP, not only at
            // construction.
            HandleCustomVCP();
        }

        public void Refresh()
        {
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
            // Both sources must be refreshed, since the panel-choice label is bound to the second
            // one.
            acornParmVis.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
        }

        private void SetBindings()
        {
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
            acornParmVis.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;


            Binding visibility = new Binding("ParameterVisibility");
            Binding acornVisibility = new Binding("MillParmVisibility");
            visibility.Source = parmVisibility;
            acornVisibility.Source = acornParmVis;


            customVCPParmValue.SetBinding(Label.VisibilityProperty, visibility);
            slowFastJoggingParmValue.SetBinding(Label.VisibilityProperty, visibility);
            incrementalContinuousJoggingParmValue.SetBinding(Label.VisibilityProperty, visibility);
            xyJogParmValue.SetBinding(Label.VisibilityProperty, visibility);
            // Only this label binds to acornParmVis; the other four follow parmVisibility.
            vcpOrPanelParmValue.SetBinding(Label.VisibilityProperty, acornVisibility);

        }
    }
}
