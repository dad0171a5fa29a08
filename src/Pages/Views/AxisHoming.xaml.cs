/*
 * Edits the homing type, the homing file type and the park-macro and no-home flags in
 * data.AxisHoming, plus each axis's homing direction and home priority in data.Axes. Combo box
 * indexes map straight onto the HomeType, HomeFileType and Direction enum values, so each item
 * list follows its enum's order. Save parses every priority first and returns false at the first
 * bad one, before anything is written. The constructor fills the combos, collapses axes 5 and 6 on
 * Acorn, then loads the values and binds the parameter labels.
 */
using System.Windows.Controls;
using Wizard.Utility;
using Wizard.Utility.Validation;

namespace Wizard.Pages.Views
{
    /// <summary>
    /// Interaction logic for AxisHoming.xaml
    /// </summary>
    public partial class AxisHoming : Page, IWizardPage
    {
        private Data data;
        /// <summary>
        /// The index in this list is cast to HomeType, so the order matters.
        /// </summary>
        private readonly string[] homingTypeComboBoxItems = { "Home to Switches", "Jog to Home", "Reference Marks", "Independent" };
        /// <summary>
        /// The index in this list is cast to HomeFileType, so the order matters.
        /// </summary>
        private readonly string[] homingFileTypeComboBoxItems = { "Default", "Custom", "Paired Axes Auto Squaring", "ClearPath Hard Stop" };
        /// <summary>
        /// Index 0 is Plus and index 1 is Minus, cast to Direction.
        /// </summary>
        private readonly string[] homingDirectionComboBoxItems = { "Plus", "Minus" };
        /// <summary>
        /// Parallel arrays: entry i belongs to axis i + 1.
        /// </summary>
        private readonly TextBlock[] labelTextBlocks;
        private readonly ComboBox[] homingDirectionComboBoxes;
        private readonly TextBox[] homePriorityInputs;
        private readonly ParmVisibility parmVisibility = new ParmVisibility();

        public AxisHoming(Data data)
        {
            InitializeComponent();

            labelTextBlocks = new[] { axis1LabelTextBlock, axis2LabelTextBlock, axis3LabelTextBlock, axis4LabelTextBlock, axis5LabelTextBlock, axis6LabelTextBlock };
            homingDirectionComboBoxes = new[] { axis1HomingDirectionComboBox, axis2HomingDirectionComboBox, axis3HomingDirectionComboBox, axis4HomingDirectionComboBox, axis5HomingDirectionComboBox, axis6HomingDirectionComboBox };
            homePriorityInputs = new[] { axis1HomePriorityInput, axis2HomePriorityInput, axis3HomePriorityInput, axis4HomePriorityInput, axis5HomePriorityInput, axis6HomePriorityInput };

            homingTypeComboBox.ItemsSource = homingTypeComboBoxItems;
            homingFileTypeComboBox.ItemsSource = homingFileTypeComboBoxItems;
            foreach (var comboBox in homingDirectionComboBoxes)
            {
                comboBox.ItemsSource = homingDirectionComboBoxItems;
            }

            // Acorn has four axes
            if (MainWindow.mainWindow.IsAcorn)
            {
                // Only the rows are collapsed; the loops still load and save axes 5 and 6.
                GeneralUtils.CollapseGridRow(axisGrid, axis5TextBlock);
                GeneralUtils.CollapseGridRow(axisGrid, axis6TextBlock);
            }

            Load(data);
            SetBindings();
            GeneralUtils.RemoveDragDropFromTextBoxes(this);
            foreach (var input in homePriorityInputs)
            {
                input.LostFocus += Number.IsTextBoxTextInteger;
            }
        }

        public void Load(Data data)
        {
            this.data = data;

            // The enum values are used directly as combo indexes.
            homingTypeComboBox.SelectedIndex = (int)data.AxisHoming.HomingType;
            homingFileTypeComboBox.SelectedIndex = (int)data.AxisHoming.HomingFileType;
            useParkMacroBox.IsChecked = data.AxisHoming.UseParkMacro;
            noHomeUsedBox.IsChecked = data.AxisHoming.NoHomeUsed;

            for (int i = 0; i < Constants.NumAxes; i++)
            {
                labelTextBlocks[i].Text = data.Axes[i].Label.ToString();
                homingDirectionComboBoxes[i].SelectedIndex = (int)data.Axes[i].HomingDirection;
                homePriorityInputs[i].Text = data.Axes[i].HomePriority.ToString();
            }
        }

        public bool Save()
        {
            // Priorities are parsed as doubles into a temporary array, so a bad entry on any axis
            // aborts with nothing saved.
            var priorities = new double[Constants.NumAxes];
            for (int i = 0; i < Constants.NumAxes; i++)
            {
                if (!Number.IsValidNumber(homePriorityInputs[i].Text, out priorities[i]))
                {
                    return false;
                }
            }

            // The direct bool casts below expect two-state checkboxes.
            data.AxisHoming.HomingType = (HomeType)homingTypeComboBox.SelectedIndex;
            data.AxisHoming.HomingFileType = (HomeFileType)homingFileTypeComboBox.SelectedIndex;
            data.AxisHoming.UseParkMacro = (bool)useParkMacroBox.IsChecked;
            data.AxisHoming.NoHomeUsed = (bool)noHomeUsedBox.IsChecked;

            for (int i = 0; i < Constants.NumAxes; i++)
            {
                data.Axes[i].HomingDirection = (Direction)homingDirectionComboBoxes[i].SelectedIndex;
                // The cast truncates toward zero, so 2.9 saves as 2 and -1.5 as -1.
                data.Axes[i].HomePriority = (int)priorities[i];
            }

            return true;
        }

        public void Refresh()
        {
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
        }

        private void SetBindings()
        {
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;

            var binding = new System.Windows.Data.Binding("ParameterVisibility");
            binding.Source = parmVisibility;

            // Only these three parameter labels follow the visibility toggle.
            homingFileTypeParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            useParkMacroParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            noHomeUsedParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
        }
    }
}
