/*
 * Opens the developer options dialog and moves a WPF frame to developer pages. Navigator keeps the
 * frame it was given at construction. Navigate asks PageFactory for the function editor page and
 * loads that page into the frame.
 */
using System;
using System.Windows.Controls;
using Wizard.Dialogs.Developer.Interfaces;
using Wizard.Dialogs.Developer.Models;
using Wizard.Dialogs.Developer;
using Wizard.Dialogs.Developer.Views.Dialogs;
using Wizard.Dialogs.Developer;
using Wizard.Utility;
using Wizard.Plc.Function;

namespace Wizard.Dialogs.Developer
{
    internal static class Options
    {
        /// <summary>
        /// ShowDialog makes the window modal, so this call does not return until the window is
        /// closed.
        /// </summary>
        public static void Launch()
        {
            // launch the developer options window.
            var window = new DeveloperOptions();
            window.ShowDialog();
        }
    }

    internal class Navigator
    {
        Frame frame;

        public Navigator(Frame frame) 
        {
            this.frame = frame;
        }

        public void Navigate(ListBoxItem menu)
        {
            IDeveloperPage page = PageFactory.CreatePage(DeveloperPage.FunctionEditor); ;
            frame.Navigate(page);
        }
    }

    internal static class PageFactory
    {
        /// <summary>
        /// Only FunctionEditor has a case here. Any other enum value throws
        /// NotImplementedException, so each new page needs its own case.
        /// </summary>
        public static Interfaces.IDeveloperPage CreatePage(DeveloperPage page)
        {
            switch(page)
            {
                case DeveloperPage.FunctionEditor:
                    return new Views.Pages.FunctionEditor();

                default:
                    throw new NotImplementedException();
            }
        }
    }
}
