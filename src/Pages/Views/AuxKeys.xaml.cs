/*
 * Shows the sixteen auxiliary-key settings in a wizard page as combo boxes and converts between
 * each stored numeric parameter and the text shown for it. Load turns each number in data.AuxKeys
 * into a combo box item, and Save turns each selection back into a number written into that same
 * Data object. Both conversions depend on MainWindow.mainWindow.IsLathe, because several codes
 * mean different axes on a lathe than on a mill. Codes ending in "11" stand for macro files named
 * "mfunc<n>.mac". A separate visibility object, fed from the main window's ParametersVisible
 * setting, shows or hides the sixteen parameter-value text blocks through one shared binding.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Wizard.Vcp;

namespace Wizard.Pages.Views
{
    /// <summary>
    /// Interaction logic for AuxKeys.xaml
    /// </summary>
    public partial class AuxKeys : Page, IWizardPage
    {
        /// <summary>
        /// Source object for the ParameterVisibility binding shared by all sixteen AuxNParmValue
        /// text blocks; SetBindings and Refresh write into it.
        /// </summary>
        ParmVisibility parmVisibility = new ParmVisibility();
        /// <summary>
        /// Kept by Load so that Save writes the selections back into the same Data instance the
        /// page was loaded from.
        /// </summary>
        Data data;

        
        public AuxKeys(Data data)
        {
            // InitializeComponent must run first, because it creates the named controls used by
            // the next three calls.
            InitializeComponent();

            SetBindings();
            // Item lists are set before Load, because Load picks its selections from these lists.
            LoadComboxes();
            Load(data);
        }

        public void Load(Data data)
        {
            this.data = data;   // save reference for later
            // Each selection is matched against the items from Vcp.Vcp.MFuncComboBoxItems, so the
            // text built by AuxKeySelectedItem has to match one of those items exactly.
            ComboxKey1.SelectedItem = AuxKeySelectedItem(data.AuxKeys.Aux1);
            ComboxKey2.SelectedItem = AuxKeySelectedItem(data.AuxKeys.Aux2);
            ComboxKey3.SelectedItem = AuxKeySelectedItem(data.AuxKeys.Aux3);
            ComboxKey4.SelectedItem = AuxKeySelectedItem(data.AuxKeys.Aux4);
            ComboxKey5.SelectedItem = AuxKeySelectedItem(data.AuxKeys.Aux5);
            ComboxKey6.SelectedItem = AuxKeySelectedItem(data.AuxKeys.Aux6);
            ComboxKey7.SelectedItem = AuxKeySelectedItem(data.AuxKeys.Aux7);
            ComboxKey8.SelectedItem = AuxKeySelectedItem(data.AuxKeys.Aux8);
            ComboxKey9.SelectedItem = AuxKeySelectedItem(data.AuxKeys.Aux9);
            ComboxKey10.SelectedItem = AuxKeySelectedItem(data.AuxKeys.Aux10);
            ComboxKey11.SelectedItem = AuxKeySelectedItem(data.AuxKeys.Aux11);
            ComboxKey12.SelectedItem = AuxKeySelectedItem(data.AuxKeys.Aux12);
            ComboxKey13.SelectedItem = AuxKeySelectedItem(data.AuxKeys.Aux13);
            ComboxKey14.SelectedItem = AuxKeySelectedItem(data.AuxKeys.Aux14);
            ComboxKey15.SelectedItem = AuxKeySelectedItem(data.AuxKeys.Aux15);
            ComboxKey16.SelectedItem = AuxKeySelectedItem(data.AuxKeys.Aux16);
        }

        /// <summary>
        /// Always returns true. SelectedItem.ToString() throws NullReferenceException on any combo
        /// box with no selection, so every one of the sixteen boxes needs an item selected when
        /// this is called.
        /// </summary>
        public bool Save()
        {
            data.AuxKeys.Aux1 = AuxKeyParmValue(ComboxKey1.SelectedItem.ToString());
            data.AuxKeys.Aux2 = AuxKeyParmValue(ComboxKey2.SelectedItem.ToString());
            data.AuxKeys.Aux3 = AuxKeyParmValue(ComboxKey3.SelectedItem.ToString());
            data.AuxKeys.Aux4 = AuxKeyParmValue(ComboxKey4.SelectedItem.ToString());
            data.AuxKeys.Aux5 = AuxKeyParmValue(ComboxKey5.SelectedItem.ToString());
            data.AuxKeys.Aux6 = AuxKeyParmValue(ComboxKey6.SelectedItem.ToString());
            data.AuxKeys.Aux7 = AuxKeyParmValue(ComboxKey7.SelectedItem.ToString());
            data.AuxKeys.Aux8 = AuxKeyParmValue(ComboxKey8.SelectedItem.ToString());
            data.AuxKeys.Aux9 = AuxKeyParmValue(ComboxKey9.SelectedItem.ToString());
            data.AuxKeys.Aux10 = AuxKeyParmValue(ComboxKey10.SelectedItem.ToString());
            data.AuxKeys.Aux11 = AuxKeyParmValue(ComboxKey11.SelectedItem.ToString());
            data.AuxKeys.Aux12 = AuxKeyParmValue(ComboxKey12.SelectedItem.ToString());
            data.AuxKeys.Aux13 = AuxKeyParmValue(ComboxKey13.SelectedItem.ToString());
            data.AuxKeys.Aux14 = AuxKeyParmValue(ComboxKey14.SelectedItem.ToString());
            data.AuxKeys.Aux15 = AuxKeyParmValue(ComboxKey15.SelectedItem.ToString());
            data.AuxKeys.Aux16 = AuxKeyParmValue(ComboxKey16.SelectedItem.ToString());

            return true;
        }

        public void LoadComboxes()
        {
            // All sixteen boxes share one list instance as their ItemsSource, so they all offer
            // the same choices.
            ComboxKey1.ItemsSource = Vcp.Vcp.MFuncComboBoxItems;
            ComboxKey2.ItemsSource = Vcp.Vcp.MFuncComboBoxItems;
            ComboxKey3.ItemsSource = Vcp.Vcp.MFuncComboBoxItems;
            ComboxKey4.ItemsSource = Vcp.Vcp.MFuncComboBoxItems;
            ComboxKey5.ItemsSource = Vcp.Vcp.MFuncComboBoxItems;
            ComboxKey6.ItemsSource = Vcp.Vcp.MFuncComboBoxItems;
            ComboxKey7.ItemsSource = Vcp.Vcp.MFuncComboBoxItems;
            ComboxKey8.ItemsSource = Vcp.Vcp.MFuncComboBoxItems;
            ComboxKey9.ItemsSource = Vcp.Vcp.MFuncComboBoxItems;
            ComboxKey10.ItemsSource = Vcp.Vcp.MFuncComboBoxItems;
            ComboxKey11.ItemsSource = Vcp.Vcp.MFuncComboBoxItems;
            ComboxKey12.ItemsSource = Vcp.Vcp.MFuncComboBoxItems;
            ComboxKey13.ItemsSource = Vcp.Vcp.MFuncComboBoxItems;
            ComboxKey14.ItemsSource = Vcp.Vcp.MFuncComboBoxItems;
            ComboxKey15.ItemsSource = Vcp.Vcp.MFuncComboBoxItems;
            ComboxKey16.ItemsSource = Vcp.Vcp.MFuncComboBoxItems;
        }

        private void Textbox_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Opens the link's absolute URI in a separate process rather than inside the page.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            // Marking the event handled stops the page from also navigating to the link itself.
            e.Handled = true;
        }

        /// <summary>
        /// Copies the main window's current ParametersVisible value into the shared binding source,
        /// so all sixteen parameter text blocks read the new value.
        /// </summary>
        public void Refresh()
        {
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
        }

        private void SetBindings()
        {
            // The source is given its starting value before the binding is built, so the text
            // blocks begin with the main window's current setting.
            parmVisibility.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;

            // One Binding object with path "ParameterVisibility" and source parmVisibility is
            // attached to all sixteen text blocks.
            System.Windows.Data.Binding parameterBinding = new System.Windows.Data.Binding("ParameterVisibility");
            parameterBinding.Source = parmVisibility;
            
            Aux1ParmValue.SetBinding(TextBlock.VisibilityProperty, parameterBinding);
            Aux2ParmValue.SetBinding(TextBlock.VisibilityProperty, parameterBinding);
            Aux3ParmValue.SetBinding(TextBlock.VisibilityProperty, parameterBinding);
            Aux4ParmValue.SetBinding(TextBlock.VisibilityProperty, parameterBinding);
            Aux5ParmValue.SetBinding(TextBlock.VisibilityProperty, parameterBinding);
            Aux6ParmValue.SetBinding(TextBlock.VisibilityProperty, parameterBinding);
            Aux7ParmValue.SetBinding(TextBlock.VisibilityProperty, parameterBinding);
            Aux8ParmValue.SetBinding(TextBlock.VisibilityProperty, parameterBinding);
            Aux9ParmValue.SetBinding(TextBlock.VisibilityProperty, parameterBinding);
            Aux10ParmValue.SetBinding(TextBlock.VisibilityProperty, parameterBinding);
            Aux11ParmValue.SetBinding(TextBlock.VisibilityProperty, parameterBinding);
            Aux12ParmValue.SetBinding(TextBlock.VisibilityProperty, parameterBinding);
            Aux13ParmValue.SetBinding(TextBlock.VisibilityProperty, parameterBinding);
            Aux14ParmValue.SetBinding(TextBlock.VisibilityProperty, parameterBinding);
            Aux15ParmValue.SetBinding(TextBlock.VisibilityProperty, parameterBinding);
            Aux16ParmValue.SetBinding(TextBlock.VisibilityProperty, parameterBinding);
        }

        /// <summary>
        /// Turns a stored parameter into combo box text. Macro codes are checked first, then a
        /// switch over the fixed codes, and any other value becomes "None".
        /// </summary>
        private string AuxKeySelectedItem(double parmValue)
        {
            string key;
            // The check is made on the default ToString text of the double, so only whole numbers
            // produce text of the form the macro test expects.
            string numValue = parmValue.ToString();

            // check for mfuncs
            if ((numValue.Length > 2) && (numValue.Substring(numValue.Length - 2) == "11"))
            {
                // Strips the trailing "11" to get the macro number. For example, 511 gives "511",
                // then "5", then "mfunc5.mac", and 1211 gives "mfunc12.mac".
                string numString = numValue.Remove(numValue.Length - 2);
                key = "mfunc" + numString + ".mac";
            }
            else
            {
                // A value of exactly 11 is only two characters long, so it fails the length test
                // above, falls through to here and becomes "None". Codes 1 to 3 name different
                // axes depending on IsLathe.
                switch (parmValue)
                {
                    case 1:
                        // On a lathe, code 1 is the Z axis, 2 is X and 3 is the 3rd axis. On a
                        // mill, 1, 2 and 3 are X, Y and Z. AuxKeyParmValue applies the reverse
                        // mapping.
                        if (MainWindow.mainWindow.IsLathe)
                            key = "Input Z Axis Position";
                        else
                            key = "Input X Axis Position";
                        break;

                    case 2:
                        if (MainWindow.mainWindow.IsLathe)
                            key = "Input X Axis Position";
                        else
                            key = "Input Y Axis Position";
                        break;

                    case 3:
                        if (MainWindow.mainWindow.IsLathe)
                            key = "Input 3rd Axis Position";
                        else
                            key = "Input Z Axis Position";
                        break;

                    case 4:
                        key = "Set Absolute Zero";
                        break;

                    case 5:
                        key = "Set Incremental Zero";
                        break;

                    case 7:
                        key = "One Shot - Circular Pocket";
                        break;

                    case 8:
                        key = "One Shot - Rectangular Pocket";
                        break;

                    case 9:
                        key = "One Shot - Frame";
                        break;

                    case 10:
                        key = "One Shot - Face";
                        break;

                    case 14:
                        key = "Free Axes";
                        break;

                    case 15:
                        key = "Go to Power Feed Menu";
                        break;

                    // Code 16 has separate lathe and mill labels, and AuxKeyParmValue maps both
                    // labels back to 16.
                    case 16:
                        if (MainWindow.mainWindow.IsLathe)
                        {
                            key = "X, Z, 3rd Set Absolute Zero";
                        }
                        else
                        {
                            key = "XYZ Set Absolute Zero";
                        }
                        break;

                    case 17:
                        key = "One Shot - Drill Bolt Hole Circle";
                        break;

                    case 18:
                        key = "One Shot - Drill Array";
                        break;

                    case 56:
                        key = "One Shot - Chamfer";
                        break;

                    case 57:
                        key = "One Shot - Turning";
                        break;

                    case 58:
                        key = "One Shot - Facing";
                        break;

                    case 59:
                        key = "One Shot - Radius";
                        break;

                    // Codes 60 and 6 both show as "One Shot - Drill". When saved, the value is
                    // chosen by IsLathe alone, so a stored 6 loaded on a lathe is written back as
                    // 60, and a 60 on a mill is written back as 6.
                    case 60:
                    case 6:
                        key = "One Shot - Drill";
                        break;

                    default:
                        key = "None";
                        break;
                }
            }

            return key;
        }

        /// <summary>
        /// Reverse of AuxKeySelectedItem: fixed labels map to their codes, and any other text is
        /// read as a macro file name.
        /// </summary>
        private double AuxKeyParmValue(string selectedItem)
        {
            double parmValue = 0;

            switch (selectedItem)
            {
                case "None":
                    parmValue = 0;
                    break;
                case "Set Absolute Zero":
                    parmValue = 4;
                    break;
                case "Set Incremental Zero":
                    parmValue = 5;
                    break;
                case "Free Axes":
                    parmValue = 14;
                    break;
                case "Go to Power Feed Menu":
                    parmValue = 15;
                    break;
                // On a lathe, X is code 2, matching case 2 of AuxKeySelectedItem. On a mill, X is
                // code 1.
                case "Input X Axis Position":
                    if (MainWindow.mainWindow.IsLathe)
                        parmValue = 2;
                    else
                        parmValue = 1;
                    break;
                // Y always maps to 2. On a lathe, code 2 reads back as X, because
                // AuxKeySelectedItem uses IsLathe to label code 2.
                case "Input Y Axis Position":
                    parmValue = 2;
                    break;
                // On a lathe, Z is code 1. On a mill, Z is code 3.
                case "Input Z Axis Position":
                    if (MainWindow.mainWindow.IsLathe)
                        parmValue = 1;
                    else
                        parmValue = 3;
                    break;
                case "One Shot - Drill":
                    if (MainWindow.mainWindow.IsLathe)
                        parmValue = 60;
                    else
                        parmValue = 6;
                    break;
                case "One Shot - Circular Pocket":
                    parmValue = 7;
                    break;
                case "One Shot - Rectangular Pocket":
                    parmValue = 8;
                    break;
                case "One Shot - Frame":
                    parmValue = 9;
                    break;
                case "One Shot - Face":
                    parmValue = 10;
                    break;
                case "One Shot - Drill Bolt Hole Circle":
                    parmValue = 17;
                    break;
                case "One Shot - Drill Array":
                    parmValue = 18;
                    break;
                // Always 3. On a mill, code 3 reads back as Z, because AuxKeySelectedItem chooses
                // the label for code 3 by IsLathe.
                case "Input 3rd Axis Position":
                    parmValue = 3;
                    break;
                case "XYZ Set Absolute Zero":
                case "X, Z, 3rd Set Absolute Zero":
                    parmValue = 16;
                    break;
                case "One Shot - Chamfer":
                    parmValue = 56;
                    break;
                case "One Shot - Turning":
                    parmValue = 57;
                    break;
                case "One Shot - Facing":
                    parmValue = 58;
                    break;
                case "One Shot - Radius":
                    parmValue = 59;
                    break;
                default:
                    parmValue = Convert.ToDouble((selectedItem.Replace("mfunc", "").Replace(".mac", "") + "11"));
                    break;

            }

            return parmValue;
        }
    }
}
