/*
 * Shows a list of developer pages and hands each selected ListBoxItem to a Developer.Navigator
 * bound to FrameMain. The navigator is built after InitializeComponent, since it needs the frame.
 */
using System.Windows;
using System.Windows.Controls;

namespace Wizard.Dialogs
{
	public partial class DeveloperOptions : Window
	{
		public DeveloperOptions()
		{
			InitializeComponent();
			navigator = new Developer.Navigator((FrameMain));
		}

		Developer.Navigator navigator;
		private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			var selectedItem = (sender as ListBox).SelectedItem;
			navigator.Navigate(selectedItem as ListBoxItem);
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
		}
	}
}
