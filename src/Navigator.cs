using System;
using System.Windows.Controls;

using Wizard.Pages.Views;

namespace Wizard
{
    /// <summary>
    /// Shows the wizard's pages in the main window's frame: builds the page for each entry of the
    /// navigation tree and saves the page that is left.
    /// </summary>
    internal class Navigator
    {
        private readonly MainWindow mainWindow;
        private Data data;

        /// <summary>
        /// Builds the navigator of the main window.
        /// </summary>
        public Navigator(MainWindow mainWindow)
        {
            this.mainWindow = mainWindow;
            UpdatePage = new Update();
        }

        /// <summary>
        /// The page shown for a board that needs a firmware update.
        /// </summary>
        public Page UpdatePage { get; }

        /// <summary>
        /// Hands the wizard's data to the pages that are built from now on.
        /// </summary>
        public void LoadDataForPageFactory(Data data)
        {
            this.data = data;
        }

        /// <summary>
        /// Opens the page of a navigation label, named "Label" followed by the page type.
        /// </summary>
        public void Navigate(Label label)
        {
            Navigate((PageType)Enum.Parse(typeof(PageType), label.Name.Substring("Label".Length)));
        }

        /// <summary>
        /// Saves the current page and opens a new page of the given type; a page that refuses its values keeps the user on it.
        /// </summary>
        public void Navigate(PageType pageType)
        {
            if (SaveCurrentPage())
            {
                mainWindow.FrameMain.Navigate(CreatePage(pageType));
            }
        }

        /// <summary>
        /// Hands the current page's values back to the data; false when the page refuses them.
        /// </summary>
        public bool SaveCurrentPage()
        {
            return !(mainWindow.FrameMain.Content is IWizardPage page) || page.Save();
        }

        /// <summary>
        /// Shows or hides the parameter numbers on the current page.
        /// </summary>
        public void RefreshCurrentPage()
        {
            (mainWindow.FrameMain.Content as IWizardPage)?.Refresh();
        }

        private Page CreatePage(PageType pageType)
        {
            switch (pageType)
            {
                case PageType.InputDefinitions:      return new InputDefinitions(data);
                case PageType.OutputDefinitions:     return new OutputDefinitions(data);
                case PageType.DriveType:             return new Pages.Views.DriveType(data);
                case PageType.AxisConfig:            return new AxisConfig(data);
                case PageType.AdvAxisConfig:         return new AdvAxisConfig(data);
                case PageType.AxisHoming:            return new AxisHoming(data);
                case PageType.AxesPairing:           return new AxesPairing(data);
                case PageType.SpindleSetup:          return new SpindleSetup(data);
                case PageType.SecondSpindleSetup:    return new SecondSpindleSetup(data);
                case PageType.RigidTapping:          return new RigidTapping(data);
                case PageType.PWMSetup:              return new PWMSetup(data);
                case PageType.ProbeSetup:            return new Probing(data);
                case PageType.TorchTouchOff:         return new TorchTouchOff(data);
                case PageType.ToolTouchOff:          return new ToolTouchOff(data);
                case PageType.TorchPreferences:      return new TorchPreferences(data);
                case PageType.ScribeSetup:           return new Scribe(data);
                case PageType.ControlPeriph:         return new ControlPeriph(data);
                case PageType.HardwiredMPG:          return new HardwiredMPG(data);
                case PageType.MPG:                   return new WirelessMPG(data);
                case PageType.ScaleInput:            return new ScaleInput(data);
                case PageType.DB25SigMap:            return new DB25Signal(data);
                case PageType.ATCSetup:
                    ATCSetup atcSetup = new ATCSetup();
                    atcSetup.Load(data);
                    return atcSetup;
                case PageType.CNCControlPreferences: return new CNCControlPreferences(data);
                case PageType.VCPConfig:             return new VCPConfig(data);
                case PageType.WizardPreferences:     return new WizardPreferences(data);
                case PageType.AuxKeys:               return new AuxKeys(data);
                case PageType.LubePump:              return new LubePump(data);
                default:                             return new Welcome();
            }
        }
    }
}
