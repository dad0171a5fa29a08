namespace Wizard
{
    /// <summary>
    /// The machine category and tool changer settings read by the ATC Setup page.
    /// </summary>
    public class FeatureSettings
    {
        /// <summary>
        /// The one instance, over the wizard's settings.
        /// </summary>
        public static FeatureSettings Instance { get; } = new FeatureSettings();

        /// <summary>
        /// The machine type: "Mill", "Lathe", "Router" or "Plasma".
        /// </summary>
        public string MachineCategory
        {
            get
            {
                if (MainWindow.mainWindow.IsLathe)
                {
                    return "Lathe";
                }
                if (MainWindow.mainWindow.IsRouter)
                {
                    return "Router";
                }
                if (MainWindow.mainWindow.IsPlasma)
                {
                    return "Plasma";
                }
                return "Mill";
            }
        }

        /// <summary>
        /// True when the tool changer's assignments are active.
        /// </summary>
        public bool ATCActiveAssignment
        {
            get { return MainWindow.wizardSettings.ATCActiveAssignment; }
        }

        /// <summary>
        /// True when automatic tool change is on.
        /// </summary>
        public bool AutoToolChange
        {
            get { return MainWindow.wizardSettings.AutoToolChange; }
        }
    }
}
