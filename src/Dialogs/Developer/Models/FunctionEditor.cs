using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Wizard.Dialogs.Developer.Views.Dialogs;
using Wizard.Plc;
using Wizard.Plc.Function;

namespace Wizard.Dialogs.Developer.Models
{
    /// <summary>
    /// The PLC function definitions of the data file, for the developer's function editor.
    /// Each change is written back to the data file.
    /// </summary>
    public class FunctionEditor
    {
        readonly Dictionary<string, Type> types = new Dictionary<string, Type>
        {
            { "Inputs: General Purpose", typeof(Input) },
            { "Inputs: Probing", typeof(Probe) },
            { "Inputs: Limits", typeof(Limit) },
            { "Inputs: Home Limits", typeof(HomeLimit) },
            { "Inputs: Homes", typeof(Home) },
            { "Outputs: General Purpose", typeof(Output) }
        };

        readonly Definitions definitions;

        /// <summary>
        /// Loads the definitions from the PLC definitions data file.
        /// </summary>
        public FunctionEditor()
        {
            definitions = new Definitions(Plc.Manager.DefinitionsFile);
            RefreshFunctionTypes();
        }

        /// <summary>
        /// The definitions grouped by the type of their functions.
        /// </summary>
        public Dictionary<string, ObservableCollection<Definition>> FunctionTypes { get; } = new Dictionary<string, ObservableCollection<Definition>>();

        /// <summary>
        /// The definition selected in the list.
        /// </summary>
        public Definition SelectedDefinition { get; set; }

        /// <summary>
        /// Opens the selected definition's function for editing and keeps the change.
        /// </summary>
        public void EditDefintion()
        {
            if (SelectedDefinition == null)
            {
                return;
            }
            string before = definitions.ToXml().ToString();
            new EditFunction(SelectedDefinition.Function).ShowDialog();
            if (definitions.ToXml().ToString() != before)
            {
                Keep();
            }
        }

        /// <summary>
        /// Opens the new function for editing and adds it once it has a name.
        /// </summary>
        public void AddNewDefinition(PlcFunction function)
        {
            new EditFunction(function, true).ShowDialog();
            if (!string.IsNullOrEmpty(function.Name))
            {
                definitions.All.Add(new Definition(function));
                Keep();
            }
        }

        /// <summary>
        /// Removes the selected definition.
        /// </summary>
        public void RemoveDefinition()
        {
            if (SelectedDefinition == null)
            {
                return;
            }
            definitions.All.Remove(SelectedDefinition);
            SelectedDefinition = null;
            Keep();
        }

        void Keep()
        {
            definitions.Version++;
            definitions.ToXml().Save(Plc.Manager.DefinitionsFile);
            RefreshFunctionTypes();
        }

        void RefreshFunctionTypes()
        {
            foreach (KeyValuePair<string, Type> type in types)
            {
                FunctionTypes[type.Key] = new ObservableCollection<Definition>(definitions.All.Where(definition => definition.Function.GetType() == type.Value).OrderBy(definition => definition));
            }
        }
    }
}
