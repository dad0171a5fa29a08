using System.Windows;
using System.Windows.Controls;
using Wizard.Resources;

namespace Wizard.Dialogs
{
    /// <summary>
    /// Dialog for showing a splash screen on startup.
    /// </summary>
    public partial class SplashScreen : Window
	{
		private static readonly SplashScreen instance;

		/// <summary>
		/// The single window is created on whichever thread first touches the type.
		/// </summary>
		static SplashScreen()
		{
			instance = new SplashScreen();
		}

		SplashScreen()
		{
			InitializeComponent();
		}

		public static SplashScreen Instance
		{
			get { return instance; }
		}
	}
}
