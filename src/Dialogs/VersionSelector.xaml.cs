/*
 * Dialog where the user picks a machine kind and a revision; the caller reads Choice and Rev after
 * it closes. Each machine button sets Choice to its name and closes the dialog, so closing any
 * other way leaves Choice null. Rev starts at 3 to match the preselected "Rev. 3" and changes only
 * when the drop-down closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Wizard.Dialogs
{
    /// <summary>
    /// Interaction logic for VersionSelector.xaml
    /// </summary>
    public partial class VersionSelector : Window
    {
        public VersionSelector()
        {
            InitializeComponent();

            this.ComboBoxRev.Items.Add("Update");
            this.ComboBoxRev.Items.Add("Rev. 1");
            this.ComboBoxRev.Items.Add("Rev. 2");
            this.ComboBoxRev.Items.Add("Rev. 3");
            this.ComboBoxRev.SelectedItem = "Rev. 3";
            this.Rev = 3;
        }

        public String Choice { get; set; }

        public int Rev { get; set; }

        private void ButtonMill_Click(object sender, RoutedEventArgs e)
        {
            this.Choice = "Mill";
            this.Close();
        }

        private void ButtonLathe_Click(object sender, RoutedEventArgs e)
        {
            this.Choice = "Lathe";
            this.Close();
        }

        private void ButtonRouter_Click(object sender, RoutedEventArgs e)
        {
            this.Choice = "Router";
            this.Close();
        }

        private void ButtonPlasma_Click(object sender, RoutedEventArgs e)
        {
            this.Choice = "Plasma";
            this.Close();
        }

        private void ComboBoxRev_DropDownClosed(object sender, EventArgs e)
        {
            string rev = (string)this.ComboBoxRev.SelectedItem;
            // "Update" maps to -1 and the three revisions map to their numbers. A null or unknown
            // selection matches no case and keeps the previous Rev.
            switch (rev)
            {
                case "Update":
                    this.Rev = -1;
                    break;

                case "Rev. 1":
                    this.Rev = 1;
                    break;

                case "Rev. 2":
                    this.Rev = 2;
                    break;

                case "Rev. 3":
                    this.Rev = 3;
                    break;
            }
        }
    }
}
