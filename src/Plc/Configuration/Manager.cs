using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Wizard.DriveType;
using Wizard.Plc.Function;

namespace Wizard.Plc.Configuration
{
    /// <summary>
    /// The machine's PLC configuration: which definition sits on which input or output,
    /// the input states, the drive and the probe/tool touch-off memory bit.
    /// </summary>
    public class Manager
    {
        const string probeToolFunction = "ToolTouchOffTriggered";

        readonly string path;
        readonly Definitions definitions;
        readonly MachineType machine;
        int version;
        string loaded;

        /// <summary>
        /// Loads the configuration file, when there is one, onto the definitions.
        /// </summary>
        /// <param name="path">Path of the machine's PLC configuration file</param>
        /// <param name="definitions">The PLC function definitions</param>
        /// <param name="machine">The machine type</param>
        public Manager(string path, Definitions definitions, MachineType machine)
        {
            this.path = path;
            this.definitions = definitions;
            this.machine = machine;
            ProbeToolMemBit = DefaultProbeToolMemBit();

            if (File.Exists(path))
            {
                XElement root = XDocument.Load(path).Root;
                version = (int?)root.Attribute("Version") ?? 0;
                SavedDriveName = (string)root.Attribute("Drive");
                ProbeToolMemBit = (int?)root.Attribute("ProbeToolMemBit") ?? ProbeToolMemBit;

                foreach (XElement element in root.Elements())
                {
                    Definition definition = definitions.All.Find(x => x.Function.Name == (string)element.Attribute("Function"));
                    if (definition != null)
                    {
                        definition.IONumber = (int)element.Attribute("Number");
                        if (element.Attribute("State") != null)
                        {
                            definition.State = (InputType)Enum.Parse(typeof(InputType), (string)element.Attribute("State"));
                        }
                    }
                }
                loaded = ToXml().ToString();
            }
        }

        /// <summary>
        /// The assigned input definitions.
        /// </summary>
        public IEnumerable<Definition> Inputs => definitions.Selected.Where(definition => definition.Function is Input);

        /// <summary>
        /// The assigned output definitions.
        /// </summary>
        public IEnumerable<Definition> Outputs => definitions.Selected.Where(definition => definition.Function is Output);

        /// <summary>
        /// The drive loaded in this session (null until one is).
        /// </summary>
        public Drive DriveSelection { get; set; }

        /// <summary>
        /// Name of the drive the configuration file names.
        /// </summary>
        public string SavedDriveName { get; }

        /// <summary>
        /// Memory bit that the PLC sets when the probe or the tool touch-off device trips.
        /// </summary>
        public int ProbeToolMemBit { get; private set; }

        /// <summary>
        /// The configuration is absent or older than the definitions.
        /// </summary>
        public bool UpdateNeeded => loaded == null || version < definitions.Version;

        /// <summary>
        /// Tells whether the configuration differs from the file loaded or last saved.
        /// </summary>
        public bool HasChanged()
        {
            return ToXml().ToString() != loaded;
        }

        /// <summary>
        /// Brings the configuration up to the definitions' version: assignments that the definitions
        /// no longer allow on this machine or on their input or output are dropped.
        /// </summary>
        /// <param name="data">The wizard's data</param>
        /// <returns>Whether the update succeeded</returns>
        public bool DoUpdate(Data data)
        {
            foreach (Definition definition in definitions.Selected.ToList())
            {
                PlcFunction function = definition.Function;
                bool forMachine = function.Machine.Contains(machine) || function.Machine.Contains(MachineType.All);
                bool allowed = function.RestrictedTo.Count == 0 || function.RestrictedTo.Contains(definition.IONumber);
                if (!forMachine || !allowed)
                {
                    definition.IONumber = 0;
                }
            }
            ProbeToolMemBit = DefaultProbeToolMemBit();
            version = definitions.Version;
            return true;
        }

        /// <summary>
        /// Takes the drive into the configuration.
        /// </summary>
        public void LoadDriveData(Drive drive)
        {
            DriveSelection = drive;
        }

        /// <summary>
        /// Writes the configuration file.
        /// </summary>
        public void Save()
        {
            version = definitions.Version;
            XDocument document = ToXml();
            document.Save(path);
            loaded = document.ToString();
        }

        XDocument ToXml()
        {
            XElement root = new XElement("PlcConfiguration", new XAttribute("Version", version), new XAttribute("ProbeToolMemBit", ProbeToolMemBit));
            string driveName = DriveSelection?.Name ?? SavedDriveName;
            if (driveName != null)
            {
                root.Add(new XAttribute("Drive", driveName));
            }
            foreach (Definition input in Inputs.OrderBy(definition => definition.IONumber))
            {
                root.Add(new XElement("Input", new XAttribute("Number", input.IONumber), new XAttribute("Function", input.Function.Name),
                    new XAttribute("State", input.State), Line(input)));
            }
            foreach (Definition output in Outputs.OrderBy(definition => definition.IONumber))
            {
                root.Add(new XElement("Output", new XAttribute("Number", output.IONumber), new XAttribute("Function", output.Function.Name), Line(output)));
            }
            return new XDocument(root);
        }

        static string Line(Definition definition)
        {
            return definition.Function.ConfigLine.Replace("{0}", definition.IONumber.ToString());
        }

        int DefaultProbeToolMemBit()
        {
            return definitions.All.Find(definition => definition.Function.Name == probeToolFunction)?.Function.MemBit ?? 0;
        }
    }
}
