using System.IO;
using System.Windows;
using System.Xml.Serialization;

namespace Wizard
{
    /// <summary>
    /// The wizard's own settings, kept in an XML file in the CNC12 folder.
    /// </summary>
    public class Settings
    {
        /// <summary>
        /// Name of the settings file in the CNC12 folder.
        /// </summary>
        private const string FileName = "WizardSettings.xml";

        /// <summary>
        /// The wizard's settings.
        /// </summary>
        public static Settings Default
        {
            get { return MainWindow.wizardSettings; }
        }

        /// <summary>
        /// Sets the setting of the given name.
        /// </summary>
        public object this[string name]
        {
            set { GetType().GetProperty(name).SetValue(this, value); }
        }

        /// <summary>
        /// True when the PLC program is the user's own; the wizard then leaves the PLC alone.
        /// </summary>
        public bool CustomPLC { get; set; }

        /// <summary>
        /// True when the VCP is the user's own; the wizard then leaves the VCP alone.
        /// </summary>
        public bool CustomVCP { get; set; }

        /// <summary>
        /// True when the PLC configuration is to be written on the next save even if it did not change.
        /// </summary>
        public bool ForcePlcWrite { get; set; }

        /// <summary>
        /// True when the wizard asks for a password.
        /// </summary>
        public bool Password { get; set; }

        /// <summary>
        /// True when the tool change macro is the user's own.
        /// </summary>
        public bool CustomToolChangeMacro { get; set; }

        /// <summary>
        /// True when the VCP jogs X and Y together.
        /// </summary>
        public bool XYJogging { get; set; }

        /// <summary>
        /// Whether the VCP, the jog panel or both are used.
        /// </summary>
        public JogPanelorVCP VCPorJogPanel { get; set; }

        /// <summary>
        /// Where the wizard's window opens.
        /// </summary>
        public StartLocation WizardStartLocation { get; set; } = StartLocation.Center;

        /// <summary>
        /// The size the wizard's window opens with.
        /// </summary>
        public StartupSize WizardStartupSize { get; set; } = StartupSize.Normal;

        /// <summary>
        /// True when the wizard's window stays above other windows.
        /// </summary>
        public bool AlwaysOnTop { get; set; }

        /// <summary>
        /// True when automatic tool change is on.
        /// </summary>
        public bool AutoToolChange { get; set; }

        /// <summary>
        /// True when the tool changer's assignments are active.
        /// </summary>
        public bool ATCActiveAssignment { get; set; }

        /// <summary>
        /// Reads the settings from the settings file; without the file the defaults stay.
        /// </summary>
        public void Load()
        {
            string path = Path.Combine(MainWindow.rootPath, FileName);
            if (!File.Exists(path))
            {
                return;
            }

            Settings loaded;
            using (FileStream stream = File.OpenRead(path))
            {
                loaded = (Settings)new XmlSerializer(typeof(Settings)).Deserialize(stream);
            }

            CustomPLC             = loaded.CustomPLC;
            CustomVCP             = loaded.CustomVCP;
            ForcePlcWrite         = loaded.ForcePlcWrite;
            Password              = loaded.Password;
            CustomToolChangeMacro = loaded.CustomToolChangeMacro;
            XYJogging             = loaded.XYJogging;
            VCPorJogPanel         = loaded.VCPorJogPanel;
            WizardStartLocation   = loaded.WizardStartLocation;
            WizardStartupSize     = loaded.WizardStartupSize;
            AlwaysOnTop           = loaded.AlwaysOnTop;
            AutoToolChange        = loaded.AutoToolChange;
            ATCActiveAssignment   = loaded.ATCActiveAssignment;
        }

        /// <summary>
        /// Writes the settings to the settings file.
        /// </summary>
        public void Save()
        {
            using (FileStream stream = File.Create(Path.Combine(MainWindow.rootPath, FileName)))
            {
                new XmlSerializer(typeof(Settings)).Serialize(stream, this);
            }
        }

        /// <summary>
        /// Places and sizes the window as set, and keeps it on top if set.
        /// </summary>
        public void Apply(MainWindow window)
        {
            Rect workArea = SystemParameters.WorkArea;
            switch (WizardStartLocation)
            {
                case StartLocation.TopLeft:
                    window.Left = workArea.Left;
                    window.Top  = workArea.Top;
                    break;

                case StartLocation.TopRight:
                    window.Left = workArea.Right - window.Width;
                    window.Top  = workArea.Top;
                    break;

                case StartLocation.BottomLeft:
                    window.Left = workArea.Left;
                    window.Top  = workArea.Bottom - window.Height;
                    break;

                case StartLocation.BottomRight:
                    window.Left = workArea.Right - window.Width;
                    window.Top  = workArea.Bottom - window.Height;
                    break;

                case StartLocation.Center:
                    window.Left = workArea.Left + (workArea.Width - window.Width) / 2;
                    window.Top  = workArea.Top + (workArea.Height - window.Height) / 2;
                    break;
            }

            // Matching CNC12's size takes CNC12's position too, and a maximized window fills the screen.
            switch (WizardStartupSize)
            {
                case StartupSize.MatchCNC:
                    window.MatchSizeToCNCSoftware();
                    break;

                case StartupSize.Normal:
                    window.WindowState = WindowState.Normal;
                    break;

                case StartupSize.Maximized:
                    window.WindowState = WindowState.Maximized;
                    break;
            }

            window.Topmost = AlwaysOnTop;
        }
    }
}
