/*
 * Edits a lube-pump setting that is stored as one integer in data.LubePump.LubePump and shown in
 * two text boxes: the value divided by 100, and the last two digits. Load maps the stored number
 * to one of three preset radio buttons or to the custom option. Save builds the number again from
 * the selected radio button or from the two boxes. Each radio button's Checked handler fills the
 * boxes with its preset split that way, and the text-changed handlers reset any entry that fails
 * its limit check to "0".
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Wizard.Plc;
using Wizard.Utility.Validation;

namespace Wizard.Pages.Views
{
    /// <summary>
    /// Interaction logic for LubePump.xaml
    /// </summary>
    public partial class LubePump : Page, IWizardPage
    {
        /// <summary>
        /// Set by Load and written by Save, so Save only works after Load has run.
        /// </summary>
        private Data data;

        public LubePump(Data data)
        {
            
            // This must run before Load, because Load sets the named radio buttons and text boxes
            // that it creates.
            InitializeComponent();        

            Load(data);
            Wizard.Utility.GeneralUtils.RemoveDragDropFromTextBoxes(this);
        }

        /// <summary>
        /// Setup items with data.
        /// </summary>
        public void Load(Data data)
        {
            this.data = data;

            //Lube Pump Setup

            //Mechanical Pump
            if (data.LubePump.LubePump == 0)
            {
                // Setting IsChecked raises that radio button's Checked handler, which fills both
                // text boxes with the preset's split.
                this.Radiomechanical.IsChecked = true;
            }
            //Direct 5v pump
            else if (data.LubePump.LubePump == 3015)
            {
                this.Radiodirect.IsChecked = true;
            }
            //Electric 5v pump
            else if (data.LubePump.LubePump == 1600)
            {
                this.Radioelectric.IsChecked = true;
            }
            //Custom Pump Settings 
            else
            {
                // Checking this first runs Radiocustom_Checked, which sets both boxes to "0". The
                // next two lines then overwrite those zeros, so this order must stay.
                this.Radiocustom.IsChecked = true;
                // Integer division and remainder split the value: for example, 2510 gives 25 in
                // the cumulative box and 10 in the pump-on box.
                TextBoxcumulative.Text = (data.LubePump.LubePump / 100).ToString();
                TextBoxpumpon.Text = (data.LubePump.LubePump % 100).ToString();
            }
        }

        /// <summary>
        /// Save the data
        /// </summary>
        public bool Save()
        {
            string LubePumpValue = "";

            if (this.Radiomechanical.IsChecked == true)
            {
                data.LubePump.LubePump = 0;
            }
            else if (this.Radiodirect.IsChecked == true)
            {
                data.LubePump.LubePump = 3015;
            }

            else if (this.Radioelectric.IsChecked == true)
            {
                data.LubePump.LubePump = 1600;
            }

            else
            {
                // A pump-on value below 10 is padded to two digits so that it fills the last two
                // places: "25" and "5" become "2505", not "255".
                if (Convert.ToInt64(TextBoxpumpon.Text) < 10)
                {
                    // With a cumulative value of "0", the result is "005", which parses to 5.
                    LubePumpValue = TextBoxcumulative.Text + ("0" + TextBoxpumpon.Text);
                }
                else
                {
                    LubePumpValue = TextBoxcumulative.Text + TextBoxpumpon.Text;
                }
                data.LubePump.LubePump = Convert.ToInt32(LubePumpValue);
            }

            return true;
        }


        /** Event Listeners **/

        /// <summary>
        /// Validate the value of the inputs.
        /// </summary>
        private void TextBox_IntegerTextChanged(object sender, TextChangedEventArgs e)
        {

            // This handler is shared by the integer text boxes. The TextBox is passed by ref to
            // the validator.
            TextBox t = sender as TextBox;
            Wizard.Utility.Validation.Number.ValidateTextBoxInputAsInteger(ref t);

        }

        /// <summary>
        /// Navigation Request.
        /// </summary>
        private void LabelLubesetup_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // The link's absolute URI is handed to Process.Start. Marking the event handled keeps
            // the page itself from navigating.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        private void Radiocustom_Checked(object sender, RoutedEventArgs e)
        {
            TextBoxcumulative.Text = "0";
            TextBoxpumpon.Text = "0";
        }

        private void Radioelectric_Checked(object sender, RoutedEventArgs e)
        {
            // "16" and "0" are rebuilt by Save's padding as "1600", which matches the electric
            // preset.
            TextBoxcumulative.Text = "16";
            TextBoxpumpon.Text = "0";
        }

        private void Radiodirect_Checked(object sender, RoutedEventArgs e)
        {           
            // "30" and "15" join to 3015, which matches the direct preset.
            TextBoxcumulative.Text = "30";
            TextBoxpumpon.Text = "15";

        }

        private void Radiomechanical_Checked(object sender, RoutedEventArgs e)
        {
            TextBoxcumulative.Text = "0";
            TextBoxpumpon.Text = "0";
        }

        private void TextBoxcumulative_TextChanged(object sender, TextChangedEventArgs e)
        {
            //Check for 6.55 seconds
            string TextBoxvalue = ((TextBox)sender).Text;
            Double number = 0;

            if (Wizard.Utility.Validation.Limit.CheckLimitValue(655, 0, TextBoxvalue, true))
            {
                Double.TryParse(TextBoxvalue, out number );
            }
            else
            {
                // Resetting the text raises this handler again, this time with "0".
                TextBoxcumulative.Text = "0";
            }

        }

        private void TextBoxpumpon_TextChanged(object sender, TextChangedEventArgs e)
        {
            //Check for 1 second
            string TextBoxvalue = ((TextBox)sender).Text;
            Double number = 0;

            if (Wizard.Utility.Validation.Limit.CheckLimitValue(99, 0, TextBoxvalue, true))
            {
                Double.TryParse(TextBoxvalue, out number);
            }
            else
            {
                // As with the cumulative box, resetting the text raises this handler again with
                // "0".
                TextBoxpumpon.Text = "0";
            }
        }

        /// <summary>
        /// Does nothing. Load alone fills the page.
        /// </summary>
        public void Refresh()
        {
            
        }

    }
}
