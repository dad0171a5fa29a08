/*
 * Builds one bordered slot per input or output number; each slot shows the definition assigned
 * there and accepts dropped definitions. A dictionary of slots keyed by number holds the
 * container's state, and the name and NC check box dictionaries hold the controls that ShowSlot
 * refreshes from it. Dropping or clearing changes the definitions' IONumber directly and raises
 * DefinitionsChanged. SetDefinitions re-reads the slots from a list, and GetDefinitions hands back
 * the occupied ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Wizard.Plc.Function;

namespace Wizard.Plc.Controls
{
    /// <summary>
    /// The inputs or outputs of one board, each a slot that a definition can be dropped onto.
    /// </summary>
    public partial class IODefinitionContainer : UserControl
    {
        /// <summary>
        /// Whether the container holds inputs or outputs.
        /// </summary>
        public enum Version
        {
            Input,
            Output
        }

        readonly Version version;
        /// <summary>
        /// Keyed by input or output number, with null marking an empty slot. The key set is fixed
        /// once the constructor finishes.
        /// </summary>
        readonly Dictionary<int, Definition> slots = new Dictionary<int, Definition>();
        readonly Dictionary<int, TextBlock> slotNames = new Dictionary<int, TextBlock>();
        /// <summary>
        /// Filled only for input containers, so ShowSlot tests for the key before touching it.
        /// </summary>
        readonly Dictionary<int, CheckBox> slotStates = new Dictionary<int, CheckBox>();

        /// <summary>
        /// Creates the slots numbered firstNumber to firstNumber + count - 1.
        /// </summary>
        /// <param name="version">Inputs or outputs</param>
        /// <param name="firstNumber">Number of the first input or output</param>
        /// <param name="count">Number of inputs or outputs</param>
        /// <param name="title">Title shown above the slots (none when empty)</param>
        public IODefinitionContainer(Version version, int firstNumber, int count, string title)
        {
            InitializeComponent();

            this.version = version;

            LabelTitle.Content = title;
            LabelTitle.Visibility = string.IsNullOrEmpty(title) ? Visibility.Collapsed : Visibility.Visible;
            // The column count is count / 8 rounded up, so 8 slots give 1 column and 12 give 2.
            GridSlots.Columns = (count + 7) / 8;

            for (int i = 0; i < count; i++)
            {
                int number = firstNumber + i;
                // The key must exist before CreateSlot runs, because CreateSlot ends in ShowSlot,
                // which reads slots[number].
                slots[number] = null;
                GridSlots.Children.Add(CreateSlot(number));
            }
        }

        /// <summary>
        /// Raised when the user assigns a definition (handed on) or unassigns one (null).
        /// </summary>
        public event EventHandler<Definition> DefinitionsChanged;

        /// <summary>
        /// Shows the definitions whose numbers belong to this container.
        /// </summary>
        public void SetDefinitions(List<Definition> definitions)
        {
            // Walks a copy of the keys because the loop writes into slots. Each slot takes the
            // first definition with its number, or null if there is none; definitions numbered
            // outside this container are ignored.
            foreach (int number in slots.Keys.ToList())
            {
                slots[number] = definitions.FirstOrDefault(definition => definition.IONumber == number);
                ShowSlot(number);
            }
        }

        /// <summary>
        /// The definitions assigned in this container.
        /// </summary>
        public IEnumerable<Definition> GetDefinitions()
        {
            // Returns a list copy, so later changes to the slots do not alter what the caller
            // holds.
            return slots.Values.Where(definition => definition != null).ToList();
        }

        Border CreateSlot(int number)
        {
            DockPanel panel = new DockPanel();

            Label numberLabel = new Label { Content = (version == Version.Input ? "Input " : "Output ") + number, Width = 80 };
            DockPanel.SetDock(numberLabel, Dock.Left);
            panel.Children.Add(numberLabel);

            Button clearButton = new Button { Content = "X", Width = 22, Margin = new Thickness(2), ToolTip = "Unassign this " + (version == Version.Input ? "input" : "output") };
            // number is the method parameter, so each button's lambda keeps its own slot number.
            clearButton.Click += (sender, e) => Assign(number, null);
            // Right-docked children stack inward in the order added, so the X button sits at the
            // far right and the NC box just left of it. The name text, added last, fills what
            // remains.
            DockPanel.SetDock(clearButton, Dock.Right);
            panel.Children.Add(clearButton);

            if (version == Version.Input)
            {
                CheckBox stateCheckBox = new CheckBox { Content = "NC", VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(2), ToolTip = "Normally closed" };
                // Does nothing on an empty slot; ShowSlot also disables the box in that case.
                stateCheckBox.Click += (sender, e) =>
                {
                    if (slots[number] != null)
                    {
                        slots[number].State = stateCheckBox.IsChecked == true ? InputType.normallyClosed : InputType.normallyOpen;
                    }
                };
                DockPanel.SetDock(stateCheckBox, Dock.Right);
                panel.Children.Add(stateCheckBox);
                slotStates[number] = stateCheckBox;
            }

            TextBlock nameText = new TextBlock { VerticalAlignment = VerticalAlignment.Center, MinWidth = 140 };
            panel.Children.Add(nameText);
            slotNames[number] = nameText;

            Border border = new Border
            {
                BorderBrush = Brushes.Gray,
                BorderThickness = new Thickness(1),
                Margin = new Thickness(2),
                Background = Brushes.White,
                AllowDrop = true,
                Child = panel
            };
            border.DragOver += (sender, e) =>
            {
                // GetData yields null when the drag holds no Definition, and CanAssign turns that
                // into no drop.
                e.Effects = CanAssign(e.Data.GetData(typeof(Definition)) as Definition, number) ? DragDropEffects.Move : DragDropEffects.None;
                e.Handled = true;
            };
            border.Drop += (sender, e) =>
            {
                Definition definition = e.Data.GetData(typeof(Definition)) as Definition;
                // Checked again on drop, because DragOver only sets the shown effect.
                if (CanAssign(definition, number))
                {
                    Assign(number, definition);
                }
                e.Handled = true;
            };

            ShowSlot(number);
            return border;
        }

        bool CanAssign(Definition definition, int number)
        {
            if (definition == null)
            {
                return false;
            }
            bool rightKind = version == Version.Input ? definition.Function is Input : definition.Function is Output;
            // An empty RestrictedTo allows any number; otherwise the number must be listed. For
            // example, RestrictedTo {3, 4} lets input 3 in but refuses input 5.
            return rightKind && (definition.Function.RestrictedTo.Count == 0 || definition.Function.RestrictedTo.Contains(number));
        }

        void Assign(int number, Definition definition)
        {
            // The previous occupant is unassigned first (IONumber 0). Dropping a definition on its
            // own slot therefore resets it to 0 and then back to the same number.
            if (slots[number] != null)
            {
                slots[number].IONumber = 0;
            }
            if (definition != null)
            {
                definition.IONumber = number;
            }
            slots[number] = definition;
            ShowSlot(number);
            // Passes the new definition, or null when the slot was cleared.
            DefinitionsChanged?.Invoke(this, definition);
        }

        void ShowSlot(int number)
        {
            Definition definition = slots[number];
            slotNames[number].Text = definition == null ? "" : definition.ToString();
            // An empty tooltip string becomes null so no blank tooltip appears.
            slotNames[number].ToolTip = definition == null || string.IsNullOrEmpty(definition.Function.Tooltip) ? null : definition.Function.Tooltip;
            if (slotStates.ContainsKey(number))
            {
                // The NC box is checked only for a normally closed definition and is disabled on
                // an empty slot.
                slotStates[number].IsChecked = definition != null && definition.State == InputType.normallyClosed;
                slotStates[number].IsEnabled = definition != null;
            }
        }
    }
}
