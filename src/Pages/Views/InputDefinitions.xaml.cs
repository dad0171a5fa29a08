/*
 * Lets the user assign PLC input definitions to the on-board inputs and to any expansion boards by
 * dragging them from filtered lists into the IODefinitionPage containers. The constructor fixes
 * the page to inputs, picks the machine type used for filtering and fills the filter combo; Load
 * then builds the containers, fills the lists and places the stored configuration's inputs in
 * them. Containers raise DefinitionsChanged both to refresh the lists, wired in the base class,
 * and here to offer the probe or tool touch-off setup page. Save hands every container's
 * definitions to the PLC definitions and always succeeds.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Wizard.Plc;
using Wizard.Plc.Controls;
using Wizard.Plc.Function;

namespace Wizard.Pages.Views
{
    /// <summary>
    /// Interaction logic for InputDefinitions.xaml
    /// </summary>
    public partial class InputDefinitions : IODefinitionPage, IWizardPage
    {
        /// <summary>
        /// Fixed at construction; RefreshDefinitionListboxes uses it to fill the machine-specific
        /// list.
        /// </summary>
        private readonly MachineType machine;

        /// <summary>
        /// Construction
        /// </summary>
        public InputDefinitions(Data data)
        {
            InitializeComponent();
            // Set before Load because the base class passes controlVersion to every container it
            // creates.
            controlVersion = IODefinitionContainer.Version.Input;

            // The flags are tested in the order Mill, Lathe, Router; when none is set the page
            // treats the machine as Plasma.
            machine = MainWindow.mainWindow.IsMill ? MachineType.Mill
                : MainWindow.mainWindow.IsLathe ? MachineType.Lathe
                : MainWindow.mainWindow.IsRouter ? MachineType.Router
                : MachineType.Plasma;
            // Plasma gets no ATC entry. The machine entry is machine.ToString(), so selecting by
            // that same string on the next line matches it, for example "Lathe".
            ComboBoxInputDefinitions.ItemsSource = machine == MachineType.Plasma
                ? new[] { "All", "Safety", machine.ToString(), "Custom" }
                : new[] { "All", "Safety", machine.ToString(), "ATC", "Custom" };
            ComboBoxInputDefinitions.SelectedItem = machine.ToString();

            // 16 on AcornSix or Hickory, otherwise 8, the same count SetupIntegratedContainer
            // uses.
            TitleLabel.Content = "Acorn Integrated Inputs 1-" + (MainWindow.mainWindow.IsAcornSix || MainWindow.mainWindow.IsHickory ? 16 : 8);

            Load(data);
        }

        /// <summary>
        /// Setup items with data.
        /// </summary>
        public void Load(Data data)
        {
            DataContext = data.InputDefinitions;
            Data = data;

            SetupIntegratedContainer(GridIntegratedIO);

            // On AcornSix or Hickory the expansion area is for PLCEXP1616 boards; their
            // placeholder shows until at least one is attached, and then their containers go into
            // the same StackPanel the Ether1616 boards use.
            if (MainWindow.mainWindow.IsAcornSix || MainWindow.mainWindow.IsHickory)
            {
                expansionboardLabel.Content = "PLCEXP1616 Expansions";
                NoEther1616Control.Visibility = Visibility.Collapsed;
                NoPLCEXP1616Control.Visibility = Visibility.Visible;
                if (MainWindow.mainWindow.NumberofPLCEXP1616Attached > 0)
                {
                    StackPanelEther1616.Visibility = Visibility.Visible;
                    NoPLCEXP1616Control.Visibility = Visibility.Hidden;
                    SetupPLCEXP1616s(StackPanelEther1616);
                }
            }

            // Checked on every board type, so Ether1616 containers follow any PLCEXP1616 ones in
            // StackPanelEther1616.
            if (data.System.NumEther1616 != 0)
            {
                NoEther1616Control.Visibility = Visibility.Collapsed;
                StackPanelEther1616.Visibility = Visibility.Visible;
                SetupEther1616s(StackPanelEther1616);
            }

            RefreshDefinitionListboxes();
            LoadConfiguration(data.Plc.Configuration);
            // Subscribed only after LoadConfiguration, so a DefinitionsChanged raised while
            // placing the stored inputs cannot open a setup page; each container then has two
            // handlers, this one and the base class's list refresh.
            foreach (IODefinitionContainer ioContainer in ioDefinitionContainers)
            {
                ioContainer.DefinitionsChanged += (sender, definition) => OfferSetupPage(definition);
            }

            // With fewer than three Ether1616 boards the panel is aligned left.
            if (data.System.NumEther1616 < 3)
            {
                StackPanelEther1616.HorizontalAlignment = HorizontalAlignment.Left;
            }
        }

        /// <summary>
        /// Shows the input definitions not assigned, in the list of each kind.
        /// </summary>
        public override void RefreshDefinitionListboxes()
        {
            // Only inputs in Available whose function is not Hidden are offered. The lists
            // overlap: a non-custom safety input for a Mill appears in Regular, Safety and Machine
            // at once.
            List<Definition> inputs = Data.Plc.Definitions.Available.Where(x => x.Function is Input && !x.Function.Hidden).ToList();
            ListViewRegular.ItemsSource = inputs.FindAll(x => !x.Function.IsCustom);
            ListViewSafety.ItemsSource = inputs.FindAll(x => x.Function.Safety);
            // Functions tagged MachineType.All appear whatever the machine.
            ListViewMachine.ItemsSource = inputs.FindAll(x => !x.Function.IsCustom && (x.Function.Machine.Contains(machine) || x.Function.Machine.Contains(MachineType.All)));
            ListViewATC.ItemsSource = inputs.FindAll(x => !x.Function.IsCustom && x.Function.IsATC);
            ListViewCustom.ItemsSource = inputs.FindAll(x => x.Function.IsCustom);
        }

        /// <summary>
        /// Offers the Probe Setup or Tool Touch Off page when the probe or the tool touch-off input is assigned.
        /// </summary>
        private void OfferSetupPage(Definition definition)
        {
            // A null definition fails both tests because of ?., and the names must match exactly.
            if (definition?.Function.Name == "ProbeTripped")
            {
                MainWindow.mainWindow.GoToProbeSetupPage();
            }
            else if (definition?.Function.Name == "ToolTouchOffTriggered")
            {
                MainWindow.mainWindow.GoToToolTouchOffPage();
            }
        }

        /// <summary>
        /// Save the data
        /// </summary>
        public bool Save()
        {
            // Nothing on this page is parsed, so there is no failure case.
            UpdateSelectedDefinitions();
            return true;
        }

        /// <summary>
        /// Shows the configuration's inputs in the containers.
        /// </summary>
        protected override void LoadConfiguration(Plc.Configuration.Manager configuration)
        {
            foreach (IODefinitionContainer ioContainer in ioDefinitionContainers)
            {
                // Each container receives its own copy of the full configured inputs list from
                // ToList.
                ioContainer.SetDefinitions(configuration.Inputs.ToList());
            }
        }

        /// <summary>
        /// Keeps the inputs assigned in the containers and unassigns the others.
        /// </summary>
        protected override void UpdateSelectedDefinitions()
        {
            // Definitions from all containers are joined into one list in the order the containers
            // were created: on-board first, then the expansions.
            Data.Plc.Definitions.UpdateSelectedInputs(ioDefinitionContainers.SelectMany(ioContainer => ioContainer.GetDefinitions()).ToList());
        }

        /// <summary>
        /// Nothing on this page shows parameter numbers.
        /// </summary>
        public void Refresh()
        {
        }
    }
}
