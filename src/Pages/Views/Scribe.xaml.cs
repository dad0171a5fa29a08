/*
 * Shows the scribe X offset, Y offset and delay as editable text, and Save parses them back into
 * data.Scribe as doubles. The constructor fills the boxes through Load and then binds the
 * visibility of the three parameter-value labels to one shared ParmVisibility source. Refresh
 * copies the main window's ParametersVisible setting into that source again.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Wizard.Pages.Views
{
    /// <summary>
    /// Interaction logic for Scribe.xaml
    /// </summary>
    public partial class Scribe : Page, IWizardPage
    {
        private Data data;
        /// <summary>
        /// One binding source is shared by all three parameter-value TextBlocks, so one assignment
        /// to ParameterVisibility reaches all of them.
        /// </summary>
        private readonly ParmVisibility parmVisibility = new ParmVisibility();

        public Scribe(Data data)
        {
            InitializeComponent();

            Load(data);
            SetBindings();
            Wizard.Utility.GeneralUtils.RemoveDragDropFromTextBoxes(this);
            // The handlers are attached after Load has filled the boxes, so each check runs only
            // on a later LostFocus.
            xOffsetInput.LostFocus += Wizard.Utility.Validation.Number.IsTextBoxTextDouble;
            yOffsetInput.LostFocus += Wizard.Utility.Validation.Number.IsTextBoxTextDouble;
            delayInput.LostFocus += Wizard.Utility.Validation.Number.IsTextBoxTextDouble;
        }

        public void Load(Data data)
        {
            this.data = data;

            xOffsetInput.Text = data.Scribe.XOffset.ToString();
            yOffsetInput.Text = data.Scribe.YOffset.ToString();
            delayInput.Text = data.Scribe.Delay.ToString();

        }

        public bool Save()
        {
            // The values go into the same Data object that Load read from and kept in the data
            // field. Save always returns true.
            data.Scribe.XOffset = Convert.ToDouble(xOffsetInput.Text);
            data.Scribe.YOffset = Convert.ToDouble(yOffsetInput.Text);
            data.Scribe.Delay = Convert.ToDouble(delayInput.Text);

            return true;
        }

        public void Refresh()
        {
            // Re-reads the main window flag, so a setting changed elsewhere reaches the labels
            // bound in SetBindings.
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
        }

        private void SetBindings()
        {
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;

            var binding = new System.Windows.Data.Binding("ParameterVisibility");
            binding.Source = parmVisibility;

            // Every label uses the same Binding instance, whose path names the ParameterVisibility
            // property on parmVisibility.
            xOffsetParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            yOffsetParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
            delayParmValue.SetBinding(TextBlock.VisibilityProperty, binding);
        }
    }
}
