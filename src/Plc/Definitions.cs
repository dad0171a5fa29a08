using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Wizard.Plc.Function;

namespace Wizard.Plc
{
    /// <summary>
    /// The PLC function definitions of the data file, and which of them are assigned.
    /// </summary>
    public class Definitions
    {
        /// <summary>
        /// Loads the function definitions from the data file.
        /// </summary>
        /// <param name="path">Path of the PLC definitions data file</param>
        public Definitions(string path)
        {
            XElement root = XDocument.Load(path).Root;
            Version = (int?)root.Attribute("Version") ?? 0;
            All = root.Elements().Select(element => new Definition(ReadFunction(element))).ToList();
        }

        /// <summary>
        /// Version of the definitions; a PLC configuration of a lower version needs an update.
        /// </summary>
        public int Version { get; set; }

        /// <summary>
        /// Every definition.
        /// </summary>
        public List<Definition> All { get; }

        /// <summary>
        /// The definitions assigned to an input or output.
        /// </summary>
        public IEnumerable<Definition> Selected => All.Where(definition => definition.IsSelected);

        /// <summary>
        /// The definitions not assigned.
        /// </summary>
        public IEnumerable<Definition> Available => All.Where(definition => !definition.IsSelected);

        /// <summary>
        /// Tells whether the function of that name is assigned.
        /// </summary>
        public bool IsSelected(string name)
        {
            return Selected.Any(definition => definition.Function.Name == name);
        }

        /// <summary>
        /// The input or output number of the function of that name, 0 when it is not assigned.
        /// </summary>
        public int FindIONumber(string name)
        {
            Definition found = Selected.FirstOrDefault(definition => definition.Function.Name == name);
            return found == null ? 0 : found.IONumber;
        }

        /// <summary>
        /// Unassigns the function of that name.
        /// </summary>
        public void Unselect(string name)
        {
            foreach (Definition definition in All.Where(definition => definition.Function.Name == name))
            {
                definition.IONumber = 0;
            }
        }

        /// <summary>
        /// Keeps the given output definitions assigned and unassigns every other output.
        /// </summary>
        public void UpdateSelectedOutputs(List<Definition> selected)
        {
            foreach (Definition definition in All.Where(definition => definition.Function is Output && !selected.Contains(definition)))
            {
                definition.IONumber = 0;
            }
        }

        /// <summary>
        /// Keeps the given input definitions assigned and unassigns every other input.
        /// </summary>
        public void UpdateSelectedInputs(List<Definition> selected)
        {
            foreach (Definition definition in All.Where(definition => definition.Function is Input && !selected.Contains(definition)))
            {
                definition.IONumber = 0;
            }
        }

        /// <summary>
        /// The required functions of the machine type that are not assigned.
        /// </summary>
        public IEnumerable<Definition> MissingRequired(MachineType machine)
        {
            return Available.Where(definition => definition.Function.IsRequired
                && (definition.Function.Machine.Contains(machine) || definition.Function.Machine.Contains(MachineType.All)));
        }

        /// <summary>
        /// The definitions as the data file holds them.
        /// </summary>
        public XDocument ToXml()
        {
            return new XDocument(new XElement("PlcDefinitions", new XAttribute("Version", Version), All.Select(definition => WriteFunction(definition.Function))));
        }

        static PlcFunction ReadFunction(XElement element)
        {
            PlcFunction function;
            switch (element.Name.LocalName)
            {
                case "Input":
                    function = new Input();
                    break;
                case "Probe":
                    function = new Probe();
                    break;
                case "Limit":
                    function = new Limit();
                    break;
                case "HomeLimit":
                    function = new HomeLimit();
                    break;
                case "Home":
                    function = new Home();
                    break;
                case "Output":
                    function = new Output();
                    break;
                default:
                    throw new FormatException("Unknown PLC function type " + element.Name.LocalName);
            }

            function.Name = (string)element.Attribute("Name");
            function.Order = (int?)element.Attribute("Order") ?? 0;
            function.MemBit = (int?)element.Attribute("MemBit") ?? 0;
            function.IsRequired = (bool?)element.Attribute("IsRequired") ?? false;
            function.Safety = (bool?)element.Attribute("Safety") ?? false;
            function.Hidden = (bool?)element.Attribute("Hidden") ?? false;
            function.IsCustom = (bool?)element.Attribute("IsCustom") ?? false;
            function.IsATC = (bool?)element.Attribute("IsATC") ?? false;
            function.Machine = Words(element, "Machine").Select(word => (MachineType)Enum.Parse(typeof(MachineType), word)).ToList();
            function.RestrictedTo = Words(element, "RestrictedTo").Select(int.Parse).ToList();
            function.ConfigLine = (string)element.Attribute("ConfigLine") ?? "";
            function.Tooltip = (string)element.Attribute("Tooltip") ?? "";

            if (function is Boundary boundary)
            {
                boundary.Axis = (int?)element.Attribute("Axis") ?? 0;
                boundary.Direction = (Direction)Enum.Parse(typeof(Direction), (string)element.Attribute("Direction") ?? nameof(Direction.Plus));
            }
            return function;
        }

        static XElement WriteFunction(PlcFunction function)
        {
            XElement element = new XElement(function.GetType().Name, new XAttribute("Name", function.Name), new XAttribute("Order", function.Order));
            if (function is Boundary boundary)
            {
                element.Add(new XAttribute("Axis", boundary.Axis), new XAttribute("Direction", boundary.Direction));
            }
            element.Add(new XAttribute("Machine", string.Join(" ", function.Machine)),
                new XAttribute("IsRequired", function.IsRequired),
                new XAttribute("Safety", function.Safety),
                new XAttribute("Hidden", function.Hidden),
                new XAttribute("IsCustom", function.IsCustom),
                new XAttribute("IsATC", function.IsATC),
                new XAttribute("MemBit", function.MemBit),
                new XAttribute("RestrictedTo", string.Join(" ", function.RestrictedTo)),
                new XAttribute("ConfigLine", function.ConfigLine),
                new XAttribute("Tooltip", function.Tooltip));
            return element;
        }

        static IEnumerable<string> Words(XElement element, string attribute)
        {
            return ((string)element.Attribute(attribute) ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
