/*
 * Edits the general axis settings in data.AxisConfig and, for each axis, its motion type, turns
 * per unit and counts per turn in data.Axes. The per-axis controls sit in parallel arrays indexed
 * by axis minus one, so Load, Save and the calculator button all share one index. Save parses
 * every global and per-axis number into locals first and writes to data only when all of them
 * succeed. The calculator button pushes the current motion types into data, opens the calculator
 * dialog, and copies a positive result into the chosen axis's text boxes, which are stored on the
 * next Save.
 */
using System.Windows;
using System.Windows.Controls;
using Wizard.Dialogs;
using Wizard.Utility;
using Wizard.Utility.Validation;

namespace Wizard.Pages.Views
{
    /// <summary>
    /// Interaction logic for AxisConfig.xaml
    /// </summary>
    public partial class AxisConfig : Page, IWizardPage
    {
        /// <summary>
        /// Kept from Load; Save, SaveLinearOrRotary and the calculator dialog all use this same
        /// object.
        /// </summary>
        private Data data;
        /// <summary>
        /// Index 0 is Linear and index 1 is Rotary; the combo index is cast to and from
        /// AxisMotionType, so this order has to follow that enum's values.
        /// </summary>
        private readonly string[] linearOrRotaryComboBoxItems = { "Linear", "Rotary" };
        /// <summary>
        /// These five arrays are parallel: entry i of each belongs to axis i + 1.
        /// </summary>
        private readonly TextBlock[] labelTextBlocks;
        private readonly ComboBox[] linearOrRotaryComboBoxes;
        private readonly TextBox[] turnsPerUnitInputs;
        private readonly TextBox[] countsPerTurnInputs;
        private readonly TextBlock[] linearOrRotaryParmValues;
        private readonly ParmVisibility parmVisibility = new ParmVisibility();

        public AxisConfig(Data data)
        {
            InitializeComponent();

            labelTextBlocks = new[] { axis1LabelTextBlock, axis2LabelTextBlock, axis3LabelTextBlock, axis4LabelTextBlock, axis5LabelTextBlock, axis6LabelTextBlock };
            linearOrRotaryComboBoxes = new[] { axis1LinearOrRotaryComboBox, axis2LinearOrRotaryComboBox, axis3LinearOrRotaryComboBox, axis4LinearOrRotaryComboBox, axis5LinearOrRotaryComboBox, axis6LinearOrRotaryComboBox };
            turnsPerUnitInputs = new[] { axis1TurnsPerUnitInput, axis2TurnsPerUnitInput, axis3TurnsPerUnitInput, axis4TurnsPerUnitInput, axis5TurnsPerUnitInput, axis6TurnsPerUnitInput };
            countsPerTurnInputs = new[] { axis1CountsPerTurnInput, axis2CountsPerTurnInput, axis3CountsPerTurnInput, axis4CountsPerTurnInput, axis5CountsPerTurnInput, axis6CountsPerTurnInput };
            linearOrRotaryParmValues = new[] { axis1LinearOrRotaryParmValue, axis2LinearOrRotaryParmValue, axis3LinearOrRotaryParmValue, axis4LinearOrRotaryParmValue, axis5LinearOrRotaryParmValue, axis6LinearOrRotaryParmValue };

            // All six combos share one item list.
            foreach (var comboBox in linearOrRotaryComboBoxes)
            {
                comboBox.ItemsSource = linearOrRotaryComboBoxItems;
            }

            // Acorn has four axes
            if (MainWindow.mainWindow.IsAcorn)
            {
                // Only the rows are collapsed; axes 5 and 6 still take part in every Load and Save
                // loop.
                GeneralUtils.CollapseGridRow(axisGrid, axis5TextBlock);
                GeneralUtils.CollapseGridRow(axisGrid, axis6TextBlock);
            }

            Load(data);
            SetBindings();
            GeneralUtils.RemoveDragDropFromTextBoxes(this);
            driveDelayInput.LostFocus += Number.IsTextBoxTextPositiveDouble;
            linearJogIncrementInput.LostFocus += Number.IsTextBoxTextPositiveDouble;
            rotaryJogIncrementInput.LostFocus += Number.IsTextBoxTextPositiveDouble;
            chargePumpInput.LostFocus += Number.IsTextBoxTextPositiveDouble;
            // The per-axis boxes get the same focus check as the global ones.
            for (int i = 0; i < Constants.NumAxes; i++)
            {
                turnsPerUnitInputs[i].LostFocus += Number.IsTextBoxTextPositiveDouble;
                countsPerTurnInputs[i].LostFocus += Number.IsTextBoxTextPositiveDouble;
            }
        }

        public void Load(Data data)
        {
            this.data = data;

            driveDelayInput.Text = data.AxisConfig.driveDelay.ToString();
            linearJogIncrementInput.Text = data.AxisConfig.linearJogIncrement.ToString();
            rotaryJogIncrementInput.Text = data.AxisConfig.rotaryJogIncrement.ToString();
            chargePumpInput.Text = data.AxisConfig.chargePump.ToString();

            for (int i = 0; i < Constants.NumAxes; i++)
            {
                // Labels are display-only here; Save never writes them back.
                labelTextBlocks[i].Text = data.Axes[i].Label.ToString();
                // The enum value is used directly as the combo index.
                linearOrRotaryComboBoxes[i].SelectedIndex = (int)data.Axes[i].LinearOrRotary;
                turnsPerUnitInputs[i].Text = data.Axes[i].TurnsPerUnit.ToString();
                countsPerTurnInputs[i].Text = data.Axes[i].CountsPerTurn.ToString();
            }
        }

        public bool Save()
        {
            if (!Number.IsValidNumber(driveDelayInput.Text, out double driveDelay)
                || !Number.IsValidNumber(linearJogIncrementInput.Text, out double linearJogIncrement)
                || !Number.IsValidNumber(rotaryJogIncrementInput.Text, out double rotaryJogIncrement)
                || !Number.IsValidNumber(chargePumpInput.Text, out double chargePump))
            {
                return false;
            }

            // Parsed values go into temporaries, so a failure on any axis returns before data is
            // touched; for example, a bad count on axis 6 also leaves axes 1 to 5 unchanged.
            var turnsPerUnit = new double[Constants.NumAxes];
            var countsPerTurn = new double[Constants.NumAxes];
            for (int i = 0; i < Constants.NumAxes; i++)
            {
                if (!Number.IsValidNumber(turnsPerUnitInputs[i].Text, out turnsPerUnit[i])
                    || !Number.IsValidNumber(countsPerTurnInputs[i].Text, out countsPerTurn[i]))
                {
                    return false;
                }
            }

            data.AxisConfig.driveDelay = driveDelay;
            data.AxisConfig.linearJogIncrement = linearJogIncrement;
            data.AxisConfig.rotaryJogIncrement = rotaryJogIncrement;
            data.AxisConfig.chargePump = chargePump;

            // Motion types come straight from the combos and need no parsing, so they are written
            // together with the validated numbers.
            SaveLinearOrRotary();
            for (int i = 0; i < Constants.NumAxes; i++)
            {
                data.Axes[i].TurnsPerUnit = turnsPerUnit[i];
                data.Axes[i].CountsPerTurn = countsPerTurn[i];
            }

            return true;
        }

        public void Refresh()
        {
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
        }

        /// <summary>
        /// Hands each axis's motion back to its axis.
        /// </summary>
        private void SaveLinearOrRotary()
        {
            for (int i = 0; i < Constants.NumAxes; i++)
            {
                data.Axes[i].LinearOrRotary = (AxisMotionType)linearOrRotaryComboBoxes[i].SelectedIndex;
            }
        }

        private void SetBindings()
        {
            // Set before the binding is created so the labels start in the current visibility
            // state.
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;

            var binding = new System.Windows.Data.Binding("ParameterVisibility");
            binding.Source = parmVisibility;

            driveDelayParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            linearJogIncrementParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            rotaryJogIncrementParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            chargePumpParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            // Each axis's motion-type label shares the same binding.
            foreach (var parmValue in linearOrRotaryParmValues)
            {
                parmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            }
        }

        // Opens the axis calculator and puts its result into the chosen axis's values
        private void calculateAxisConfigButton_Click(object sender, RoutedEventArgs e)
        {
            // the calculator reads each axis's motion from the data
            SaveLinearOrRotary();

            // Owner ties the dialog to the main window; ShowDialog blocks until the dialog closes,
            // so its fields are read only after that.
            CalculateAxisConfig calculateAxisConfig = new CalculateAxisConfig(data)
            {
                Owner = MainWindow.mainWindow
            };
            calculateAxisConfig.ShowDialog();

            // the calculator closes itself only on a result; closed by hand, it leaves one of them 0
            if (calculateAxisConfig.axis > 0 && calculateAxisConfig.overallturn > 0 && calculateAxisConfig.stepsrev > 0)
            {
                // axis is 1-based, so axis 2 fills index 1. The values land only in the text boxes
                // and reach data when Save next succeeds.
                turnsPerUnitInputs[calculateAxisConfig.axis - 1].Text = calculateAxisConfig.overallturn.ToString();
                countsPerTurnInputs[calculateAxisConfig.axis - 1].Text = calculateAxisConfig.stepsrev.ToString();
            }
        }
    }
}
