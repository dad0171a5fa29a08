/*
 * Wizard page that edits scale settings for nine encoder slots: three on-board encoders at indices
 * 0 to 2 and six expansion encoders at indices 3 to 8 of the arrays in data.ScaleInput. Each slot
 * carries an enable flag, an axis letter, scale counts, a display flag, a velocity and an integer
 * deadband. The constructor builds the controls, relabels them per millimetre for metric units,
 * attaches number checks on focus loss, shows expansion settings when the ENCEXP12 check reports a
 * board, fills the axis lists and then calls Load. Save copies the controls back in the same slot
 * order, and Refresh re-reads the main window's parameter visibility for the bound footnote.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Num = Wizard.Utility.Validation.Number;
using Validation = Wizard.Utility.Validation.Validation;
using GUtil = Wizard.Utility.GeneralUtils;
using Wizard.Utility;
using Wizard.Resources.Strings;

namespace Wizard.Pages.Views
{
    //####################################################################################################
    /// <summary>
    /// Interaction logic for ScaleInput.xaml
    /// </summary>
    public partial class ScaleInput : Page, IWizardPage
    {

        //####################################################################################################
        #region Variable Declaration
        //----------------------------------------------------------------------------------------------------
        private readonly Data data;

        /// <summary>
        /// Ten axis letters offered by every axis combo box. Save stores the selected char itself
        /// rather than its position, so reordering this array changes only the display order. A
        /// stored letter that is missing from this array leaves that box with no selection when
        /// Load runs.
        /// </summary>
        readonly char[] AxisLabels = new char[] {'N', 'X', 'Y', 'Z', 'U', 'V', 'W', 'A', 'B', 'C'};

        /// <summary>
        /// Binding source for the footnote's Visibility; SetBindings and Refresh both write its
        /// ParameterVisibility from MainWindow.mainWindow.ParametersVisible.
        /// </summary>
        ParmVisibility parmVisibility = new ParmVisibility();

        //----------------------------------------------------------------------------------------------------        
        #endregion


        //####################################################################################################
        #region Constructors and Initializers
        //----------------------------------------------------------------------------------------------------
        public ScaleInput(Data data)
        {
            // The controls declared in the XAML exist only after this call, so every control
            // access below, including SetBindings, must come after it.
            InitializeComponent();
            SetBindings();

            // Called once with the whole page as the root, after InitializeComponent so that the
            // text boxes already exist.
            GUtil.RemoveDragDropFromTextBoxes(this);

            // Only metric units replace the label text; for any other unit the labels keep their
            // XAML text. The stored numbers are not converted either way, only relabeled as counts
            // per millimetre.
            if (data.Units == Unit.Metric)
            {
                encoder1scalecountsTextBlock.Text = "Encoder 1 Scale Counts/mm";
                encoder2scalecountsTextBlock.Text = "Encoder 2 Scale Counts/mm";
                encoder3scalecountsTextBlock.Text = "Encoder 3 Scale Counts/mm";
                expansionencoder1scolecountsTextBlock.Text = "Expansion Encoder 1 Scale Counts/mm";
                expansionencoder2scalecountsTextBlock.Text = "Expansion Encoder 2 Scale Counts/mm";
                expansionencoder3scalecountsTextBlock.Text = "Expansion Encoder 3 Scale Counts/mm";
                expansionencoder4scalecountsTextBlock.Text = "Expansion Encoder 4 Scale Counts/mm";
                expansionencoder5scalecountsTextBlock.Text = "Expansion Encoder 5 Scale Counts/mm";
                expansionencoder6scalecountsTextBlock.Text = "Expansion Encoder 6 Scale Counts/mm";
            }

            //setup lost focus events for TextBoxes
            encoder1scalecountsTextBox.LostFocus += Num.IsTextBoxTextDouble;
            encoder2scalecountsTextBox.LostFocus += Num.IsTextBoxTextDouble;
            encoder3scalecountsTextBox.LostFocus += Num.IsTextBoxTextDouble;
            expansionencoder1scalecountsTextBox.LostFocus += Num.IsTextBoxTextDouble;
            expansionencoder2scalecountsTextBox.LostFocus += Num.IsTextBoxTextDouble;
            expansionencoder3scalecountsTextBox.LostFocus += Num.IsTextBoxTextDouble;
            expansionencoder4scalecountsTextBox.LostFocus += Num.IsTextBoxTextDouble;
            expansionencoder5scalecountsTextBox.LostFocus += Num.IsTextBoxTextDouble;
            expansionencoder6scalecountsTextBox.LostFocus += Num.IsTextBoxTextDouble;

            encoder1velocityTextBox.LostFocus += Num.IsTextBoxTextDouble;
            encoder2velocityTextBox.LostFocus += Num.IsTextBoxTextDouble;
            encoder3velocityTextBox.LostFocus += Num.IsTextBoxTextDouble;
            expansionencoder1velocityTextBox.LostFocus += Num.IsTextBoxTextDouble;
            expansionencoder2velocityTextBox.LostFocus += Num.IsTextBoxTextDouble;
            expansionencoder3velocityTextBox.LostFocus += Num.IsTextBoxTextDouble;
            expansionencoder4velocityTextBox.LostFocus += Num.IsTextBoxTextDouble;
            expansionencoder5velocityTextBox.LostFocus += Num.IsTextBoxTextDouble;
            expansionencoder6velocityTextBox.LostFocus += Num.IsTextBoxTextDouble;

            // Deadband boxes are checked as integers because Save converts them with
            // Convert.ToInt32, which rejects fractional text such as 1.5 and values outside the
            // Int32 range.
            encoder1deadbandTextBox.LostFocus += Num.IsTextBoxTextInteger;
            encoder2deadbandTextBox.LostFocus += Num.IsTextBoxTextInteger;
            encoder3deadbandTextBox.LostFocus += Num.IsTextBoxTextInteger;
            expansionencoder1deadbandTextBox.LostFocus += Num.IsTextBoxTextInteger;
            expansionencoder2deadbandTextBox.LostFocus += Num.IsTextBoxTextInteger;
            expansionencoder3deadbandTextBox.LostFocus += Num.IsTextBoxTextInteger;
            expansionencoder4deadbandTextBox.LostFocus += Num.IsTextBoxTextInteger;
            expansionencoder5deadbandTextBox.LostFocus += Num.IsTextBoxTextInteger;
            expansionencoder6deadbandTextBox.LostFocus += Num.IsTextBoxTextInteger;

            //Check for ENCEXP12
            MainWindow.skin.system.IsENCEXP12Connected(out bool ENCEXP12_Present);
            // When the board is reported, the placeholder control collapses and the expansion
            // settings appear; otherwise both keep their XAML visibility. Load and Save still
            // handle all nine slots either way, so hidden expansion slots keep their stored values
            // through a save.
            if (ENCEXP12_Present)
            {
                NoEncoderExpControl.Visibility = Visibility.Collapsed;
                ExpansionSettingsViewBox.Visibility = Visibility.Visible;
            }

            // Items must be in place before Load selects a letter, since a selection can only
            // match an item already in the list.
            LoadComboBoxes();
            // The field is assigned here for Save, which reads it later; Load itself works only
            // from its parameter.
            this.data = data;
            Load(data);
        }
        #endregion


        //####################################################################################################
        #region IWizardPage
        //----------------------------------------------------------------------------------------------------

        private void LoadComboBoxes()
        {
            // The same array serves as ItemsSource for all nine boxes, while each box keeps its
            // own selection.
            encoder1AxisMapComboBox.ItemsSource = AxisLabels;
            encoder2AxisMapComboBox.ItemsSource = AxisLabels;
            encoder3AxisMapComboBox.ItemsSource = AxisLabels;

            expansionencoder1AxisMapComboBox.ItemsSource = AxisLabels;
            expansionencoder2AxisMapComboBox.ItemsSource = AxisLabels;
            expansionencoder3AxisMapComboBox.ItemsSource = AxisLabels;
            expansionencoder4AxisMapComboBox.ItemsSource = AxisLabels;
            expansionencoder5AxisMapComboBox.ItemsSource = AxisLabels;
            expansionencoder6AxisMapComboBox.ItemsSource = AxisLabels;
        }

        /// <summary>
        /// Copies slot i of each data.ScaleInput array into the controls of encoder i+1 for slots 0
        /// to 2, or expansion encoder i-2 for slots 3 to 8; for example, slot 4 feeds the
        /// expansionencoder2 controls. Every array must hold at least nine entries. Numbers are
        /// written with Convert.ToString in the current culture, the same culture Save's
        /// conversions read back, so 2.5 shown as 2,5 under a comma-decimal culture still parses.
        /// </summary>
        public void Load(Data data)
        {
            scaleencoder1EnableBox.IsChecked = data.ScaleInput.EncodesScaleEnabled[0];
            encoder1AxisMapComboBox.SelectedValue = data.ScaleInput.EncodesScaleAxis[0];
            encoder1scalecountsTextBox.Text = System.Convert.ToString(data.ScaleInput.EncodesScaleCounts[0]);
            encoder1displayscaleEnableBox.IsChecked = data.ScaleInput.EncodesScaleDisplay[0];
            encoder1velocityTextBox.Text = System.Convert.ToString(data.ScaleInput.EncodesScaleVelocity[0]);
            encoder1deadbandTextBox.Text = System.Convert.ToString(data.ScaleInput.EncodesScaleDeadBand[0]);

            scaleencoder2EnableBox.IsChecked = data.ScaleInput.EncodesScaleEnabled[1];
            encoder2AxisMapComboBox.SelectedItem = data.ScaleInput.EncodesScaleAxis[1];
            encoder2scalecountsTextBox.Text = System.Convert.ToString(data.ScaleInput.EncodesScaleCounts[1]);
            encoder2displayscaleEnableBox.IsChecked = data.ScaleInput.EncodesScaleDisplay[1];
            encoder2velocityTextBox.Text = System.Convert.ToString(data.ScaleInput.EncodesScaleVelocity[1]);
            encoder2deadbandTextBox.Text = System.Convert.ToString(data.ScaleInput.EncodesScaleDeadBand[1]);

            scaleencoder3EnableBox.IsChecked = data.ScaleInput.EncodesScaleEnabled[2];
            encoder3AxisMapComboBox.SelectedItem = data.ScaleInput.EncodesScaleAxis[2];
            encoder3scalecountsTextBox.Text = System.Convert.ToString(data.ScaleInput.EncodesScaleCounts[2]);
            encoder3displayscaleEnableBox.IsChecked = data.ScaleInput.EncodesScaleDisplay[2];
            encoder3velocityTextBox.Text = System.Convert.ToString(data.ScaleInput.EncodesScaleVelocity[2]);
            encoder3deadbandTextBox.Text = System.Convert.ToString(data.ScaleInput.EncodesScaleDeadBand[2]);

            // From here on, slots 3 to 8 belong to expansion encoders 1 to 6.
            scaleexpansionencoder1EnableBox.IsChecked = data.ScaleInput.EncodesScaleEnabled[3];
            expansionencoder1AxisMapComboBox.SelectedItem = data.ScaleInput.EncodesScaleAxis[3];
            expansionencoder1scalecountsTextBox.Text = System.Convert.ToString(data.ScaleInput.EncodesScaleCounts[3]);
            expansionencoder1displayscaleEnableBox.IsChecked = data.ScaleInput.EncodesScaleDisplay[3];
            expansionencoder1velocityTextBox.Text = System.Convert.ToString(data.ScaleInput.EncodesScaleVelocity[3]);
            expansionencoder1deadbandTextBox.Text = System.Convert.ToString(data.ScaleInput.EncodesScaleDeadBand[3]);

            scaleexpansionencoder2EnableBox.IsChecked = data.ScaleInput.EncodesScaleEnabled[4];
            expansionencoder2AxisMapComboBox.SelectedItem = data.ScaleInput.EncodesScaleAxis[4];
            expansionencoder2scalecountsTextBox.Text = System.Convert.ToString(data.ScaleInput.EncodesScaleCounts[4]);
            expansionencoder2displayscaleEnableBox.IsChecked = data.ScaleInput.EncodesScaleDisplay[4];
            expansionencoder2velocityTextBox.Text = System.Convert.ToString(data.ScaleInput.EncodesScaleVelocity[4]);
            expansionencoder2deadbandTextBox.Text = System.Convert.ToString(data.ScaleInput.EncodesScaleDeadBand[4]);

            scaleexpansionencoder3EnableBox.IsChecked = data.ScaleInput.EncodesScaleEnabled[5];
            expansionencoder3AxisMapComboBox.SelectedItem = data.ScaleInput.EncodesScaleAxis[5];
            expansionencoder3scalecountsTextBox.Text = System.Convert.ToString(data.ScaleInput.EncodesScaleCounts[5]);
            expansionencoder3displayscaleEnableBox.IsChecked = data.ScaleInput.EncodesScaleDisplay[5];
            expansionencoder3velocityTextBox.Text = System.Convert.ToString(data.ScaleInput.EncodesScaleVelocity[5]);
            expansionencoder3deadbandTextBox.Text = System.Convert.ToString(data.ScaleInput.EncodesScaleDeadBand[5]);

            scaleexpansionencoder4EnableBox.IsChecked = data.ScaleInput.EncodesScaleEnabled[6];
            expansionencoder4AxisMapComboBox.SelectedItem = data.ScaleInput.EncodesScaleAxis[6];
            expansionencoder4scalecountsTextBox.Text = System.Convert.ToString(data.ScaleInput.EncodesScaleCounts[6]);
            expansionencoder4displayscaleEnableBox.IsChecked = data.ScaleInput.EncodesScaleDisplay[6];
            expansionencoder4velocityTextBox.Text = System.Convert.ToString(data.ScaleInput.EncodesScaleVelocity[6]);
            expansionencoder4deadbandTextBox.Text = System.Convert.ToString(data.ScaleInput.EncodesScaleDeadBand[6]);

            scaleexpansionencoder5EnableBox.IsChecked = data.ScaleInput.EncodesScaleEnabled[7];
            expansionencoder5AxisMapComboBox.SelectedItem = data.ScaleInput.EncodesScaleAxis[7];
            expansionencoder5scalecountsTextBox.Text = System.Convert.ToString(data.ScaleInput.EncodesScaleCounts[7]);
            expansionencoder5displayscaleEnableBox.IsChecked = data.ScaleInput.EncodesScaleDisplay[7];
            expansionencoder5velocityTextBox.Text = System.Convert.ToString(data.ScaleInput.EncodesScaleVelocity[7]);
            expansionencoder5deadbandTextBox.Text = System.Convert.ToString(data.ScaleInput.EncodesScaleDeadBand[7]);

            scaleexpansionencoder6EnableBox.IsChecked = data.ScaleInput.EncodesScaleEnabled[8];
            expansionencoder6AxisMapComboBox.SelectedItem = data.ScaleInput.EncodesScaleAxis[8];
            expansionencoder6scalecountsTextBox.Text = System.Convert.ToString(data.ScaleInput.EncodesScaleCounts[8]);
            expansionencoder6displayscaleEnableBox.IsChecked = data.ScaleInput.EncodesScaleDisplay[8];
            expansionencoder6velocityTextBox.Text = System.Convert.ToString(data.ScaleInput.EncodesScaleVelocity[8]);
            expansionencoder6deadbandTextBox.Text = System.Convert.ToString(data.ScaleInput.EncodesScaleDeadBand[8]);
        }

        /// <summary>
        /// Writes the controls back, in place and one field at a time, into the same slots Load
        /// reads, and returns true once every field is written. A failing conversion throws out of
        /// the method instead of returning false, so the slots written before it stay changed.
        /// </summary>
        public bool Save()
        {
            // IsChecked is a nullable bool and .Value throws InvalidOperationException if the box
            // is in its indeterminate null state.
            data.ScaleInput.EncodesScaleEnabled[0] = scaleencoder1EnableBox.IsChecked.Value;
            // Convert.ToChar turns the selected char item back into the letter; with no selection
            // SelectedValue is null and Convert.ToChar yields Char.MinValue.
            data.ScaleInput.EncodesScaleAxis[0] = System.Convert.ToChar(encoder1AxisMapComboBox.SelectedValue);
            data.ScaleInput.EncodesScaleCounts[0] = System.Convert.ToDouble(encoder1scalecountsTextBox.Text);
            data.ScaleInput.EncodesScaleDisplay[0] = encoder1displayscaleEnableBox.IsChecked.Value;
            data.ScaleInput.EncodesScaleVelocity[0] = System.Convert.ToDouble(encoder1velocityTextBox.Text);
            // Deadband text must be a whole number in Int32 range; "1.5" throws FormatException
            // and "3000000000" throws OverflowException.
            data.ScaleInput.EncodesScaleDeadBand[0] = System.Convert.ToInt32(encoder1deadbandTextBox.Text);

            data.ScaleInput.EncodesScaleEnabled[1] = scaleencoder2EnableBox.IsChecked.Value;
            data.ScaleInput.EncodesScaleAxis[1] = System.Convert.ToChar(encoder2AxisMapComboBox.SelectedValue);
            data.ScaleInput.EncodesScaleCounts[1] = System.Convert.ToDouble(encoder2scalecountsTextBox.Text);
            data.ScaleInput.EncodesScaleDisplay[1] = encoder2displayscaleEnableBox.IsChecked.Value;
            data.ScaleInput.EncodesScaleVelocity[1] = System.Convert.ToDouble(encoder2velocityTextBox.Text);
            data.ScaleInput.EncodesScaleDeadBand[1] = System.Convert.ToInt32(encoder2deadbandTextBox.Text);

            data.ScaleInput.EncodesScaleEnabled[2] = scaleencoder3EnableBox.IsChecked.Value;
            data.ScaleInput.EncodesScaleAxis[2] = System.Convert.ToChar(encoder3AxisMapComboBox.SelectedValue);
            data.ScaleInput.EncodesScaleCounts[2] = System.Convert.ToDouble(encoder3scalecountsTextBox.Text);
            data.ScaleInput.EncodesScaleDisplay[2] = encoder3displayscaleEnableBox.IsChecked.Value;
            data.ScaleInput.EncodesScaleVelocity[2] = System.Convert.ToDouble(encoder3velocityTextBox.Text);
            data.ScaleInput.EncodesScaleDeadBand[2] = System.Convert.ToInt32(encoder3deadbandTextBox.Text);

            // Expansion encoder controls fill slots 3 to 8, mirroring the order in Load.
            data.ScaleInput.EncodesScaleEnabled[3] = scaleexpansionencoder1EnableBox.IsChecked.Value;
            data.ScaleInput.EncodesScaleAxis[3] = System.Convert.ToChar(expansionencoder1AxisMapComboBox.SelectedValue);
            data.ScaleInput.EncodesScaleCounts[3] = System.Convert.ToDouble(expansionencoder1scalecountsTextBox.Text);
            data.ScaleInput.EncodesScaleDisplay[3] = expansionencoder1displayscaleEnableBox.IsChecked.Value;
            data.ScaleInput.EncodesScaleVelocity[3] = System.Convert.ToDouble(expansionencoder1velocityTextBox.Text);
            data.ScaleInput.EncodesScaleDeadBand[3] = System.Convert.ToInt32(expansionencoder1deadbandTextBox.Text);

            data.ScaleInput.EncodesScaleEnabled[4] = scaleexpansionencoder2EnableBox.IsChecked.Value;
            data.ScaleInput.EncodesScaleAxis[4] = System.Convert.ToChar(expansionencoder2AxisMapComboBox.SelectedValue);
            data.ScaleInput.EncodesScaleCounts[4] = System.Convert.ToDouble(expansionencoder2scalecountsTextBox.Text);
            data.ScaleInput.EncodesScaleDisplay[4] = expansionencoder2displayscaleEnableBox.IsChecked.Value;
            data.ScaleInput.EncodesScaleVelocity[4] = System.Convert.ToDouble(expansionencoder2velocityTextBox.Text);
            data.ScaleInput.EncodesScaleDeadBand[4] = System.Convert.ToInt32(expansionencoder2deadbandTextBox.Text);

            data.ScaleInput.EncodesScaleEnabled[5] = scaleexpansionencoder3EnableBox.IsChecked.Value;
            data.ScaleInput.EncodesScaleAxis[5] = System.Convert.ToChar(expansionencoder3AxisMapComboBox.SelectedValue);
            data.ScaleInput.EncodesScaleCounts[5] = System.Convert.ToDouble(expansionencoder3scalecountsTextBox.Text);
            data.ScaleInput.EncodesScaleDisplay[5] = expansionencoder3displayscaleEnableBox.IsChecked.Value;
            data.ScaleInput.EncodesScaleVelocity[5] = System.Convert.ToDouble(expansionencoder3velocityTextBox.Text);
            data.ScaleInput.EncodesScaleDeadBand[5] = System.Convert.ToInt32(expansionencoder3deadbandTextBox.Text);

            data.ScaleInput.EncodesScaleEnabled[6] = scaleexpansionencoder4EnableBox.IsChecked.Value;
            data.ScaleInput.EncodesScaleAxis[6] = System.Convert.ToChar(expansionencoder4AxisMapComboBox.SelectedValue);
            data.ScaleInput.EncodesScaleCounts[6] = System.Convert.ToDouble(expansionencoder4scalecountsTextBox.Text);
            data.ScaleInput.EncodesScaleDisplay[6] = expansionencoder4displayscaleEnableBox.IsChecked.Value;
            data.ScaleInput.EncodesScaleVelocity[6] = System.Convert.ToDouble(expansionencoder4velocityTextBox.Text);
            data.ScaleInput.EncodesScaleDeadBand[6] = System.Convert.ToInt32(expansionencoder4deadbandTextBox.Text);

            data.ScaleInput.EncodesScaleEnabled[7] = scaleexpansionencoder5EnableBox.IsChecked.Value;
            data.ScaleInput.EncodesScaleAxis[7] = System.Convert.ToChar(expansionencoder5AxisMapComboBox.SelectedValue);
            data.ScaleInput.EncodesScaleCounts[7] = System.Convert.ToDouble(expansionencoder5scalecountsTextBox.Text);
            data.ScaleInput.EncodesScaleDisplay[7] = expansionencoder5displayscaleEnableBox.IsChecked.Value;
            data.ScaleInput.EncodesScaleVelocity[7] = System.Convert.ToDouble(expansionencoder5velocityTextBox.Text);
            data.ScaleInput.EncodesScaleDeadBand[7] = System.Convert.ToInt32(expansionencoder5deadbandTextBox.Text);

            data.ScaleInput.EncodesScaleEnabled[8] = scaleexpansionencoder6EnableBox.IsChecked.Value;
            data.ScaleInput.EncodesScaleAxis[8] = System.Convert.ToChar(expansionencoder6AxisMapComboBox.SelectedValue);
            data.ScaleInput.EncodesScaleCounts[8] = System.Convert.ToDouble(expansionencoder6scalecountsTextBox.Text);
            data.ScaleInput.EncodesScaleDisplay[8] = expansionencoder6displayscaleEnableBox.IsChecked.Value;
            data.ScaleInput.EncodesScaleVelocity[8] = System.Convert.ToDouble(expansionencoder6velocityTextBox.Text);
            data.ScaleInput.EncodesScaleDeadBand[8] = System.Convert.ToInt32(expansionencoder6deadbandTextBox.Text);

            return true;
        }
        //----------------------------------------------------------------------------------------------------
        #endregion


        //####################################################################################################
        #region Page Releiations 
        //----------------------------------------------------------------------------------------------------
        private void scaleencoderEnableBox_Click(object sender, RoutedEventArgs e)
        {
            // verify that Scaling license has been purchased; otherwise, issue an error message when the box is checked
            if (!GUtil.HasProLicense())
            {
                // Only checking a box without the pro license shows the message; unchecking never
                // does. The box keeps the state the user gave it, so Save stores it as checked.
                // The handler is shared, and sender identifies which box was clicked.
                if ((sender as CheckBox).IsChecked == true)
                    Utility.MessageUtils.ShowErrorMessage(Messages.ScalesLicense);
            }
        }

        /// <summary>
        /// Update ParmValue Visibility
        /// </summary>
        public void Refresh()
        {
            // Copies the current main-window flag into the same object the footnote is bound to,
            // so the footnote can follow changes made after the page was built.
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
        }

        /// <summary>
        /// Bind XAML Controls to Logic Controls
        /// </summary>
        void SetBindings()
        {
            // The value is set before the binding exists so that the footnote starts from the main
            // window's current setting.
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
            Binding binding = new Binding("ParameterVisibility")
            {
                Source = parmVisibility
            };
            // Only footnoteParmValue is bound. The path string names ParameterVisibility on
            // parmVisibility, and a WPF binding with a wrong path fails without an exception, so
            // renaming that property needs this string changed too.
            footnoteParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
        }

        //----------------------------------------------------------------------------------------------------
        #endregion
    }
}
