/*
 * Page that lists PLC function definitions by category and creates, edits and removes them through
 * a Models.FunctionEditor, which is also the data context. The category combo box takes the keys
 * of the dictionary read from the model's FunctionTypes. Closing the drop-down on a category
 * stores selectedKey and shows that category's definitions in the list box. Each add, edit or
 * remove calls the model and then reads FunctionTypes again, which rebinds the combo box and shows
 * the stored category again. Selecting a definition copies its machine types into the checkboxes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Wizard.Dialogs.Developer.Models;
using Wizard.Plc;
using Wizard.Plc.Function;
using Wizard.Resources.Strings;

namespace Wizard.Dialogs.Developer.Views.Pages
{
    /// <summary>
    /// Interaction logic for functioneditor.xaml
    /// </summary>
    public partial class FunctionEditor : Page, Interfaces.IDeveloperPage
    {
        /// <summary>
        /// Holds the definitions and the current selection. This page forwards button actions to it
        /// and then reads its data again.
        /// </summary>
        Models.FunctionEditor context;

        Dictionary<String, ObservableCollection<Definition>> definitionListCollection;
        /// <summary>
        /// Setting this property is the refresh path: it rebinds the combo box to the keys and
        /// shows the stored category again. Assigning null would throw NullReferenceException at
        /// the Keys access.
        /// </summary>
        public Dictionary<String, ObservableCollection<Definition>> DefinitionListCollection
        {
            get { return definitionListCollection; }
            set
            {
                this.definitionListCollection = value;                

                this.ComboBoxOutputDefinitions.ItemsSource = definitionListCollection.Keys;
                this.RefreshDefinitionListboxes();
            }
        }
        /// <summary>
        /// Category last picked in the combo box. It is null until the first drop-down close, and
        /// until then this code assigns no source to the list box.
        /// </summary>
        string selectedKey;

        public FunctionEditor()
        {
            this.InitializeComponent();

            this.context = new Models.FunctionEditor();
            DataContext = context;
            
            // This must come after InitializeComponent, because the property setter uses named
            // controls.
            this.RefreshDefinitionCollection();
        }

        private void ButtonEdit_Click(object sender, RoutedEventArgs e)
        {
            // After the edit the collection is read again, and the model's SelectedDefinition is
            // selected again, so the same item stays highlighted after the list is rebound.
            this.context.EditDefintion();
            this.RefreshDefinitionCollection();
            this.ListBoxFunctions.SelectedItem = context.SelectedDefinition;
        }

        private void ButtonNew_Click(object sender, RoutedEventArgs e)
        {
            // With no category chosen there is no type to create, so the click is ignored.
            if (this.ComboBoxOutputDefinitions.SelectedItem == null)
                return;
            // The combo item is a key string, and the factory turns it into a new instance of the
            // matching subclass; for example "Inputs: Homes" gives a new Home.
            PlcFunction plcFunction = this.PlcFunctionTypeFactory((string)this.ComboBoxOutputDefinitions.SelectedItem);
            this.context.AddNewDefinition(plcFunction);
            this.RefreshDefinitionCollection();
        }

        /// <summary>
        /// A key with no case here throws NotImplementedException carrying the PLCnotImplemented
        /// message, so each new category string needs its own case.
        /// </summary>
        private PlcFunction PlcFunctionTypeFactory(string value)
        {
            switch(value)
            {
                case "Inputs: General Purpose":
                    return new Input();

                case "Inputs: Probing":
                    return new Probe();

                case "Inputs: Limits":
                    return new Limit();

                case "Inputs: Home Limits":
                    return new HomeLimit();

                case "Inputs: Homes":
                    return new Home();

                case "Outputs: General Purpose":
                    return new Output();

                default:
                    throw new NotImplementedException(Messages.PLCnotImplemented);
            }
        }

        private void ButtonRemove_Click(object sender, RoutedEventArgs e)
        {
            this.context.RemoveDefinition();
            this.RefreshDefinitionCollection();
        }

        /// <summary>
        /// All five boxes are cleared first, so a deselection or a function with no Machine entries
        /// leaves nothing checked. Each listed machine then sets its own box.
        /// </summary>
        private void ListBoxFunctions_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.CheckBoxMill.IsChecked = false;
            this.CheckBoxLathe.IsChecked = false;
            this.CheckBoxRouter.IsChecked = false;
            this.CheckBoxPlasma.IsChecked = false;
            this.CheckBoxAll.IsChecked = false;

            if(this.ListBoxFunctions.SelectedItem != null)
            {
                PlcFunction function = (this.ListBoxFunctions.SelectedItem as Definition).Function;

                // A definition may have no function attached; in that case the boxes stay cleared.
                if (function != null)
                {
                    foreach (MachineType machine in function.Machine)
                    {
                        switch (machine)
                        {
                            case MachineType.Mill:
                                this.CheckBoxMill.IsChecked = true;
                                break;

                            case MachineType.Lathe:
                                this.CheckBoxLathe.IsChecked = true;
                                break;

                            case MachineType.Router:
                                this.CheckBoxRouter.IsChecked = true;
                                break;

                            case MachineType.Plasma:
                                this.CheckBoxPlasma.IsChecked = true;
                                break;

                            case MachineType.All:
                                this.CheckBoxAll.IsChecked = true;
                                break;
                        }
                    }
                }
            }

        }

        private void RefreshDefinitionCollection()
        {
            this.DefinitionListCollection = this.context.FunctionTypes;
        }

        /// <summary>
        /// Does nothing when no category has been picked or the stored key is no longer in the
        /// dictionary, which leaves the previous list source in place.
        /// </summary>
        public virtual void RefreshDefinitionListboxes()
        {
            if(selectedKey != null && DefinitionListCollection.ContainsKey(selectedKey))
                this.ListBoxFunctions.ItemsSource = DefinitionListCollection[selectedKey];
        }

        /// <summary>
        /// Works on drop-down close rather than on selection change, so the list follows the combo
        /// box only when the drop-down closes with an item selected.
        /// </summary>
        private void ComboBoxOutputDefinitions_DropDownClosed(object sender, EventArgs e)
        {
            object item = (sender as ComboBox).SelectedItem;
            if(item != null)
            {
                selectedKey = item.ToString();
                this.RefreshDefinitionListboxes();
            }
        }
    }
}
