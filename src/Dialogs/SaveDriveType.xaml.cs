/*
 * Builds a new drive from the current settings through Manager.CreateNewFrom and shows it in
 * DriveViewerMain. On save it names and writes the drive, and NewDriveCreated tells the caller
 * whether the write succeeded. IsDevMode must be set before the window loads, since the Loaded
 * handler uses it to show or hide the default-drive checkbox.
 */
using System;
using System.Windows;
using Wizard.DriveType;
using Wizard.Utility;

namespace Wizard.Dialogs
{
	/// <summary>
	/// Interaction logic for SaveDriveType.xaml
	/// </summary>
	public partial class SaveDriveType : Window
	{
		public SaveDriveType(Data data)
		{
			InitializeComponent();
			DataContext = data;

			// The copy exists from construction, so NewDrive is non-null even if the user cancels.
			NewDrive = Manager.CreateNewFrom(data);
			DriveViewerMain.DataContext = NewDrive;
		}

		public bool IsDevMode { get; set; }

		public bool IsDefaultDrive
		{
			get { return CheckBoxDefaultDrive.IsChecked.Value; }
		}

		public Drive NewDrive { get; set; }

		public bool NewDriveCreated { get; set; }

		private void ButtonCancel_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}

		private void ButtonSave_Click(object sender, RoutedEventArgs e)
		{
			if (TextBoxName.Text == string.Empty)
			{
				MessageUtils.ShowErrorMessage(Wizard.Resources.Strings.Messages.EmptyName);
				return;
			}

			// A drive marked as default is stored as not custom. Outside dev mode the checkbox is
			// collapsed, but its checked state is still read.
			NewDrive.IsCustom = !IsDefaultDrive;

			Manager.SetDriveNameAndFileName(NewDrive, TextBoxName.Text);
			// An empty name returns early and keeps the dialog open. Past this point the finally
			// block closes it whether the save worked or threw, and on failure NewDriveCreated
			// stays false.
			try
			{
				Manager.SaveDrive(NewDrive);
				NewDriveCreated = true;
			}
			catch (Exception ex)
			{
				MessageUtils.ShowErrorMessage(Wizard.Resources.Strings.Messages.SaveDriveTypeError + "\n\n" + ex.Message);
			}

			finally
			{
				Close();
			}
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			// Read once at load, so changing IsDevMode later has no effect on the checkbox.
			if (IsDevMode)
			{
				CheckBoxDefaultDrive.Visibility = Visibility.Visible;
			}
			else
			{
				CheckBoxDefaultDrive.Visibility = Visibility.Collapsed;
			}
		}
	}
}
