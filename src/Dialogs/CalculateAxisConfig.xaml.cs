/*
 * Computes steps per revolution and an "overall turn" value for one axis from the motor, driver,
 * gear and leadscrew entries, then closes so the caller can read the public fields stepsrev,
 * overallturn and axis. The constructor fills the axis list and shapes the form for axis 1.
 * CheckLinearorRotatary shows or hides the leadscrew thread fields by the chosen axis's motion
 * type and relabels them through SetupTextboxes. It runs whenever the dropdown closes and again on
 * Calculate. Each numeric box is reset to "0" on losing focus if Limit rejects its text. Calculate
 * closes the window only when every check passes, otherwise it shows an error and stays open.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using Wizard.Utility.Validation;

namespace Wizard.Dialogs
{
	/// <summary>
	/// Dialog that does the math to figure out your overall turns for AxisConfig settings.
	/// </summary>
	public partial class CalculateAxisConfig : Window
    {
        /// <summary>
        /// Settings the dialog reads but never writes: the unit system and each axis's linear or
        /// rotary type.
        /// </summary>
        private Data data;
        /// <summary>
        /// Motor turns per unit of travel for a linear axis, or per degree for a rotary one. It can
        /// be assigned even when another check fails, so it is meaningful only after Calculate has
        /// closed the dialog.
        /// </summary>
        public double overallturn;
        /// <summary>
        /// Microsteps per full motor revolution, assigned only when both the step angle and the
        /// driver stepping are non-zero.
        /// </summary>
        public double stepsrev;
        /// <summary>
        /// 1-based axis number taken from the combo box when Calculate is pressed.
        /// </summary>
        public Int32 axis;

        /// <summary>
        /// InitializeComponent must run before SetupComboxes, because that method reads and writes
        /// the named controls.
        /// </summary>
        public CalculateAxisConfig(Data data)
        {
            InitializeComponent();
            this.data = data;
            SetupComboxes();
        }

        /// <summary>
        /// Setups the combo boxes.
        /// </summary>
        private void SetupComboxes()
        {
            // Items are "1" to NumAxes in order, so SelectedIndex + 1 always gives the axis
            // number; with six axes, index 0 is "1" and index 5 is "6".
            var items = new string[Constants.NumAxes];
            for (int i = 0; i < Constants.NumAxes; i++)
            {
                items[i] = (i + 1).ToString();
            }
            axisCombo.ItemsSource = items;
            axisCombo.SelectedIndex = 0;


            // Shapes the form for axis 1 to match SelectedIndex 0 set just above.
            CheckLinearorRotatary(1);
            // Labels are set from axis 1's type; CheckLinearorRotatary has already done the same
            // through its own call.
            SetupTextboxes(data.Axis1.LinearOrRotary == AxisMotionType.Linear);
        }

        /// <summary>
        /// Setups the textboxes.
        /// </summary>
        /// <param name="linear">if set to true [linear].</param>
        private void SetupTextboxes(bool linear)
        {
            // The linear label depends on units: imperial asks for threads per inch and metric for
            // pitch in millimetres. The Calculate handler's Math.Pow exponent expects exactly
            // these meanings.
            if (linear) // Linear.
            {
                if (data.Units == Unit.Imperial)
                {
                    leadscrewthreadsText.Text = "Leadscrew Threads/Inch:";
                }
                else
                {
                    leadscrewthreadsText.Text = "Leadscrew Pitch (Millimeter):";
                }
                leadscrewteethText.Text = "Gear Reduction Leadscrew Teeth:";
            }
            else // Rotatary.
            {
                // Only the teeth label changes for rotary; the threads label keeps its old text
                // but is hidden by CheckLinearorRotatary.
                leadscrewteethText.Text = "Gear Reduction Rotary Axis Teeth:";
            }
        }

        /// <summary>
        /// Checks the linearor rotatary and sets visibility.
        /// </summary>
        /// <param name="axis_number">The axis number.</param>
        /// <returns></returns>
        private bool CheckLinearorRotatary(int axis_number)
        {
            // Stays true if no branch matches, for example axis 0 from an empty selection or an
            // axis number above 6, so the form is left as it was and treated as linear.
            bool linearorrotary = true;
            if (axis_number == 1 && data.Axis1.LinearOrRotary == AxisMotionType.Linear)
            {
                leadscrewthreadsText.Visibility = Visibility.Visible;
                leadscrewthreadstartText.Visibility = Visibility.Visible;
                leadscrewthreadsBox.Visibility = Visibility.Visible;
                leadscrewthreadstartBox.Visibility = Visibility.Visible;
                leadscrewthreadstartBox.IsEnabled = true;
                leadscrewthreadsBox.IsEnabled = true;
                linearorrotary = true;
            }
            else if (axis_number == 1 && data.Axis1.LinearOrRotary == AxisMotionType.Rotary)
            {
                leadscrewthreadsText.Visibility = Visibility.Hidden;
                leadscrewthreadstartText.Visibility = Visibility.Hidden;
                leadscrewthreadsBox.Visibility = Visibility.Hidden;
                leadscrewthreadstartBox.Visibility = Visibility.Hidden;
                leadscrewthreadstartBox.IsEnabled = false;
                leadscrewthreadsBox.IsEnabled = false;
                linearorrotary = false;
            }
            else if (axis_number == 2 && data.Axis2.LinearOrRotary == AxisMotionType.Linear)
            {
                leadscrewthreadsText.Visibility = Visibility.Visible;
                leadscrewthreadstartText.Visibility = Visibility.Visible;
                leadscrewthreadsBox.Visibility = Visibility.Visible;
                leadscrewthreadstartBox.Visibility = Visibility.Visible;
                leadscrewthreadstartBox.IsEnabled = true;
                leadscrewthreadsBox.IsEnabled = true;
                linearorrotary = true;
            }
            else if (axis_number == 2 && data.Axis2.LinearOrRotary == AxisMotionType.Rotary)
            {
                leadscrewthreadsText.Visibility = Visibility.Hidden;
                leadscrewthreadstartText.Visibility = Visibility.Hidden;
                leadscrewthreadsBox.Visibility = Visibility.Hidden;
                leadscrewthreadstartBox.Visibility = Visibility.Hidden;
                leadscrewthreadstartBox.IsEnabled = false;
                leadscrewthreadsBox.IsEnabled = false;
                linearorrotary = false;
            }
            else if (axis_number == 3 && data.Axis3.LinearOrRotary == AxisMotionType.Linear)
            {
                leadscrewthreadsText.Visibility = Visibility.Visible;
                leadscrewthreadstartText.Visibility = Visibility.Visible;
                leadscrewthreadsBox.Visibility = Visibility.Visible;
                leadscrewthreadstartBox.Visibility = Visibility.Visible;
                leadscrewthreadstartBox.IsEnabled = true;
                leadscrewthreadsBox.IsEnabled = true;
                linearorrotary = true;
            }
            else if (axis_number == 3 && data.Axis3.LinearOrRotary == AxisMotionType.Rotary)
            {
                leadscrewthreadsText.Visibility = Visibility.Hidden;
                leadscrewthreadstartText.Visibility = Visibility.Hidden;
                leadscrewthreadsBox.Visibility = Visibility.Hidden;
                leadscrewthreadstartBox.Visibility = Visibility.Hidden;
                leadscrewthreadstartBox.IsEnabled = false;
                leadscrewthreadsBox.IsEnabled = false;
                linearorrotary = false;
            }
            else if ((axis_number == 4 && data.Axis4.LinearOrRotary == AxisMotionType.Linear) ||
                     (axis_number == 5 && data.Axis5.LinearOrRotary == AxisMotionType.Linear) ||
                     (axis_number == 6 && data.Axis6.LinearOrRotary == AxisMotionType.Linear))
            {
                leadscrewthreadsText.Visibility = Visibility.Visible;
                leadscrewthreadstartText.Visibility = Visibility.Visible;
                leadscrewthreadsBox.Visibility = Visibility.Visible;
                leadscrewthreadstartBox.Visibility = Visibility.Visible;
                leadscrewthreadstartBox.IsEnabled = true;
                leadscrewthreadsBox.IsEnabled = true;
                linearorrotary = true;
            }
            else if ((axis_number == 4 && data.Axis4.LinearOrRotary == AxisMotionType.Rotary) ||
                     (axis_number == 5 && data.Axis5.LinearOrRotary == AxisMotionType.Rotary) ||
                     (axis_number == 6 && data.Axis6.LinearOrRotary == AxisMotionType.Rotary))
            {
                leadscrewthreadsText.Visibility = Visibility.Hidden;
                leadscrewthreadstartText.Visibility = Visibility.Hidden;
                leadscrewthreadsBox.Visibility = Visibility.Hidden;
                leadscrewthreadstartBox.Visibility = Visibility.Hidden;
                leadscrewthreadstartBox.IsEnabled = false;
                leadscrewthreadsBox.IsEnabled = false;
                linearorrotary = false;
            }

            // Relabels the visible fields to match the decision just made, then returns it so
            // callers know whether thread data is needed.
            SetupTextboxes(linearorrotary);
            return linearorrotary;
        }

        // ------------ Event Handlers ------------ //
        #region Event Handlers
        // Event handler when user changes the axis combo box.
        private void axisCombo_DropDownClosed(object sender, EventArgs e)
        {
            // With no selection SelectedIndex is -1, giving axis 0, which matches no branch.
            int axis_value = (sender as ComboBox).SelectedIndex + 1;
            CheckLinearorRotatary(axis_value);
        }

        // Event handler when user presses Calculate button.
        private void calculateAxisConfigBut_Click(object sender, RoutedEventArgs e)
        {
            bool valid = true;
            double gearReduction = 1;
            double screwLead = 0;

            // Re-reads the selection and re-runs the check, so the linear or rotary decision
            // follows the current combo value rather than the last dropdown close.
            axis = axisCombo.SelectedIndex + 1;
            bool linearorrotary = CheckLinearorRotatary(axis);
            // Check for empty box data.
            if (steppermotorBox.Text.Length != 0 && driversteppingBox.Text.Length != 0 &&
                stepperteethBox.Text.Length != 0 && leadscrewteethBox.Text.Length != 0 && leadscrewteethBox.Text.Length != 0)
            {
                // A linear axis also needs both thread fields filled; a rotary axis skips them.
                if ((linearorrotary && (leadscrewthreadstartBox.Text.Length != 0 && leadscrewthreadsBox.Text.Length != 0)) ||
                    (!linearorrotary))
                {
                    // Calculate STEPS/REV.
                    if ((Convert.ToDouble(steppermotorBox.Text) != 0) && (Convert.ToDouble(driversteppingBox.Text) != 0))
                    {
                        // Full steps per revolution times microstepping. Example: a 1.8 degree
                        // motor with 10 microsteps gives 360 / 1.8 = 200, times 10 = 2000.
                        stepsrev = (360 / (Convert.ToDouble(steppermotorBox.Text)) * (Convert.ToDouble(driversteppingBox.Text)));
                    }
                    else
                    {
                        // The error clears valid but does not stop the method, so gear reduction
                        // and overall turn are still computed.
                        MessageBox.Show(Wizard.Resources.Strings.Messages.StepRevError, Wizard.Resources.Strings.Messages.MessageboxTitleError, MessageBoxButton.OK, MessageBoxImage.Error);
                        valid = false;
                    }

                    // Calculate gear reduction.
                    if (Convert.ToDouble(stepperteethBox.Text) != 0 && Convert.ToDouble(leadscrewteethBox.Text) != 0)
                    {
                        // Motor turns per leadscrew or rotary turn, for example 40 / 20 = 2. If
                        // either tooth count is zero it silently stays at 1.
                        gearReduction = ((Convert.ToDouble(leadscrewteethBox.Text)) / (Convert.ToDouble(stepperteethBox.Text)));
                    }
                    // The rotary path, in the else branch, computes gearReduction / 360, motor
                    // turns per degree; a 90:1 reduction gives 0.25.
                    if (linearorrotary)
                    {
                        // Calculate OVERALLTURN.
                        if (Convert.ToDouble(leadscrewthreadsBox.Text) != 0)
                        {
                            if (Convert.ToDouble(leadscrewthreadstartBox.Text) == 0)
                            {
                                // Metric uses exponent -1, so 1 / (1 / pitch) gives the pitch in
                                // mm per turn. Imperial gives 1 / TPI in inches per turn. A thread
                                // start count of 0 is treated as one start.
                                screwLead = (1 / Math.Pow(Convert.ToDouble(leadscrewthreadsBox.Text), data.Units == Unit.Metric ? -1 : 1));
                            }
                            else
                            {
                                // The lead is multiplied by the number of starts. Example
                                // imperial: 5 TPI with 2 starts gives 2 / 5 = 0.4 inch per turn.
                                screwLead = (Convert.ToDouble(leadscrewthreadstartBox.Text) / Math.Pow(Convert.ToDouble(leadscrewthreadsBox.Text), data.Units == Unit.Metric ? -1 : 1));
                            }
                            // Leadscrew turns per unit times the gear reduction. Continuing the
                            // example, 1 / 0.4 = 2.5, times 2 gives 5 motor turns per inch.
                            overallturn = (1 / screwLead) * gearReduction;
                        }
                        else
                        {
                            // The message wording follows the units held in MainWindow.data, not
                            // the dialog's own data field.
                            if (MainWindow.data.Units == Unit.Metric)
                            {
                                MessageBox.Show(Wizard.Resources.Strings.Messages.OverallTurnMetricError, Wizard.Resources.Strings.Messages.MessageboxTitleError, MessageBoxButton.OK, MessageBoxImage.Error);
                            }
                            else
                            {
                                MessageBox.Show(Wizard.Resources.Strings.Messages.OverallTurnImperialError, Wizard.Resources.Strings.Messages.MessageboxTitleError, MessageBoxButton.OK, MessageBoxImage.Error);
                            }
                            valid = false;
                        }
                    }
                    else
                    {
                        // Calculate degrees per gear teeth ratio.
                        overallturn = gearReduction / 360;
                    }
                }
                else
                {
                    // A linear axis is missing its thread data.
                    MessageBox.Show(Wizard.Resources.Strings.Messages.CalculateError, Wizard.Resources.Strings.Messages.MessageboxTitleError, MessageBoxButton.OK, MessageBoxImage.Error);
                    valid = false;
                }
            }
            else
            {
                // At least one of the shared boxes is empty.
                MessageBox.Show(Wizard.Resources.Strings.Messages.CalculateError, Wizard.Resources.Strings.Messages.MessageboxTitleError, MessageBoxButton.OK, MessageBoxImage.Error);
                valid = false;
            }

            // No DialogResult is set; the caller learns the outcome only from the public fields.
            if (valid)
            {
                Close();
            }
        }

		/// <summary>
		/// Limit.CheckLimitValue is called with 100, 0 and true, and rejected text becomes "0". A
		/// zero step angle makes Calculate report the step error.
		/// </summary>
		private void steppermotorBox_LostFocus(object sender, RoutedEventArgs e)
		{
			string checkText = ((TextBox)sender).Text;
			if (!Limit.CheckLimitValue(100, 0, checkText, true))
				((TextBox)sender).Text = "0";
		}

		/// <summary>
		/// A zero here also triggers the steps-per-revolution error on Calculate.
		/// </summary>
		private void driversteppingBox_LostFocus(object sender, RoutedEventArgs e)
		{
			string checkText = ((TextBox)sender).Text;
			if (!Limit.CheckLimitValue(100, 0, checkText, true))
				((TextBox)sender).Text = "0";
		}

		/// <summary>
		/// A zero tooth count leaves gearReduction at 1 with no message.
		/// </summary>
		private void stepperteethBox_LostFocus(object sender, RoutedEventArgs e)
		{
			string checkText = ((TextBox)sender).Text;
			if (!Limit.CheckLimitValue(100, 0, checkText, true))
				((TextBox)sender).Text = "0";
		}

		/// <summary>
		/// As with the motor teeth, zero makes Calculate fall back to a reduction of 1.
		/// </summary>
		private void leadscrewteethBox_LostFocus(object sender, RoutedEventArgs e)
		{
			string checkText = ((TextBox)sender).Text;
			if (!Limit.CheckLimitValue(100, 0, checkText, true))
				((TextBox)sender).Text = "0";
		}

		/// <summary>
		/// A zero thread value makes Calculate show the units-specific overall turn error.
		/// </summary>
		private void leadscrewthreadsBox_LostFocus(object sender, RoutedEventArgs e)
		{
			string checkText = ((TextBox)sender).Text;
			if (!Limit.CheckLimitValue(100, 0, checkText, true))
				((TextBox)sender).Text = "0";
		}

		/// <summary>
		/// A zero start count is accepted and treated as a single-start thread.
		/// </summary>
		private void leadscrewthreadstartBox_LostFocus(object sender, RoutedEventArgs e)
		{
			string checkText = ((TextBox)sender).Text;
			if (!Limit.CheckLimitValue(100, 0, checkText, true))
				((TextBox)sender).Text = "0";
		}
		#endregion
	}
}
