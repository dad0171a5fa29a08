/*
 * Lists the .xaml files in a Pages folder two directories above the application base directory,
 * keyed by file name with the full path as value, and binds the names to the Pages list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;

namespace Wizard.Dialogs
{
	/// <summary>
	/// Dialog listing the section page files.
	/// </summary>
	public partial class PageBuilder : Window
    {
        private Dictionary<string, string> files = new Dictionary<string, string>();
        public PageBuilder()
        {
            InitializeComponent();
            GetPages();
        }

        private void GetPages()
        {
            // Only the top folder is searched. Directory.GetFiles throws if the folder does not
            // exist, and that exception would leave the constructor.
            string[] allfiles = Directory.GetFiles(Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"..\..")) + @"\Pages\", "*.xaml");
            List<string> list = new List<string>(allfiles);
            foreach (string file in list)
            {
                // Names from one directory are unique, so Add does not meet a duplicate key here.
                files.Add(Path.GetFileName(file), file);
            }

            Pages.ItemsSource = files.Keys;
        }
    }
}
