/*
 * Code-behind for a wizard page where the user picks, loads, imports, exports, creates, overwrites
 * or deletes drive types. The constructor loads the shared drive type data and records the loaded
 * drive's name, then Load wires each button and both list boxes to that data object and makes it
 * the binding context. The reset button is enabled when focus lands on a default drive other than
 * the loaded one. It is disabled again once a load changes the loaded drive's name.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Navigation;

namespace Wizard.Pages.Views
{
    public partial class DriveType : Page, IWizardPage
    {
        private Data.DriveTypeData driveTypeData;
        /// <summary>
        /// Name of the loaded drive as last seen by Disableloaddrive; the constructor first sets it
        /// after driveTypeData.Load().
        /// </summary>
        private string previousDrive;
        public DriveType(Data data)
        {
            InitializeComponent();
            driveTypeData = data.DriveType;
            driveTypeData.Load();
            previousDrive = driveTypeData.LoadedDrive.Name.ToString();
            Load(data);
        }

        public void Load(Data data)
        {
            ButtonResetDefaults.Click += driveTypeData.DoLoadDrive;
            // Added after DoLoadDrive, so on a click it runs after the load and sees the newly
            // loaded drive.
            ButtonResetDefaults.Click += Disableloaddrive;
            ButtonImport.Click += driveTypeData.DoImportDrive;
            ButtonExport.Click += driveTypeData.DoExportDrive;
            ButtonSaveAsNewDriveType.Click += driveTypeData.DoCreateNewDrive;
            ButtonDelete.Click += driveTypeData.DoDeleteDrive;
            ButtonOverwrite.Click += driveTypeData.DoOverwriteDrive;
            ListBoxDefaultDriveTypes.SelectionChanged +=
                driveTypeData.OnDriveSelectionChanged;
            ListBoxCustomDriveTypes.SelectionChanged +=
                driveTypeData.OnDriveSelectionChanged;
            DataContext = driveTypeData;

            SelectCurrentDriveTypeTab();
        }
        public bool Save()
        {
            // Saving is delegated to the data object, and the page always reports success.
            driveTypeData.Save();
            return true;
        }
        private void SelectCurrentDriveTypeTab()
        {
            // Shows the tab that holds the selected drive: custom drives on the custom tab, the
            // rest on the default tab.
            if (driveTypeData.SelectedDrive.IsCustom)
            {
                TabItemCustom.IsSelected = true;
                TabItemDefault.IsSelected = false;
                return;
            }
            TabItemDefault.IsSelected = true;
            TabItemCustom.IsSelected = false;
        }

        public void Disableloaddrive(object sender, RoutedEventArgs e)
        {
            // Only acts when the loaded drive changed since the last check, then records the new
            // name so later clicks compare against it.
            if (driveTypeData.LoadedDrive.Name.ToString() != previousDrive)
            {
                ButtonResetDefaults.IsEnabled = false;
                ButtonResetDefaults.Background =
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#FFF8F8F8");
                ButtonResetDefaults.Foreground = Brushes.Black;
                ButtonResetDefaults.BorderBrush =
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#FFC4C4C0");
                previousDrive = driveTypeData.LoadedDrive.Name.ToString();
            }
        }


        private void LabelAxis_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Opens the link's URI through the shell's default handler, and marking the event
            // handled keeps the page itself from navigating.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        private void ListBoxDefaultDriveTypes_GotFocus(object sender, RoutedEventArgs e)
        {
            // Takes the text after the first colon of the source's string form and drops one
            // character, e.g. "ListBoxItem: Standard" gives "Standard".
            string selectedName = e.OriginalSource.ToString().Split(':')[1].Substring(1);
            string loadedName = driveTypeData.LoadedDrive.Name.ToString();

            // Loading is offered only for a drive that is not already loaded.
            if (selectedName != loadedName)
            {
                ButtonResetDefaults.IsEnabled = true;
                ButtonResetDefaults.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#006635");
                ButtonResetDefaults.Foreground = Brushes.White;
                ButtonResetDefaults.BorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#006635");
            }
            else
            {
                ButtonResetDefaults.IsEnabled = false;
                ButtonResetDefaults.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFF8F8F8");
                ButtonResetDefaults.Foreground = Brushes.Black;
                ButtonResetDefaults.BorderBrush =
                    (SolidColorBrush)new BrushConverter().ConvertFrom("#FFC4C4C0");
            }
        }
        public void Refresh() { }
    }
}
