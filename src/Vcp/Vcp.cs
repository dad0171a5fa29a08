using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Wizard.Vcp
{
    /// <summary>
    /// The VCP (virtual control panel) of CNC12: the functions its Aux keys can run and the file
    /// that holds the VCP configuration chosen in the wizard.
    /// </summary>
    public static class Vcp
    {
        /// <summary>
        /// Name of the VCP configuration file in the CNC12 folder.
        /// </summary>
        private const string FileName = "VcpConfig.xml";

        /// <summary>
        /// The functions an Aux key can run, as the Aux Keys page lists them.
        /// </summary>
        public static List<string> MFuncComboBoxItems { get; private set; }

        /// <summary>
        /// Fills the Aux key functions for the machine type, with the M-function macros
        /// (mfunc&lt;N&gt;.mac) found in the CNC12 folder and those the Aux keys already run.
        /// </summary>
        public static void Load()
        {
            if (MainWindow.mainWindow.IsLathe)
            {
                MFuncComboBoxItems = new List<string>
                {
                    "None",
                    "Input X Axis Position",
                    "Input Z Axis Position",
                    "Input 3rd Axis Position",
                    "Set Absolute Zero",
                    "Set Incremental Zero",
                    "X, Z, 3rd Set Absolute Zero"
                };
            }
            else
            {
                MFuncComboBoxItems = new List<string>
                {
                    "None",
                    "Input X Axis Position",
                    "Input Y Axis Position",
                    "Input Z Axis Position",
                    "Set Absolute Zero",
                    "Set Incremental Zero",
                    "XYZ Set Absolute Zero"
                };
            }

            MFuncComboBoxItems.AddRange(new[]
            {
                "Free Axes",
                "Go to Power Feed Menu",
                "One Shot - Circular Pocket",
                "One Shot - Rectangular Pocket",
                "One Shot - Frame",
                "One Shot - Face",
                "One Shot - Drill Bolt Hole Circle",
                "One Shot - Drill Array",
                "One Shot - Chamfer",
                "One Shot - Turning",
                "One Shot - Facing",
                "One Shot - Radius",
                "One Shot - Drill"
            });

            // An Aux key value "<N>11" runs mfunc<N>.mac.
            List<double> macros = new List<double>();
            foreach (string file in Directory.GetFiles(MainWindow.rootPath, "mfunc*.mac"))
            {
                string name = Path.GetFileNameWithoutExtension(file);
                if (int.TryParse(name.Substring("mfunc".Length), out int number) && (number > 0))
                {
                    macros.Add(number);
                }
            }
            foreach (double auxKey in AuxKeys())
            {
                string value = auxKey.ToString();
                if ((value.Length > 2) && value.EndsWith("11"))
                {
                    macros.Add(double.Parse(value.Remove(value.Length - 2)));
                }
            }

            foreach (double number in macros.Distinct().OrderBy(n => n))
            {
                MFuncComboBoxItems.Add("mfunc" + number + ".mac");
            }
        }

        /// <summary>
        /// Writes the VCP configuration chosen on the VCP Configuration and Aux Keys pages to the
        /// VCP configuration file.
        /// </summary>
        public static void Save()
        {
            Data.VCPConfigData vcpConfig = MainWindow.data.VCPConfig;

            new XElement("Vcp",
                new XElement("XYJogging", vcpConfig.XYJogging),
                new XElement("VCPorJogPanel", vcpConfig.VCPorJogPanel),
                new XElement("ContinuousJogEnabledOnStart", vcpConfig.ContinuousJogEnabledOnStart),
                new XElement("FastJogEnabledOnStart", vcpConfig.FastJogEnabledOnStart),
                new XElement("AuxKeys", AuxKeys().Select((value, i) => new XElement("Aux" + (i + 1), value))))
                .Save(Path.Combine(MainWindow.rootPath, FileName));
        }

        /// <summary>
        /// The values of the 16 Aux keys.
        /// </summary>
        private static double[] AuxKeys()
        {
            Data.AuxKeysData auxKeys = MainWindow.data.AuxKeys;
            return new[]
            {
                auxKeys.Aux1,  auxKeys.Aux2,  auxKeys.Aux3,  auxKeys.Aux4,
                auxKeys.Aux5,  auxKeys.Aux6,  auxKeys.Aux7,  auxKeys.Aux8,
                auxKeys.Aux9,  auxKeys.Aux10, auxKeys.Aux11, auxKeys.Aux12,
                auxKeys.Aux13, auxKeys.Aux14, auxKeys.Aux15, auxKeys.Aux16
            };
        }
    }
}
