using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Wizard.Plc;
using Wizard.Plc.Controls;
using Wizard.Plc.Function;
using Wizard.Plc.Configuration;
using Label = System.Windows.Controls.Label;
using Page = System.Windows.Controls.Page;

namespace Wizard.Pages.Views
{
    /// <summary>
    /// Interaction logic for InputDefinitions.xaml
    /// </summary>
    public partial class InputDefinitions : IODefinitionPage, IWizardPage
    {

        private readonly string[] InputDefinitionsTypesMill = { "All", "Safety", "Mill", "ATC", "Custom" };
        private readonly string[] InputDefinitionsTypesLathe = { "All", "Safety", "Lathe", "ATC", "Custom" };
        private readonly string[] InputDefinitionsTypesRouter = { "All", "Safety", "Router", "ATC", "Custom" };
        private readonly string[] InputDefinitionsTypesPlasma = { "All", "Safety", "Plasma", "Custom" };

        /// <summary>
        /// Construction
        /// </summary>
        public InputDefinitions(Data data)
        {
            InitializeComponent();
            controlVersion = IODefinitionContainer.Version.Input;

            if (MainWindow.mainWindow.IsMill)
            {
                ComboBoxInputDefinitions.ItemsSource = InputDefinitionsTypesMill;
                ComboBoxInputDefinitions.SelectedItem = "Mill";
            }
            else if (MainWindow.mainWindow.IsLathe)
            {
                ComboBoxInputDefinitions.ItemsSource = InputDefinitionsTypesLathe;
                ComboBoxInputDefinitions.SelectedItem = "Lathe";
            }
            else if (MainWindow.mainWindow.IsRouter)
            {
                ComboBoxInputDefinitions.ItemsSource = InputDefinitionsTypesRouter;
                ComboBoxInputDefinitions.SelectedItem = "Router";
            }
            else if (MainWindow.mainWindow.IsPlasma)
            {
                ComboBoxInputDefinitions.ItemsSource = InputDefinitionsTypesPlasma;
                ComboBoxInputDefinitions.SelectedItem = "Plasma";
            }

            if (MainWindow.mainWindow.IsAcornSix || MainWindow.mainWindow.IsHickory)
            {
                TitleLabel.Content = "Acorn Integrated Inputs 1-16";
            }
            else
            {
                TitleLabel.Content = "Acorn Integrated Inputs 1-8";
            }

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

            if (data.System.NumEther1616 != 0)
            {
                NoEther1616Control.Visibility = Visibility.Collapsed;
                StackPanelEther1616.Visibility = Visibility.Visible;
                SetupEther1616s(StackPanelEther1616);
            }

            RefreshDefinitionListboxes();
            LoadConfiguration(data.Plc.Configuration);

            if (data.System.NumEther1616 < 3)
            {
                StackPanelEther1616.HorizontalAlignment = HorizontalAlignment.Left;
            }
        }


        public override void RefreshDefinitionListboxes()
        {
            ListViewRegular.ItemsSource = Data.Plc.Definitions.Available.ToList().FindAll(x => x.Function is Input && !x.Function.IsCustom && !x.Function.Hidden);
            ListViewSafety.ItemsSource = Data.Plc.Definitions.Available.ToList().FindAll(x => x.Function is Input && x.Function.Safety && !x.Function.Hidden);

            if (MainWindow.mainWindow.IsMill)
            {
                ListViewMachine.ItemsSource = Data.Plc.Definitions.Available.ToList().FindAll(x =>
                            x.Function is Input && !x.Function.IsCustom && (x.Function.Machine.ToList().Contains(MachineType.Mill) || x.Function.Machine.ToList().Contains(MachineType.All)) && !x.Function.Hidden
                );
            }
            if (MainWindow.mainWindow.IsLathe)
            {
                ListViewMachine.ItemsSource = Data.Plc.Definitions.Available.ToList().FindAll(x =>
                            x.Function is Input && !x.Function.IsCustom && (x.Function.Machine.ToList().Contains(MachineType.Lathe) || x.Function.Machine.ToList().Contains(MachineType.All)) && !x.Function.Hidden
                );
            }
            if (MainWindow.mainWindow.IsRouter)
            {
                ListViewMachine.ItemsSource = Data.Plc.Definitions.Available.ToList().FindAll(x =>
                            x.Function is Input && !x.Function.IsCustom && (x.Function.Machine.ToList().Contains(MachineType.Router) || x.Function.Machine.ToList().Contains(MachineType.All)) && !x.Function.Hidden
                );
            }


            ListViewATC.ItemsSource = Data.Plc.Definitions.Available.ToList().FindAll(x => x.Function is Input && !x.Function.IsCustom && x.Function.IsATC);
            if (MainWindow.mainWindow.IsPlasma)
            {
                ListViewMachine.ItemsSource = Data.Plc.Definitions.Available.ToList().FindAll(x =>
                            x.Function is Input && !x.Function.IsCustom && (x.Function.Machine.ToList().Contains(MachineType.Plasma) || x.Function.Machine.ToList().Contains(MachineType.All)) && !x.Function.Hidden
                );

                ListViewATC.ItemsSource = Data.Plc.Definitions.Available.ToList().FindAll(x => x.Function is Input && x.Function.IsCustom && !x.Function.Hidden);
            }

            ListViewCustom.ItemsSource = Data.Plc.Definitions.Available.ToList().FindAll(x => x.Function is Input && x.Function.IsCustom && !x.Function.Hidden);
        }

        /// <summary>
        /// Save the data
        /// </summary>
        public bool Save()
        {
            UpdateSelectedDefinitions();
            return true;
        }

        /// <summary>
        /// Load the configuration (and change selected items depending on type of configuration)
        /// </summary>
        protected override void LoadConfiguration(Plc.Configuration.Manager configuration)
        {
            foreach (IODefinitionContainer ioContainer in ioDefinitionContainers)
            {
                ioContainer.SetDefinitions(configuration.Inputs.ToList());
            }
        }

        protected override void UpdateSelectedDefinitions()
        {
            List<Definition> selected = new List<Definition>();
            foreach (IODefinitionContainer ioContainer in ioDefinitionContainers)
            {
                selected.AddRange(ioContainer.GetDefinitions());
            }
            Data.Plc.Definitions.UpdateSelectedInputs(selected);
        }

        public void Refresh()
        {

        }


    }
}
