/*
 * Modal editor for one PlcFunction. The constructor binds the function as the DataContext, hooks
 * integer validation to three text boxes and labels the function's type by a reverse lookup in a
 * name-to-type table. For an existing function it also copies the fields into the controls. Save
 * parses the member bit and order first, then writes every control back into the same object in
 * place, rebuilding its Machine and RestrictedTo lists, and closes. Edits to the restricted-to
 * list stay in the list box until Save. Checking All clears the four machine boxes, and checking
 * any single machine clears All.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Wizard.Plc.Function;
using Wizard.Resources.Strings;
using Wizard.Utility;
using Wizard.Utility.Validation;

namespace Wizard.Dialogs.Developer.Views.Dialogs
{
    /// <summary>
    /// Interaction logic for editfunction.xaml
    /// </summary>
    public partial class EditFunction : Window
    {
        /// <summary>
        /// The instance passed in. Save writes straight into this object rather than into a copy,
        /// so the caller sees the edits through its own reference.
        /// </summary>
        private PlcFunction originalFunction;

        /// <summary>
        /// Maps display names to PlcFunction subclasses. Here it is only read in reverse, to find
        /// the label for the function's runtime type. These are the same display strings that
        /// FunctionEditor's type factory switches on.
        /// </summary>
        Dictionary<String, Type> types = new Dictionary<string, Type>()
        {
            { "Inputs: General Purpose", typeof(Input) },
            { "Inputs: Probing", typeof(Probe) },
            { "Inputs: Limits", typeof(Plc.Function.Limit) },
            { "Inputs: Home Limits", typeof(HomeLimit) },
            { "Inputs: Homes", typeof(Home) },
            { "Outputs: General Purpose", typeof(Output) }
        };

        public EditFunction(PlcFunction function, bool isNewFunction = false)
        {
            InitializeComponent();

            this.originalFunction = function;
            this.DataContext = function;

            this.TextBoxRestrictedTo.TextChanged += Number.ValidateTextBoxInputAsInteger;
            this.TextBoxMembit.TextChanged += Number.ValidateTextBoxInputAsInteger;
            this.TextBoxOrder.TextChanged += Number.ValidateTextBoxInputAsInteger;
            // When no entry matches, FirstOrDefault returns a default KeyValuePair whose Key is
            // null, so the label stays empty. The match needs exact type equality, so a further
            // subclass of Input would not find the "Inputs: General Purpose" label.
            this.LabelType.Content = this.types.FirstOrDefault(x => x.Value == function.GetType()).Key;

            // A new function skips Load, so the controls are not filled from the object.
            if (!isNewFunction)
                this.Load();
        }

        /// <summary>
        /// Copies each editable field of the function into its control. Machine entries only ever
        /// set boxes to true; no box is cleared here.
        /// </summary>
        private void Load()
        {
            this.TextBoxConfigLine.Text = this.originalFunction.ConfigLine;
            this.CheckBoxRequired.IsChecked = this.originalFunction.IsRequired;
            this.CheckBoxSaftey.IsChecked = this.originalFunction.Safety;
            this.CheckBoxHidden.IsChecked = this.originalFunction.Hidden;
            this.CheckBoxCustom.IsChecked = this.originalFunction.IsCustom;

            foreach (MachineType machine in this.originalFunction.Machine)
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
                
            this.TextBoxMembit.Text = this.originalFunction.MemBit.ToString();
            this.TextBoxName.Text = this.originalFunction.Name;
            this.TextBoxOrder.Text = this.originalFunction.Order.ToString();
            this.TextBoxTooltip.Text = this.originalFunction.Tooltip;

            // The list is cleared first so that it shows exactly the function's RestrictedTo
            // values, never values left over from before.
            this.ListBoxRestricedTo.Items.Clear();
            foreach (int value in this.originalFunction.RestrictedTo)
            {
                this.ListBoxRestricedTo.Items.Add(value);
            }
        }

        private void ButtonSave_Click(object sender, RoutedEventArgs e)
        {
            // Both numbers must parse before anything is written, so empty or non-numeric text in
            // either box shows an error, returns with the function unchanged and keeps the dialog
            // open.
            if (!int.TryParse(this.TextBoxMembit.Text, out int memBit) || !int.TryParse(this.TextBoxOrder.Text, out int order))
            {
                MessageUtils.ShowErrorMessage(Messages.InvalidValue);
                return;
            }

            this.originalFunction.ConfigLine = this.TextBoxConfigLine.Text;
            // Each cast requires IsChecked to be true or false; a null (indeterminate) state would
            // throw InvalidOperationException at the cast.
            this.originalFunction.IsRequired = (bool)this.CheckBoxRequired.IsChecked;
            this.originalFunction.Safety = (bool)this.CheckBoxSaftey.IsChecked;
            this.originalFunction.Hidden = (bool)this.CheckBoxHidden.IsChecked;
            this.originalFunction.IsCustom = (bool)this.CheckBoxCustom.IsChecked;
            
            // Machine is rebuilt from scratch in the fixed order Mill, Lathe, Router, Plasma, All.
            // The stored order therefore follows the checkboxes and not the order the list had
            // before.
            this.originalFunction.Machine.Clear();
            if ((bool)this.CheckBoxMill.IsChecked)
                this.originalFunction.Machine.Add(MachineType.Mill);

            if ((bool)this.CheckBoxLathe.IsChecked)
                this.originalFunction.Machine.Add(MachineType.Lathe);

            if ((bool)this.CheckBoxRouter.IsChecked)
                this.originalFunction.Machine.Add(MachineType.Router);

            if ((bool)this.CheckBoxPlasma.IsChecked)
                this.originalFunction.Machine.Add(MachineType.Plasma);

            if ((bool)this.CheckBoxAll.IsChecked)
                this.originalFunction.Machine.Add(MachineType.All);

            this.originalFunction.MemBit = memBit;
            this.originalFunction.Name = this.TextBoxName.Text;
            this.originalFunction.Order = order;
            this.originalFunction.Tooltip = this.TextBoxTooltip.Text;

            // RestrictedTo is also replaced as a whole by the list box contents. The int cast in
            // the loop holds because the add handler and Load only put ints into the list.
            this.originalFunction.RestrictedTo.Clear();
            foreach (int value in this.ListBoxRestricedTo.Items)
            {
                this.originalFunction.RestrictedTo.Add(value);
            }

            this.Close();            
        }

        /// <summary>
        /// Accepts whole numbers from 1 to 80 and refuses duplicates. The text box is cleared only
        /// on success, so a refused value stays there to be corrected. For example, "42" is added
        /// and the box empties; "0" or "81" shows the range error; a second "42" shows the
        /// already-added error. Blank text does nothing.
        /// </summary>
        private void ButtonAddRestrictedTo_Click(object sender, RoutedEventArgs e)
        {
            if (this.TextBoxRestrictedTo.Text != null && this.TextBoxRestrictedTo.Text != "")
            {
                int.TryParse(this.TextBoxRestrictedTo.Text, out int value); // a number too large to read stays 0, which the range check refuses

                if( value < 1 || value > 80)
                {                    
                    MessageUtils.ShowErrorMessage(Messages.Valuenot180);
                    return;
                }

                // Contains compares the boxed ints by value, so a second 42 is found even though
                // it is a different object.
                if(this.ListBoxRestricedTo.Items.Contains(value))
                {
                    MessageUtils.ShowErrorMessage(Messages.ValueAdded);
                    return;
                }

                this.ListBoxRestricedTo.Items.Add(value);
                this.TextBoxRestrictedTo.Text = String.Empty;

            }
        }

        /// <summary>
        /// Removes the highlighted value and clears any pending text in the entry box. With nothing
        /// selected, nothing happens.
        /// </summary>
        private void ButtonRemoveFromRestricted_Click(object sender, RoutedEventArgs e)
        {
            if(this.ListBoxRestricedTo.SelectedItem != null)
            {
                this.ListBoxRestricedTo.Items.Remove(this.ListBoxRestricedTo.SelectedItem);
                this.TextBoxRestrictedTo.Text = String.Empty;
            }
        }

        /// <summary>
        /// Keeps All and the specific machines mutually exclusive. Checking All unchecks the four
        /// types, and each type's own Checked handler below unchecks All.
        /// </summary>
        private void CheckBoxAll_Checked(object sender, RoutedEventArgs e)
        {
            this.CheckBoxMill.IsChecked = false;
            this.CheckBoxLathe.IsChecked = false;
            this.CheckBoxRouter.IsChecked = false;
            this.CheckBoxPlasma.IsChecked = false;
        }

        private void CheckBoxPlasma_Checked(object sender, RoutedEventArgs e)
        {
            this.CheckBoxAll.IsChecked = false;
        }

        private void CheckBoxRouter_Checked(object sender, RoutedEventArgs e)
        {
            this.CheckBoxAll.IsChecked = false;
        }

        private void CheckBoxLathe_Checked(object sender, RoutedEventArgs e)
        {
            this.CheckBoxAll.IsChecked = false;
        }

        private void CheckBoxMill_Checked(object sender, RoutedEventArgs e)
        {
            this.CheckBoxAll.IsChecked = false;
        }
    }
}
