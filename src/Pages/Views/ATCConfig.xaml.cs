using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace Wizard.Pages.Views
{
    /// <summary>
    /// Interaction logic for ATCConfig.xaml
    /// </summary>
    public partial class ATCConfig : System.Windows.Controls.Page, Wizard.IWizardPage
    {
        public ATCConfig()
        {
            InitializeComponent();
        }

        //  Code for the ATC page and ATC type radio button checked events which
        //  turn the different ATC type settings on and off.
        private void atcIncrementalTypeRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // Every handler sets all five controls, so what shows never depends on which ATC type
            // was checked before.
            hasSyncCheckBox.Visibility = System.Windows.Visibility.Visible;
            // Hidden, not Collapsed, keeps each control's layout space, so the rest of the page
            // does not shift when the type changes. The sensor count choices apply only to the
            // absolute type.
            numberOfAbsoluteSensorsLabel.Visibility = System.Windows.Visibility.Hidden;
            twoSensorRadioButton.Visibility = System.Windows.Visibility.Hidden;
            threeSensorRadioButton.Visibility = System.Windows.Visibility.Hidden;
            fourSensorRadioButton.Visibility = System.Windows.Visibility.Hidden;
        }

        private void atcAbsoluteTypeRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            hasSyncCheckBox.Visibility = System.Windows.Visibility.Visible;
            numberOfAbsoluteSensorsLabel.Visibility = System.Windows.Visibility.Visible;
            twoSensorRadioButton.Visibility = System.Windows.Visibility.Visible;
            threeSensorRadioButton.Visibility = System.Windows.Visibility.Visible;
            fourSensorRadioButton.Visibility = System.Windows.Visibility.Visible;
        }

        private void atcRackMountTypeRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // Rack mount offers neither the sync option nor a sensor count, so all five controls
            // are hidden.
            hasSyncCheckBox.Visibility = System.Windows.Visibility.Hidden;
            numberOfAbsoluteSensorsLabel.Visibility = System.Windows.Visibility.Hidden;
            twoSensorRadioButton.Visibility = System.Windows.Visibility.Hidden;
            threeSensorRadioButton.Visibility = System.Windows.Visibility.Hidden;
            fourSensorRadioButton.Visibility = System.Windows.Visibility.Hidden;
        }

        //  This was added for the Wizard Page Interface
        //  The Save() method need to return true if everything is OK, or false if there something wrong or
        //  a problem with some of the data entered, otherwise the page will move on to the next page in the wizard...
        public bool Save()
        {
            return true;
        }

        //  Load the data file data
        public void Load(Wizard.Data data)
        {
        }

        //  For refreshing the page...
        public void Refresh()
        {
        }
    }
}
