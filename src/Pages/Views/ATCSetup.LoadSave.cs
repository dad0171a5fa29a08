/*
 * Moves the automatic tool changer settings between the shared Data object and the controls of the
 * ATC Setup page, and decides which controls are shown for the chosen changer type. Load copies
 * each value from data into the controls and keeps the Data reference. Save checks that each
 * numeric box parses, then writes the values back into that same object, so Load must run first.
 * The combobox index is read together with MainWindow.mainWindow.IsLathe, so indices 1 and 2 mean
 * rack mount and carousel on a mill but counter and time turrets on a lathe. The click, drop-down
 * and focus handlers rerun HandleSettings, which hides everything and then shows the group for the
 * current machine and type. SetBindings and Refresh tie the parameter value labels to visibility
 * holder objects fed from the main window's ParametersVisible.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Navigation;
using Wizard.Resources.Strings;
using Wizard.Utility;
using MessageUtils = Wizard.Utility.MessageUtils;
using System.Diagnostics;

namespace Wizard.Pages.Views
{
    /// <summary>
    /// Loads, saves and shows the ATC Setup page's settings
    /// </summary>
    public partial class ATCSetup : Page, IWizardPage
    {
        /// <summary>
        /// Fills every control from data, whether or not the control is visible for the current
        /// type; HandleSettings is not called here, so visibility is not changed by a load.
        /// </summary>
        public void Load(Data data)
        {
            this.data = data;

            holdingconfigCheckbox.IsChecked = data.ATCSetup.HoldingConfig;
            // One radio is checked for each of the three known methods; any other stored value
            // leaves all three radios as they were.
            if (data.ATCSetup.ToolLengthMethod == RackMountToolLengthMethod.FixedTTPOS)
            {
                FixedTTOffsetRadio.IsChecked = true;
                SurfacePlateRadio.IsChecked = false;
                NotMeasureToolChangeRadio.IsChecked = false;
            }
            else if (data.ATCSetup.ToolLengthMethod == RackMountToolLengthMethod.SurfacePlate)
            {
                FixedTTOffsetRadio.IsChecked = false;
                SurfacePlateRadio.IsChecked = true;
                NotMeasureToolChangeRadio.IsChecked = false;
            }
            else if (data.ATCSetup.ToolLengthMethod == RackMountToolLengthMethod.NONE)
            {
                FixedTTOffsetRadio.IsChecked = false;
                SurfacePlateRadio.IsChecked = false;
                NotMeasureToolChangeRadio.IsChecked = true;
            }

            //Carousel
            CarouselXValueInput.Text = data.ATCSetup.CarouselXPOS.ToString();
            CarouselYValueInput.Text = data.ATCSetup.CarouselYPOS.ToString();
            CarouselZValueInput.Text = data.ATCSetup.CarouselZPOS.ToString();
            // The fixed/sliding checkbox reads data.FixedCarousel rather than data.ATCSetup; Save
            // stores true there only for a mill carousel with this box checked.
            carouselFixedOrSlidingCheckbox.IsChecked = data.FixedCarousel.IsFixedCarousel;

            //Lathe
            numberofbinsInput.Text = data.ATCSetup.NumberofBins.ToString();
            timeperpostitionInput.Text = data.ATCSetup.TimeperPos.ToString();
            waittimeInput.Text = data.ATCSetup.WaitTime.ToString();
            timetoreverseInput.Text = data.ATCSetup.TimetoReverse.ToString();
            reversetimeInput.Text = data.ATCSetup.ReverseTime.ToString();
            timetofaultInput.Text = data.ATCSetup.FaultTime.ToString();
            customMacroInUseCheckbox.IsChecked = data.ATCSetup.CustomToolChangeMacro;

            //Lathe and Rackmount
            skipFirstCountCheckbox.IsChecked = data.ATCSetup.SkipFirstCount;

            // Sliding Carousel
            CarouselDistToClearTextBox.Text = data.FixedCarousel.DistanceToClear.ToString();
            // The clearing axis is shown as integer text, and Save parses it back with
            // Convert.ToInt32.
            CarouselClearingAxisTextBox.Text = data.FixedCarousel.ClearingAxis.ToString();

            //Rack Mount
            speedInput.Text = data.ATCSetup.Speed.ToString();
            zHeightFlyoverInput.Text = data.ATCSetup.ZHeightFlyover.ToString();

            // The combobox has six slots shared by mill and lathe types: CounterTurret shares
            // index 1 with RackMount and TimeTurret shares index 2 with Carousel, and Save picks
            // between them by IsLathe. A type not listed here leaves the selection unchanged.
            if (data.ATCSetup.AtcType == ATCTypes.NONE)
                atcTypeCombobox.SelectedIndex = 0;
            else if (data.ATCSetup.AtcType == ATCTypes.RackMount)
                atcTypeCombobox.SelectedIndex = 1;
            else if (data.ATCSetup.AtcType == ATCTypes.Carousel)
                atcTypeCombobox.SelectedIndex = 2;
            else if (data.ATCSetup.AtcType == ATCTypes.AxisDrivenTurret)
                atcTypeCombobox.SelectedIndex = 3;
            else if (data.ATCSetup.AtcType == ATCTypes.CounterTurret)
                atcTypeCombobox.SelectedIndex = 1;
            else if (data.ATCSetup.AtcType == ATCTypes.TimeTurret)
                atcTypeCombobox.SelectedIndex = 2;
            else if (data.ATCSetup.AtcType == ATCTypes.GreyCode1)
                atcTypeCombobox.SelectedIndex = 4;
            else if (data.ATCSetup.AtcType == ATCTypes.GreyCode2)
                atcTypeCombobox.SelectedIndex = 5;

            // Walks the grid children in child order, not by row. Each child tagged by Uid fills
            // one field of data.RackMountBins[index], and index advances only after the zheight
            // box, so each bin's five boxes must come in child order with zheight last. Children
            // with other Uids, such as labels, are skipped. data.RackMountBins needs at least one
            // entry per zheight box.
            int index = 0;
            for (int z = 0; z < binGrid.Children.Count; z++)
            {
                if (binGrid.Children[z].Uid == "xposition")
                {
                    // A child carrying one of these Uids must be a TextBox, since the cast throws
                    // InvalidCastException for any other element type.
                    TextBox bin = (TextBox)binGrid.Children[z];
                    bin.Text = data.RackMountBins[index].XPosition.ToString();
                }
                else if (binGrid.Children[z].Uid == "yposition")
                {
                    TextBox bin = (TextBox)binGrid.Children[z];
                    bin.Text = data.RackMountBins[index].YPosition.ToString();
                }
                else if (binGrid.Children[z].Uid == "distancetoclear")
                {
                    TextBox bin = (TextBox)binGrid.Children[z];
                    bin.Text = data.RackMountBins[index].DistancetoClear.ToString();
                }
                else if (binGrid.Children[z].Uid == "clearingaxis")
                {
                    TextBox bin = (TextBox)binGrid.Children[z];
                    bin.Text = data.RackMountBins[index].ClearingAxis.ToString();
                }
                else if (binGrid.Children[z].Uid == "zheight")
                {
                    TextBox bin = (TextBox)binGrid.Children[z];
                    bin.Text = data.RackMountBins[index].ZHeight.ToString();
                    // The zheight box closes the current bin, so the next xposition box belongs to
                    // the following entry.
                    index++;
                }
            }

            //now for bits
            index = 0;
            // Each group of bit1..bit4 boxes shows four bits of one ToolBits entry, one box per
            // bit. bit4 closes the group and advances index, so it must come last in each group's
            // child order.
            for (int z = 0; z < bitGrid.Children.Count; z++)
            {
                if (bitGrid.Children[z].Uid == "bit1")
                {
                    TextBox bit = (TextBox)bitGrid.Children[z];
                    // The box shows 1 or 0, which is Convert.ToInt32 of the bool that
                    // GeneralUtils.IsBitSet returns for positions 0 to 3. Save rebuilds the number
                    // from these boxes with weights 1, 2, 4 and 8 in the same order.
                    bit.Text = Convert.ToInt32(GeneralUtils.IsBitSet(data.ATCSetup.ToolBits[index], 0)).ToString();
                }
                else if (bitGrid.Children[z].Uid == "bit2")
                {
                    TextBox bit = (TextBox)bitGrid.Children[z];
                    bit.Text = Convert.ToInt32(GeneralUtils.IsBitSet(data.ATCSetup.ToolBits[index], 1)).ToString();
                }
                else if (bitGrid.Children[z].Uid == "bit3")
                {
                    TextBox bit = (TextBox)bitGrid.Children[z];
                    bit.Text = Convert.ToInt32(GeneralUtils.IsBitSet(data.ATCSetup.ToolBits[index], 2)).ToString();
                }
                else if (bitGrid.Children[z].Uid == "bit4")
                {
                    TextBox bit = (TextBox)bitGrid.Children[z];
                    bit.Text = Convert.ToInt32(GeneralUtils.IsBitSet(data.ATCSetup.ToolBits[index], 3)).ToString();
                    index++;
                }
            }
        }

        /// <summary>
        /// Returns false and leaves data untouched when any box fails to parse; otherwise it writes
        /// every control value back and returns true. Hidden boxes are checked and saved too, so a
        /// bad value in a box the current type does not show still blocks saving.
        /// </summary>
        public bool Save()
        {
            //Every box must hold a number before any value is kept
            var integerBoxes = new[] { numberofbinsInput, CarouselClearingAxisTextBox }.Concat(bitGrid.Children.OfType<TextBox>()).Concat(binGrid.Children.OfType<TextBox>().Where(x => x.Uid == "clearingaxis"));
            // Every binGrid box, clearing axis included, must also parse as a double; integer text
            // passes both checks.
            var doubleBoxes = new[] { CarouselXValueInput, CarouselYValueInput, CarouselZValueInput, timeperpostitionInput, waittimeInput, timetoreverseInput, reversetimeInput, timetofaultInput, speedInput, zHeightFlyoverInput, CarouselDistToClearTextBox }.Concat(binGrid.Children.OfType<TextBox>());
            // The TryParse checks and the Convert calls below both use the current culture with
            // matching number styles, so text that passes here converts below without throwing.
            if (integerBoxes.Any(x => !int.TryParse(x.Text, out _)) || doubleBoxes.Any(x => !double.TryParse(x.Text, out _)))
            {
                MessageUtils.ShowErrorMessage(Messages.InvalidValue);
                return false;
            }

            data.ATCSetup.HoldingConfig = holdingconfigCheckbox.IsChecked.Value;
            // If no radio is checked, the stored tool length method keeps its previous value.
            if (FixedTTOffsetRadio.IsChecked.Value)
            {
                data.ATCSetup.ToolLengthMethod = RackMountToolLengthMethod.FixedTTPOS;
            }
            else if (SurfacePlateRadio.IsChecked.Value)
            {
                data.ATCSetup.ToolLengthMethod = RackMountToolLengthMethod.SurfacePlate;
            }
            else if (NotMeasureToolChangeRadio.IsChecked.Value)
            {
                data.ATCSetup.ToolLengthMethod = RackMountToolLengthMethod.NONE;
            }

            //Carousel
            data.ATCSetup.CarouselXPOS = Convert.ToDouble(CarouselXValueInput.Text);
            data.ATCSetup.CarouselYPOS = Convert.ToDouble(CarouselYValueInput.Text);
            data.ATCSetup.CarouselZPOS = Convert.ToDouble(CarouselZValueInput.Text);

            //Lathe
            data.ATCSetup.NumberofBins = Convert.ToInt32(numberofbinsInput.Text);
            data.ATCSetup.TimeperPos = Convert.ToDouble(timeperpostitionInput.Text);
            data.ATCSetup.WaitTime = Convert.ToDouble(waittimeInput.Text);
            data.ATCSetup.TimetoReverse = Convert.ToDouble(timetoreverseInput.Text);
            data.ATCSetup.ReverseTime = Convert.ToDouble(reversetimeInput.Text);
            data.ATCSetup.FaultTime = Convert.ToDouble(timetofaultInput.Text);
            data.ATCSetup.CustomToolChangeMacro = customMacroInUseCheckbox.IsChecked.Value;

            //Lathe and RackMount
            data.ATCSetup.SkipFirstCount = skipFirstCountCheckbox.IsChecked.Value;

            //Rack Mount
            data.FixedCarousel.IsFixedCarousel = false;
            data.ATCSetup.Speed = Convert.ToDouble(speedInput.Text);
            data.ATCSetup.ZHeightFlyover = Convert.ToDouble(zHeightFlyoverInput.Text);

            // Sliding Carousel
            data.FixedCarousel.DistanceToClear = Convert.ToDouble(CarouselDistToClearTextBox.Text);
            data.FixedCarousel.ClearingAxis = Convert.ToInt32(CarouselClearingAxisTextBox.Text);

            // IsFixedCarousel was reset to false just above, so only index 2 on a mill with the
            // fixed/sliding box checked stores true, and every other type saves false. An index
            // outside 0..5, such as -1 when nothing is selected, leaves AtcType unchanged.
            if (atcTypeCombobox.SelectedIndex == 0)
            {
                data.ATCSetup.AtcType = ATCTypes.NONE;
            }
            else if (atcTypeCombobox.SelectedIndex == 1)
            {
                // This mirrors Load's shared indices: IsLathe decides whether index 1 is a rack
                // mount or a counter turret.
                if (!MainWindow.mainWindow.IsLathe)
                    data.ATCSetup.AtcType = ATCTypes.RackMount;
                else
                    data.ATCSetup.AtcType = ATCTypes.CounterTurret;
            }
            else if (atcTypeCombobox.SelectedIndex == 2)
            {
                if (!MainWindow.mainWindow.IsLathe)
                {
                    data.ATCSetup.AtcType = ATCTypes.Carousel;
                    if (carouselFixedOrSlidingCheckbox.IsChecked.Value)
                        data.FixedCarousel.IsFixedCarousel = true;
                    else
                        data.FixedCarousel.IsFixedCarousel = false;
                }
                else
                    data.ATCSetup.AtcType = ATCTypes.TimeTurret;
            }
            else if (atcTypeCombobox.SelectedIndex == 3)
            {
                // Indices 3 to 5 map to the same type on either machine.
                data.ATCSetup.AtcType = ATCTypes.AxisDrivenTurret;

            }
            else if (atcTypeCombobox.SelectedIndex == 4)
            {
                data.ATCSetup.AtcType = ATCTypes.GreyCode1;

            }
            else if (atcTypeCombobox.SelectedIndex == 5)
            {
                data.ATCSetup.AtcType = ATCTypes.GreyCode2;

            }
            // Reads the bin boxes back in the same child order Load used, so each box pairs with
            // the same RackMountBins entry it was filled from.
            int index = 0;
            for (int z = 0; z < binGrid.Children.Count; z++)
            {
                if (binGrid.Children[z].Uid == "xposition")
                {
                    TextBox bin = (TextBox)binGrid.Children[z];
                    data.RackMountBins[index].XPosition = Convert.ToDouble(bin.Text);
                }
                else if (binGrid.Children[z].Uid == "yposition")
                {
                    TextBox bin = (TextBox)binGrid.Children[z];
                    data.RackMountBins[index].YPosition = Convert.ToDouble(bin.Text);
                }
                else if (binGrid.Children[z].Uid == "distancetoclear")
                {
                    TextBox bin = (TextBox)binGrid.Children[z];
                    data.RackMountBins[index].DistancetoClear = Convert.ToDouble(bin.Text);
                }
                else if (binGrid.Children[z].Uid == "clearingaxis")
                {
                    TextBox bin = (TextBox)binGrid.Children[z];
                    data.RackMountBins[index].ClearingAxis = Convert.ToInt32(bin.Text);
                }
                else if (binGrid.Children[z].Uid == "zheight")
                {
                    TextBox bin = (TextBox)binGrid.Children[z];
                    data.RackMountBins[index].ZHeight = Convert.ToDouble(bin.Text);
                    index++;
                }
            }

            index = 0;
            // bitWriTemp builds one tool's value with weights 1, 2, 4 and 8 for bit1..bit4. For
            // example, boxes reading 1, 0, 1, 1 give 1 + 0 + 4 + 8 = 13.
            int bitWriTemp = 0;
            for (int z = 0; z < bitGrid.Children.Count; z++)
            {
                if (bitGrid.Children[z].Uid == "bit1")
                {
                    TextBox bit = (TextBox)bitGrid.Children[z];
                    bitWriTemp += Convert.ToInt32(bit.Text);
                }
                else if (bitGrid.Children[z].Uid == "bit2")
                {
                    TextBox bit = (TextBox)bitGrid.Children[z];
                    bitWriTemp += (Convert.ToInt32(bit.Text) * 2);
                }
                else if (bitGrid.Children[z].Uid == "bit3")
                {
                    TextBox bit = (TextBox)bitGrid.Children[z];
                    bitWriTemp += (Convert.ToInt32(bit.Text) * 4);
                }
                else if (bitGrid.Children[z].Uid == "bit4")
                {
                    TextBox bit = (TextBox)bitGrid.Children[z];
                    bitWriTemp += (Convert.ToInt32(bit.Text) * 8);

                    // The bit4 box commits the sum to ToolBits[index] and resets it. A group whose
                    // boxes came after its bit4 box would have those values added into the next
                    // tool instead.
                    data.ATCSetup.ToolBits[index] = bitWriTemp;
                    bitWriTemp = 0;
                    index++;
                }
            }
            return true;
        }

        /// <summary>
        /// The tool length radios rerun HandleSettings because the rack mount help message shown
        /// depends on which radio is checked.
        /// </summary>
        private void FixedTTOffsetRadio_Click(object sender, RoutedEventArgs e)
        {
            HandleSettings();
        }

        private void SurfacePlateRadio_Click(object sender, RoutedEventArgs e)
        {
            HandleSettings();
        }

        private void NotMeasureToolChangeRadio_Click(object sender, RoutedEventArgs e)
        {
            HandleSettings();
        }

        /// <summary>
        /// Starts a process with the link's absolute URI as its file name, then marks the event
        /// handled so the navigation goes no further.
        /// </summary>
        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        /// <summary>
        /// Rebuilds visibility from scratch on each call. Everything is hidden first, then only the
        /// group for the current machine kind and combobox index is shown, so the result depends
        /// only on the current control state and not on earlier calls. Controls not listed here,
        /// such as the number of bins box and the custom macro checkbox, keep whatever visibility
        /// they already have.
        /// </summary>
        private void HandleSettings()
        {
            //First hide everything   
            skipFirstCountTextBlock.Visibility = Visibility.Hidden;
            // Hidden, unlike Collapsed, keeps each control's layout space, so the groups that are
            // shown again stay in place.
            skipFirstCountCheckbox.Visibility = Visibility.Hidden;
            holdingconfigTextBlock.Visibility = Visibility.Hidden;
            holdingconfigCheckbox.Visibility = Visibility.Hidden;
            lengthmethodTextBlock.Visibility = Visibility.Hidden;
            FixedTTOffsetRadio.Visibility = Visibility.Hidden;
            SurfacePlateRadio.Visibility = Visibility.Hidden;
            NotMeasureToolChangeRadio.Visibility = Visibility.Hidden;
            carouselFixedOrSlidingCheckbox.Visibility = Visibility.Hidden;
            carouselFixedOrSlidingTextBlock.Visibility = Visibility.Hidden;
            CarouselXValueTextBlock.Visibility = Visibility.Hidden;
            CarouselXValueInput.Visibility = Visibility.Hidden;
            CarouselYValueTextBlock.Visibility = Visibility.Hidden;
            CarouselYValueInput.Visibility = Visibility.Hidden;
            CarouselZValueTextBlock.Visibility = Visibility.Hidden;
            CarouselZValueInput.Visibility = Visibility.Hidden;
            timeperpostitionTextBlock.Visibility = Visibility.Hidden;
            timeperpostitionInput.Visibility = Visibility.Hidden;
            timeperpostitionunitsTextBlock.Visibility = Visibility.Hidden;
            waittimeTextBlock.Visibility = Visibility.Hidden;
            waittimeInput.Visibility = Visibility.Hidden;
            waittimeunitsTextBlock.Visibility = Visibility.Hidden;
            timetoreverseTextBlock.Visibility = Visibility.Hidden;
            timetoreverseInput.Visibility = Visibility.Hidden;
            timetoreverseunitsTextBlock.Visibility = Visibility.Hidden;
            timetofaultTextBlock.Visibility = Visibility.Hidden;
            timetofaultInput.Visibility = Visibility.Hidden;
            timetofaultunitsTextBlock.Visibility = Visibility.Hidden;
            reversetimeTextBlock.Visibility = Visibility.Hidden;
            reversetimeInput.Visibility = Visibility.Hidden;
            reversetimeunitsTextBlock.Visibility = Visibility.Hidden;
            binGrid.Visibility = Visibility.Hidden;
            bitGrid.Visibility = Visibility.Hidden;
            CarouselDistToClearLabel.Visibility = Visibility.Hidden;
            CarouselDistToClearTextBox.Visibility = Visibility.Hidden;
            CarouselClearingAxisLabel.Visibility = Visibility.Hidden;
            CarouselClearingAxisTextBox.Visibility = Visibility.Hidden;
            speedInput.Visibility = Visibility.Hidden;
            speedTextBlock.Visibility = Visibility.Hidden;
            zHeightFlyoverInput.Visibility = Visibility.Hidden;
            zHeightFlyoverTextBlock.Visibility = Visibility.Hidden;

            // The holders' MillVisibility and LatheVisibility are reset here and set again below
            // for the chosen type. SetBindings ties the parameter value labels to these same
            // holders.
            millParmVis.MillVisibility = System.Windows.Visibility.Collapsed;
            rackMountVis.MillVisibility = System.Windows.Visibility.Collapsed;
            counterParmVis.LatheVisibility = System.Windows.Visibility.Collapsed;
            timeParmVis.LatheVisibility = System.Windows.Visibility.Collapsed;
            greyCode1ParmVis.LatheVisibility = System.Windows.Visibility.Collapsed;
            greyCode2ParmVis.LatheVisibility = System.Windows.Visibility.Collapsed;
            carouselParmVis.MillVisibility = System.Windows.Visibility.Collapsed;
            rackMountCarouselParmVis.MillVisibility = System.Windows.Visibility.Collapsed;
            slidingCarouselParmVis.MillVisibility = System.Windows.Visibility.Collapsed;

            ATCHelpMessageCarousel.Visibility = Visibility.Hidden;
            ATCHelpMessageRackMountMeasure.Visibility = Visibility.Hidden;
            ATCHelpMessageRackMount.Visibility = Visibility.Hidden;
            ATCHelpMessageLathe.Visibility = Visibility.Hidden;

            // Index 0 and any index without a case leave everything hidden. On a mill only indices
            // 1 and 2 show anything.
            if (!MainWindow.mainWindow.IsLathe)
            {
                switch (atcTypeCombobox.SelectedIndex)
                {
                    case 1://RackMount
                        holdingconfigTextBlock.Visibility = Visibility.Visible;
                        holdingconfigCheckbox.Visibility = Visibility.Visible;
                        lengthmethodTextBlock.Visibility = Visibility.Visible;
                        FixedTTOffsetRadio.Visibility = Visibility.Visible;
                        SurfacePlateRadio.Visibility = Visibility.Visible;
                        NotMeasureToolChangeRadio.Visibility = Visibility.Visible;
                        binGrid.Visibility = Visibility.Visible;
                        millParmVis.MillVisibility = System.Windows.Visibility.Visible;
                        rackMountVis.MillVisibility = System.Windows.Visibility.Visible;
                        zHeightFlyoverInput.Visibility = Visibility.Visible;
                        zHeightFlyoverTextBlock.Visibility = Visibility.Visible;
                        rackMountCarouselParmVis.MillVisibility = System.Windows.Visibility.Visible;
                        speedInput.Visibility = Visibility.Visible;
                        speedTextBlock.Visibility = Visibility.Visible;
                        // No measurement gets the plain rack mount help message, and either
                        // measuring radio gets the measure message.
                        if (NotMeasureToolChangeRadio.IsChecked.Value)
                        {
                            ATCHelpMessageRackMount.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            ATCHelpMessageRackMountMeasure.Visibility = Visibility.Visible;
                        }
                        // binGrid row heights follow the number of bins n: rows 0 to n stay at
                        // Auto and rows n+1 up to Constants.RackMountBins shrink to 0. With n = 3,
                        // rows 0 to 3 are Auto and rows 4 onward are 0. A larger n is capped at
                        // Constants.RackMountBins by the first loop, and the second loop then runs
                        // zero times. binGrid needs at least Constants.RackMountBins + 1 row
                        // definitions.
                        try
                        {
                            int l_numbins = Convert.ToInt32(numberofbinsInput.Text);
                            if (l_numbins > 0)
                            {
                                for (int z = 0; z <= l_numbins && z <= Constants.RackMountBins; z++)
                                {
                                    binGrid.RowDefinitions[z].Height = GridLength.Auto;
                                }
                                for (int z = l_numbins + 1; z <= Constants.RackMountBins; z++)
                                {
                                    binGrid.RowDefinitions[z].Height = new GridLength(0);
                                }
                            }
                            else
                            {
                                // A count of zero or less sets rows 2 onward to 0 and leaves rows
                                // 0 and 1 at whatever height they had.
                                for (int z = 2; z <= Constants.RackMountBins; z++)
                                {
                                    binGrid.RowDefinitions[z].Height = new GridLength(0);
                                }
                            }
                        }
                        catch
                        {
                            // Text that is not an integer, or is too large for Int32, makes
                            // Convert.ToInt32 throw and lands here, giving the same heights as a
                            // count of zero or less.
                            for (int z = 2; z <= Constants.RackMountBins; z++)
                            {
                                binGrid.RowDefinitions[z].Height = new GridLength(0);
                            }
                        }
                        break;
                    // Skip first count, the Z position and the fixed/sliding checkbox show for
                    // both carousel kinds. X, Y, clearing distance, clearing axis and speed show
                    // only when that checkbox is checked.
                    case 2://Carousel
                        skipFirstCountTextBlock.Visibility = Visibility.Visible;
                        skipFirstCountCheckbox.Visibility = Visibility.Visible;
                        if (carouselFixedOrSlidingCheckbox.IsChecked.Value)//fixed carousel is checked
                        {
                            CarouselXValueInput.Visibility = Visibility.Visible;
                            CarouselXValueTextBlock.Visibility = Visibility.Visible;
                            CarouselYValueInput.Visibility = Visibility.Visible;
                            CarouselYValueTextBlock.Visibility = Visibility.Visible;
                            CarouselDistToClearLabel.Visibility = Visibility.Visible;
                            CarouselDistToClearTextBox.Visibility = Visibility.Visible;
                            CarouselClearingAxisLabel.Visibility = Visibility.Visible;
                            CarouselClearingAxisTextBox.Visibility = Visibility.Visible;
                            speedInput.Visibility = Visibility.Visible;
                            speedTextBlock.Visibility = Visibility.Visible;
                            rackMountCarouselParmVis.MillVisibility = System.Windows.Visibility.Visible;
                            slidingCarouselParmVis.MillVisibility = System.Windows.Visibility.Visible;

                        }
                        CarouselZValueInput.Visibility = Visibility.Visible;
                        CarouselZValueTextBlock.Visibility = Visibility.Visible;
                        carouselFixedOrSlidingCheckbox.Visibility = Visibility.Visible;
                        carouselFixedOrSlidingTextBlock.Visibility = Visibility.Visible;
                        carouselParmVis.MillVisibility = System.Windows.Visibility.Visible;
                        ATCHelpMessageCarousel.Visibility = Visibility.Visible;
                        break;
                }
            }
            else
            {
                // On a lathe index 0 shows nothing, and each other index shows only the timing
                // fields its turret type uses.
                switch (atcTypeCombobox.SelectedIndex)
                {
                    case 1://CounterTurret
                        waittimeTextBlock.Visibility = Visibility.Visible;
                        waittimeInput.Visibility = Visibility.Visible;
                        waittimeunitsTextBlock.Visibility = Visibility.Visible;
                        timetoreverseTextBlock.Visibility = Visibility.Visible;
                        timetoreverseInput.Visibility = Visibility.Visible;
                        timetoreverseunitsTextBlock.Visibility = Visibility.Visible;
                        ATCHelpMessageLathe.Visibility = Visibility.Visible;
                        counterParmVis.LatheVisibility = System.Windows.Visibility.Visible;
                        break;
                    case 2://TimeTurret
                        timeperpostitionTextBlock.Visibility = Visibility.Visible;
                        timeperpostitionInput.Visibility = Visibility.Visible;
                        timeperpostitionunitsTextBlock.Visibility = Visibility.Visible;
                        ATCHelpMessageLathe.Visibility = Visibility.Visible;
                        timeParmVis.LatheVisibility = System.Windows.Visibility.Visible;
                        break;
                    case 3://Axis Drive Turret - No parameters to set
                        ATCHelpMessageLathe.Visibility = Visibility.Visible;
                        break;
                    // Grey code 1 and 2 share the fault time and the bit grid, and
                    // greyCode1ParmVis is made visible for both. Index 5 also adds reverse time
                    // and greyCode2ParmVis.
                    case 4://Grey Code 1
                    case 5://Grey Code 2
                        timetofaultTextBlock.Visibility = Visibility.Visible;
                        timetofaultInput.Visibility = Visibility.Visible;
                        timetofaultunitsTextBlock.Visibility = Visibility.Visible;
                        bitGrid.Visibility = Visibility.Visible;
                        greyCode1ParmVis.LatheVisibility = System.Windows.Visibility.Visible;
                        if (atcTypeCombobox.SelectedIndex == 5)
                        {
                            reversetimeTextBlock.Visibility = Visibility.Visible;
                            reversetimeInput.Visibility = Visibility.Visible;
                            reversetimeunitsTextBlock.Visibility = Visibility.Visible;
                            greyCode2ParmVis.LatheVisibility = System.Windows.Visibility.Visible;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Runs when the drop-down closes. HandleSettings reads SelectedIndex itself and does not
        /// use the event arguments.
        /// </summary>
        private void atcTypeCombobox_DropDownClosed(object sender, EventArgs e)
        {
            HandleSettings();
        }

        /// <summary>
        /// Switching between fixed and sliding changes which carousel fields HandleSettings shows.
        /// </summary>
        private void carouselFixedOrSlidingCheckbox_CheckStateChanged(object sender, EventArgs e)
        {
            HandleSettings();
        }

        /// <summary>
        /// Copies the main window's ParametersVisible into every holder before binding, then binds
        /// each parameter value label's Visibility to one holder. The number of bins, custom macro
        /// and type labels read ParameterVisibility from parmVis. The rest read MillParmVisibility
        /// or LatheParmVisibility from the holder of their group, which is the same holder
        /// HandleSettings switches.
        /// </summary>
        private void SetBindings()
        {
            SetParameterVisibilityToMain();

            // Each group needs its own Binding because each Binding has its own Source holder; the
            // path strings repeat because the holders expose the same property names.
            Binding mainVisibility = new Binding("ParameterVisibility");
            Binding millVisibility = new Binding("MillParmVisibility");
            Binding carouselVisibility = new Binding("MillParmVisibility");
            Binding counterVisibility = new Binding("LatheParmVisibility");
            Binding timeVisibility = new Binding("LatheParmVisibility");
            Binding greyCode1Visibility = new Binding("LatheParmVisibility");
            Binding greyCode2Visibility = new Binding("LatheParmVisibility");
            Binding rackMountVisibility = new Binding("MillParmVisibility");
            Binding rackMountCarouselVisibility = new Binding("MillParmVisibility");
            Binding slidingCarouselVisibility = new Binding("MillParmVisibility");

            mainVisibility.Source = parmVis;
            millVisibility.Source = millParmVis;
            carouselVisibility.Source = carouselParmVis;
            counterVisibility.Source = counterParmVis;
            timeVisibility.Source = timeParmVis;
            greyCode1Visibility.Source = greyCode1ParmVis;
            greyCode2Visibility.Source = greyCode2ParmVis;
            rackMountVisibility.Source = rackMountVis;
            rackMountCarouselVisibility.Source = rackMountCarouselParmVis;
            slidingCarouselVisibility.Source = slidingCarouselParmVis;

            numberofbinsParmValue.SetBinding(UIElement.VisibilityProperty, mainVisibility);
            customMacroParmValue.SetBinding(UIElement.VisibilityProperty, mainVisibility);
            atcTypeParmValue.SetBinding(UIElement.VisibilityProperty, mainVisibility);

            // Holding config follows millParmVis and length method follows rackMountVis;
            // HandleSettings makes both visible only for a mill rack mount.
            holdingConfigParmValue.SetBinding(UIElement.VisibilityProperty, millVisibility);
            lengthMethodParmValue.SetBinding(UIElement.VisibilityProperty, rackMountVisibility);

            // These three follow carouselParmVis, which HandleSettings makes visible only for a
            // mill carousel.
            skipFirstCountParmValue.SetBinding(UIElement.VisibilityProperty, carouselVisibility);
            carouselZParmValue.SetBinding(UIElement.VisibilityProperty, carouselVisibility);
            carouselFixedOrSlidingParmValue.SetBinding(UIElement.VisibilityProperty, carouselVisibility);

            // These four follow slidingCarouselParmVis, which HandleSettings turns on only when
            // the fixed/sliding checkbox is checked on a mill carousel.
            carouselXParmValue.SetBinding(UIElement.VisibilityProperty, slidingCarouselVisibility);
            carouselYParmValue.SetBinding(UIElement.VisibilityProperty, slidingCarouselVisibility);
            carouselDistToClearParmValue.SetBinding(UIElement.VisibilityProperty, slidingCarouselVisibility);
            carouselClearingAxisParmValue.SetBinding(UIElement.VisibilityProperty, slidingCarouselVisibility);

            // Speed follows rackMountCarouselParmVis, which is set visible for a rack mount and
            // for a carousel with the checkbox checked.
            speedParmValue.SetBinding(UIElement.VisibilityProperty, rackMountCarouselVisibility);

            timeperpositionParmValue.SetBinding(UIElement.VisibilityProperty, timeVisibility);

            waittimeParmValue.SetBinding(UIElement.VisibilityProperty, counterVisibility);
            timetoreverseParmValue.SetBinding(UIElement.VisibilityProperty, counterVisibility);

            // Reverse time follows greyCode2ParmVis, which is visible for index 5 only. Fault time
            // follows greyCode1ParmVis, which is visible for indices 4 and 5.
            reversetimeParmValue.SetBinding(UIElement.VisibilityProperty, greyCode2Visibility);
            timetofaultParmValue.SetBinding(UIElement.VisibilityProperty, greyCode1Visibility);
        }

        /// <summary>
        /// Recopies the main window's ParametersVisible into all holders. The Mill and Lathe
        /// visibility values set by HandleSettings are left as they are.
        /// </summary>
        public void Refresh()
        {
            SetParameterVisibilityToMain();
        }

        /// <summary>
        /// Sets ParameterVisibility on all ten holders to the same main window value. parmVis is
        /// the only one of them whose MillVisibility or LatheVisibility is not set in this file.
        /// </summary>
        private void SetParameterVisibilityToMain()
        {
            parmVis.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
            millParmVis.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
            carouselParmVis.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
            counterParmVis.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
            timeParmVis.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
            greyCode1ParmVis.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
            greyCode2ParmVis.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
            rackMountVis.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
            rackMountCarouselParmVis.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
            slidingCarouselParmVis.ParameterVisibility = MainWindow.mainWindow.ParametersVisible;
        }

        /// <summary>
        /// Without a pro license, checking the box, or a click from a sender that is not a
        /// CheckBox, shows the ATC license message. Unchecking shows nothing, and the box keeps the
        /// state the click gave it.
        /// </summary>
        private void enableCheckbox_Click(object sender, RoutedEventArgs e)
        {
            if (!GeneralUtils.HasProLicense())
            {
                CheckBox cb = sender as CheckBox;
                if (cb == null || cb.IsChecked == true)
                {
                    MessageUtils.ShowErrorMessage(Messages.ATCProLicense);
                }
            }
        }

        private void holdingconfigCheckbox_Click(object sender, RoutedEventArgs e)
        {
            HandleSettings();
        }

        /// <summary>
        /// Moves the wizard to the tool touch-off page through the main navigator, and marks the
        /// hyperlink's own navigation request as handled.
        /// </summary>
        private void NavigateToToolTouchOffPage(object sender, RequestNavigateEventArgs e)
        {
            MainWindow.NavigatorMain.Navigate(PageType.ToolTouchOff);
            e.Handled = true;
        }

        /// <summary>
        /// Bin rows are resized when the box loses focus, not on each keystroke, so HandleSettings
        /// parses the count only once editing leaves the box.
        /// </summary>
        private void numberofbinsInput_LostFocus(object sender, RoutedEventArgs e)
        {
            HandleSettings();
        }
    }
}
