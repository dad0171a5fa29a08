/*
 * Builds the page's whole control tree in code: a settings grid of labeled inputs with
 * parameter-number captions, a 100-row bin position grid, a 16-row tool bit grid and four
 * help-message grids, stacked inside a scroll viewer. Every control goes through Place, which
 * grows its grid on demand, so no grid declares its size.
 */
#nullable enable
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Microsoft.Win32;




namespace Wizard.Pages.Views
{
    public partial class ATCSetup : Page, IWizardPage
    {

        /// <summary>
        /// MainWindow.mainWindow.IsLathe must be set before this runs, since it picks the tool
        /// changer list. binGrid and bitGrid are assigned before their row helpers run because
        /// those helpers read the fields.
        /// </summary>
        public void InitializeComponent()
        {
            atcDataGrid = new Grid();

            atctypeTextBlock = Place(atcDataGrid, new TextBlock { Text = "Tool changer type" }, 0, 0);
            atcTypeCombobox = Place(atcDataGrid, new ComboBox { ItemsSource = MainWindow.mainWindow.IsLathe
                ? new[] { "None", "Counter Turret", "Time Turret", "Axis Driven Turret", "Grey Code 1", "Grey Code 2" }
                : new[] { "None", "Rack Mount", "Carousel" } }, 0, 1);
            atcTypeCombobox.DropDownClosed += atcTypeCombobox_DropDownClosed;
            atcTypeParmValue = Place(atcDataGrid, new TextBlock { Text = "P" + (int)CNC12Parameters.ATC_TYPE }, 0, 3);

            ATCLicenseNote = Place(atcDataGrid, new TextBlock { Text = Wizard.Resources.Strings.Messages.ATCProLicense }, 1, 0);
            Grid.SetColumnSpan(ATCLicenseNote, 4);

            customMacroInUseTextBlock = Place(atcDataGrid, new TextBlock { Text = "Custom tool change macro in use" }, 2, 0);
            customMacroInUseCheckbox = Place(atcDataGrid, new CheckBox(), 2, 1);
            customMacroParmValue = Place(atcDataGrid, new TextBlock(), 2, 3);

            numberofbinsTextBlock = Place(atcDataGrid, new TextBlock { Text = "Number of bins" }, 3, 0);
            numberofbinsInput = Place(atcDataGrid, new TextBox(), 3, 1);
            numberofbinsInput.LostFocus += numberofbinsInput_LostFocus;
            numberofbinsParmValue = Place(atcDataGrid, new TextBlock { Text = "P" + (int)CNC12Parameters.ATC_MAX_BINS_PARM }, 3, 3);

            zHeightFlyoverTextBlock = Place(atcDataGrid, new TextBlock { Text = "Z height for flyover" }, 4, 0);
            zHeightFlyoverInput = Place(atcDataGrid, new TextBox(), 4, 1);

            holdingconfigTextBlock = Place(atcDataGrid, new TextBlock { Text = "Tool holding configuration" }, 5, 0);
            holdingconfigCheckbox = Place(atcDataGrid, new CheckBox(), 5, 1);
            holdingconfigCheckbox.Click += holdingconfigCheckbox_Click;
            holdingConfigParmValue = Place(atcDataGrid, new TextBlock { Text = "P" + (int)CNC12Parameters.RTC_RACK_MOUNT_HOLDING_CONFIG }, 5, 3);

            carouselFixedOrSlidingTextBlock = Place(atcDataGrid, new TextBlock { Text = "Fixed carousel" }, 6, 0);
            carouselFixedOrSlidingCheckbox = Place(atcDataGrid, new CheckBox(), 6, 1);
            carouselFixedOrSlidingCheckbox.Click += carouselFixedOrSlidingCheckbox_CheckStateChanged;
            carouselFixedOrSlidingParmValue = Place(atcDataGrid, new TextBlock(), 6, 3);

            skipFirstCountTextBlock = Place(atcDataGrid, new TextBlock { Text = "Skip first count on carousel reversal" }, 7, 0);
            skipFirstCountCheckbox = Place(atcDataGrid, new CheckBox(), 7, 1);
            skipFirstCountParmValue = Place(atcDataGrid, new TextBlock { Text = "P" + (int)CNC12Parameters.SKIP_FIRST_COUNT_CAROUSEL_REVERSAL }, 7, 3);

            speedTextBlock = Place(atcDataGrid, new TextBlock { Text = "Tool change speed" }, 8, 0);
            speedInput = Place(atcDataGrid, new TextBox(), 8, 1);
            speedParmValue = Place(atcDataGrid, new TextBlock(), 8, 3);

            lengthmethodTextBlock = Place(atcDataGrid, new TextBlock { Text = "Tool length measurement" }, 9, 0);
            lengthMethodParmValue = Place(atcDataGrid, new TextBlock { Text = "P" + (int)CNC12Parameters.RTC_RACK_MOUNT_TOOL_LENGTH_METHOD }, 9, 3);

            var lengthMethodPanel = Place(atcDataGrid, new StackPanel(), 10, 1);
            Grid.SetColumnSpan(lengthMethodPanel, 3);

            FixedTTOffsetRadio = new RadioButton();
            var toolTouchOffLink = new Hyperlink(new Run("Fixed tool touch-off position")) { NavigateUri = new Uri("ToolTouchOff", UriKind.Relative) };
            toolTouchOffLink.RequestNavigate += NavigateToToolTouchOffPage;
            FixedTTOffsetRadio.Content = new TextBlock(toolTouchOffLink);
            FixedTTOffsetRadio.Click += FixedTTOffsetRadio_Click;
            lengthMethodPanel.Children.Add(FixedTTOffsetRadio);

            SurfacePlateRadio = new RadioButton { Content = "Surface plate" };
            SurfacePlateRadio.Click += SurfacePlateRadio_Click;
            lengthMethodPanel.Children.Add(SurfacePlateRadio);

            NotMeasureToolChangeRadio = new RadioButton { Content = "Do not measure at tool change" };
            NotMeasureToolChangeRadio.Click += NotMeasureToolChangeRadio_Click;
            lengthMethodPanel.Children.Add(NotMeasureToolChangeRadio);

            CarouselXValueTextBlock = Place(atcDataGrid, new TextBlock { Text = "Carousel X position" }, 11, 0);
            CarouselXValueInput = Place(atcDataGrid, new TextBox(), 11, 1);
            carouselXParmValue = Place(atcDataGrid, new TextBlock(), 11, 3);

            CarouselYValueTextBlock = Place(atcDataGrid, new TextBlock { Text = "Carousel Y position" }, 12, 0);
            CarouselYValueInput = Place(atcDataGrid, new TextBox(), 12, 1);
            carouselYParmValue = Place(atcDataGrid, new TextBlock(), 12, 3);

            CarouselZValueTextBlock = Place(atcDataGrid, new TextBlock { Text = "Carousel Z position" }, 13, 0);
            CarouselZValueInput = Place(atcDataGrid, new TextBox(), 13, 1);
            carouselZParmValue = Place(atcDataGrid, new TextBlock(), 13, 3);

            CarouselDistToClearLabel = Place(atcDataGrid, new TextBlock { Text = "Distance to clear" }, 14, 0);
            CarouselDistToClearTextBox = Place(atcDataGrid, new TextBox(), 14, 1);
            carouselDistToClearParmValue = Place(atcDataGrid, new TextBlock(), 14, 3);

            CarouselClearingAxisLabel = Place(atcDataGrid, new TextBlock { Text = "Clearing axis" }, 15, 0);
            CarouselClearingAxisTextBox = Place(atcDataGrid, new TextBox(), 15, 1);
            carouselClearingAxisParmValue = Place(atcDataGrid, new TextBlock(), 15, 3);

            timeperpostitionTextBlock = Place(atcDataGrid, new TextBlock { Text = "Time per tool position" }, 16, 0);
            timeperpostitionInput = Place(atcDataGrid, new TextBox(), 16, 1);
            timeperpostitionunitsTextBlock = Place(atcDataGrid, new TextBlock { Text = "seconds" }, 16, 2);
            timeperpositionParmValue = Place(atcDataGrid, new TextBlock { Text = "P" + (int)CNC12Parameters.TIME_PER_TOOL_POSITION }, 16, 3);

            waittimeTextBlock = Place(atcDataGrid, new TextBlock { Text = "Time delay to start" }, 17, 0);
            waittimeInput = Place(atcDataGrid, new TextBox(), 17, 1);
            waittimeunitsTextBlock = Place(atcDataGrid, new TextBlock { Text = "seconds" }, 17, 2);
            waittimeParmValue = Place(atcDataGrid, new TextBlock { Text = "P" + (int)CNC12Parameters.TIME_DELAY_TO_START }, 17, 3);

            timetoreverseTextBlock = Place(atcDataGrid, new TextBlock { Text = "Time delay before reverse" }, 18, 0);
            timetoreverseInput = Place(atcDataGrid, new TextBox(), 18, 1);
            timetoreverseunitsTextBlock = Place(atcDataGrid, new TextBlock { Text = "seconds" }, 18, 2);
            timetoreverseParmValue = Place(atcDataGrid, new TextBlock { Text = "P" + (int)CNC12Parameters.TIME_DELAY_BEFORE_REVERSE }, 18, 3);

            timetofaultTextBlock = Place(atcDataGrid, new TextBlock { Text = "Time to fault" }, 19, 0);
            timetofaultInput = Place(atcDataGrid, new TextBox(), 19, 1);
            timetofaultunitsTextBlock = Place(atcDataGrid, new TextBlock { Text = "seconds" }, 19, 2);
            timetofaultParmValue = Place(atcDataGrid, new TextBlock { Text = "P" + (int)CNC12Parameters.TIME_TO_FAULT }, 19, 3);

            reversetimeTextBlock = Place(atcDataGrid, new TextBlock { Text = "Time to reverse" }, 20, 0);
            reversetimeInput = Place(atcDataGrid, new TextBox(), 20, 1);
            reversetimeunitsTextBlock = Place(atcDataGrid, new TextBlock { Text = "seconds" }, 20, 2);
            reversetimeParmValue = Place(atcDataGrid, new TextBlock { Text = "P" + (int)CNC12Parameters.TIME_TO_REVERSE }, 20, 3);

            binGrid = new Grid();
            xposTextBlock = Place(binGrid, new TextBlock { Text = "X position" }, 0, 1);
            yposTextBlock = Place(binGrid, new TextBlock { Text = "Y position" }, 0, 2);
            distocTextBlock = Place(binGrid, new TextBlock { Text = "Distance to clear" }, 0, 3);
            clearingaxisTextBlock = Place(binGrid, new TextBlock { Text = "Clearing axis" }, 0, 4);
            zheightTextBlock = Place(binGrid, new TextBlock { Text = "Z height" }, 0, 5);

            AddBinRow(1, out bin1TextBlock, out Bin1XInput, out Bin1YInput, out Bin1DisToCInput, out Bin1ClearingInput, out Bin1ZInput);
            AddBinRow(2, out bin2TextBlock, out Bin2XInput, out Bin2YInput, out Bin2DisToCInput, out Bin2ClearingInput, out Bin2ZInput);
            AddBinRow(3, out bin3TextBlock, out Bin3XInput, out Bin3YInput, out Bin3DisToCInput, out Bin3ClearingInput, out Bin3ZInput);
            AddBinRow(4, out bin4TextBlock, out Bin4XInput, out Bin4YInput, out Bin4DisToCInput, out Bin4ClearingInput, out Bin4ZInput);
            AddBinRow(5, out bin5TextBlock, out Bin5XInput, out Bin5YInput, out Bin5DisToCInput, out Bin5ClearingInput, out Bin5ZInput);
            AddBinRow(6, out bin6TextBlock, out Bin6XInput, out Bin6YInput, out Bin6DisToCInput, out Bin6ClearingInput, out Bin6ZInput);
            AddBinRow(7, out bin7TextBlock, out Bin7XInput, out Bin7YInput, out Bin7DisToCInput, out Bin7ClearingInput, out Bin7ZInput);
            AddBinRow(8, out bin8TextBlock, out Bin8XInput, out Bin8YInput, out Bin8DisToCInput, out Bin8ClearingInput, out Bin8ZInput);
            AddBinRow(9, out bin9TextBlock, out Bin9XInput, out Bin9YInput, out Bin9DisToCInput, out Bin9ClearingInput, out Bin9ZInput);
            AddBinRow(10, out bin10TextBlock, out Bin10XInput, out Bin10YInput, out Bin10DisToCInput, out Bin10ClearingInput, out Bin10ZInput);
            AddBinRow(11, out bin11TextBlock, out Bin11XInput, out Bin11YInput, out Bin11DisToCInput, out Bin11ClearingInput, out Bin11ZInput);
            AddBinRow(12, out bin12TextBlock, out Bin12XInput, out Bin12YInput, out Bin12DisToCInput, out Bin12ClearingInput, out Bin12ZInput);
            AddBinRow(13, out bin13TextBlock, out Bin13XInput, out Bin13YInput, out Bin13DisToCInput, out Bin13ClearingInput, out Bin13ZInput);
            AddBinRow(14, out bin14TextBlock, out Bin14XInput, out Bin14YInput, out Bin14DisToCInput, out Bin14ClearingInput, out Bin14ZInput);
            AddBinRow(15, out bin15TextBlock, out Bin15XInput, out Bin15YInput, out Bin15DisToCInput, out Bin15ClearingInput, out Bin15ZInput);
            AddBinRow(16, out bin16TextBlock, out Bin16XInput, out Bin16YInput, out Bin16DisToCInput, out Bin16ClearingInput, out Bin16ZInput);
            AddBinRow(17, out bin17TextBlock, out Bin17XInput, out Bin17YInput, out Bin17DisToCInput, out Bin17ClearingInput, out Bin17ZInput);
            AddBinRow(18, out bin18TextBlock, out Bin18XInput, out Bin18YInput, out Bin18DisToCInput, out Bin18ClearingInput, out Bin18ZInput);
            AddBinRow(19, out bin19TextBlock, out Bin19XInput, out Bin19YInput, out Bin19DisToCInput, out Bin19ClearingInput, out Bin19ZInput);
            AddBinRow(20, out bin20TextBlock, out Bin20XInput, out Bin20YInput, out Bin20DisToCInput, out Bin20ClearingInput, out Bin20ZInput);
            AddBinRow(21, out bin21TextBlock, out Bin21XInput, out Bin21YInput, out Bin21DisToCInput, out Bin21ClearingInput, out Bin21ZInput);
            AddBinRow(22, out bin22TextBlock, out Bin22XInput, out Bin22YInput, out Bin22DisToCInput, out Bin22ClearingInput, out Bin22ZInput);
            AddBinRow(23, out bin23TextBlock, out Bin23XInput, out Bin23YInput, out Bin23DisToCInput, out Bin23ClearingInput, out Bin23ZInput);
            AddBinRow(24, out bin24TextBlock, out Bin24XInput, out Bin24YInput, out Bin24DisToCInput, out Bin24ClearingInput, out Bin24ZInput);
            AddBinRow(25, out bin25TextBlock, out Bin25XInput, out Bin25YInput, out Bin25DisToCInput, out Bin25ClearingInput, out Bin25ZInput);
            AddBinRow(26, out bin26TextBlock, out Bin26XInput, out Bin26YInput, out Bin26DisToCInput, out Bin26ClearingInput, out Bin26ZInput);
            AddBinRow(27, out bin27TextBlock, out Bin27XInput, out Bin27YInput, out Bin27DisToCInput, out Bin27ClearingInput, out Bin27ZInput);
            AddBinRow(28, out bin28TextBlock, out Bin28XInput, out Bin28YInput, out Bin28DisToCInput, out Bin28ClearingInput, out Bin28ZInput);
            AddBinRow(29, out bin29TextBlock, out Bin29XInput, out Bin29YInput, out Bin29DisToCInput, out Bin29ClearingInput, out Bin29ZInput);
            AddBinRow(30, out bin30TextBlock, out Bin30XInput, out Bin30YInput, out Bin30DisToCInput, out Bin30ClearingInput, out Bin30ZInput);
            AddBinRow(31, out bin31TextBlock, out Bin31XInput, out Bin31YInput, out Bin31DisToCInput, out Bin31ClearingInput, out Bin31ZInput);
            AddBinRow(32, out bin32TextBlock, out Bin32XInput, out Bin32YInput, out Bin32DisToCInput, out Bin32ClearingInput, out Bin32ZInput);
            AddBinRow(33, out bin33TextBlock, out Bin33XInput, out Bin33YInput, out Bin33DisToCInput, out Bin33ClearingInput, out Bin33ZInput);
            AddBinRow(34, out bin34TextBlock, out Bin34XInput, out Bin34YInput, out Bin34DisToCInput, out Bin34ClearingInput, out Bin34ZInput);
            AddBinRow(35, out bin35TextBlock, out Bin35XInput, out Bin35YInput, out Bin35DisToCInput, out Bin35ClearingInput, out Bin35ZInput);
            AddBinRow(36, out bin36TextBlock, out Bin36XInput, out Bin36YInput, out Bin36DisToCInput, out Bin36ClearingInput, out Bin36ZInput);
            AddBinRow(37, out bin37TextBlock, out Bin37XInput, out Bin37YInput, out Bin37DisToCInput, out Bin37ClearingInput, out Bin37ZInput);
            AddBinRow(38, out bin38TextBlock, out Bin38XInput, out Bin38YInput, out Bin38DisToCInput, out Bin38ClearingInput, out Bin38ZInput);
            AddBinRow(39, out bin39TextBlock, out Bin39XInput, out Bin39YInput, out Bin39DisToCInput, out Bin39ClearingInput, out Bin39ZInput);
            AddBinRow(40, out bin40TextBlock, out Bin40XInput, out Bin40YInput, out Bin40DisToCInput, out Bin40ClearingInput, out Bin40ZInput);
            AddBinRow(41, out bin41TextBlock, out Bin41XInput, out Bin41YInput, out Bin41DisToCInput, out Bin41ClearingInput, out Bin41ZInput);
            AddBinRow(42, out bin42TextBlock, out Bin42XInput, out Bin42YInput, out Bin42DisToCInput, out Bin42ClearingInput, out Bin42ZInput);
            AddBinRow(43, out bin43TextBlock, out Bin43XInput, out Bin43YInput, out Bin43DisToCInput, out Bin43ClearingInput, out Bin43ZInput);
            AddBinRow(44, out bin44TextBlock, out Bin44XInput, out Bin44YInput, out Bin44DisToCInput, out Bin44ClearingInput, out Bin44ZInput);
            AddBinRow(45, out bin45TextBlock, out Bin45XInput, out Bin45YInput, out Bin45DisToCInput, out Bin45ClearingInput, out Bin45ZInput);
            AddBinRow(46, out bin46TextBlock, out Bin46XInput, out Bin46YInput, out Bin46DisToCInput, out Bin46ClearingInput, out Bin46ZInput);
            AddBinRow(47, out bin47TextBlock, out Bin47XInput, out Bin47YInput, out Bin47DisToCInput, out Bin47ClearingInput, out Bin47ZInput);
            AddBinRow(48, out bin48TextBlock, out Bin48XInput, out Bin48YInput, out Bin48DisToCInput, out Bin48ClearingInput, out Bin48ZInput);
            AddBinRow(49, out bin49TextBlock, out Bin49XInput, out Bin49YInput, out Bin49DisToCInput, out Bin49ClearingInput, out Bin49ZInput);
            AddBinRow(50, out bin50TextBlock, out Bin50XInput, out Bin50YInput, out Bin50DisToCInput, out Bin50ClearingInput, out Bin50ZInput);
            AddBinRow(51, out bin51TextBlock, out Bin51XInput, out Bin51YInput, out Bin51DisToCInput, out Bin51ClearingInput, out Bin51ZInput);
            AddBinRow(52, out bin52TextBlock, out Bin52XInput, out Bin52YInput, out Bin52DisToCInput, out Bin52ClearingInput, out Bin52ZInput);
            AddBinRow(53, out bin53TextBlock, out Bin53XInput, out Bin53YInput, out Bin53DisToCInput, out Bin53ClearingInput, out Bin53ZInput);
            AddBinRow(54, out bin54TextBlock, out Bin54XInput, out Bin54YInput, out Bin54DisToCInput, out Bin54ClearingInput, out Bin54ZInput);
            AddBinRow(55, out bin55TextBlock, out Bin55XInput, out Bin55YInput, out Bin55DisToCInput, out Bin55ClearingInput, out Bin55ZInput);
            AddBinRow(56, out bin56TextBlock, out Bin56XInput, out Bin56YInput, out Bin56DisToCInput, out Bin56ClearingInput, out Bin56ZInput);
            AddBinRow(57, out bin57TextBlock, out Bin57XInput, out Bin57YInput, out Bin57DisToCInput, out Bin57ClearingInput, out Bin57ZInput);
            AddBinRow(58, out bin58TextBlock, out Bin58XInput, out Bin58YInput, out Bin58DisToCInput, out Bin58ClearingInput, out Bin58ZInput);
            AddBinRow(59, out bin59TextBlock, out Bin59XInput, out Bin59YInput, out Bin59DisToCInput, out Bin59ClearingInput, out Bin59ZInput);
            AddBinRow(60, out bin60TextBlock, out Bin60XInput, out Bin60YInput, out Bin60DisToCInput, out Bin60ClearingInput, out Bin60ZInput);
            AddBinRow(61, out bin61TextBlock, out Bin61XInput, out Bin61YInput, out Bin61DisToCInput, out Bin61ClearingInput, out Bin61ZInput);
            AddBinRow(62, out bin62TextBlock, out Bin62XInput, out Bin62YInput, out Bin62DisToCInput, out Bin62ClearingInput, out Bin62ZInput);
            AddBinRow(63, out bin63TextBlock, out Bin63XInput, out Bin63YInput, out Bin63DisToCInput, out Bin63ClearingInput, out Bin63ZInput);
            AddBinRow(64, out bin64TextBlock, out Bin64XInput, out Bin64YInput, out Bin64DisToCInput, out Bin64ClearingInput, out Bin64ZInput);
            AddBinRow(65, out bin65TextBlock, out Bin65XInput, out Bin65YInput, out Bin65DisToCInput, out Bin65ClearingInput, out Bin65ZInput);
            AddBinRow(66, out bin66TextBlock, out Bin66XInput, out Bin66YInput, out Bin66DisToCInput, out Bin66ClearingInput, out Bin66ZInput);
            AddBinRow(67, out bin67TextBlock, out Bin67XInput, out Bin67YInput, out Bin67DisToCInput, out Bin67ClearingInput, out Bin67ZInput);
            AddBinRow(68, out bin68TextBlock, out Bin68XInput, out Bin68YInput, out Bin68DisToCInput, out Bin68ClearingInput, out Bin68ZInput);
            AddBinRow(69, out bin69TextBlock, out Bin69XInput, out Bin69YInput, out Bin69DisToCInput, out Bin69ClearingInput, out Bin69ZInput);
            AddBinRow(70, out bin70TextBlock, out Bin70XInput, out Bin70YInput, out Bin70DisToCInput, out Bin70ClearingInput, out Bin70ZInput);
            AddBinRow(71, out bin71TextBlock, out Bin71XInput, out Bin71YInput, out Bin71DisToCInput, out Bin71ClearingInput, out Bin71ZInput);
            AddBinRow(72, out bin72TextBlock, out Bin72XInput, out Bin72YInput, out Bin72DisToCInput, out Bin72ClearingInput, out Bin72ZInput);
            AddBinRow(73, out bin73TextBlock, out Bin73XInput, out Bin73YInput, out Bin73DisToCInput, out Bin73ClearingInput, out Bin73ZInput);
            AddBinRow(74, out bin74TextBlock, out Bin74XInput, out Bin74YInput, out Bin74DisToCInput, out Bin74ClearingInput, out Bin74ZInput);
            AddBinRow(75, out bin75TextBlock, out Bin75XInput, out Bin75YInput, out Bin75DisToCInput, out Bin75ClearingInput, out Bin75ZInput);
            AddBinRow(76, out bin76TextBlock, out Bin76XInput, out Bin76YInput, out Bin76DisToCInput, out Bin76ClearingInput, out Bin76ZInput);
            AddBinRow(77, out bin77TextBlock, out Bin77XInput, out Bin77YInput, out Bin77DisToCInput, out Bin77ClearingInput, out Bin77ZInput);
            AddBinRow(78, out bin78TextBlock, out Bin78XInput, out Bin78YInput, out Bin78DisToCInput, out Bin78ClearingInput, out Bin78ZInput);
            AddBinRow(79, out bin79TextBlock, out Bin79XInput, out Bin79YInput, out Bin79DisToCInput, out Bin79ClearingInput, out Bin79ZInput);
            AddBinRow(80, out bin80TextBlock, out Bin80XInput, out Bin80YInput, out Bin80DisToCInput, out Bin80ClearingInput, out Bin80ZInput);
            AddBinRow(81, out bin81TextBlock, out Bin81XInput, out Bin81YInput, out Bin81DisToCInput, out Bin81ClearingInput, out Bin81ZInput);
            AddBinRow(82, out bin82TextBlock, out Bin82XInput, out Bin82YInput, out Bin82DisToCInput, out Bin82ClearingInput, out Bin82ZInput);
            AddBinRow(83, out bin83TextBlock, out Bin83XInput, out Bin83YInput, out Bin83DisToCInput, out Bin83ClearingInput, out Bin83ZInput);
            AddBinRow(84, out bin84TextBlock, out Bin84XInput, out Bin84YInput, out Bin84DisToCInput, out Bin84ClearingInput, out Bin84ZInput);
            AddBinRow(85, out bin85TextBlock, out Bin85XInput, out Bin85YInput, out Bin85DisToCInput, out Bin85ClearingInput, out Bin85ZInput);
            AddBinRow(86, out bin86TextBlock, out Bin86XInput, out Bin86YInput, out Bin86DisToCInput, out Bin86ClearingInput, out Bin86ZInput);
            AddBinRow(87, out bin87TextBlock, out Bin87XInput, out Bin87YInput, out Bin87DisToCInput, out Bin87ClearingInput, out Bin87ZInput);
            AddBinRow(88, out bin88TextBlock, out Bin88XInput, out Bin88YInput, out Bin88DisToCInput, out Bin88ClearingInput, out Bin88ZInput);
            AddBinRow(89, out bin89TextBlock, out Bin89XInput, out Bin89YInput, out Bin89DisToCInput, out Bin89ClearingInput, out Bin89ZInput);
            AddBinRow(90, out bin90TextBlock, out Bin90XInput, out Bin90YInput, out Bin90DisToCInput, out Bin90ClearingInput, out Bin90ZInput);
            AddBinRow(91, out bin91TextBlock, out Bin91XInput, out Bin91YInput, out Bin91DisToCInput, out Bin91ClearingInput, out Bin91ZInput);
            AddBinRow(92, out bin92TextBlock, out Bin92XInput, out Bin92YInput, out Bin92DisToCInput, out Bin92ClearingInput, out Bin92ZInput);
            AddBinRow(93, out bin93TextBlock, out Bin93XInput, out Bin93YInput, out Bin93DisToCInput, out Bin93ClearingInput, out Bin93ZInput);
            AddBinRow(94, out bin94TextBlock, out Bin94XInput, out Bin94YInput, out Bin94DisToCInput, out Bin94ClearingInput, out Bin94ZInput);
            AddBinRow(95, out bin95TextBlock, out Bin95XInput, out Bin95YInput, out Bin95DisToCInput, out Bin95ClearingInput, out Bin95ZInput);
            AddBinRow(96, out bin96TextBlock, out Bin96XInput, out Bin96YInput, out Bin96DisToCInput, out Bin96ClearingInput, out Bin96ZInput);
            AddBinRow(97, out bin97TextBlock, out Bin97XInput, out Bin97YInput, out Bin97DisToCInput, out Bin97ClearingInput, out Bin97ZInput);
            AddBinRow(98, out bin98TextBlock, out Bin98XInput, out Bin98YInput, out Bin98DisToCInput, out Bin98ClearingInput, out Bin98ZInput);
            AddBinRow(99, out bin99TextBlock, out Bin99XInput, out Bin99YInput, out Bin99DisToCInput, out Bin99ClearingInput, out Bin99ZInput);
            AddBinRow(100, out bin100TextBlock, out Bin100XInput, out Bin100YInput, out Bin100DisToCInput, out Bin100ClearingInput, out Bin100ZInput);

            bitGrid = new Grid();
            bit1TextBlock = Place(bitGrid, new TextBlock { Text = "Bit 1" }, 0, 1);
            bit2TextBlock = Place(bitGrid, new TextBlock { Text = "Bit 2" }, 0, 2);
            bit3TextBlock = Place(bitGrid, new TextBlock { Text = "Bit 3" }, 0, 3);
            bit4TextBlock = Place(bitGrid, new TextBlock { Text = "Bit 4" }, 0, 4);

            AddToolRow(1, out tool1TextBlock, out tool1bit1Input, out tool1bit2Input, out tool1bit3Input, out tool1bit4Input);
            AddToolRow(2, out tool2TextBlock, out tool2bit1Input, out tool2bit2Input, out tool2bit3Input, out tool2bit4Input);
            AddToolRow(3, out tool3TextBlock, out tool3bit1Input, out tool3bit2Input, out tool3bit3Input, out tool3bit4Input);
            AddToolRow(4, out tool4TextBlock, out tool4bit1Input, out tool4bit2Input, out tool4bit3Input, out tool4bit4Input);
            AddToolRow(5, out tool5TextBlock, out tool5bit1Input, out tool5bit2Input, out tool5bit3Input, out tool5bit4Input);
            AddToolRow(6, out tool6TextBlock, out tool6bit1Input, out tool6bit2Input, out tool6bit3Input, out tool6bit4Input);
            AddToolRow(7, out tool7TextBlock, out tool7bit1Input, out tool7bit2Input, out tool7bit3Input, out tool7bit4Input);
            AddToolRow(8, out tool8TextBlock, out tool8bit1Input, out tool8bit2Input, out tool8bit3Input, out tool8bit4Input);
            AddToolRow(9, out tool9TextBlock, out tool9bit1Input, out tool9bit2Input, out tool9bit3Input, out tool9bit4Input);
            AddToolRow(10, out tool10TextBlock, out tool10bit1Input, out tool10bit2Input, out tool10bit3Input, out tool10bit4Input);
            AddToolRow(11, out tool11TextBlock, out tool11bit1Input, out tool11bit2Input, out tool11bit3Input, out tool11bit4Input);
            AddToolRow(12, out tool12TextBlock, out tool12bit1Input, out tool12bit2Input, out tool12bit3Input, out tool12bit4Input);
            AddToolRow(13, out tool13TextBlock, out tool13bit1Input, out tool13bit2Input, out tool13bit3Input, out tool13bit4Input);
            AddToolRow(14, out tool14TextBlock, out tool14bit1Input, out tool14bit2Input, out tool14bit3Input, out tool14bit4Input);
            AddToolRow(15, out tool15TextBlock, out tool15bit1Input, out tool15bit2Input, out tool15bit3Input, out tool15bit4Input);
            AddToolRow(16, out tool16TextBlock, out tool16bit1Input, out tool16bit2Input, out tool16bit3Input, out tool16bit4Input);

            ATCHelpMessageRackMount = CreateHelpMessage();
            ATCHelpMessageCarousel = CreateHelpMessage();
            ATCHelpMessageRackMountMeasure = CreateHelpMessage();
            ATCHelpMessageLathe = CreateHelpMessage();

            var root = new StackPanel();
            root.Children.Add(atcDataGrid);
            root.Children.Add(binGrid);
            root.Children.Add(bitGrid);
            root.Children.Add(ATCHelpMessageRackMount);
            root.Children.Add(ATCHelpMessageCarousel);
            root.Children.Add(ATCHelpMessageRackMountMeasure);
            root.Children.Add(ATCHelpMessageLathe);
            Content = new ScrollViewer { Content = root };
        }

        /// <summary>
        /// The row index equals the bin number, leaving row 0 for the column headers. Each box's
        /// Uid names its column and is shared by every bin.
        /// </summary>
        private void AddBinRow(int bin, out TextBlock label, out TextBox x, out TextBox y, out TextBox distToClear, out TextBox clearingAxis, out TextBox z)
        {
            label = Place(binGrid, new TextBlock { Text = "Bin " + bin }, bin, 0);
            x = Place(binGrid, new TextBox { Uid = "xposition" }, bin, 1);
            y = Place(binGrid, new TextBox { Uid = "yposition" }, bin, 2);
            distToClear = Place(binGrid, new TextBox { Uid = "distancetoclear" }, bin, 3);
            clearingAxis = Place(binGrid, new TextBox { Uid = "clearingaxis" }, bin, 4);
            z = Place(binGrid, new TextBox { Uid = "zheight" }, bin, 5);
        }

        private void AddToolRow(int tool, out TextBlock label, out TextBox bit1, out TextBox bit2, out TextBox bit3, out TextBox bit4)
        {
            label = Place(bitGrid, new TextBlock { Text = "Tool " + tool }, tool, 0);
            bit1 = Place(bitGrid, new TextBox { Uid = "bit1" }, tool, 1);
            bit2 = Place(bitGrid, new TextBox { Uid = "bit2" }, tool, 2);
            bit3 = Place(bitGrid, new TextBox { Uid = "bit3" }, tool, 3);
            bit4 = Place(bitGrid, new TextBox { Uid = "bit4" }, tool, 4);
        }

        /// <summary>
        /// Each help grid holds one hyperlink with no text or target set here.
        /// </summary>
        private Grid CreateHelpMessage()
        {
            var grid = new Grid();
            var link = new Hyperlink();
            link.RequestNavigate += Hyperlink_RequestNavigate;
            grid.Children.Add(new TextBlock(link));
            return grid;
        }

        private static T Place<T>(Grid grid, T element, int row, int column) where T : UIElement
        {
            // Placing at row 3 in an empty grid adds four Auto rows (0–3); a later, smaller index
            // adds none.
            while (grid.RowDefinitions.Count <= row)
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            while (grid.ColumnDefinitions.Count <= column)
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            Grid.SetRow(element, row);
            Grid.SetColumn(element, column);
            grid.Children.Add(element);
            return element;
        }

    }
}
