/*
 * Edits the tool touch-off settings of the shared Data on one wizard page. Load copies each
 * ToolTouchOff value into its control, and Save parses the controls back, writing them only when
 * every number box parses. The constructor first collapses the rows that do not apply to the
 * machine kind, then loads, then binds the parameter-number text blocks to a ParmVisibility
 * source. Refresh later updates that source's ParameterVisibility from the main window. Collapsed
 * rows still take part in Load and Save, so their stored values are written back as well.
 */
using System.Windows.Controls;
using Wizard.Utility;
using Wizard.Utility.Validation;

namespace Wizard.Pages.Views
{
    /// <summary>
    /// Interaction logic for ToolTouchOff.xaml
    /// </summary>
    public partial class ToolTouchOff : Page, IWizardPage
    {
        /// <summary>
        /// Set by Load; Save writes into the object last passed to Load.
        /// </summary>
        private Data data;
        /// <summary>
        /// Binding source shared by every parameter-number text block on this page, one instance
        /// per page.
        /// </summary>
        private readonly ParmVisibility parmVisibility = new ParmVisibility();

        public ToolTouchOff(Data data)
        {
            InitializeComponent();

            // HideRows reads MainWindow.mainWindow.IsLathe, so the main window must exist before
            // this page is built.
            HideRows();
            Load(data);
            SetBindings();
            GeneralUtils.RemoveDragDropFromTextBoxes(this);
            // These handlers run per box as focus leaves. Save parses all eight number boxes again
            // on its own, so a value is never written unless it parses at save time.
            toolTouchOffTypeInput.LostFocus += Number.IsTextBoxTextInteger;
            detectorHeightInput.LostFocus += Number.IsTextBoxTextDouble;
            fixedTTXPosInput.LostFocus += Number.IsTextBoxTextDouble;
            fixedTTYPosInput.LostFocus += Number.IsTextBoxTextDouble;
            fixedTTZPosInput.LostFocus += Number.IsTextBoxTextDouble;
            ttSafetyClearanceInput.LostFocus += Number.IsTextBoxTextPositiveDouble;
            xStylusSizeInput.LostFocus += Number.IsTextBoxTextPositiveDouble;
            zStylusSizeInput.LostFocus += Number.IsTextBoxTextPositiveDouble;
        }

        public void Load(Data data)
        {
            this.data = data;

            toolTouchOffTypeInput.Text = data.ToolTouchOff.ToolTouchOffType.ToString();
            // The enum value is used directly as the list index, so the combo box items must be in
            // the same order as the InputType values.
            inputTypeComboBox.SelectedIndex = (int)data.ToolTouchOff.ToolTouchOffInputType;
            detectorHeightInput.Text = data.ToolTouchOff.ToolTouchOffHeight.ToString();
            ttInhibitBox.IsChecked = data.ToolTouchOff.TTInhibit;

            useTTDeviceForZRefBox.IsChecked = data.ToolTouchOff.UseTTDeviceForZRef;
            subtractTTDeviceHeightBox.IsChecked = data.ToolTouchOff.SubtractTTDeviceHeight;
            detectorLocationReturnPointBox.IsChecked = data.ToolTouchOff.DetectorLocationReturnPoint;
            fixedTTXPosInput.Text = data.ToolTouchOff.FixedTTXPOS.ToString();
            fixedTTYPosInput.Text = data.ToolTouchOff.FixedTTYPOS.ToString();
            fixedTTZPosInput.Text = data.ToolTouchOff.FixedTTZPOS.ToString();

            ttSafetyClearanceInput.Text = data.ToolTouchOff.TTSafetyClearance.ToString();
            xStylusSizeInput.Text = data.ToolTouchOff.XStylusSize.ToString();
            zStylusSizeInput.Text = data.ToolTouchOff.ZStylusSize.ToString();
        }

        public bool Save()
        {
            // Every field is parsed before any is written, so one bad box returns false with data
            // left as it was. Parsing stops at the first failure because || short-circuits.
            if (!Number.IsValidNumber(toolTouchOffTypeInput.Text, out double toolTouchOffType)
                || !Number.IsValidNumber(detectorHeightInput.Text, out double height)
                || !Number.IsValidNumber(fixedTTXPosInput.Text, out double fixedX)
                || !Number.IsValidNumber(fixedTTYPosInput.Text, out double fixedY)
                || !Number.IsValidNumber(fixedTTZPosInput.Text, out double fixedZ)
                || !Number.IsValidNumber(ttSafetyClearanceInput.Text, out double clearance)
                || !Number.IsValidNumber(xStylusSizeInput.Text, out double xStylus)
                || !Number.IsValidNumber(zStylusSizeInput.Text, out double zStylus))
            {
                return false;
            }

            // Parsed as a double and then cast, so 2.9 becomes 2 (truncation toward zero).
            data.ToolTouchOff.ToolTouchOffType = (int)toolTouchOffType;
            // An index of -1 means nothing is chosen, and the stored input type is kept.
            if (inputTypeComboBox.SelectedIndex != -1)
            {
                data.ToolTouchOff.ToolTouchOffInputType = (InputType)inputTypeComboBox.SelectedIndex;
            }
            data.ToolTouchOff.ToolTouchOffHeight = height;
            // IsChecked is a nullable bool. Only true counts, so an indeterminate box saves false.
            data.ToolTouchOff.TTInhibit = ttInhibitBox.IsChecked == true;

            data.ToolTouchOff.UseTTDeviceForZRef = useTTDeviceForZRefBox.IsChecked == true;
            data.ToolTouchOff.SubtractTTDeviceHeight = subtractTTDeviceHeightBox.IsChecked == true;
            data.ToolTouchOff.DetectorLocationReturnPoint = detectorLocationReturnPointBox.IsChecked == true;
            data.ToolTouchOff.FixedTTXPOS = fixedX;
            data.ToolTouchOff.FixedTTYPOS = fixedY;
            data.ToolTouchOff.FixedTTZPOS = fixedZ;

            data.ToolTouchOff.TTSafetyClearance = clearance;
            data.ToolTouchOff.XStylusSize = xStylus;
            data.ToolTouchOff.ZStylusSize = zStylus;

            return true;
        }

        public void Refresh()
        {
            // Setting the property raises PropertyChanged, so the bound text blocks follow the
            // main window's current setting.
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
        }

        /// <summary>
        /// The stylus values are the lathe's; the detector options and position are the mill's, router's and plasma's.
        /// </summary>
        private void HideRows()
        {
            // Only row visibility changes here; the collapsed controls still hold values that Load
            // fills and Save writes.
            if (MainWindow.mainWindow.IsLathe)
            {
                GeneralUtils.CollapseGridRow(GridMain, useTTDeviceForZRefBox);
                GeneralUtils.CollapseGridRow(GridMain, subtractTTDeviceHeightBox);
                GeneralUtils.CollapseGridRow(GridMain, detectorLocationReturnPointBox);
                GeneralUtils.CollapseGridRow(GridMain, fixedTTXPosInput);
                GeneralUtils.CollapseGridRow(GridMain, fixedTTYPosInput);
                GeneralUtils.CollapseGridRow(GridMain, fixedTTZPosInput);
            }
            else
            {
                GeneralUtils.CollapseGridRow(GridMain, ttSafetyClearanceInput);
                GeneralUtils.CollapseGridRow(GridMain, xStylusSizeInput);
                GeneralUtils.CollapseGridRow(GridMain, zStylusSizeInput);
            }
        }

        private void SetBindings()
        {
            // Seeded before binding so the text blocks start in the main window's current state
            // rather than the source's Collapsed default.
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;

            // One Binding object serves every text block below; each SetBinding call creates its
            // own binding expression on the same source.
            var binding = new System.Windows.Data.Binding("ParameterVisibility");
            binding.Source = parmVisibility;

            toolTouchOffTypeParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            inputTypeParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            detectorHeightParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            ttInhibitParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            useTTDeviceForZRefParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            subtractTTDeviceHeightParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            detectorLocationReturnPointParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            ttSafetyClearanceParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            xStylusSizeParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            zStylusSizeParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
        }
    }
}
