using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Wizard.Plc.Function;
using Wizard.Resources.Strings;
using Wizard.Utility;

namespace Wizard.Plc
{
    /// <summary>
    /// The PLC side of the machine: the function definitions and the machine's PLC configuration.
    /// </summary>
    public class Manager
    {
        /// <summary>
        /// The PLC function definitions data file shipped with the program.
        /// </summary>
        public static readonly string DefinitionsFile = Path.Combine("resources", "plc", "PlcDefinitions.xml");

        readonly MachineType machine;

        /// <summary>
        /// Loads the definitions and the machine's configuration from the CNC12 folder
        /// (none for a servo board, which keeps its own PLC program).
        /// </summary>
        public Manager()
        {
            if (MainWindow.mainWindow.IsServo)
            {
                return;
            }

            string configurationFile;
            if (MainWindow.mainWindow.IsLathe)
            {
                machine = MachineType.Lathe;
                configurationFile = Files.LathePLC;
            }
            else if (MainWindow.mainWindow.IsRouter)
            {
                machine = MachineType.Router;
                configurationFile = Files.RouterPLC;
            }
            else if (MainWindow.mainWindow.IsPlasma)
            {
                machine = MachineType.Plasma;
                configurationFile = Files.PlasmaPLC;
            }
            else
            {
                machine = MachineType.Mill;
                configurationFile = Files.MillPLC;
            }

            try
            {
                Definitions = new Definitions(DefinitionsFile);
                Configuration = new Configuration.Manager(Path.Combine(MainWindow.rootPath, configurationFile), Definitions, machine);
            }
            catch (Exception ex)
            {
                MessageUtils.ShowFatalErrorMessage(ex);
            }
            MainWindow.mainWindow.UpdateNeeded = Configuration.UpdateNeeded;
        }

        /// <summary>
        /// The function definitions (null on a servo board).
        /// </summary>
        public Definitions Definitions { get; }

        /// <summary>
        /// The machine's PLC configuration (null on a servo board).
        /// </summary>
        public Configuration.Manager Configuration { get; }

        /// <summary>
        /// True while a required function is unassigned; the user is told which.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                List<string> missing = Definitions.MissingRequired(machine).Select(definition => definition.Function.DisplayName).ToList();
                if (missing.Count > 0)
                {
                    MessageUtils.ShowErrorMessage("These required PLC functions are not assigned to an input or output: "
                        + string.Join(", ", missing) + ". Assign them on the Input Definitions or Output Definitions page, then save again.");
                }
                return missing.Count > 0;
            }
        }

        /// <summary>
        /// Writes the machine's PLC configuration.
        /// </summary>
        public void Save()
        {
            Configuration.Save();
        }
    }
}
