using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows.Media.Media3D;
using System.Windows.Input;
using System.Security.Policy;
using Wizard.Dialogs;
using Wizard.CncSystem;
using System.Xml;
using System.IO;
using Wizard.DriveType;
using Wizard.Utility;
using Wizard.Plc;
using Wizard.Resources;
using System.Windows.Forms;

namespace Wizard
{
    /// <summary>
    /// This class is used to contain all the data that is to be edited in the wizard
    /// </summary>
    public class Data
    {
        /// <summary>
        /// Both file names are relative to the current working directory. The .cnc macros, by
        /// contrast, go to a fixed absolute folder.
        /// </summary>
        const string RTCRackMountBinXML = "RackMountBin.xml";
        const string FixedCarouselSettings = "FixedCarouselSettings.xml";

        /// <summary>
        /// The list is filled once with AxisNumber 1 to NumAxes, in that order. Code indexes
        /// Axes[j] and HomeLimitTable rows by AxisNumber - 1 and relies on this order.
        /// </summary>
        public List<Axis> Axes { get; private set; } = new List<Axis>();

        /// <summary>
        /// There is one entry per bin. Load and save address the bins by position, so the count
        /// stays at Constants.RackMountBins.
        /// </summary>
        public List<RackMountBin> RackMountBins { get; private set; } = new List<RackMountBin> { };

        public FixedCarousel FixedCarousel { get; private set; } = new FixedCarousel();

        /// <summary>
        /// Because this property is named System, it hides the System namespace inside Data. That
        /// is why code in this class writes global::System.
        /// </summary>
        public Wizard.CncSystem.Manager System { get; private set; } = new Wizard.CncSystem.Manager ();
        
        /// <summary>
        /// Constructor for creating a new instance of a data object given a PLC table and PLC data object.
        /// </summary>
        /// 
        public Data(Plc.Manager plc)
        {
            Plc = plc;

            // Each row is one axis at index AxisNumber - 1. As SaveAxisData reads them, columns 0
            // and 1 hold the positive and negative limit inputs, and columns 2 and 3 hold the
            // positive and negative home inputs. A cell value of 0 means no input.
            HomeLimitTable = new int[Constants.NumAxes, 4];
            
            // Axes must exist before the page objects and the home/limit table refer to Axis1 to
            // Axis6.
            InitializeAxes();

            InitializeRackMountBin();
            // The page objects must exist before LoadFromCncSoftware iterates DataCollection.
            // DB25Signal must also exist before LoadDriveData is used.
            InitializePageDataCollection();
            ClearHomeLimitTable();
            if (!MainWindow.mainWindow.IsServo)
            {
                UpdatePlcInputInversion(Plc.Configuration.Inputs);
            }

            // Loading runs last because it depends on the axes, the bins and every page object
            // created above.
            LoadFromCncSoftware();
        }

        #region Axis Labels

        /// <summary>
        /// Helper property to reference axis 1's instance in data in a more concise way.
        /// </summary>
        public Axis Axis1
        {
            get
            {
                // This returns null when Constants.NumAxes is below the requested axis number,
                // because InitializeAxes creates only numbers 1 to NumAxes.
                return Axes.Find(x => x.AxisNumber == 1);
            }
        }

        /// <summary>
        /// Helper property to reference axis 2's instance in data in a more concise way.
        /// </summary>
        public Axis Axis2
        {
            get
            {
                return Axes.Find(x => x.AxisNumber == 2);
            }
        }

        /// <summary>
        /// Helper property to reference axis 3's instance in data in a more concise way.
        /// </summary>
        public Axis Axis3
        {
            get
            {
                return Axes.Find(x => x.AxisNumber == 3);
            }
        }

        /// <summary>
        /// Helper property to reference axis 4's instance in data in a more concise way.
        /// </summary>
        public Axis Axis4
        {
            get
            {
                return Axes.Find(x => x.AxisNumber == 4);
            }
        }

        /// <summary>
        /// Helper property to reference axis 5's instance in data in a more concise way.
        /// </summary>
        public Axis Axis5
        {
            get
            {
                return Axes.Find(x => x.AxisNumber == 5);
            }
        }

        /// <summary>
        /// Helper property to reference axis 6's instance in data in a more concise way.
        /// </summary>
        public Axis Axis6
        {
            get
            {
                return Axes.Find(x => x.AxisNumber == 6);
            }
        }

        #endregion

        #region Page Data
        
        /// <summary>
        /// Data object instance for Aux Keys page
        /// </summary>
        public AuxKeysData AuxKeys { get; set; }

        /// <summary>
        /// Data object instance for Spindle Setup page
        /// </summary>
        public SpindleSetupData SpindleSetup { get; set; }
        /// <summary>
        /// Data object instance for Second Spindle Setup page
        /// </summary>
        public SecondSpindleSetupData SecondSpindleSetup { get; set; }
        
        /// <summary>
        /// Data object instance for PWM Setup Page
        /// </summary>
        public PWMSetupData PWMSetup { get; set; }

        /// <summary>
        /// Data object instance for Axis Homing page
        /// </summary>
        public AxisHomingData AxisHoming { get; set; }

        /// <summary>
        /// Data object instance for Axis Configuration page
        /// </summary>
        public AxisConfigData AxisConfig { get; set; }

        /// <summary>
        /// The Speed property of this page is kept in RackMountBin.xml by LoadRackMountBinData and
        /// SaveRackMountBinData, not in a parameter.
        /// </summary>
        public ATCSetupData ATCSetup { get; set; }

        /// <summary>
        /// Data object instance for DB25 Signal page
        /// </summary>
        public DB25SignalData DB25Signal { get; set; }

        /// <summary>
        /// Data object instance for CNC Control Preferences page
        /// </summary>
        public CncControlPreferencesData CncControlPreferences { get; set; }

        /// <summary>
        /// Data object instance for VCP Configuration page
        /// </summary>
        public VCPConfigData VCPConfig { get; set; }

        /// <summary>
        /// Data object instance for Lube Pump page
        /// </summary>
        public LubePumpData LubePump { get; set; }

        /// <summary>
        /// Collection that contains all the pages
        /// </summary>
        public List<IPageData> DataCollection { get; set; }

        /// <summary>
        /// Data object instance for Drive Type page.
        /// </summary>
        public DriveTypeData DriveType { get; set; }

        /// <summary>
        /// Data object instance for Input Definitions page.
        /// </summary>
        public InputDefinitionsData InputDefinitions { get; set; }

        /// <summary>
        /// Data object instance for Input Devices page.
        /// </summary>
        public InputDevicesData InputDevices { get; set; }

        /// <summary>
        /// Data object instance for Output Definitions page.
        /// </summary>
        public OutputDefinitionsData OutputDefinitions { get; set; }

        /// <summary>
        /// Data object instance for Dual Axis Pairing page
        /// </summary>
        public PairedAxesData PairedAxes { get; set; }

        /// <summary>
        /// Reference for PLC Manager object
        /// </summary>
        public Plc.Manager Plc { get; }

        /// <summary>
        /// Data object instance for Probing page
        /// </summary>
        public ProbingData Probing { get; set; }

        /// <summary>
        /// Data object instance for Tool Touch-Off page
        /// </summary>
        public ToolTouchOffData ToolTouchOff { get; set; }

        /// <summary>
        /// Data object instance for Torch Touch-Off page
        /// </summary>
        public TorchTouchOffData TorchTouchOff { get; set; }

        /// <summary>
        /// Data object instance for Torch Preferences page
        /// </summary>
        public TorchPreferencesData TorchPreferences { get; set; }

        /// <summary>
        /// Enumeration to determine if units for a system is Imperial or Metric
        /// </summary>
        public Unit Units { get; private set; }

        ///<summary>
        /// Data Object instance for Wireless MPG Configuration
        /// </summary>
        public WirelessMpgData WirelessMpg { get; set; }

        ///<summary>
        /// Data Object instance for Hardwired MPG Configuration
        /// </summary>
        public HardwiredMPGData HardwiredMPG { get; set; }

        ///<summary>
        /// Data Object instance for Machine scale channels
        /// </summary>
        public ScaleInputData ScaleInput { get; set; }

        ///<summary>
        /// Data Object instance for Scribe page
        /// </summary>
        public ScribeData Scribe { get; set; }


        #endregion

        #region Home Limit Table

        /// <summary>
        /// Used to determine the bank and bit for a given Home or Limit input
        /// </summary>
        public int[,] HomeLimitTable;


        #endregion

        #region Public Functions

        /// <summary>
        /// Method to calculate axis number based on its label
        /// </summary>
        /// <param name="labelChar">Axis label character</param>
        /// <returns>Axis number</returns>
        public int FindAxisFromLabel(char labelChar)
        {
            // A digit returns its own value, for example '3' gives 3. 'N' gives 0 and 'O' gives 99
            // before any axis label is checked. Other letters are matched case-insensitively
            // against axis labels. An unmatched letter or any other character gives 0.
            if (char.IsNumber(labelChar))
            {
                // global::System is needed because the System property of this class hides the
                // System namespace.
                return global::System.Convert.ToInt32(global::System.Convert.ToString(labelChar));
            }
            else if (char.IsLetter(labelChar))
            {
                labelChar = char.ToUpper(labelChar);

                if (labelChar == 'N')
                {
                    return 0;
                }
                else if (labelChar == 'O')
                {
                    return 99;
                }

                foreach (var axis in Axes)
                {
                    if (axis.Label == labelChar)
                    {
                        return axis.AxisNumber;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns the homejog input number for the specified axis
        /// </summary>
        /// <param name="axis">Axis index. (0 for Axis 1, 1 for Axis 2, 2 for Axis 3, etc.)</param>
        /// <returns>The axis's homejog input number</returns>
        public int GetHomeInput(int axis)
        {
            // The table is rebuilt on every call. axis must be in the range 0 to NumAxes - 1.
            UpdateHomeLimitTable();

            // The positive-direction home input takes precedence. If neither home column is set,
            // the result is 0.
            if (HomeLimitTable[axis, 2] != 0)
            {
                return HomeLimitTable[axis, 2];
            }
            else
            {
                return HomeLimitTable[axis, 3];
            }
        }

        /// <summary>
        /// Method to load a drive type's data for remotely loaded drives
        /// </summary>
        /// <param name="drive">Drive to be loaded</param>
        public void LoadDriveData(Drive drive)
        {
            // Every axis, the PLC configuration and DB25Signal take the drive's values.
            foreach (var axis in Axes)
            {
                axis.LoadDriveData(drive);
            }

            Plc.Configuration.LoadDriveData(drive);

            // These two settings are static on Axis, so one value applies to all axes.
            Axis.DriveFaultDelay = drive.DriveFaultDelay;
            Axis.StepFrequency = drive.StepRate;

            //Also set stuff for DB25 signals
            DB25Signal.HeaderSelection = drive.HeaderType;
        }

        /// <summary>
        /// Load data from the CNC Software
        /// </summary>
        public void LoadFromCncSoftware()
        {
            LoadSystemUnits();
            LoadAxisData();

            // On machines other than mill and router, the rack-mount bins, Speed and FixedCarousel
            // keep their existing values.
            if (MainWindow.mainWindow.IsMill || MainWindow.mainWindow.IsRouter)
            {
                LoadRackMountBinData();
                LoadFixedCarouselSettings();
            }

            // Pages load in DataCollection order, after units and axes.
            foreach (var dataPage in DataCollection)
            {
                dataPage.Load();
            }
        }

        /// <summary>
        /// Save data to the CNC Software
        /// </summary>
        /// <param name="plcTable">A standard PLC table. Example: StandardPLCTable.PlcTableRouter.xml</param>
        public void SaveToCncSoftware(Plc.Configuration.Manager plcTable)
        {
            MainWindow.skin.BurstMode = true;

            int progressPercentage = 1;
            foreach (var dataPage in DataCollection)
            {
                dataPage.Save();
                // With 24 pages, page k reports k * 60 / 24 using integer division: the first page
                // reports 2 and the last reports 60.
                int currentlyCompleted = ((progressPercentage * 60) / DataCollection.Count);
                MainWindow.mainWindow.SavingBackgroundWorker.ReportProgress(currentlyCompleted);
                progressPercentage++;
            }

            // SaveAxisData runs after the pages. Its home/limit table uses HomingDirection and
            // PairedAxes.SlaveInput as the pages have left them.
            SaveAxisData();

            MainWindow.mainWindow.SavingBackgroundWorker.ReportProgress(70);

            if (MainWindow.mainWindow.IsMill || MainWindow.mainWindow.IsRouter)
            {
                SaveRackMountBinData();
                SaveFixedCarouselData();
            }

            MainWindow.mainWindow.SavingBackgroundWorker.ReportProgress(80);

            // This reads HomeLimitTable as last filled. SaveAxisData refreshes it only on
            // non-servo machines.
            SetupLimitOverride();

            MainWindow.mainWindow.SavingBackgroundWorker.ReportProgress(85);

            if (MainWindow.plc.Definitions != null)
            {
                if (!MainWindow.mainWindow.IsHickory)
                {
                    bool probeTrippedSelected = MainWindow.plc.Definitions.IsSelected("ProbeTripped");
                    bool toolTouchOffSelected = MainWindow.plc.Definitions.IsSelected("ToolTouchOffTriggered");
                    // For example, a ProbeToolMemBit of 5 writes 70005. If either input is
                    // unselected, 0 is written.
                    int ttdsInputNumberDialog404 = probeTrippedSelected && toolTouchOffSelected ? 70000 + MainWindow.plc.Configuration.ProbeToolMemBit : 0;
                    MainWindow.skin.parameter.SetMachineParameter(404, ttdsInputNumberDialog404);
                }

                if (MainWindow.plc.Definitions.IsSelected("EStopOk"))
                {
                    int estopMachineInput = MainWindow.plc.Definitions.FindIONumber("EStopOk");
                    // The input number is stored negated; for example, input 12 is written as -12.
                    GeneralUtils.SetParameterValue(CNC12Parameters.ESTOP_INPUT_PARM, estopMachineInput * -1);
                }

                // A custom PLC keeps whatever inversions are already in the parameters.
                if (!MainWindow.wizardSettings.CustomPLC)
                {
                    SetPlcInputInversion(plcTable);
                }
            }

            MainWindow.mainWindow.SavingBackgroundWorker.ReportProgress(90);

            MainWindow.skin.BurstMode = false;
        }

        /// <summary>
        /// Updates the PLC Home/Limit table
        /// </summary>
        public void UpdateHomeLimitTable()
        {
            // The table is rebuilt from scratch each time, so a definition that has been
            // unselected leaves no stale input behind.
            ClearHomeLimitTable();
            var boundaries = Plc.Definitions.Selected.Where(definition => definition.Function is Plc.Function.Boundary).ToList();
            // The boundaries are sorted by axis and then reversed, so they are processed from the
            // highest axis number down. List.Sort is not stable, so definitions that share an axis
            // have no fixed order among themselves. A later entry that writes the same cell
            // replaces an earlier one.
            boundaries.Sort((x, y) => (x.Function as Plc.Function.Boundary).Axis.CompareTo((y.Function as Plc.Function.Boundary).Axis));
            boundaries.Reverse();

            for (int i = 0; i < boundaries.Count; i++)
            {
                var boundary = boundaries[i].Function as Plc.Function.Boundary;

                int direction = (int)(boundary.Direction);
                // Boundary.Axis is 1-based. A value of 0 gives -1, which the range checks below
                // skip.
                var axis = boundary.Axis - 1;

                // These are exact type comparisons, so a subclass of Home, HomeLimit or Limit
                // would match none of the three flags.
                bool isHome = boundary.GetType() == typeof(Plc.Function.Home);
                bool isHomeLimit = boundary.GetType() == typeof(Plc.Function.HomeLimit);
                bool isLimit = boundary.GetType() == typeof(Plc.Function.Limit);

                // For home inputs, the definition's own direction is replaced by the axis's
                // HomingDirection. The home cell is then direction + 2; for example, homing
                // direction 1 writes column 3.
                if (isHome || isHomeLimit)
                {
                    switch (axis)
                    {
                        case 0:
                            direction = (int)Axis1.HomingDirection;
                            break;
                        case 1:
                            direction = (int)Axis2.HomingDirection;
                            break;
                        case 2:
                            direction = (int)Axis3.HomingDirection;
                            break;
                        case 3:
                            direction = (int)Axis4.HomingDirection;
                            break;
                        case 4:
                            direction = (int)Axis5.HomingDirection;
                            break;
                        case 5:
                            direction = (int)Axis6.HomingDirection;
                            break;
                    }
                    // Prevents a very unlikely crash on the first install while switching from legacy structure to new structure
                    if (axis >= 0 && axis < Axes.Count)
                    {
                        HomeLimitTable[axis, direction + 2] = boundaries[i].IONumber;
                    }
                }
                // For a HomeLimit, direction has already been replaced by the homing direction, so
                // its limit cell is on the homing side.
                if (isLimit || isHomeLimit)
                {
                    // Prevents a very unlikely crash on the first install while switching from legacy structure to new structure
                    if (axis >= 0 && axis < Axes.Count)
                    {
                        HomeLimitTable[axis, direction] = boundaries[i].IONumber;
                    }
                }

                // These names write across several rows. Their effect therefore depends on when
                // they are reached in the descending-axis order.
                if (boundary.Name == "HomeAll")
                {
                    UpdateForHomeAll(boundaries, i);
                }
                if (boundary.Name == "LimitAll")
                {
                    UpdateForLimitAll(boundaries, i);
                }

                if (boundary.Name == "SlavedHomeInput")
                {
                    // The slaved home input goes into axis 4's home cell in its homing direction.
                    // SlaveInput is a double and is truncated here. This needs at least four axes.
                    int axis4WithHomeDirection = 3;
                    HomeLimitTable[axis4WithHomeDirection, (int)Axis4.HomingDirection + 2] = (int)PairedAxes.SlaveInput;
                }
            }
        }

        /// <summary>
        /// Loads the PLC Inversion to the Data class
        /// </summary>
        /// <param name="inputs">All of the inputs from the PLC file</param>
        public void UpdatePlcInputInversion(IEnumerable<Wizard.Plc.Definition> inputs)
        {

            foreach (var input in inputs)
            {
                // Each inversion parameter holds 16 inputs, starting at
                // INPUT_INVERSION_START_PARM. For example, IONumber 1 is bit 0 of the first
                // parameter, 17 is bit 0 of the second, and 35 is bit 2 of the third. This assumes
                // IONumber starts at 1.
                int offsetFor16Inputs = ((input.IONumber - 1) / 16);
                CNC12Parameters parameterInversionValue = CNC12Parameters.INPUT_INVERSION_START_PARM + offsetFor16Inputs;

                int shiftAmount = (input.IONumber - 1) % 16;

                var rawInputInversionBitMapped = global::System.Convert.ToInt32(GeneralUtils.GetParameterValue(parameterInversionValue));

                bool normallyClosed = GeneralUtils.IsBitSet(rawInputInversionBitMapped, shiftAmount);

                input.State = normallyClosed ? InputType.normallyClosed : InputType.normallyOpen;
            }
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Clears the PLC Inversion for all inputs to its default position values
        /// </summary>
        static void ClearInputInversions()
        {
            // These five parameters cover inputs 1 to 80 under the 16-per-parameter layout used by
            // UpdatePlcInputInversion.
            GeneralUtils.SetParameterValue(CNC12Parameters.INPUT_INVERSION_START_PARM, 0);
            GeneralUtils.SetParameterValue(CNC12Parameters.INPUT_INVERSION_START_PARM + 1, 0);
            GeneralUtils.SetParameterValue(CNC12Parameters.INPUT_INVERSION_START_PARM + 2, 0);
            GeneralUtils.SetParameterValue(CNC12Parameters.INPUT_INVERSION_START_PARM + 3, 0);
            GeneralUtils.SetParameterValue(CNC12Parameters.INPUT_INVERSION_START_PARM + 4, 0);
        }

        /// <summary>
        /// Clears the PLC Home/Limit table
        /// </summary>
        void ClearHomeLimitTable()
        {
            for (int i = 0; i < Constants.NumAxes; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    HomeLimitTable[i, j] = 0;
                }
            }
        }

        /// <summary>
        /// Initialize the Axes and add them to the Axes Collection
        /// </summary>
        void InitializeAxes()
        {
            for (int i = 0; i < Constants.NumAxes; i++)
            {
                Axis axis = new Axis
                {
                    AxisNumber = i + 1
                };

                Axes.Add(axis);
            }
        }
        
        void InitializeRackMountBin()
        {
            for (int i = 0; i < Constants.RackMountBins; i++)
            {
                RackMountBin rackMountBin = new RackMountBin
                {
                    BinNumber = i + 1
                };
                RackMountBins.Add(rackMountBin);
            }
        }
        

        /// <summary>
        /// Initializes the collection of page data objects
        /// </summary>
        void InitializePageDataCollection()
        {
            CncControlPreferences = new CncControlPreferencesData();
            VCPConfig = new VCPConfigData();
            InputDevices = new InputDevicesData();
            AxisHoming = new AxisHomingData();
            ATCSetup = new ATCSetupData(this);
            PairedAxes = new PairedAxesData();
            Probing = new ProbingData();
            ToolTouchOff = new ToolTouchOffData();
            TorchTouchOff = new TorchTouchOffData();
            TorchPreferences = new TorchPreferencesData();
            WirelessMpg = new WirelessMpgData();
            
            InputDefinitions = new InputDefinitionsData(Plc);
            OutputDefinitions = new OutputDefinitionsData(Plc);
            // DriveTypeData loads in its constructor and reads data.Plc, so Plc must already be
            // set at this point.
            DriveType = new DriveTypeData(this);

            AxisConfig = new AxisConfigData();
            DB25Signal = new DB25SignalData();
            AuxKeys = new AuxKeysData();
            WirelessMpg = new WirelessMpgData();
            SpindleSetup = new SpindleSetupData();
            PWMSetup = new PWMSetupData();
            LubePump = new LubePumpData();
            HardwiredMPG = new HardwiredMPGData();
            SecondSpindleSetup = new SecondSpindleSetupData();
            ScaleInput = new ScaleInputData();
            Scribe = new ScribeData();

            // This order is both the load order and the save order, and several Save methods
            // depend on it. HardwiredMPG saves after WirelessMpg and SpindleSetup: it reads their
            // UsbMpgType and IsSpindleEncoderEnabled, and its writes to the MPG 1 parameters
            // replace theirs. TorchTouchOff saves after ToolTouchOff, so on plasma machines its
            // input type and detector height are the ones kept. InputDefinitions saves after
            // Probing and ToolTouchOff and combines their inhibit flags into one parameter.
            // PWMSetup reads SpindleSetup and SecondSpindleSetup. SaveToCncSoftware's progress
            // arithmetic also uses the count of this list.
            DataCollection = new List<IPageData>
            {
                VCPConfig,
                SpindleSetup,
                DB25Signal,
                AxisConfig,
                CncControlPreferences,
                InputDevices,
                PairedAxes,
                Probing,
                ToolTouchOff,
                TorchTouchOff,
                TorchPreferences,
                WirelessMpg,
                InputDefinitions,
                OutputDefinitions,
                DriveType,
                AxisHoming,
                AuxKeys,
                LubePump,
                PWMSetup,
                HardwiredMPG,
                SecondSpindleSetup,
                ATCSetup,
                ScaleInput,
                Scribe,
            };
        }

        /// <summary>
        /// Load the axis data from the CNC Software
        /// </summary>
        void LoadAxisData()
        {
            CncSkinning.Skinning.Axes axisEnumValue = CncSkinning.Skinning.Axes.X;
            CNC12Parameters axisPropertiesParam = CNC12Parameters.ESTOP_INPUT_PARM;

            foreach (var axis in Axes)
            {
                switch (axis.AxisNumber)
                {
                    case 1:
                        axisEnumValue = CncSkinning.Skinning.Axes.X;
                        axisPropertiesParam = CNC12Parameters.AXIS_PROPERTY_BASE_PARM;
                        break;
                    case 2:
                        axisEnumValue = CncSkinning.Skinning.Axes.Y;
                        axisPropertiesParam = CNC12Parameters.AXIS_PROPERTY_AXIS_2;
                        break;
                    case 3:
                        axisEnumValue = CncSkinning.Skinning.Axes.Z;
                        axisPropertiesParam = CNC12Parameters.AXIS_PROPERTY_AXIS_3;
                        break;
                    case 4:
                        axisEnumValue = CncSkinning.Skinning.Axes.A;
                        axisPropertiesParam = CNC12Parameters.AXIS_PROPERTY_AXIS_4;
                        break;
                    case 5:
                        axisEnumValue = CncSkinning.Skinning.Axes.B;
                        // Axis 5 uses AXIS_PROPERTY_BASE_PARM2, not a parameter named for axis 5.
                        // Axes 1 to 6 map to X, Y, Z, A, B and C.
                        axisPropertiesParam = CNC12Parameters.AXIS_PROPERTY_BASE_PARM2;
                        break;
                    case 6:
                        axisEnumValue = CncSkinning.Skinning.Axes.C;
                        axisPropertiesParam = CNC12Parameters.AXIS_PROPERTY_AXIS_6;
                        break;
                }

                axis.Load(axisEnumValue, axisPropertiesParam);
            }


            // These static values are shared by all axes and are loaded once, after the per-axis
            // loads.
            Axis.LoadAxisInversion();
            Axis.LoadStepFrequency();
            Axis.LoadDriveFaultDelay();
        }

        void LoadRackMountBinData()
        {
            XmlDocument BinPositionContent = new XmlDocument();
            XmlElement xmlBinPositionRoot;
            XmlNodeList xmlBinList;
            try
            {
                BinPositionContent.Load(RTCRackMountBinXML);
            }
            catch
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml("<Table></Table>");
                using (XmlTextWriter writer = new XmlTextWriter(RTCRackMountBinXML, null))
                {
                    writer.Formatting = global::System.Xml.Formatting.Indented;
                    doc.Save(writer);
                }
            }

            // If the file was missing or unreadable, BinPositionContent is still empty and this is
            // null. The catches below then apply the defaults: Speed 50, and every bin numbered i
            // + 1 at zero positions with clearing axis 1.
            xmlBinPositionRoot = BinPositionContent.DocumentElement;
            try
            {
                ATCSetup.Speed = Convert.ToDouble(xmlBinPositionRoot.SelectSingleNode("Speed").InnerText);
            }
            catch
            {
                ATCSetup.Speed = 50;
            }
            try
            {
                xmlBinList = xmlBinPositionRoot.SelectNodes("Bin");
            }
            catch
            {
                xmlBinList = null;
            }

            // A bin that has any missing or unparsable field, or no matching <Bin> element, is
            // reset entirely to its defaults. Values read before the failing field are discarded.
            for (int i = 0; i < Constants.RackMountBins; i++)
            {
                try
                {
                    RackMountBins[i].BinNumber = Convert.ToInt32(xmlBinList[i].SelectSingleNode("BinNumber").InnerText);
                    RackMountBins[i].XPosition = Convert.ToDouble(xmlBinList[i].SelectSingleNode("XPosition").InnerText);
                    RackMountBins[i].YPosition = Convert.ToDouble(xmlBinList[i].SelectSingleNode("YPosition").InnerText);
                    RackMountBins[i].DistancetoClear = Convert.ToDouble(xmlBinList[i].SelectSingleNode("DistancetoClear").InnerText);
                    RackMountBins[i].ClearingAxis = Convert.ToInt32(xmlBinList[i].SelectSingleNode("ClearingAxis").InnerText);
                    RackMountBins[i].ZHeight = Convert.ToDouble(xmlBinList[i].SelectSingleNode("ZHeight").InnerText);
                }
                catch
                {
                    RackMountBins[i].BinNumber = i + 1;
                    RackMountBins[i].XPosition = 0;
                    RackMountBins[i].YPosition = 0;
                    RackMountBins[i].DistancetoClear = 0;
                    RackMountBins[i].ClearingAxis = 1;
                    RackMountBins[i].ZHeight = 0;

                }

            }

        }

        void LoadFixedCarouselSettings()
        {
            XmlDocument FixedCarouselContent = new XmlDocument();
            XmlElement xmlFixedCarouselRoot;
            try
            {
                FixedCarouselContent.Load(FixedCarouselSettings);
            }
            catch
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml("<Table></Table>");
                using (XmlTextWriter writer = new XmlTextWriter(FixedCarouselSettings, null))
                {
                    writer.Formatting = global::System.Xml.Formatting.Indented;
                    doc.Save(writer);
                }
            }

            xmlFixedCarouselRoot = FixedCarouselContent.DocumentElement;
            try
            {
                //IsFixedCarousel
                XmlNode IsFixedCarousel = xmlFixedCarouselRoot.SelectSingleNode("FixedCarousel");
                // bool.Parse accepts the "True" and "False" text that SaveFixedCarouselData
                // writes. Each field falls back to its own default independently.
                FixedCarousel.IsFixedCarousel = bool.Parse(IsFixedCarousel.InnerText);
            }
            catch
            {
                FixedCarousel.IsFixedCarousel = true;
            }
            try
            {
                XmlNode distanceToClear = xmlFixedCarouselRoot.SelectSingleNode("DistanceToClear");
                FixedCarousel.DistanceToClear = double.Parse(distanceToClear.InnerText);
            }
            catch
            {
                FixedCarousel.DistanceToClear = 0;
            }
            try
            {
                XmlNode clearingAxis = xmlFixedCarouselRoot.SelectSingleNode("ClearingAxis");
                FixedCarousel.ClearingAxis = int.Parse(clearingAxis.InnerText);
            }
            catch
            {
                FixedCarousel.ClearingAxis = 1;
            }
        }
        
        
        
        /// <summary>
        /// Loads Imperial or Metric unit from the CNC Software
        /// </summary>
        void LoadSystemUnits()
        {
            MainWindow.skin.state.GetUnitsOfMeasureDefault(out CncSkinning.Skinning.State.UnitsOfMeasure currentUnits);

            // A unit value other than imperial or metric leaves Units as it was.
            switch (currentUnits)
            {
                case CncSkinning.Skinning.State.UnitsOfMeasure.units_of_measure_imperial:
                    Units = Unit.Imperial;
                    break;
                case CncSkinning.Skinning.State.UnitsOfMeasure.units_of_measure_metric:
                    Units = Unit.Metric;
                    break;
            }          

        }

        /// <summary>
        /// Save the axis data to the CNC Software
        /// </summary>
        void SaveAxisData()
        {
            if (!MainWindow.mainWindow.IsServo)
            {
                UpdateHomeLimitTable();
            }
            CncSkinning.Skinning.Axes axisEnumValue = CncSkinning.Skinning.Axes.X;
            CNC12Parameters axisPropertiesParam = CNC12Parameters.ESTOP_INPUT_PARM;

            // The shared axis settings are written before the per-axis saves.
            Axis.SaveAxisInversion();
            Axis.SaveStepFrequency();
            Axis.SaveDriveFaultDelay();

            foreach (var axis in Axes)
            {
                switch (axis.AxisNumber)
                {
                    case 1:
                        axisEnumValue = CncSkinning.Skinning.Axes.X;
                        axisPropertiesParam = CNC12Parameters.AXIS_PROPERTY_BASE_PARM;
                        break;
                    case 2:
                        axisEnumValue = CncSkinning.Skinning.Axes.Y;
                        axisPropertiesParam = CNC12Parameters.AXIS_PROPERTY_AXIS_2;
                        break;
                    case 3:
                        axisEnumValue = CncSkinning.Skinning.Axes.Z;
                        axisPropertiesParam = CNC12Parameters.AXIS_PROPERTY_AXIS_3;
                        break;
                    case 4:
                        axisEnumValue = CncSkinning.Skinning.Axes.A;
                        axisPropertiesParam = CNC12Parameters.AXIS_PROPERTY_AXIS_4;
                        break;
                    case 5:
                        axisEnumValue = CncSkinning.Skinning.Axes.B;
                        axisPropertiesParam = CNC12Parameters.AXIS_PROPERTY_BASE_PARM2;
                        break;
                    case 6:
                        axisEnumValue = CncSkinning.Skinning.Axes.C;
                        axisPropertiesParam = CNC12Parameters.AXIS_PROPERTY_AXIS_6;
                        break;
                }

                int AxisLimitDirPos = (HomeLimitTable[axis.AxisNumber - 1, 0] == 0) ? 0 : HomeLimitTable[axis.AxisNumber - 1, 0];
                int AxisLimitDirNeg = (HomeLimitTable[axis.AxisNumber - 1, 1] == 0) ? 0 : HomeLimitTable[axis.AxisNumber - 1, 1];
                int AxisHomeDirPos = (HomeLimitTable[axis.AxisNumber - 1, 2] == 0) ? 0 : HomeLimitTable[axis.AxisNumber - 1, 2];
                int AxisHomeDirNeg = (HomeLimitTable[axis.AxisNumber - 1, 3] == 0) ? 0 : HomeLimitTable[axis.AxisNumber - 1, 3];

                // Columns 0, 1, 2 and 3 are written as the positive limit, negative limit,
                // positive home and negative home.
                MainWindow.skin.axis.SetLimit(axisEnumValue, CncSkinning.Skinning.Axis.Direction.pos, AxisLimitDirPos);
                MainWindow.skin.axis.SetLimit(axisEnumValue, CncSkinning.Skinning.Axis.Direction.neg, AxisLimitDirNeg);
                MainWindow.skin.axis.SetHomeLimit(axisEnumValue, CncSkinning.Skinning.Axis.Direction.pos, AxisHomeDirPos);
                MainWindow.skin.axis.SetHomeLimit(axisEnumValue, CncSkinning.Skinning.Axis.Direction.neg, AxisHomeDirNeg);

                axis.Save(axisEnumValue, axisPropertiesParam);
            }
        }
        void SaveRackMountBinData()
        {
            XmlDocument tabledoc = new XmlDocument();
            StringBuilder xmlStringBuilder = new StringBuilder();
            // Numbers use current-culture ToString here. Load reads them back with the current
            // culture, so the XML file matches only when read on a machine with the same culture.
            xmlStringBuilder.Append("<Speed>" + ATCSetup.Speed.ToString() + "</Speed>");
            for (int i = 0; i < Constants.RackMountBins; i++)
            {
                xmlStringBuilder.Append("<Bin>");
                xmlStringBuilder.Append("<BinNumber>" + RackMountBins[i].BinNumber.ToString() + "</BinNumber>");
                xmlStringBuilder.Append("<XPosition>" + RackMountBins[i].XPosition.ToString() + "</XPosition>");
                xmlStringBuilder.Append("<YPosition>" + RackMountBins[i].YPosition.ToString() + "</YPosition>");
                xmlStringBuilder.Append("<DistancetoClear>" + RackMountBins[i].DistancetoClear.ToString() + "</DistancetoClear>");
                xmlStringBuilder.Append("<ClearingAxis>" + RackMountBins[i].ClearingAxis.ToString() + "</ClearingAxis>");
                xmlStringBuilder.Append("<ZHeight>" + RackMountBins[i].ZHeight.ToString() + "</ZHeight>");
                xmlStringBuilder.Append("</Bin>");
            }

            tabledoc.LoadXml("<Table>" + xmlStringBuilder + "</Table>");
            using (XmlTextWriter outFile = new XmlTextWriter(RTCRackMountBinXML, null))
            {
                outFile.Formatting = global::System.Xml.Formatting.Indented;
                tabledoc.Save(outFile);
            }
            
            string FilePath = "c:\\cncm\\system\\rackmountbins\\";
            if (!Directory.Exists(FilePath))
            {
                Directory.CreateDirectory(FilePath);
            }
            for (int i = 0; i < Constants.RackMountBins; i++)
            {
                // There is one file per bin, named by BinNumber. Two bins with the same number
                // write the same file, and the later one wins.
                FilePath = FilePath + "tool" + global::System.Convert.ToString(RackMountBins[i].BinNumber) + "position.cnc";
                if (File.Exists(FilePath))
                {
                    File.Delete(FilePath);
                }
                using (FileStream fs = File.Create(FilePath))
                {
                    string title = "";
                    // The clearing axis decides where DistancetoClear is added: 1 adds it to X, 2
                    // adds it to Y, and any other value adds it to Z. In the Z case, block 500
                    // adds no clearance. For example, X 10 with DistancetoClear 2.5 on axis 1
                    // gives G53 X12.5 in block 500.
                    if (RackMountBins[i].ClearingAxis == 1)
                    {
                        // FormattableString.Invariant always writes '.' as the decimal point in
                        // the macro, whatever the culture. The #A value 1 to 8 picks one block,
                        // and every block ends at N1000.
                        title = FormattableString.Invariant($@"IF #A == 1 THEN GOTO 100 ;X Position of Tool
IF #A == 2 THEN GOTO 200 ;Y Position of Tool
IF #A == 3 THEN GOTO 300 ;XY Position of Tool
IF #A == 4 THEN GOTO 400 ;Z Position of Tool
IF #A == 5 THEN GOTO 500 ;Finger Clearance Position
IF #A == 6 THEN GOTO 600 ;Engage Fingers
IF #A == 7 THEN GOTO 700 ;Disengage Fingers
IF #A == 8 THEN GOTO 800 ;Z Position of Tool with L

N100 ;X Position of Tool
G53 X{RackMountBins[i].XPosition}
GOTO 1000

N200 ;Y Position of Tool
G53 Y{RackMountBins[i].YPosition}
GOTO 1000

N300 ;XY Position of Tool
G53 X{RackMountBins[i].XPosition}Y{RackMountBins[i].YPosition}
GOTO 1000

N400 ;Z Height 
G53 Z{RackMountBins[i].ZHeight}
GOTO 1000

N500 ;XY Position with Clearance Added
G53 X{RackMountBins[i].XPosition + RackMountBins[i].DistancetoClear}Y{RackMountBins[i].YPosition}
GOTO 1000

N600 ;Position of Tool (Based on Clearance Axis)
G53 X{RackMountBins[i].XPosition} L{ATCSetup.Speed}
GOTO 1000

N700 ;Cleared Position of Tool (Based on Clearance Axis)
G53 X{RackMountBins[i].XPosition + RackMountBins[i].DistancetoClear} L{ATCSetup.Speed}
GOTO 1000

N800 ;Z Height with L (For Hole Type Rack)
G53 Z{RackMountBins[i].ZHeight} L{ATCSetup.Speed}
GOTO 1000

N1000");
                    }
                    else if (RackMountBins[i].ClearingAxis == 2)
                    {
                        title = FormattableString.Invariant($@"IF #A == 1 THEN GOTO 100 ;X Position of Tool
IF #A == 2 THEN GOTO 200 ;Y Position of Tool
IF #A == 3 THEN GOTO 300 ;XY Position of Tool
IF #A == 4 THEN GOTO 400 ;Z Position of Tool
IF #A == 5 THEN GOTO 500 ;Finger Clearance Position
IF #A == 6 THEN GOTO 600 ;Engage Fingers
IF #A == 7 THEN GOTO 700 ;Disengage Fingers
IF #A == 8 THEN GOTO 800 ;Z Position of Tool with L

N100 ;X Position of Tool
G53 X{RackMountBins[i].XPosition}
GOTO 1000

N200 ;Y Position of Tool
G53 Y{RackMountBins[i].YPosition}
GOTO 1000

N300 ;XY Position of Tool
G53 X{RackMountBins[i].XPosition}Y{RackMountBins[i].YPosition}
GOTO 1000

N400 ;Z Height 
G53 Z{RackMountBins[i].ZHeight}
GOTO 1000

N500 ;XY Position with Clearance Added
G53 X{RackMountBins[i].XPosition}Y{RackMountBins[i].YPosition + RackMountBins[i].DistancetoClear}
GOTO 1000

N600 ;Position of Tool (Based on Clearance Axis)
G53 Y{RackMountBins[i].YPosition} L{ATCSetup.Speed}
GOTO 1000

N700 ;Cleared Position of Tool (Based on Clearance Axis)
G53 Y{RackMountBins[i].YPosition + RackMountBins[i].DistancetoClear} L{ATCSetup.Speed}
GOTO 1000

N800 ;Z Height with L (For Hole Type Rack)
G53 Z{RackMountBins[i].ZHeight} L{ATCSetup.Speed}
GOTO 1000
N1000");
                    }
                    else
                    {
                        title = FormattableString.Invariant($@"IF #A == 1 THEN GOTO 100 ;X Position of Tool
IF #A == 2 THEN GOTO 200 ;Y Position of Tool
IF #A == 3 THEN GOTO 300 ;XY Position of Tool
IF #A == 4 THEN GOTO 400 ;Z Position of Tool
IF #A == 5 THEN GOTO 500 ;Finger Clearance Position
IF #A == 6 THEN GOTO 600 ;Engage Fingers
IF #A == 7 THEN GOTO 700 ;Disengage Fingers
IF #A == 8 THEN GOTO 800 ;Z Position of Tool with L

N100 ;X Position of Tool
G53 X{RackMountBins[i].XPosition}
GOTO 1000

N200 ;Y Position of Tool
G53 Y{RackMountBins[i].YPosition}
GOTO 1000

N300 ;XY Position of Tool
G53 X{RackMountBins[i].XPosition}Y{RackMountBins[i].YPosition}
GOTO 1000

N400 ;Z Height 
G53 Z{RackMountBins[i].ZHeight}
GOTO 1000

N500 ;XY Position with Clearance Added
G53 X{RackMountBins[i].XPosition}Y{RackMountBins[i].YPosition}
GOTO 1000

N600 ;Position of Tool (Based on Clearance Axis)
G53 Z{RackMountBins[i].ZHeight} L{ATCSetup.Speed}
GOTO 1000

N700 ;Cleared Position of Tool (Based on Clearance Axis)
G53 Z{RackMountBins[i].ZHeight + RackMountBins[i].DistancetoClear} L{ATCSetup.Speed}
GOTO 1000

N800 ;Z Height with L (For Hole Type Rack)
G53 Z{RackMountBins[i].ZHeight} L{ATCSetup.Speed}
GOTO 1000
N1000");
                    }
                    byte[] macroBytes = new UTF8Encoding(true).GetBytes(title);
                    fs.Write(macroBytes, 0, macroBytes.Length);
                }
                // The path is reset here because the file name was appended to the folder path
                // above.
                FilePath = "c:\\cncm\\system\\rackmountbins\\";
            }
        }

        void SaveFixedCarouselData()
        {
            XmlDocument tabledoc = new XmlDocument();
            StringBuilder xmlStringBuilder = new StringBuilder();
            xmlStringBuilder.Append("<FixedCarousel>" + this.FixedCarousel.IsFixedCarousel.ToString() + "</FixedCarousel>");
            xmlStringBuilder.Append("<DistanceToClear>" + this.FixedCarousel.DistanceToClear.ToString() + "</DistanceToClear>");
            xmlStringBuilder.Append("<ClearingAxis>" + this.FixedCarousel.ClearingAxis.ToString() + "</ClearingAxis>");
            tabledoc.LoadXml("<Table>" + xmlStringBuilder + "</Table>");
            using (XmlTextWriter outFile = new XmlTextWriter(FixedCarouselSettings, null))
            {
                outFile.Formatting = global::System.Xml.Formatting.Indented;
                tabledoc.Save(outFile);
            }
            string FilePath = "c:\\cncm\\system\\fixedcarousel\\";
            if (!Directory.Exists(FilePath))
            {
                Directory.CreateDirectory(FilePath);
            }

            FilePath = FilePath + "fixedcarouselpositions.cnc";
            if (File.Exists(FilePath))
            {
                File.Delete(FilePath);
            }
            using (FileStream fs = File.Create(FilePath))
            {
                string title = "";
                // The same clearing-axis rule as the rack-mount macros applies, using the carousel
                // X, Y and Z positions.
                if (this.FixedCarousel.ClearingAxis == 1)
                {
                    title = FormattableString.Invariant($@"IF #A == 1 THEN GOTO 100 ;X Position of Tool
IF #A == 2 THEN GOTO 200 ;Y Position of Tool
IF #A == 3 THEN GOTO 300 ;XY Position of Tool
IF #A == 4 THEN GOTO 400 ;Z Position of Tool
IF #A == 5 THEN GOTO 500 ;Finger Clearance Position
IF #A == 6 THEN GOTO 600 ;Engage Fingers
IF #A == 7 THEN GOTO 700 ;Disengage Fingers
IF #A == 8 THEN GOTO 800 ;Z Position of Tool with L

N100 ;X Position of Tool
G53 X{ATCSetup.CarouselXPOS}
GOTO 1000

N200 ;Y Position of Tool
G53 Y{ATCSetup.CarouselYPOS}
GOTO 1000

N300 ;XY Position of Tool
G53 X{ATCSetup.CarouselXPOS}Y{ATCSetup.CarouselYPOS}
GOTO 1000

N400 ;Z Height 
G53 Z{ATCSetup.CarouselZPOS}
GOTO 1000

N500 ;XY Position with Clearance Added
G53 X{ATCSetup.CarouselXPOS + FixedCarousel.DistanceToClear}Y{ATCSetup.CarouselYPOS}
GOTO 1000

N600 ;Position of Tool (Based on Clearance Axis)
G53 X{ATCSetup.CarouselXPOS} L{ATCSetup.Speed}
GOTO 1000

N700 ;Cleared Position of Tool (Based on Clearance Axis)
G53 X{ATCSetup.CarouselXPOS + FixedCarousel.DistanceToClear} L{ATCSetup.Speed}
GOTO 1000

N800 ;Z Height with L (For Hole Type Rack)
G53 Z{ATCSetup.CarouselZPOS} L{ATCSetup.Speed}
GOTO 1000
N1000");
                }
                else if (this.FixedCarousel.ClearingAxis == 2)
                {
                    title = FormattableString.Invariant($@"IF #A == 1 THEN GOTO 100 ;X Position of Tool
IF #A == 2 THEN GOTO 200 ;Y Position of Tool
IF #A == 3 THEN GOTO 300 ;XY Position of Tool
IF #A == 4 THEN GOTO 400 ;Z Position of Tool
IF #A == 5 THEN GOTO 500 ;Finger Clearance Position
IF #A == 6 THEN GOTO 600 ;Engage Fingers
IF #A == 7 THEN GOTO 700 ;Disengage Fingers
IF #A == 8 THEN GOTO 800 ;Z Position of Tool with L

N100 ;X Position of Tool
G53 X{ATCSetup.CarouselXPOS}
GOTO 1000

N200 ;Y Position of Tool
G53 Y{ATCSetup.CarouselYPOS}
GOTO 1000

N300 ;XY Position of Tool
G53 X{ATCSetup.CarouselXPOS}Y{ATCSetup.CarouselYPOS}
GOTO 1000

N400 ;Z Height 
G53 Z{ATCSetup.CarouselZPOS}
GOTO 1000

N500 ;XY Position with Clearance Added
G53 X{ATCSetup.CarouselXPOS}Y{ATCSetup.CarouselYPOS + FixedCarousel.DistanceToClear}
GOTO 1000

N600 ;Position of Tool (Based on Clearance Axis)
G53 Y{ATCSetup.CarouselYPOS} L{ATCSetup.Speed}
GOTO 1000

N700 ;Cleared Position of Tool (Based on Clearance Axis)
G53 Y{ATCSetup.CarouselYPOS + FixedCarousel.DistanceToClear} L{ATCSetup.Speed}
GOTO 1000

N800 ;Z Height with L (For Hole Type Rack)
G53 Z{ATCSetup.CarouselZPOS} L{ATCSetup.Speed}
GOTO 1000
N1000");
                }
                else
                {
                    title = FormattableString.Invariant($@"IF #A == 1 THEN GOTO 100 ;X Position of Tool
IF #A == 2 THEN GOTO 200 ;Y Position of Tool
IF #A == 3 THEN GOTO 300 ;XY Position of Tool
IF #A == 4 THEN GOTO 400 ;Z Position of Tool
IF #A == 5 THEN GOTO 500 ;Finger Clearance Position
IF #A == 6 THEN GOTO 600 ;Engage Fingers
IF #A == 7 THEN GOTO 700 ;Disengage Fingers
IF #A == 8 THEN GOTO 800 ;Z Position of Tool with L

N100 ;X Position of Tool
G53 X{ATCSetup.CarouselXPOS}
GOTO 1000

N200 ;Y Position of Tool
G53 Y{ATCSetup.CarouselYPOS}
GOTO 1000

N300 ;XY Position of Tool
G53 X{ATCSetup.CarouselXPOS}Y{ATCSetup.CarouselYPOS}
GOTO 1000

N400 ;Z Height 
G53 Z{ATCSetup.CarouselZPOS}
GOTO 1000

N500 ;XY Position with Clearance Added
G53 X{ATCSetup.CarouselXPOS}Y{ATCSetup.CarouselYPOS}
GOTO 1000

N600 ;Position of Tool (Based on Clearance Axis)
G53 Z{ATCSetup.CarouselZPOS} L{ATCSetup.Speed}
GOTO 1000

N700 ;Cleared Position of Tool (Based on Clearance Axis)
G53 Z{ATCSetup.CarouselZPOS + FixedCarousel.DistanceToClear} L{ATCSetup.Speed}
GOTO 1000

N800 ;Z Height with L (For Hole Type Rack)
G53 Z{ATCSetup.CarouselZPOS} L{ATCSetup.Speed}
GOTO 1000
N1000");
                }
                byte[] macroBytes = new UTF8Encoding(true).GetBytes(title);
                    fs.Write(macroBytes, 0, macroBytes.Length);
            }
        }

        /// <summary>
        /// Saved the PLC inversion based on the PLC table to the CNC Software.
        /// </summary>
        /// <param name="plcTable">Standard PLC table. Example: StandardPLCTable.PlcTableRouter.xml</param>
        void SetPlcInputInversion(Plc.Configuration.Manager plcTable)
        {
            // Every inversion is cleared first, so any input not listed in plcTable ends up
            // non-inverted.
            ClearInputInversions();
            foreach (var input in plcTable.Inputs)
            {
                // Only normallyOpen maps to the false state; every other InputType is written as
                // inverted.
                var inputInversion = input.State == InputType.normallyOpen ? CncSkinning.Skinning.Plc.InversionState.false_state : CncSkinning.Skinning.Plc.InversionState.true_state;
                MainWindow.skin.plc.SetInputIversionState(input.IONumber, inputInversion);
            }
        }

        /// <summary>
        /// Send update the input mapping for home, limit, home limits.
        /// </summary>
        void SetupLimitOverride()
        {
            int axis;
            bool on;
            int ioNum;
            int acornLimits = 0;
            int ether1616Limits1 = 0;
            int ether1616Limits2 = 0;
            int ether1616Limits3 = 0;
            int ether1616Limits4 = 0;

            // Only the limit columns (0 and 1) are mapped. Inputs 1 to 8 set bit ioNum of
            // acornLimits. Inputs 33 to 96 fall into four blocks of 16, and each sets bit (ioNum -
            // base + 1) in its own word. Inputs 9 to 32 and above 96 are not mapped. The shift
            // right by one afterwards moves the base input to bit 0. For example, input 35 sets
            // bit 3 of ether1616Limits1 and ends as bit 2; input 1 ends as bit 0 of acornLimits.
            foreach (var a in Axes)
            {
                axis = a.AxisNumber - 1;

                for (int dir = 0; dir < 2; dir++)
                {
                    ioNum = HomeLimitTable[axis, dir];
                    //Comes from 8 bit in and all bits mapped to Acorn
                    if (ioNum >= 1 && ioNum <= 8)
                    {
                        on = HomeLimitTable[axis, dir] != 0;
                        ioNum = HomeLimitTable[axis, dir];
                        acornLimits = GeneralUtils.ModifyBit(acornLimits, ioNum, on);
                    }

                    //Comes from 16 in and all bits mapped to Evo Ether1616_1
                    else if (ioNum >= 33 && ioNum <= 48)
                    {
                        on = HomeLimitTable[axis, dir] != 0;
                        ioNum = ioNum - 33 + 1;
                        ether1616Limits1 = GeneralUtils.ModifyBit(ether1616Limits1, ioNum, on);
                    }
                    //Comes from 16 in and all bits mapped to Evo Ether1616_2
                    else if (ioNum >= 49 && ioNum <= 64)
                    {
                        on = HomeLimitTable[axis, dir] != 0;
                        ioNum = ioNum - 49 + 1;
                        ether1616Limits2 = GeneralUtils.ModifyBit(ether1616Limits2, ioNum, on);
                    }
                    //Comes from 16 in and all bits mapped to Evo Ether1616_3
                    else if (ioNum >= 65 && ioNum <= 80)
                    {
                        on = HomeLimitTable[axis, dir] != 0;
                        ioNum = ioNum - 65 + 1;
                        ether1616Limits3 = GeneralUtils.ModifyBit(ether1616Limits3, ioNum, on);
                    }
                    //Comes from 16 in and all bits mapped to Evo Ether1616_4
                    else if (ioNum >= 81 && ioNum <= 96)
                    {
                        on = HomeLimitTable[axis, dir] != 0;
                        ioNum = ioNum - 81 + 1;
                        ether1616Limits4 = GeneralUtils.ModifyBit(ether1616Limits4, ioNum, on);
                    }
                }
            }

            //get rid of the last bit of the first 5 parameters;
            acornLimits >>= 1;
            ether1616Limits1 >>= 1;
            ether1616Limits2 >>= 1;
            ether1616Limits3 >>= 1;
            ether1616Limits4 >>= 1;

            GeneralUtils.SetParameterValue(CNC12Parameters.ACORN_LIMITS, Convert.ToUInt32(acornLimits));
            GeneralUtils.SetParameterValue(CNC12Parameters.ETHER1616_LIMITS_1, Convert.ToUInt32(ether1616Limits1));
            GeneralUtils.SetParameterValue(CNC12Parameters.ETHER1616_LIMITS_2, Convert.ToUInt32(ether1616Limits2));
            GeneralUtils.SetParameterValue(CNC12Parameters.ETHER1616_LIMITS_3, Convert.ToUInt32(ether1616Limits3));
            GeneralUtils.SetParameterValue(CNC12Parameters.ETHER1616_LIMITS_4, Convert.ToUInt32(ether1616Limits4));
        }

        void UpdateForHomeAll(List<Plc.Definition> boundaries, int i)
        {
            // HomeAll only fills home cells that are still 0, so a home input already placed for
            // an axis is kept.
            for (int j = 0; j < Axes.Count; j++)
            {
                // Avoid setting Neutral (N, no axis) or a slaved axis
                if (PairedAxes.MasterAxisPairingValue == j + 1 && PairedAxes.Is4thAxisPairingEnabled
                    || (PairedAxes.MasterAxisPairingValue == j + 1 && PairedAxes.Is5thAxisPairingEnabled)
                    || Axes[j].Label != 'N')
                {
                    if (HomeLimitTable[j, (int)Axes[j].HomingDirection + 2] == 0)
                    {
                        HomeLimitTable[j, (int)Axes[j].HomingDirection + 2] = boundaries[i].IONumber;
                    }
                }
            }
        }

        void UpdateForLimitAll(List<Plc.Definition> boundaries, int i)
        {
            // LimitAll overwrites both limit columns of every axis, whether or not the axis is
            // labelled 'N'.
            for (int j = 0; j < Axes.Count; j++)
            {
                HomeLimitTable[j, 0] = boundaries[i].IONumber;
                HomeLimitTable[j, 1] = boundaries[i].IONumber;
            }
        }
        #endregion

        #region Nested Classes

        /// <summary>
        /// This class holds the tool changer settings, plus the Speed used by the rack-mount and
        /// fixed-carousel files. It keeps a reference to Data so that SaveM6Func can read
        /// FixedCarousel.
        /// </summary>
        public class ATCSetupData : IPageData
        {
            /// <summary>
            /// reference to the class Data so able to refer to the fixed position settings data intimately 
            /// </summary>
            private Data data;
          
            public bool Enable { get; set; }
            public bool HoldingConfig { get; set; }
            public RackMountToolLengthMethod ToolLengthMethod { get; set; }
            public double CarouselXPOS { get; set; }
            public double CarouselYPOS { get; set; }
            public double CarouselZPOS { get; set; }
            private int atctypes;
            public int[] ToolBits;
            public bool SkipFirstCount { get; set; }
            public int NumberofBins { get; set; }
            public double WaitTime { get; set; }
            public double ReverseTime { get; set; }
            public double FaultTime { get; set; }
            public double TimetoReverse { get; set; }
            public double TimeperPos { get; set; }
            const string MillRouterUniversalM6 = @".\resources\ATC\Universal\mfunc6.mac";
            const string MillRouterFixedCarouselM6 = @".\resources\ATC\FixedCarousel\mfunc6.mac";
            const string LatheUniversalM6 = @".\resources\ATC\Universal\cnctch.mac";
            const string LatheDefaultM6 = @".\resources\ATC\Default\cnctch.mac";
            const string MillRouterM6 = @".\mfunc6.mac";
            const string LatheM6 = @".\cnctch.mac";
            public ATCTypes AtcType { get; set; }
            public double Speed { get; set; }
            public double ZHeightFlyover { get; set; }
            public bool CustomToolChangeMacro { get; set; }


            public ATCSetupData(Data data)
            {
                this.data = data;
            }
            public void Load()
            {
                // ToolBits is reallocated on every Load. The grey code branches of Save index it
                // up to RackMountBins, so Save needs Load to have run first.
                ToolBits = new int[Constants.RackMountBins];
                HoldingConfig = Convert.ToBoolean(GeneralUtils.GetParameterValue(CNC12Parameters.RTC_RACK_MOUNT_HOLDING_CONFIG));
                ToolLengthMethod = (RackMountToolLengthMethod)Convert.ToInt32(GeneralUtils.GetParameterValue(CNC12Parameters.RTC_RACK_MOUNT_TOOL_LENGTH_METHOD));

                double currentX;
                // Work coordinate system 2 holds the carousel position. Axes 1, 2 and 3 are X, Y
                // and Z.
                MainWindow.skin.wcs.GetWorkpieceReference(2, 1, out currentX);
                CarouselXPOS = currentX;
                double currentY;
                MainWindow.skin.wcs.GetWorkpieceReference(2, 2, out currentY);
                CarouselYPOS = currentY;
                double currentZ;
                MainWindow.skin.wcs.GetWorkpieceReference(2, 3, out currentZ);
                // The rack-mount flyover height and the carousel Z share work coordinate system 2,
                // axis 3. Save writes ZHeightFlyover there for RackMount and CarouselZPOS for
                // Carousel.
                ZHeightFlyover = CarouselZPOS = currentZ;

                atctypes = Convert.ToInt32(GeneralUtils.GetParameterValue(CNC12Parameters.ATC_TYPE));
                
                WaitTime = GeneralUtils.GetParameterValue(CNC12Parameters.TIME_DELAY_TO_START);
                TimetoReverse = GeneralUtils.GetParameterValue(CNC12Parameters.TIME_DELAY_BEFORE_REVERSE);
                TimeperPos = GeneralUtils.GetParameterValue(CNC12Parameters.TIME_PER_TOOL_POSITION);
                FaultTime = GeneralUtils.GetParameterValue(CNC12Parameters.TIME_TO_FAULT);
                ReverseTime = GeneralUtils.GetParameterValue(CNC12Parameters.TIME_TO_REVERSE);
                CustomToolChangeMacro = MainWindow.wizardSettings.CustomToolChangeMacro;

                SkipFirstCount = Convert.ToBoolean(GeneralUtils.GetParameterValue(CNC12Parameters.SKIP_FIRST_COUNT_CAROUSEL_REVERSAL));
                    
                if (atctypes == 0)
                {
                    Enable = false;
                    AtcType = ATCTypes.NONE;
                }
                else
                {
                    Enable = true;
                }

                // These are the same codes Save writes: 1 Carousel, 2 CounterTurret, 3 GreyCode2,
                // 4 GreyCode1, 5 TimeTurret, 6 AxisDrivenTurret, 7 RackMount. Any other non-zero
                // code leaves Enable true and AtcType unchanged.
                if (atctypes == 7)
                {
                    AtcType = ATCTypes.RackMount;
                }
                else if (atctypes == 1)
                {
                    AtcType = ATCTypes.Carousel;
                }
                else if (atctypes == 2)
                {
                    AtcType = ATCTypes.CounterTurret;
                }
                else if (atctypes == 3)
                {
                    AtcType = ATCTypes.GreyCode2;
                }
                else if (atctypes == 4)
                {
                    AtcType = ATCTypes.GreyCode1;
                }
                else if (atctypes == 5)
                {
                    AtcType = ATCTypes.TimeTurret;
                }
                else if (atctypes == 6)
                {
                    AtcType = ATCTypes.AxisDrivenTurret;
                }

                NumberofBins = Convert.ToInt32(GeneralUtils.GetParameterValue(CNC12Parameters.ATC_MAX_BINS_PARM));
                

                for (int i = 0; i < Constants.RackMountBins; i++)
                {
                    ToolBits[i] = Convert.ToInt32(GeneralUtils.GetParameterValue(CNC12Parameters.TOOL_BIT_D1 + i));
                }
                
            }


            public void Save()
            {

                if (AtcType != ATCTypes.NONE)
                {
                    if (!CustomToolChangeMacro)
                    {
                        GeneralUtils.SetParameterValue(CNC12Parameters.TOOL_CHANGER_INSTALLED_PARM, 1);
                    }
                    GeneralUtils.SetParameterValue(CNC12Parameters.ATC_MAX_BINS_PARM, Convert.ToDouble(NumberofBins));
                }
                else
                {
                    // With a custom tool change macro and no ATC, neither
                    // TOOL_CHANGER_INSTALLED_PARM nor ATC_TYPE is written, so both keep their
                    // previous values.
                    if (!CustomToolChangeMacro)
                    {
                        GeneralUtils.SetParameterValue(CNC12Parameters.TOOL_CHANGER_INSTALLED_PARM, 0);
                        GeneralUtils.SetParameterValue(CNC12Parameters.ATC_TYPE, 0);
                    }
                }
                if (AtcType == ATCTypes.RackMount)
                {
                    GeneralUtils.SetParameterValue(CNC12Parameters.ATC_TYPE, 7);
                    GeneralUtils.SetParameterValue(CNC12Parameters.RTC_RACK_MOUNT_HOLDING_CONFIG, Convert.ToDouble(HoldingConfig));
                    GeneralUtils.SetParameterValue(CNC12Parameters.RTC_RACK_MOUNT_TOOL_LENGTH_METHOD, Convert.ToDouble(this.ToolLengthMethod));
                    MainWindow.skin.wcs.SetWorkpieceReference(2, 3, ZHeightFlyover);
                    // The enhanced ATC flag is 1 only when the rack mount has no tool length
                    // method.
                    if (this.ToolLengthMethod == RackMountToolLengthMethod.NONE)
                    {
                        GeneralUtils.SetParameterValue(CNC12Parameters.ENHANCED_ATC_PARM, 1);
                    }
                    else
                    {
                        GeneralUtils.SetParameterValue(CNC12Parameters.ENHANCED_ATC_PARM, 0);
                    }
                }
                else if (AtcType == ATCTypes.Carousel)
                {
                    if (SkipFirstCount)
                    {
                        GeneralUtils.SetParameterValue(CNC12Parameters.SKIP_FIRST_COUNT_CAROUSEL_REVERSAL, 1);
                    }
                    else
                    {
                        GeneralUtils.SetParameterValue(CNC12Parameters.SKIP_FIRST_COUNT_CAROUSEL_REVERSAL, 0);
                    }
                    GeneralUtils.SetParameterValue(CNC12Parameters.ATC_TYPE, 1);
                    GeneralUtils.SetParameterValue(CNC12Parameters.ENHANCED_ATC_PARM, 1);
                    MainWindow.skin.wcs.SetWorkpieceReference(2, 1, CarouselXPOS);
                    MainWindow.skin.wcs.SetWorkpieceReference(2, 2, CarouselYPOS);
                    MainWindow.skin.wcs.SetWorkpieceReference(2, 3, CarouselZPOS);
                    
                }
                else if (AtcType == ATCTypes.AxisDrivenTurret)
                {
                    GeneralUtils.SetParameterValue(CNC12Parameters.ATC_TYPE, 6);
                }
                else if (AtcType == ATCTypes.CounterTurret)
                {
                    GeneralUtils.SetParameterValue(CNC12Parameters.ATC_TYPE, 2);
                    GeneralUtils.SetParameterValue(CNC12Parameters.TIME_DELAY_TO_START, WaitTime);
                    GeneralUtils.SetParameterValue(CNC12Parameters.TIME_DELAY_BEFORE_REVERSE, TimetoReverse);
                }
                else if (AtcType == ATCTypes.TimeTurret)
                {
                    GeneralUtils.SetParameterValue(CNC12Parameters.ATC_TYPE, 5);
                    GeneralUtils.SetParameterValue(CNC12Parameters.TIME_PER_TOOL_POSITION, TimeperPos);

                }
                else if (AtcType == ATCTypes.GreyCode1)
                {
                    GeneralUtils.SetParameterValue(CNC12Parameters.ATC_TYPE, 4);
                    GeneralUtils.SetParameterValue(CNC12Parameters.ENHANCED_ATC_PARM, 1);                    
                    GeneralUtils.SetParameterValue(CNC12Parameters.TIME_TO_FAULT, FaultTime);
                    GeneralUtils.SetParameterValue(CNC12Parameters.TIME_DELAY_BEFORE_REVERSE, TimetoReverse);
                    for (int i = 0; i < Constants.RackMountBins; i++)
                    {
                        GeneralUtils.SetParameterValue(CNC12Parameters.TOOL_BIT_D1 + i, ToolBits[i]);
                    }
                }
                else if (AtcType == ATCTypes.GreyCode2)
                {
                    GeneralUtils.SetParameterValue(CNC12Parameters.ATC_TYPE, 3);
                    GeneralUtils.SetParameterValue(CNC12Parameters.ENHANCED_ATC_PARM, 1);
                    GeneralUtils.SetParameterValue(CNC12Parameters.TIME_TO_REVERSE, ReverseTime);
                    GeneralUtils.SetParameterValue(CNC12Parameters.TIME_TO_FAULT, FaultTime);
                    GeneralUtils.SetParameterValue(CNC12Parameters.TIME_DELAY_BEFORE_REVERSE, TimetoReverse);
                    for (int i = 0; i < Constants.RackMountBins; i++)
                    {
                        GeneralUtils.SetParameterValue(CNC12Parameters.TOOL_BIT_D1 + i, ToolBits[i]);
                    }
                }

                MainWindow.wizardSettings.CustomToolChangeMacro = CustomToolChangeMacro;

                // With a custom macro, the M6 macro files are left untouched.
                if (!CustomToolChangeMacro)
                {
                    SaveM6Func();
                }
            }

            void SaveM6Func()
            {
                switch (AtcType)
                {
                    case ATCTypes.NONE:
                        // File.Delete does not throw when the file is absent. The paths are
                        // relative to the current working directory.
                        File.Delete(MillRouterM6);
                        if (MainWindow.mainWindow.IsLathe)
                        {
                            File.Copy(LatheDefaultM6, LatheM6, true);
                        }
                        break;
                    case ATCTypes.AxisDrivenTurret:
                    case ATCTypes.CounterTurret:
                    case ATCTypes.TimeTurret:
                    case ATCTypes.GreyCode1:
                    case ATCTypes.GreyCode2:
                        File.Copy(LatheUniversalM6, LatheM6, true);
                        break;

                    case ATCTypes.RackMount:
                    case ATCTypes.Carousel:
                        // FixedCarousel.IsFixedCarousel defaults to true when its settings file is
                        // missing. It is loaded only on mill and router machines.
                        if (!data.FixedCarousel.IsFixedCarousel)
                        {
                            File.Copy(MillRouterUniversalM6, MillRouterM6, true);
                        }
                        else
                        {
                            File.Copy(MillRouterFixedCarouselM6, MillRouterM6, true);
                        }
                        break;
                }

            }
        }

        /// <summary>
        /// Data object for the Aux Keys page containing all relevant data
        /// </summary>
        public class AuxKeysData : IPageData
        {


            /// <summary>
            /// Aux key 1 data property used for editing and storing the corresponding data.
            /// </summary>
            public double Aux1 { get; set; }
            /// <summary>
            /// Aux key 2 data property used for editing and storing the corresponding data.
            /// </summary>
            public double Aux2 { get; set; }
            /// <summary>
            /// Aux key 3 data property used for editing and storing the corresponding data.
            /// </summary>
            public double Aux3 { get; set; }
            /// <summary>
            /// Aux key 4 data property used for editing and storing the corresponding data.
            /// </summary>
            public double Aux4 { get; set; }
            /// <summary>
            /// Aux key 5 data property used for editing and storing the corresponding data.
            /// </summary>
            public double Aux5 { get; set; }
            /// <summary>
            /// Aux key 6 data property used for editing and storing the corresponding data.
            /// </summary>
            public double Aux6 { get; set; }
            /// <summary>
            /// Aux key 7 data property used for editing and storing the corresponding data.
            /// </summary>
            public double Aux7 { get; set; }
            /// <summary>
            /// Aux key 8 data property used for editing and storing the corresponding data.
            /// </summary>
            public double Aux8 { get; set; }
            /// <summary>
            /// Aux key 9 data property used for editing and storing the corresponding data.
            /// </summary>
            public double Aux9 { get; set; }
            /// <summary>
            /// Aux key 10 data property used for editing and storing the corresponding data.
            /// </summary>
            public double Aux10 { get; set; }
            /// <summary>
            /// Aux key 11 data property used for editing and storing the corresponding data.
            /// </summary>
            public double Aux11 { get; set; }
            /// <summary>
            /// Aux key 12 data property used for editing and storing the corresponding data.
            /// </summary>
            public double Aux12 { get; set; }
            /// <summary>
            /// Aux key 13 data property used for editing and storing the corresponding data.
            /// </summary>
            public double Aux13 { get; set; }
            /// <summary>
            /// Aux key 14 data property used for editing and storing the corresponding data.
            /// </summary>
            public double Aux14 { get; set; }
            /// <summary>
            /// Aux key 15 data property used for editing and storing the corresponding data.
            /// </summary>
            public double Aux15 { get; set; }
            /// <summary>
            /// Aux key 16 data property used for editing and storing the corresponding data.
            /// </summary>
            public double Aux16 { get; set; }

            public void Load()
            {
                Aux1 = GeneralUtils.GetParameterValue(CNC12Parameters.AUX_KEY_FUNC_BASE_PARM);
                Aux2 = GeneralUtils.GetParameterValue(CNC12Parameters.AUX_2_KEY_FUNC_PARM);
                Aux3 = GeneralUtils.GetParameterValue(CNC12Parameters.AUX_3_KEY_FUNC_PARM);
                Aux4 = GeneralUtils.GetParameterValue(CNC12Parameters.AUX_4_KEY_FUNC_PARM);
                Aux5 = GeneralUtils.GetParameterValue(CNC12Parameters.AUX_5_KEY_FUNC_PARM);
                Aux6 = GeneralUtils.GetParameterValue(CNC12Parameters.AUX_6_KEY_FUNC_PARM);
                Aux7 = GeneralUtils.GetParameterValue(CNC12Parameters.AUX_7_KEY_FUNC_PARM);
                Aux8 = GeneralUtils.GetParameterValue(CNC12Parameters.AUX_8_KEY_FUNC_PARM);
                Aux9 = GeneralUtils.GetParameterValue(CNC12Parameters.AUX_9_KEY_FUNC_PARM);
                Aux10 = GeneralUtils.GetParameterValue(CNC12Parameters.AUX_10_KEY_FUNC_PARM);
                Aux11 = GeneralUtils.GetParameterValue(CNC12Parameters.AUX_11_KEY_FUNC_PARM);
                Aux12 = GeneralUtils.GetParameterValue(CNC12Parameters.AUX_12_KEY_FUNC_PARM);
                Aux13 = GeneralUtils.GetParameterValue(CNC12Parameters.AUX_13_KEY_FUNC_PARM);
                Aux14 = GeneralUtils.GetParameterValue(CNC12Parameters.AUX_14_KEY_FUNC_PARM);
                Aux15 = GeneralUtils.GetParameterValue(CNC12Parameters.AUX_15_KEY_FUNC_PARM);
                Aux16 = GeneralUtils.GetParameterValue(CNC12Parameters.AUX_16_KEY_FUNC_PARM);
            }

            /// <summary>
            /// Method to save the data to the CNC Software
            /// </summary>
            public void Save()
            {
                GeneralUtils.SetParameterValue(CNC12Parameters.AUX_KEY_FUNC_BASE_PARM, Aux1);
                GeneralUtils.SetParameterValue(CNC12Parameters.AUX_2_KEY_FUNC_PARM, Aux2);
                GeneralUtils.SetParameterValue(CNC12Parameters.AUX_3_KEY_FUNC_PARM, Aux3);
                GeneralUtils.SetParameterValue(CNC12Parameters.AUX_4_KEY_FUNC_PARM, Aux4);
                GeneralUtils.SetParameterValue(CNC12Parameters.AUX_5_KEY_FUNC_PARM, Aux5);
                GeneralUtils.SetParameterValue(CNC12Parameters.AUX_6_KEY_FUNC_PARM, Aux6);
                GeneralUtils.SetParameterValue(CNC12Parameters.AUX_7_KEY_FUNC_PARM, Aux7);
                GeneralUtils.SetParameterValue(CNC12Parameters.AUX_8_KEY_FUNC_PARM, Aux8);
                GeneralUtils.SetParameterValue(CNC12Parameters.AUX_9_KEY_FUNC_PARM, Aux9);

                // While 4th axis pairing is enabled, the page value is replaced by 7511. Load
                // reads it back, so the page then shows 7511.
                var Aux10Value = MainWindow.data.PairedAxes.Is4thAxisPairingEnabled ? 7511 : Aux10;
                MainWindow.skin.parameter.SetMachineParameter((int)CNC12Parameters.AUX_10_KEY_FUNC_PARM, Aux10Value);

                GeneralUtils.SetParameterValue(CNC12Parameters.AUX_11_KEY_FUNC_PARM, Aux11);
                GeneralUtils.SetParameterValue(CNC12Parameters.AUX_12_KEY_FUNC_PARM, Aux12);
                GeneralUtils.SetParameterValue(CNC12Parameters.AUX_13_KEY_FUNC_PARM, Aux13);
                GeneralUtils.SetParameterValue(CNC12Parameters.AUX_14_KEY_FUNC_PARM, Aux14);
                GeneralUtils.SetParameterValue(CNC12Parameters.AUX_15_KEY_FUNC_PARM, Aux15);
                GeneralUtils.SetParameterValue(CNC12Parameters.AUX_16_KEY_FUNC_PARM, Aux16);
            }


        }

        /// <summary>
        /// Data object for the Axis Homing page containing all relevant data
        /// </summary>
        public class AxisHomingData : IPageData
        {
            /// <summary>
            /// Property to determine the type of homing file used.
            /// </summary>
            public HomeFileType HomingFileType { get; set; }
            /// <summary>
            /// Property to determine the machine homing type at power up.
            /// </summary>
            public HomeType HomingType { get; set; }
            /// <summary>
            /// Property to determine if simple homing is activated.
            /// </summary>
            public bool IsSimpleHomeActivated { get; set; }
            /// <summary>
            /// Flag if users wants to initiate park after home during on power up method.
            /// </summary>
            public bool UseParkMacro { get; set; }
            public bool NoHomeUsed { get; set; }
            /// <summary>
            /// Method to load data from the CNC Software
            /// </summary>
            public void Load()
            {
                // Parameter 59 is read by number. It turns UseParkMacro on, but Save writes only
                // PARK_BUTTON_FUNC_PARM.
                bool useG30Park = Convert.ToBoolean(GeneralUtils.GetParameterValue(59));
                UseParkMacro = Convert.ToBoolean(GeneralUtils.GetParameterValue(CNC12Parameters.PARK_BUTTON_FUNC_PARM)) || useG30Park;
                HomingFileType = (HomeFileType)(int)GeneralUtils.GetParameterValue(CNC12Parameters.HOME_FILE_TYPE);
                // Bit 0 of HOME_AND_WCS_PARM is used here. TorchPreferencesData uses bit 3 of the
                // same parameter.
                NoHomeUsed = GeneralUtils.IsBitSet((int)GeneralUtils.GetParameterValue(CNC12Parameters.HOME_AND_WCS_PARM), 0);
                
                LoadMachineHomingType();
            }

            /// <summary>
            /// Method to save the data to the CNC Software
            /// </summary>
            public void Save()
            {
                GeneralUtils.SetParameterValue(CNC12Parameters.PARK_BUTTON_FUNC_PARM, Convert.ToDouble(UseParkMacro));
                GeneralUtils.SetParameterValue(CNC12Parameters.HOME_FILE_TYPE, (double)HomingFileType);
                double value = GeneralUtils.ModifyBitOfParameter(NoHomeUsed, (int)CNC12Parameters.HOME_AND_WCS_PARM, 0);

                GeneralUtils.SetParameterValue(CNC12Parameters.HOME_AND_WCS_PARM, value);
                SaveMachineHomingType();
            }

            void LoadMachineHomingType()
            {
                MainWindow.skin.state.GetMachineHomeAtPowerUp(out CncSkinning.Skinning.State.HomingType type);

                switch (type)
                {
                    case CncSkinning.Skinning.State.HomingType.home_on_powup_switch:
                        HomingType = HomeType.Switch;
                        break;
                    case CncSkinning.Skinning.State.HomingType.home_on_powup_jog:
                        HomingType = HomeType.Jog;
                        break;
                    case CncSkinning.Skinning.State.HomingType.home_on_powup_reference:
                        HomingType = HomeType.RefMark_HS;
                        break;
                    // An unrecognised power-up homing type is shown as Jog.
                    default:
                        HomingType = HomeType.Jog;
                        break;
                }
            }

            void SaveMachineHomingType()
            {
                // A HomeType not listed here leaves the power-up homing setting unchanged.
                switch (HomingType)
                {
                    case HomeType.Switch:
                        MainWindow.skin.state.SetMachineHomeAtPowerUp(CncSkinning.Skinning.State.HomingType.home_on_powup_switch);
                        break;
                    case HomeType.Jog:
                        MainWindow.skin.state.SetMachineHomeAtPowerUp(CncSkinning.Skinning.State.HomingType.home_on_powup_jog);
                        break;
                    case HomeType.RefMark_HS:
                        MainWindow.skin.state.SetMachineHomeAtPowerUp(CncSkinning.Skinning.State.HomingType.home_on_powup_reference);
                        break;
                }
            }
        }

        /// <summary>
        /// Data object for the Axis Configuration page containing all relevant data
        /// </summary>
        public class AxisConfigData : IPageData
        {
            /// <summary>
            /// Property to which holds selected drive power on.
            /// </summary>
            public double driveDelay { get; set; }
            /// <summary>
            /// Property to which holds selected jog increment of the linear jog.
            /// </summary>
            public double linearJogIncrement { get; set; }
            /// <summary>
            /// Property to which holds selected jog increment of the angular jog.
            /// </summary>
            public double rotaryJogIncrement { get; set; }
            /// <summary>
            /// Property to which holds selected charge pump in Khz.
            /// </summary>
            public double chargePump { get; set; }
            /// <summary>
            /// Method to load data from the CNC Software
            /// </summary>
            public void Load()
            {
                rotaryJogIncrement = GeneralUtils.GetParameterValue(CNC12Parameters.ROTARY_JOG_INCREMENT_PARM);
                driveDelay = GeneralUtils.GetParameterValue(CNC12Parameters.DRIVE_POWER_ON_DELAY_PARM);
                linearJogIncrement = GeneralUtils.GetParameterValue(CNC12Parameters.BASIC_JOG_INCREMENT_PARM);
                chargePump = GeneralUtils.GetParameterValue(CNC12Parameters.CHARGE_PUMP_PARM);
            }
            /// <summary>
            /// Method to save the data to the CNC Software
            /// </summary>
            public void Save()
            {
                GeneralUtils.SetParameterValue(CNC12Parameters.DRIVE_POWER_ON_DELAY_PARM, driveDelay);
                GeneralUtils.SetParameterValue(CNC12Parameters.BASIC_JOG_INCREMENT_PARM, linearJogIncrement);
                GeneralUtils.SetParameterValue(CNC12Parameters.ROTARY_JOG_INCREMENT_PARM, rotaryJogIncrement);
                GeneralUtils.SetParameterValue(CNC12Parameters.CHARGE_PUMP_PARM, chargePump);
            }
        }

        ///<summary>
        /// Data Object instance for DB25 Signals Configuration
        /// </summary>
        public class DB25SignalData : IPageData
        {
            /// <summary>
            ///Selected header: acorn by default.
            /// </summary>
            public Header HeaderSelection { get; set; }


            ///<summary>
            ///Acorn table property for outputs.
            /// </summary>
            public DB25Map AcornDB25Table;

            /// <summary>
            /// Method to load data from the CNC Software
            /// </summary>
            public void Load()
            {
                // The table is recreated on each Load, so Save needs Load to have run first.
                AcornDB25Table = new DB25Map();

                AcornDB25Table.mapEnable = (int)GeneralUtils.GetParameterValue(CNC12Parameters.ACORN_DB25_MAP_ENABLE_PARAM);

                foreach (var outputSignal in AcornDB25Table.outMap)
                {
                    outputSignal.PinNumber = (int)GeneralUtils.GetParameterValue((CNC12Parameters)outputSignal.ParamNumber);
                }

                // A header value of 0 means Acorn, and any other value means Evo.
                HeaderSelection = GeneralUtils.GetParameterValue(CNC12Parameters.ACORN_DB25_HEADER_SELECTION_PARM) == 0 ? Header.Acorn : Header.Evo;
            }
            /// <summary>
            /// Method to save the data to the CNC Software
            /// </summary>
            public void Save()
            {
                GeneralUtils.SetParameterValue(CNC12Parameters.ACORN_DB25_MAP_ENABLE_PARAM, (uint)AcornDB25Table.mapEnable);

                foreach (var outputSignal in AcornDB25Table.outMap)
                {
                    GeneralUtils.SetParameterValue(outputSignal.ParamNumber, outputSignal.PinNumber);
                }

                GeneralUtils.SetParameterValue(CNC12Parameters.ACORN_DB25_HEADER_SELECTION_PARM, (double)HeaderSelection);
            }
        }

        /// <summary>
        /// Data object for the MPG Configuration
        /// </summary>
        public class HardwiredMPGData : IPageData
        {

            /// <summary>
            /// MPG1 Encoder Property
            /// </summary>
            public bool MPG1EncoderPort { get; set; }
            /// <summary>
            /// MPG1 Axis Property
            /// </summary>
            public int MPG1Axis { get; set; }
            /// <summary>
            /// MPG1 Detents per Rev Property
            /// </summary>
            public double MPG1DetentsPerRev { get; set; }
            /// <summary>
            /// MPG1 Counts per Rev Property
            /// </summary>
            public double MPG1CountsPerRev { get; set; }
            /// <summary>
            /// MPG2 Encoder Property
            /// </summary>
            public bool MPG2EncoderPort { get; set; }
            /// <summary>
            /// MPG2 Axis Property
            /// </summary>
            public int MPG2Axis { get; set; }
            /// <summary>
            /// MPG2 Detents per Rev Property
            /// </summary>
            public double MPG2DetentsPerRev { get; set; }
            /// <summary>
            /// MPG2 Counts per Rev Property
            /// </summary>
            public double MPG2CountsPerRev { get; set; }
            /// <summary>
            /// MPG3 Encoder Property
            /// </summary>
            public bool MPG3EncoderPort { get; set; }
            /// <summary>
            /// MPG3 Axis Property
            /// </summary>
            public int MPG3Axis { get; set; }
            /// <summary>
            /// MPG3 Detents per Rev Property
            /// </summary>
            public double MPG3DetentsPerRev { get; set; }
            /// <summary>
            /// MPG3 Counts per Rev Property
            /// </summary>
            public double MPG3CountsPerRev { get; set; }
            /// <summary>
            /// Method to load data from the CNC Software
            /// </summary>
            public void Load()
            {
                // Each flag is true only when its parameter holds that MPG's own number (1, 2 or
                // 3), which is the value Save writes.
                MPG1EncoderPort = (GeneralUtils.GetParameterValue(CNC12Parameters.MPG_1_ENCODER_INPUT) == 1) ? true : false;
                MPG2EncoderPort = (GeneralUtils.GetParameterValue(CNC12Parameters.MPG_2_ENCODER_INPUT) == 2) ? true : false;
                MPG3EncoderPort = (GeneralUtils.GetParameterValue(CNC12Parameters.MPG_3_ENCODER_INPUT) == 3) ? true : false;
                MPG1DetentsPerRev = GeneralUtils.GetParameterValue(CNC12Parameters.MPG_1_MPG_DETENTS);
                MPG2DetentsPerRev = GeneralUtils.GetParameterValue(CNC12Parameters.MPG_2_MPG_DETENTS);
                MPG3DetentsPerRev = GeneralUtils.GetParameterValue(CNC12Parameters.MPG_3_MPG_DETENTS);               
                MPG1CountsPerRev = GeneralUtils.GetParameterValue(CNC12Parameters.MPG_1_MPG_COUNTS);
                MPG2CountsPerRev = GeneralUtils.GetParameterValue(CNC12Parameters.MPG_2_MPG_COUNTS);
                MPG3CountsPerRev = GeneralUtils.GetParameterValue(CNC12Parameters.MPG_3_MPG_COUNTS);
                MPG1Axis = (int)GeneralUtils.GetParameterValue(CNC12Parameters.HARDWIRED_MPG_1_AXIS);
                MPG2Axis = (int)GeneralUtils.GetParameterValue(CNC12Parameters.HARDWIRED_MPG_2_AXIS);
                MPG3Axis = (int)GeneralUtils.GetParameterValue(CNC12Parameters.HARDWIRED_MPG_3_AXIS);
            }
            
            /// <summary>
            /// Method to save the data to the CNC Software
            /// </summary>
            public void Save()
            {
                // The hardwired MPG 1 is used only when no USB MPG is selected and no spindle
                // encoder is enabled. Otherwise its port is set to 15 and its axis to 0, and the
                // detents and counts written by WirelessMpgData stay in place.
                if (MPG1EncoderPort && MainWindow.data.WirelessMpg.UsbMpgType == UsbMpgType.None && !MainWindow.data.SpindleSetup.IsSpindleEncoderEnabled)
                {
                    GeneralUtils.SetParameterValue(CNC12Parameters.MPG_1_ENCODER_INPUT, 1);
                    GeneralUtils.SetParameterValue(CNC12Parameters.MPG_1_MPG_DETENTS, MPG1DetentsPerRev);
                    GeneralUtils.SetParameterValue(CNC12Parameters.MPG_1_MPG_COUNTS, MPG1CountsPerRev);
                    GeneralUtils.SetParameterValue(CNC12Parameters.HARDWIRED_MPG_1_AXIS, MPG1Axis);
                }
                else
                {
                    GeneralUtils.SetParameterValue(CNC12Parameters.MPG_1_ENCODER_INPUT, 15);
                    GeneralUtils.SetParameterValue(CNC12Parameters.HARDWIRED_MPG_1_AXIS, 0);
                }

                if (MPG2EncoderPort)
                {
                    GeneralUtils.SetParameterValue(CNC12Parameters.MPG_2_ENCODER_INPUT, 2);
                    GeneralUtils.SetParameterValue(CNC12Parameters.MPG_2_MPG_DETENTS, MPG2DetentsPerRev);
                    GeneralUtils.SetParameterValue(CNC12Parameters.MPG_2_MPG_COUNTS, MPG2CountsPerRev);
                    GeneralUtils.SetParameterValue(CNC12Parameters.HARDWIRED_MPG_2_AXIS, MPG2Axis);
                }
                else
                {
                    GeneralUtils.SetParameterValue(CNC12Parameters.MPG_2_ENCODER_INPUT, 0);
                    GeneralUtils.SetParameterValue(CNC12Parameters.HARDWIRED_MPG_2_AXIS, 0);
                }

                if (MPG3EncoderPort)
                {
                    GeneralUtils.SetParameterValue(CNC12Parameters.MPG_3_ENCODER_INPUT, 3);
                    GeneralUtils.SetParameterValue(CNC12Parameters.MPG_3_MPG_DETENTS, MPG3DetentsPerRev);                    
                    GeneralUtils.SetParameterValue(CNC12Parameters.MPG_3_MPG_COUNTS, MPG3CountsPerRev);
                    GeneralUtils.SetParameterValue(CNC12Parameters.HARDWIRED_MPG_3_AXIS, MPG3Axis);
                }
                else
                {
                    GeneralUtils.SetParameterValue(CNC12Parameters.MPG_3_ENCODER_INPUT, 0);
                    GeneralUtils.SetParameterValue(CNC12Parameters.HARDWIRED_MPG_3_AXIS, 0);
                }
            }


        }
        /// <summary>
        /// Data object for the PWM Setup containing all relevant data
        /// </summary>
        public class PWMSetupData : IPageData
        {
            /// <summary>
            /// Property to determine if PWM is enabled.
            /// </summary>
            public bool isPWMEnabled { get; set; }
            /// <summary>
            /// Property to determine if PWM Velocity Is 100%.
            /// </summary>
            public bool PWMVelocity100 { get; set; }
            /// <summary>
            /// Property to determine if PWM is inverse.
            /// </summary>
            public bool isinverseEnabled { get; set; }
            /// <summary>
            /// Property to determine PWM Frequency.
            /// </summary>
            public double PWMFrequency { get; set; }
            /// <summary>
            /// Property to determine minimum PWM Frequency.
            /// </summary>
            public double minimums { get; set; }
            /// <summary>
            /// Property to determine PWM Parameter.
            /// </summary>
            private double PWMParam;
            
            /// <summary>
            /// Method to load data from the CNC Software
            /// </summary>
            public void Load()
            {
                // PWMParam is kept from Load, so Save preserves every bit except 0, 1 and 2.
                PWMParam = GeneralUtils.GetParameterValue(CNC12Parameters.ACORN_PWM_OPTIONS_PARM);
                isinverseEnabled = GeneralUtils.IsBitSet((int)PWMParam, 0);
                PWMVelocity100 = GeneralUtils.IsBitSet((int)PWMParam, 1);
                PWMFrequency = GeneralUtils.GetParameterValue(CNC12Parameters.ACORN_PWM_FREQUENCY_PARM);
                minimums = GeneralUtils.GetParameterValue(CNC12Parameters.ACORN_PWM_FLOOR_PARM);

                // When bit 1 is set, the floor is stored at a tenth of the page value; for
                // example, 5 stored shows as 50, and Save writes 50 back as 5.
                if (PWMVelocity100)
                {
                    minimums *= 10;
                }

                // A frequency of 0 means PWM is off, except on Acorn Six and Hickory, where PWM is
                // always shown as enabled. Save never writes isPWMEnabled.
                if (PWMFrequency == 0)
                {
                    isPWMEnabled = false;
                }
                else
                {
                    isPWMEnabled = true;
                }
                if (MainWindow.mainWindow.IsAcornSix || MainWindow.mainWindow.IsHickory)
                {
                    isPWMEnabled = true;
                }
            }

            /// <summary>
            /// Method to save the data to the CNC Software
            /// </summary>
            public void Save()
            {
                PWMParam = GeneralUtils.ModifyBit((int)PWMParam, 0, isinverseEnabled);
                PWMParam = GeneralUtils.ModifyBit((int)PWMParam, 1, PWMVelocity100);

                if (minimums == 0)
                {
                    // Need to clear bit 2 if no minimums set
                    PWMParam = GeneralUtils.ModifyBit((int)PWMParam, 2, false);
                }
                else
                {
                    PWMParam = GeneralUtils.ModifyBit((int)PWMParam, 2, true);
                }

                GeneralUtils.SetParameterValue(CNC12Parameters.ACORN_PWM_OPTIONS_PARM, PWMParam);

                GeneralUtils.SetParameterValue(CNC12Parameters.ACORN_PWM_FLOOR_PARM, PWMVelocity100 ? minimums / 10 : minimums);

                // With a second spindle, the frequency comes from LimitSpindleRange: 0 gives 4883,
                // 1 gives 1221, 2 gives 610 and 3 gives 76. Any other range keeps the page
                // frequency.
                if (MainWindow.data.SecondSpindleSetup.SecondSpindleEnable)
                {
                    double RangeLimitted = MainWindow.data.SpindleSetup.LimitSpindleRange;
                    switch (RangeLimitted)
                    {
                        case 3:
                            PWMFrequency = 76;
                            break;
                        case 2:
                            PWMFrequency = 610;
                            break;
                        case 1:
                            PWMFrequency = 1221;
                            break;
                        case 0:
                            PWMFrequency = 4883;
                            break;
                    }
                }
                GeneralUtils.SetParameterValue(CNC12Parameters.ACORN_PWM_FREQUENCY_PARM, PWMFrequency);
            }
        }

        /// <summary>
        /// Data object for the Lube Pump page containing all relevant data
        /// </summary>
        public class LubePumpData : IPageData
        {
            /// <summary>
            /// Property to determine Lube Pump parameter value from CNC Software to compare with.
            /// </summary>
            public int LubePump { get; set; }
            
            /// <summary>
            /// Method to load data from the CNC Software
            /// </summary>
            public void Load()
            {
                LubePump = (int)GeneralUtils.GetParameterValue(CNC12Parameters.LUBE_PUMP_PARM);
            }

            /// <summary>
            /// Method to save the data to the CNC Software
            /// </summary>
            public void Save()
            {
                GeneralUtils.SetParameterValue(CNC12Parameters.LUBE_PUMP_PARM, LubePump);
            }
        }

        /// <summary>
        ///  Data object for the Scale Input page containing all relevant data
        /// </summary>
        public class ScaleInputData : IPageData
        {
            /// <summary>
            ///  Property to control the Enable state for the specified
            /// </summary>
            public bool[] EncodesScaleEnabled = new bool[9];
            /// <summary>
            ///  Property to control the Axis for the specified
            /// </summary>
            public char[] EncodesScaleAxis = new char[] { 'N', 'N', 'N', 'N', 'N', 'N', 'N', 'N', 'N' };
            /// <summary>
            ///  Property to control the Count per inch(metric or imperial) value for the specified
            /// </summary>
            public double[] EncodesScaleCounts = new double[9];
            /// <summary>
            ///  Property to control the Enable state for the display of the scale input
            /// </summary>
            public bool[] EncodesScaleDisplay = new bool[9];
            /// <summary>
            ///  Property to control the Milling machine's new feed mode
            /// </summary>
            public double[] EncodesScaleVelocity = new double[9];
            /// <summary>
            ///  Property to control the deadband value to round down to zero if absoulte is not larger than this value
            /// </summary>
            public int[] EncodesScaleDeadBand = new int[9];
            /// <summary>
            ///  Property to control the final value of the Scale Input Display Parameter
            /// </summary>
            int EncodesScaleDisplayParamValue { get; set; }

            /// <summary>
            /// Method to load data from the CNC Software
            /// </summary>
            public void Load()
            {

                MainWindow.skin.state.GetUnitsOfMeasureDefault(out CncSkinning.Skinning.State.UnitsOfMeasure units);
                EncodesScaleDisplayParamValue = Convert.ToInt32(GeneralUtils.GetParameterValue(CNC12Parameters.SCALE_DISPLAY_PARAM));
                foreach (CncSkinning.Skinning.Axes a in Enum.GetValues(typeof(CncSkinning.Skinning.Axes)))
                {
                    // Counts are stored per inch. For a linear axis on a metric system they are
                    // shown per millimetre; for example, 2540 stored counts show as 100.
                    double conversionindex = 1;
                    if (units == CncSkinning.Skinning.State.UnitsOfMeasure.units_of_measure_metric && !GeneralUtils.IsAxisRotary(a))
                    {
                        conversionindex = 25.4;
                    }

                    int scaleinput = GeneralUtils.GetAxisScaleInput(a);
                    // Scale input numbers 1 to 3 are channels 1 to 3. Higher numbers are reduced
                    // by 12, so 16 is channel 4 and 21 is channel 9. Save reverses this: array
                    // index i below 3 is written as i + 1, otherwise as i + 13.
                    if (scaleinput > 0)
                    {
                        if (scaleinput > 3)
                        {
                            scaleinput -= 12;
                        }
                        this.EncodesScaleAxis[scaleinput - 1] = GeneralUtils.GetAxisLabel(a);
                        this.EncodesScaleCounts[scaleinput - 1] = GeneralUtils.GetAxisScaleCounts(a) / conversionindex;
                        this.EncodesScaleEnabled[scaleinput - 1] = GeneralUtils.GetAxisScaleEnable(a);
                        this.EncodesScaleVelocity[scaleinput - 1] = GeneralUtils.GetAxisScaleVelocity(a);
                        this.EncodesScaleDeadBand[scaleinput - 1] = GeneralUtils.GetAxisScaleDeadBand(a);
                        // The display bit number is the axis enum value. Save uses the index
                        // returned by FindAxiswithLabel as the bit.
                        this.EncodesScaleDisplay[scaleinput - 1] = GeneralUtils.IsBitSet(EncodesScaleDisplayParamValue, (int)a);
                    }
                }
            }
            // Converts the counts to metric for linear axes before saving
            void SaveScaleCounts(char axisLabel, double counts)
            {
                int axisindex = GeneralUtils.FindAxiswithLabel(axisLabel);
                Axis axistype;
                switch (axisindex)
                {
                    case 0:
                        axistype = MainWindow.data.Axis1;
                        break;
                    case 1:
                        axistype = MainWindow.data.Axis2;
                        break;
                    case 2:
                        axistype = MainWindow.data.Axis3;
                        break;
                    case 3:
                        axistype = MainWindow.data.Axis4;
                        break;
                    case 4:
                        axistype = MainWindow.data.Axis5;
                        break;
                    case 5:
                        axistype = MainWindow.data.Axis6;
                        break;
                    // If a label does not resolve to axes 1 to 6, its counts are not written.
                    default:
                        return;
                }

                // This is the inverse of the division in Load: 100 counts per millimetre are
                // stored as 2540 for a linear axis when Units is not Imperial.
                if (axistype.LinearOrRotary != AxisMotionType.Rotary && MainWindow.data.Units != Unit.Imperial)
                {
                    counts *= 25.4;

                }

                GeneralUtils.SetAxisScaleCounts((CncSkinning.Skinning.Axes)axisindex, counts);
            }

            /// <summary>
            /// Method to save the data to the CNC Software
            /// </summary>
            public void Save()
            {

                for (int i = 0; i < this.EncodesScaleAxis.Length; i++)
                {
                    // Channels left at 'N' are skipped, so their earlier settings and display bits
                    // stay in the parameters.
                    if (this.EncodesScaleAxis[i] != 'N')
                    {
                        if (i < 3)
                        {
                            GeneralUtils.SetAxisScaleInput((CncSkinning.Skinning.Axes)GeneralUtils.FindAxiswithLabel(this.EncodesScaleAxis[i]), i + 1);
                        }
                        else
                        {
                            GeneralUtils.SetAxisScaleInput((CncSkinning.Skinning.Axes)GeneralUtils.FindAxiswithLabel(this.EncodesScaleAxis[i]), i + 13);
                        }
                        GeneralUtils.SetAxisScaleEnable((CncSkinning.Skinning.Axes)GeneralUtils.FindAxiswithLabel(this.EncodesScaleAxis[i]), this.EncodesScaleEnabled[i]);

                        SaveScaleCounts(this.EncodesScaleAxis[i], this.EncodesScaleCounts[i]);

                        GeneralUtils.SetAxisScaleVelocity((CncSkinning.Skinning.Axes)GeneralUtils.FindAxiswithLabel(this.EncodesScaleAxis[i]), this.EncodesScaleVelocity[i]);
                        GeneralUtils.SetAxisScaleDeadBand((CncSkinning.Skinning.Axes)GeneralUtils.FindAxiswithLabel(this.EncodesScaleAxis[i]), this.EncodesScaleDeadBand[i]);
                        // EncodesScaleDisplayParamValue still holds the value read in Load, so
                        // display bits of axes with no channel are preserved.
                        EncodesScaleDisplayParamValue = GeneralUtils.ModifyBit(EncodesScaleDisplayParamValue, (GeneralUtils.FindAxiswithLabel(this.EncodesScaleAxis[i])), this.EncodesScaleDisplay[i]);
                    }

                }
                GeneralUtils.SetParameterValue(CNC12Parameters.SCALE_DISPLAY_PARAM, Convert.ToDouble(EncodesScaleDisplayParamValue));
            }

        }

        /// <summary>
        /// Data object for the Scribe page containing all relevant data
        /// </summary>
        public class ScribeData : IPageData
        {
            /// <summary>
            /// Property to determine Scribe X Offset Value.
            /// </summary>
            public double XOffset { get; set; }
            /// <summary>
            /// Property to determine Scribe Y Offset Value.
            /// </summary>
            public double YOffset { get; set; }
            /// <summary>
            /// Property to determine Scribe Delay Value.
            /// </summary>
            public double Delay { get; set; }

            /// <summary>
            /// Method to load data from the CNC Software
            /// </summary>
            public void Load()
            {
                XOffset = GeneralUtils.GetParameterValue(CNC12Parameters.SCRIBE_X_OFFSET);
                YOffset = GeneralUtils.GetParameterValue(CNC12Parameters.SCRIBE_Y_OFFSET);
                Delay = GeneralUtils.GetParameterValue(CNC12Parameters.SCRIBE_DELAY);
            }

            /// <summary>
            /// Method to save the data to the CNC Software
            /// </summary>
            public void Save()
            {
                GeneralUtils.SetParameterValue(CNC12Parameters.SCRIBE_X_OFFSET, XOffset);
                GeneralUtils.SetParameterValue(CNC12Parameters.SCRIBE_Y_OFFSET, YOffset);
                GeneralUtils.SetParameterValue(CNC12Parameters.SCRIBE_DELAY, Delay);
            }
        }

        /// <summary>
        /// Data object for the 2nd Spindle page containing all relevant data
        /// </summary>
        public class SecondSpindleSetupData : IPageData
        {
            private double spindleParmValue;
            /// <summary>
            /// Property to control the Number of Spindle Encoder Counts specified in Spindle Parameters.
            /// </summary>
            public double SpindleEncoderCounts { get; set; }
            /// <summary>
            /// Boolean Property to control whether an encoder is enabled to be used with the spindle.
            /// </summary>
            public bool IsSpindleEncoderEnabled { get; set; }
            /// <summary>
            /// Double Property to control the Minimum speed of the second spindle.
            /// </summary>
            public double SpindleMinSpeed { get; set; }
            /// <summary>
            /// Double Property to control the Maximum speed of the second spindle.
            /// </summary>
            public double SpindleMaxSpeed { get; set; }
            /// <summary>
            /// Boolean Property to control whether the 2nd Spindle is enabled.
            /// </summary>
            public bool SecondSpindleEnable { get; set; }
            /// <summary>
            /// Property to control the RTG Spindle Display.
            /// </summary>
            public int RTGSpindleDisplay { get; set; }
            /// <summary>
            /// Method to load data from the CNC Software
            /// </summary>
            public void Load()
            {
                SecondSpindleEnable = Convert.ToBoolean(GeneralUtils.GetParameterValue(CNC12Parameters.SECOND_SPINDLE_ENABLE_PARM));
                spindleParmValue = GeneralUtils.GetParameterValue(CNC12Parameters.SPINDLE_PARM);
                IsSpindleEncoderEnabled = GeneralUtils.IsBitSet((int)spindleParmValue, 3);
                SpindleMaxSpeed = GeneralUtils.GetParameterValue(CNC12Parameters.SECOND_SPINDLE_MAX_SPEED_PARM);
                SpindleMinSpeed = GeneralUtils.GetParameterValue(CNC12Parameters.SECOND_SPINDLE_MIN_SPEED_PARM);
                SpindleEncoderCounts = GeneralUtils.GetParameterValue(CNC12Parameters.SECOND_SPINDLE_ENCODER_COUNTS_PARM);
            }
            /// <summary>
            /// Method to save the data to the CNC Software
            /// </summary>
            public void Save()
            {
                GeneralUtils.SetParameterValue(CNC12Parameters.SECOND_SPINDLE_ENABLE_PARM, Convert.ToDouble(SecondSpindleEnable));
                GeneralUtils.SetParameterValue(CNC12Parameters.SECOND_SPINDLE_MAX_SPEED_PARM, SpindleMaxSpeed);
                GeneralUtils.SetParameterValue(CNC12Parameters.SECOND_SPINDLE_MIN_SPEED_PARM, SpindleMinSpeed);
                GeneralUtils.SetParameterValue(CNC12Parameters.SECOND_SPINDLE_ENCODER_COUNTS_PARM, SpindleEncoderCounts);
            }
        }

        /// <summary>
        /// Data object for the Spindle Setup page containing all relevant data
        /// </summary>
        public class SpindleSetupData : IPageData
        {
            /// <summary>
            /// Property to control the Number of Spindle Encoder Counts specified in Spindle Parameters.
            /// </summary>
            public double SpindleEncoderCounts { get; set; }
            /// <summary>
            /// Private double param value passed into the spindle parm 17 - 35 under Spindle Parameters
            /// </summary>
            private double SpindleParmValue;
            /// <summary>
            /// Private double variable to be used in the conversion for determining wherether the user selected gang toolplate
            /// </summary>
            private double GangParmValue;
            /// <summary>
            /// Private double value of the lathe orientation parameter
            /// </summary>
            private double Orientation;
            /// <summary>
            /// Minimum spindle speed
            /// </summary>
            public double spindleMinSpeed;
            /// <summary>
            /// Maximum spindle speed
            /// </summary>
            public double spindleMaxSpeed;
            /// <summary>
            /// Boolean Property to control whether an encoder is enabled to be used with the spindle.
            /// </summary>
            public bool IsSpindleEncoderEnabled { get; set; }
            /// <summary>
            /// Property to control the Low Gear Ratio.
            /// </summary>
            public double SpindleLowRatio { get; set; }
            /// <summary>
            /// Property to control the Medium Gear Ratio.
            /// </summary>
            public double SpindleMediumRatio { get; set; }
            /// <summary>
            /// Property to control the Select Miscellaneous Function in Code to Run the Next Block after Cutter Rotation CW.
            /// </summary>
            public double MfuncToRunBottomOfG84 { get; set; }
            /// <summary>
            /// Property to control the Select Miscellaneous Function in Code to Run the Next Block after Cutter Rotation CCW.
            /// </summary>
            public double MfuncToRunBottomOfG74 { get; set; }
            /// <summary>
            /// Property to control the Decelaeration time in Milliseconds.
            /// </summary>
            public double SpindleDecelTime { get; set; }
            /// <summary>
            /// Property to control the Minimum speed in RPM (1-1000) to remain operating while pausing the spindle.
            /// </summary>
            public double MinimumRigidTappingRpm { get; set; }
            /// <summary>
            /// Property to control the How worn out is the tap, in frequency(hz) of the encoder pulses.
            /// </summary>
            public double SpindleDrift { get; set; }
            /// <summary>
            /// Property to control the Acceleration/Deceleration distance in units to finish syncronizing.
            /// </summary>
            public double RigidTappingAccelDistance { get; set; }
            /// <summary>
            /// Property to control the Timming steps of the accel/decel movements. Degree per step.
            /// </summary>
            public double RigidTappingSyncDistance { get; set; }
            /// <summary>
            /// Property to control the Duration of Minimum Speed in Seconds to start decelleration during Rigid Tapping (G84).
            /// </summary>
            public double DurationforMinTappingRpm { get; set; }
            /// <summary>
            /// Property to control the Enabled Bits under Bit Parameter TAPPING_PARM in Spindle Parameters.
            /// </summary>
            public double RigidTappingEnabledBits { get; set; }
            /// <summary>
            /// Property to control the allowable spindle speed range below 10K RPM Description.
            /// </summary>
            public double LimitSpindleRange { get; set; }
            /// <summary>
            /// Property to control the S Port defined by motor encoder information in the spindle parameters port.
            /// </summary>
            public double EncoderPort { get; set; }
            /// <summary>
            /// Property to control the Lathe machine tool orientation selected when using a lathe control.
            /// </summary>
            public int LatheToolOrientation { get; set; }
            /// <summary>
            /// Property to control the Lathe machine orientation selected when using a lathe control.
            /// </summary>
            public int LatheMachineOrientation { get; set; }
            /// <summary>
            /// Boolean Property to control the Enabled state for Rigid Tapping.
            /// </summary>
            public bool RigidTappingIsEnabled { get; set; }
            /// <summary>
            /// Boolean Property to control the Enabled state for Do not wait for index pulse during power up.
            /// </summary>
            public bool DoNotWaitForIndexPulse { get; set; }
            /// <summary>
            /// Boolean Property to control the Enabled state for Allow spindle override.
            /// </summary>
            public bool AllowSpindleOverride { get; set; }
            /// <summary>
            /// Boolean Property to control the Enabled state for Gang Toolplate.
            /// </summary>
            public bool IsGangOn { get; set; }
            /// <summary>
            /// Boolean Property to control the Enabled state for Transform spindle output signal to an anlogue value 0 to 5 volts.
            /// </summary>
            public bool Analogsetto5 { get; set; }
            /// <summary>
            /// Boolean flag Property to control the Enabled option for default Feed Per Minute and Feed Per Revolution.
            /// </summary>
            public bool IsG98Default { get; set; }
            /// <summary>
            /// Property to control the RTG Spindle Display.
            /// </summary>
            public int RTGSpindleDisplay { get; set; }
            /// <summary>
            /// Property to control the Spindle OK Delay.
            /// </summary>
            public double SpindleOKDelay { get; set; }
            /// <summary>
            /// Property to control the Spindle Cooling Fan Delay Timer.
            /// </summary>
            public double SpindleCoolingFanDelayTimer { get; set; }
            /// <summary>
            /// Boolean Property to control the Enabled view of the Flag to reverse the spindle direction.
            /// </summary>
            public bool ReverseDirection { get; set; }

            /// <summary>
            /// Method to load data from the CNC Software
            /// </summary>
            public void Load()
            {
                EncoderPort = GeneralUtils.GetParameterValue(CNC12Parameters.AXIS_8_ENCODER_INDEX_PARM);
                Analogsetto5 = Convert.ToBoolean(GeneralUtils.GetParameterValue(CNC12Parameters.PLC_ANALOG_PARM));
                // Analogsetto5 and LimitSpindleRange both come from PLC_ANALOG_PARM. Save writes
                // LimitSpindleRange on Acorn Six and Hickory, and 0 or 1 from Analogsetto5
                // elsewhere.
                LimitSpindleRange = GeneralUtils.GetParameterValue(CNC12Parameters.PLC_ANALOG_PARM);
                MfuncToRunBottomOfG84 = GeneralUtils.GetParameterValue(CNC12Parameters.SPIN_CCW_MFUN_PARM);
                MfuncToRunBottomOfG74 = GeneralUtils.GetParameterValue(CNC12Parameters.SPIN_CW_MFUN_PARM);
                SpindleDecelTime = GeneralUtils.GetParameterValue(CNC12Parameters.SPINDLE_DECEL_TIME_PARM);
                MinimumRigidTappingRpm = GeneralUtils.GetParameterValue(CNC12Parameters.RT_SLOW_SPINDLE_SPEED_PARM);
                DurationforMinTappingRpm = GeneralUtils.GetParameterValue(CNC12Parameters.RT_SLOW_SPINDLE_TIME_PARM);
                SpindleDrift = GeneralUtils.GetParameterValue(CNC12Parameters.RT_SPINDLE_CUTOFF_DRIFT_PARM);
                RigidTappingAccelDistance = GeneralUtils.GetParameterValue(CNC12Parameters.THREADING_AND_TAPPING_ACCEL_DECEL_DISTANCE_PARM);
                RigidTappingSyncDistance = GeneralUtils.GetParameterValue(CNC12Parameters.THREADING_AND_TAPPING_ACCEL_DECEL_ROT_DEG_STEP_AMT_PARM);
                MainWindow.skin.state.GetHighRangeSpindleSpeed(CncSkinning.Skinning.State.Value.onoff_spindle_freq, out spindleMaxSpeed);
                MainWindow.skin.state.GetHighRangeSpindleSpeed(CncSkinning.Skinning.State.Value.transformer_spindle_freq, out spindleMinSpeed);
                // The cast drops any fractional part of the stored counts.
                SpindleEncoderCounts = (int)GeneralUtils.GetParameterValue(CNC12Parameters.SPINDLE_COUNTS_REV_PARM);
                SpindleLowRatio = GeneralUtils.GetParameterValue(CNC12Parameters.LOW_GEAR_RATIO_PARM);
                SpindleMediumRatio = GeneralUtils.GetParameterValue(CNC12Parameters.MED_LOW_GEAR_RATIO_PARM);

                SpindleParmValue = GeneralUtils.GetParameterValue(CNC12Parameters.SPINDLE_PARM);
                IsSpindleEncoderEnabled = GeneralUtils.IsBitSet((int)SpindleParmValue, 0);
                GangParmValue = GeneralUtils.GetParameterValue(CNC12Parameters.GANG_TOOL_PARM);

                IsGangOn = GeneralUtils.IsBitSet((int)GangParmValue, 0);

                if (MainWindow.mainWindow.IsLathe)
                {
                    IsG98Default = Convert.ToBoolean(GeneralUtils.GetParameterValue(CNC12LatheParameters.G98_OR_G99_DEFAULT_PARM));
                    // Bit 0 holds the tool orientation, bit 1 the reverse direction, and bit 3 the
                    // machine orientation. Save also sets bit 2 when the machine orientation is 1.
                    Orientation = GeneralUtils.GetParameterValue(CNC12Parameters.X_ORIENTATION_PARM);
                    LatheToolOrientation = Convert.ToInt32(GeneralUtils.IsBitSet((int)Orientation, 0));
                    ReverseDirection = GeneralUtils.IsBitSet((int)Orientation, 1);
                    LatheMachineOrientation = Convert.ToInt32(GeneralUtils.IsBitSet((int)Orientation, 3));
                }
                // A stored value of 0 disables rigid tapping and leaves RigidTappingEnabledBits
                // and the two option flags at their previous values.
                if (GeneralUtils.GetParameterValue(CNC12Parameters.RIGID_TAPPING_PARM) == 0)
                {
                    RigidTappingIsEnabled = false;
                }
                else
                {
                    RigidTappingEnabledBits = (uint)GeneralUtils.GetParameterValue(CNC12Parameters.RIGID_TAPPING_PARM);
                    RigidTappingIsEnabled = true;
                    for (int i = 0; i <= 2; i++)
                    {
                        if (i == 1)
                        {
                            DoNotWaitForIndexPulse = GeneralUtils.IsBitSet((int)RigidTappingEnabledBits, i);
                        }else if (i == 2)
                        {
                            AllowSpindleOverride = GeneralUtils.IsBitSet((int)RigidTappingEnabledBits, i);
                        }                              
                    }
                }
                RTGSpindleDisplay = (int)GeneralUtils.GetParameterValue(CNC12Parameters.RTG_SPINDLE_DISPLAY_PARM);
                SpindleOKDelay = GeneralUtils.GetParameterValue(CNC12Parameters.SPINDLE_OK_DELAY_PARM);
                SpindleCoolingFanDelayTimer = GeneralUtils.GetParameterValue(CNC12Parameters.SPINDLE_COOLING_FAN_DELAY_TIMER);
            }
            /// <summary>
            /// Method to save the data to the CNC Software
            /// </summary>
            public void Save()
            {
                if (MainWindow.mainWindow.IsAcornSix || MainWindow.mainWindow.IsHickory)
                {
                    GeneralUtils.SetParameterValue(CNC12Parameters.PLC_ANALOG_PARM, LimitSpindleRange);
                }
                else
                {
                    GeneralUtils.SetParameterValue(CNC12Parameters.PLC_ANALOG_PARM, Convert.ToDouble(Analogsetto5));
                }
                MainWindow.skin.state.SetHighRangeSpindleSpeed(CncSkinning.Skinning.State.Value.onoff_spindle_freq, spindleMaxSpeed);
                MainWindow.skin.state.SetHighRangeSpindleSpeed(CncSkinning.Skinning.State.Value.transformer_spindle_freq, spindleMinSpeed);
                GeneralUtils.SetParameterValue(CNC12Parameters.SPINDLE_COUNTS_REV_PARM, SpindleEncoderCounts);
                GeneralUtils.SetParameterValue(CNC12Parameters.LOW_GEAR_RATIO_PARM, SpindleLowRatio);
                GeneralUtils.SetParameterValue(CNC12Parameters.MED_LOW_GEAR_RATIO_PARM, SpindleMediumRatio);
                GeneralUtils.SetParameterValue(CNC12Parameters.SPINDLE_OK_DELAY_PARM, SpindleOKDelay);

                // GangParmValue and SpindleParmValue are kept from Load, so bits other than the
                // ones set here are preserved.
                GangParmValue = GeneralUtils.ModifyBit((int)GangParmValue, 0, IsGangOn);
                GeneralUtils.SetParameterValue(CNC12Parameters.GANG_TOOL_PARM, GangParmValue);
                GeneralUtils.SetParameterValue(CNC12Parameters.AXIS_8_ENCODER_INDEX_PARM, EncoderPort);
                GeneralUtils.SetParameterValue(CNC12Parameters.SPINDLE_COOLING_FAN_DELAY_TIMER, SpindleCoolingFanDelayTimer);

                // Enabling rigid tapping forces the spindle encoder on. This changed
                // IsSpindleEncoderEnabled is what HardwiredMPGData.Save reads later in the same
                // save.
                if (IsSpindleEncoderEnabled || RigidTappingIsEnabled)
                {
                    IsSpindleEncoderEnabled = true;
                    SpindleParmValue = GeneralUtils.ModifyBit((int)SpindleParmValue, 0, IsSpindleEncoderEnabled);
                    // Bit 3 of SPINDLE_PARM belongs to the second spindle page, which does not
                    // write SPINDLE_PARM itself.
                    SpindleParmValue = GeneralUtils.ModifyBit((int)SpindleParmValue, 3, MainWindow.data.SecondSpindleSetup.IsSpindleEncoderEnabled);
                    GeneralUtils.SetParameterValue(CNC12Parameters.SPINDLE_PARM, SpindleParmValue);
                    if (MainWindow.mainWindow.IsAcornSix || MainWindow.mainWindow.IsHickory)
                    {
                        GeneralUtils.SetParameterValue(CNC12Parameters.SPINDLE_AXIS_PARM, 8);
                    }
                    else
                    {
                        GeneralUtils.SetParameterValue(CNC12Parameters.SPINDLE_AXIS_PARM, 5);
                    }
                }
                else
                {
                    SpindleParmValue = GeneralUtils.ModifyBit((int)SpindleParmValue, 0, IsSpindleEncoderEnabled);
                    SpindleParmValue = GeneralUtils.ModifyBit((int)SpindleParmValue, 3, MainWindow.data.SecondSpindleSetup.IsSpindleEncoderEnabled);
                    GeneralUtils.SetParameterValue(CNC12Parameters.SPINDLE_PARM, SpindleParmValue);
                    GeneralUtils.SetParameterValue(CNC12Parameters.SPINDLE_AXIS_PARM, 0);
                }


                if (MainWindow.mainWindow.IsLathe)
                {
                    GeneralUtils.SetParameterValue(CNC12LatheParameters.G98_OR_G99_DEFAULT_PARM, Convert.ToDouble(IsG98Default));
                    int orientation = 0;
                    // A machine orientation of 2 is saved as 0, so it sets neither bit 2 nor bit 3
                    // and reads back as 0. An orientation of 1 with no other options is written as
                    // 12.
                    if (LatheMachineOrientation == 2)
                        LatheMachineOrientation = 0;
                    orientation = GeneralUtils.ModifyBit(orientation, 0, Convert.ToBoolean(LatheToolOrientation));
                    orientation = GeneralUtils.ModifyBit(orientation, 1, ReverseDirection);
                    orientation = GeneralUtils.ModifyBit(orientation, 2, (LatheMachineOrientation == 1));
                    orientation = GeneralUtils.ModifyBit(orientation, 3, Convert.ToBoolean(LatheMachineOrientation));
                    GeneralUtils.SetParameterValue(CNC12Parameters.X_ORIENTATION_PARM, orientation);
                }
                // The tapping parameters are written only when rigid tapping is enabled. Disabling
                // it writes 0 to RIGID_TAPPING_PARM and leaves the others as they were.
                if (RigidTappingIsEnabled)
                {
                    GeneralUtils.SetParameterValue(CNC12Parameters.RIGID_TAPPING_PARM, RigidTappingEnabledBits);
                    GeneralUtils.SetParameterValue(CNC12Parameters.SPINDLE_DECEL_TIME_PARM, SpindleDecelTime);
                    GeneralUtils.SetParameterValue(CNC12Parameters.RT_SLOW_SPINDLE_SPEED_PARM, MinimumRigidTappingRpm);
                    GeneralUtils.SetParameterValue(CNC12Parameters.RT_SLOW_SPINDLE_TIME_PARM, DurationforMinTappingRpm);
                    GeneralUtils.SetParameterValue(CNC12Parameters.RT_SPINDLE_CUTOFF_DRIFT_PARM, SpindleDrift);
                    GeneralUtils.SetParameterValue(CNC12Parameters.THREADING_AND_TAPPING_ACCEL_DECEL_DISTANCE_PARM, RigidTappingAccelDistance);
                    GeneralUtils.SetParameterValue(CNC12Parameters.THREADING_AND_TAPPING_ACCEL_DECEL_ROT_DEG_STEP_AMT_PARM, RigidTappingSyncDistance);
                    GeneralUtils.SetParameterValue(CNC12Parameters.SPIN_CCW_MFUN_PARM, MfuncToRunBottomOfG84);
                    GeneralUtils.SetParameterValue(CNC12Parameters.SPIN_CW_MFUN_PARM, MfuncToRunBottomOfG74);
                }
                else
                {
                    GeneralUtils.SetParameterValue(CNC12Parameters.RIGID_TAPPING_PARM, Convert.ToUInt32(000000000000));
                }

                // Without an encoder, the RTG spindle display is always written as 1.
                if (IsSpindleEncoderEnabled)
                {
                    GeneralUtils.SetParameterValue(CNC12Parameters.RTG_SPINDLE_DISPLAY_PARM, RTGSpindleDisplay);
                }
                else
                {
                    GeneralUtils.SetParameterValue(CNC12Parameters.RTG_SPINDLE_DISPLAY_PARM, 1);
                }

            }
            /// <summary>
            /// Checks whether both an RPM sensor input and the spindle encoder are selected and shows an error if so
            /// </summary>
            public bool CheckEncoderandRPMSensorareSeleceted()
            {
                // The RPM sensor is matched by display name. The method returns true, after
                // showing the error, only when that input is selected while the encoder is
                // enabled.
                List<Plc.Definition> inputs = MainWindow.data.Plc.Definitions.All.FindAll(x => x.Function is Plc.Function.Input);

                bool rpm = false;

                foreach (Plc.Definition input in inputs)
                {
                    if (input.Function.DisplayName == "RPM_Sensor" && input.IsSelected)
                    {
                        rpm = true;
                    }
                }

                if (rpm && IsSpindleEncoderEnabled)
                {
                    MessageUtils.ShowErrorMessage(Resources.Strings.Messages.RPMandEncoderError);
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Data object for the Torch Preferences page containing all relevant data
        /// </summary>
        public class TorchPreferencesData : IPageData
        {
            /// <summary>
            /// Property to control whether the G28 reference point is used.
            /// </summary>
            public bool UseG28 { get; set; }
            public double Xposition { get; set; }
            public double Yposition { get; set; }

            public void Load()
            {
                var homeAndWcs = GeneralUtils.GetParameterValue(CNC12Parameters.HOME_AND_WCS_PARM);
                // Bit 3 of HOME_AND_WCS_PARM is used here. AxisHomingData uses bit 0 of the same
                // parameter.
                UseG28 = GeneralUtils.IsBitSet((int)homeAndWcs, 3);
                // X and Y come from the G28 reference point, axes 1 and 2.
                Xposition = GeneralUtils.GetWorkpieceReferencePoint(ReferncePoints.G28, 1);
                Yposition = GeneralUtils.GetWorkpieceReferencePoint(ReferncePoints.G28, 2);
            }
            public void Save()
            {
                var value = GeneralUtils.ModifyBitOfParameter(UseG28, (int)CNC12Parameters.HOME_AND_WCS_PARM, 3);
                GeneralUtils.SetParameterValue(CNC12Parameters.HOME_AND_WCS_PARM, value);
                GeneralUtils.SetWorkpieceReferencePoint(ReferncePoints.G28, 1, Xposition);
                GeneralUtils.SetWorkpieceReferencePoint(ReferncePoints.G28, 2, Yposition);
            }
        }

        /// <summary>
        /// Data object for the Torch Touch-Off page containing all relevant data
        /// </summary>
        public class TorchTouchOffData : IPageData
        {
            /// <summary>
            /// Property to control the Float Trigger Height Value used in the Part Setup Page.
            /// </summary>
            public double FloatTriggerHeight { get; set; }
            /// <summary>
            /// Property to control whether the Float Trigger Height Value in the Part Setup Page occurs before or After touch switch contact.
            /// </summary>
            public bool FloatSwitchBeforeAfter { get; set; }
            /// <summary>
            /// Property to control whether to Float both head and torch tip.
            /// </summary>
            public bool FloatHeadandTorchTip { get; set; }
            /// <summary>
            /// The ohmic distance at which you wish to stop Z downward ohmic sensing movement.
            /// </summary>
            public double OhmicDistance { get; set; }

            /// <summary>
            /// Property to control the Torch Floating NC or NO Type.
            /// </summary>
            public InputType TorchFloatSwitchInputType { get; set; }
            /// <summary>
            /// Method to load data from the CNC Software
            /// </summary>
            public void Load()
            {
                TorchFloatSwitchInputType = (InputType)(int)GeneralUtils.GetParameterValue(CNC12Parameters.TOOL_TOUCH_OFF_INPUT_TYPE);
                FloatHeadandTorchTip = GeneralUtils.IsBitSet((int)GeneralUtils.GetParameterValue(CNC12Parameters.ACORN_THC_OPTIONS_PARM), 4);
                FloatTriggerHeight = GeneralUtils.GetParameterValue(CNC12Parameters.PART_SETUP_DETECTOR_HEIGHT_PARM);
                // The sign of the stored height gives the before/after flag: a negative height
                // means before contact. A height of 0 leaves the flag as it was. The page shows
                // only the magnitude.
                if (FloatTriggerHeight < 0)
                {
                    FloatSwitchBeforeAfter = true;
                }
                else if (FloatTriggerHeight > 0)
                {
                    FloatSwitchBeforeAfter = false;
                }
                FloatTriggerHeight = Math.Abs(FloatTriggerHeight);
                this.OhmicDistance = GeneralUtils.GetParameterValue(CNC12Parameters.ACORN_PLASMA_OHMIC_OFFSET);
            }
            /// <summary>
            /// Method to save the data to the CNC Software
            /// </summary>
            public void Save()
            {
                // Only plasma machines save this page. Because it saves after ToolTouchOffData,
                // its input type and detector height replace that page's values.
                if (MainWindow.mainWindow.IsPlasma)
                {
                    GeneralUtils.SetParameterValue(CNC12Parameters.TOOL_TOUCH_OFF_INPUT_TYPE, (double)TorchFloatSwitchInputType);
                    //Set the wizard table based on this data
                    if (MainWindow.plc.Definitions.IsSelected("TorchFloatSwitch_I"))
                    {
                        var input = MainWindow.plc.Definitions.Selected.First(x => x.Function.Name == "TorchFloatSwitch_I");
                        // The PLC input state is set opposite to the switch type: a normally open
                        // switch marks the input as normallyClosed. ProbingData and
                        // ToolTouchOffData follow the same rule.
                        input.State = TorchFloatSwitchInputType == InputType.normallyOpen ? InputType.normallyClosed : InputType.normallyOpen;
                    }
                    int value = (int)GeneralUtils.GetParameterValue(CNC12Parameters.ACORN_THC_OPTIONS_PARM);
                    value = GeneralUtils.ModifyBit(value, 4, FloatHeadandTorchTip);
                    GeneralUtils.SetParameterValue(CNC12Parameters.ACORN_THC_OPTIONS_PARM, value);
                    if (FloatSwitchBeforeAfter)
                    {
                        GeneralUtils.SetParameterValue(CNC12Parameters.PART_SETUP_DETECTOR_HEIGHT_PARM, -1 * FloatTriggerHeight);
                    }
                    else
                    {
                        GeneralUtils.SetParameterValue(CNC12Parameters.PART_SETUP_DETECTOR_HEIGHT_PARM, FloatTriggerHeight);
                    }
                    GeneralUtils.SetParameterValue(CNC12Parameters.ACORN_PLASMA_OHMIC_OFFSET, OhmicDistance);
                }
            }
        }

        /// <summary>
        /// Data object for the VCP Config page containing all relevant data
        /// </summary>
        public class VCPConfigData : IPageData
        {
            /// <summary>
            /// Private int parameter value of the the jogging options bits from 140.
            /// </summary>
            int joggingOptionsOnStartup;
            /// <summary>
            /// Boolean flag to control Use Custom VCP.
            /// </summary>
            public bool CustomVCP { get; set; }
            /// <summary>
            /// Boolean flag to control the enabled option for XY Jogging.
            /// </summary>
            public bool XYJogging { get; set; }
            /// <summary>
            /// Property to control that this is either the VCP or JogPanel
            /// </summary>
            public JogPanelorVCP VCPorJogPanel { get; set; }
            /// <summary>
            /// Boolean flag to control Continuous Jog enabling On start.
            /// </summary>
            public bool ContinuousJogEnabledOnStart
            {
                // The property setters edit the cached options, so Load must run first. Other bits
                // of JOGGING_OPTIONS are kept.
                get
                {
                    return GeneralUtils.IsBitSet(joggingOptionsOnStartup, 0);
                }
                set
                {
                    joggingOptionsOnStartup = GeneralUtils.ModifyBit(joggingOptionsOnStartup, 0, value);
                }
            }
            /// <summary>
            /// Boolean flag to control Fast Jog enabling On start.
            /// </summary>
            public bool FastJogEnabledOnStart
            {
                get
                {
                    return GeneralUtils.IsBitSet(joggingOptionsOnStartup, 1);
                }
                set
                {
                    joggingOptionsOnStartup = GeneralUtils.ModifyBit(joggingOptionsOnStartup, 1, value);
                }
            }

            /// <summary>
            /// Method to load data from the CNC Software
            /// </summary>
            public void Load()
            {
                CustomVCP = MainWindow.wizardSettings.CustomVCP;
                XYJogging = MainWindow.wizardSettings.XYJogging;
                VCPorJogPanel = MainWindow.wizardSettings.VCPorJogPanel;
                joggingOptionsOnStartup = (int)GeneralUtils.GetParameterValue(CNC12Parameters.JOGGING_OPTIONS);

            }

            /// <summary>
            /// Method to save the data to the CNC Software
            /// </summary>
            public void Save()
            {
                MainWindow.wizardSettings.CustomVCP = CustomVCP;
                MainWindow.wizardSettings.XYJogging = XYJogging;
                MainWindow.wizardSettings.VCPorJogPanel = VCPorJogPanel;

                GeneralUtils.SetParameterValue(CNC12Parameters.JOGGING_OPTIONS, joggingOptionsOnStartup);

            }

        }

        /// <summary>
        /// Data object for the Drive Type page containing all relevant data
        /// </summary>
        public class DriveTypeData : IPageData, INotifyPropertyChanged
        {
            #region Private Variables

            /// <summary>
            /// The reference to the Data class
            /// </summary>
            readonly Data data;
            
            bool canEditDrive;
            ObservableCollection<Drive> customDrives;
            ObservableCollection<Drive> defaultDrives;
            List<Drive> drives;
            Drive loadedDrive;
            Drive selectedDrive;

            #endregion

            #region Public Properties

            /// <summary>
            /// Determines whether or not a drive may be edited
            /// </summary>
            public bool CanEditDrive
            {
                get
                {
                    return canEditDrive;
                }
                set
                {
                    canEditDrive = value;
                    OnPropertyChanged(nameof(CanEditDrive));
                }
            }

            /// <summary>
            /// List of Drives that are custom made
            /// </summary>
            public ObservableCollection<Drive> CustomDrives
            {
                get
                {
                    return customDrives;
                }
                set
                {
                    customDrives = value;
                    OnPropertyChanged(nameof(CustomDrives));
                }
            }

            /// <summary>
            /// List of Drives that are default
            /// </summary>
            public ObservableCollection<Drive> DefaultDrives
            {
                get
                {
                    return defaultDrives;
                }
                set
                {
                    defaultDrives = value;
                    OnPropertyChanged(nameof(DefaultDrives));
                }
            }

            /// <summary>
            /// The currently loaded drive
            /// </summary>
            public Drive LoadedDrive
            {
                get
                {
                    return loadedDrive;
                }
                set
                {
                    loadedDrive = value;
                    OnPropertyChanged(nameof(LoadedDrive));
                }
            }

            /// <summary>
            /// The currently selected drive
            /// </summary>
            public Drive SelectedDrive
            {
                get
                {
                    return selectedDrive;
                }
                set
                {
                    if (value != null)
                    {
                        // The setter ignores null and swaps the given drive for the instance in
                        // drives with the same name; an unknown name leaves no selection. drives
                        // must already be filled.
                        selectedDrive = drives.Find(drive => drive.Name == value.Name);
                        OnPropertyChanged(nameof(SelectedDrive));
                    }
                }
            }

            #endregion

            #region Constructor

            /// <summary>
            /// Default contstructor that uses the given Data class reference
            /// </summary>
            /// <param name="data"></param>
            public DriveTypeData(Data data)
            {
                this.data = data;
                // The constructor loads immediately, so Data.Plc must be assigned before this
                // object is created.
                Load();
            }

            #endregion

            #region Public Functions

            /// <summary>
            /// Functionality to run when the "Create New Drive" button is clicked
            /// </summary>
            /// <param name="sender">The object sending the event</param>
            /// <param name="e">Any arguments passed with the event</param>
            public void DoCreateNewDrive(object sender, RoutedEventArgs e)
            {
                SaveDriveType saveDriveTypeWindow = new SaveDriveType(data)
                {
                    Owner = MainWindow.mainWindow,
                    IsDevMode = MainWindow.mainWindow.IsDevMode
                };
                
                saveDriveTypeWindow.ShowDialog();
                if (saveDriveTypeWindow.NewDriveCreated)
                {
                    // Names are checked against the list as it was before the dialog opened.
                    if (!AlreadyExists(saveDriveTypeWindow.NewDrive))
                    {
                        LoadDrive(saveDriveTypeWindow.NewDrive);
                    }
                    else
                    {
                        MessageUtils.ShowErrorMessage("A Drive already exists with that name. Please enter a different Drive name and try again.");
                    }
                }
            }

            /// <summary>
            /// Functionality to run when the "Delete Drive" button is clicked
            /// </summary>
            /// <param name="sender">The object sending the event</param>
            /// <param name="e">Any arguments passed with the event</param>
            public void DoDeleteDrive(object sender, RoutedEventArgs e)
            {
                // Drives are compared by name, so the loaded drive cannot be deleted even through
                // a different instance.
                if (SelectedDrive.Name != LoadedDrive.Name)
                {
                    if (MessageUtils.ShowQuestionMessage($"Delete Drive \"{SelectedDrive.Name}\"?", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                    {
                        Wizard.DriveType.Manager.DeleteDrive(SelectedDrive);
                        Load();
                    }
                }
                else
                {
                    MessageUtils.ShowErrorMessage("You cannot delete a Drive that is currently loaded.\n\nPlease create a new Drive from your current configuration or load another Drive if you wish to delete this one.", MessageBoxButton.OK);
                }
            }

            /// <summary>
            /// Functionality to run when the "Export Drive" button is clicked
            /// </summary>
            /// <param name="sender">The object sending the event</param>
            /// <param name="e">Any arguments passed with the event</param>
            public void DoExportDrive(object sender, RoutedEventArgs e)
            {
                using (var dialog = new FolderBrowserDialog())
                {
                    if (dialog.ShowDialog() == global::System.Windows.Forms.DialogResult.OK)
                    {
                        Wizard.DriveType.Manager.ExportDrive(SelectedDrive, dialog.SelectedPath);
                    }
                }
            }

            /// <summary>
            /// Functionality to run when the "Import Drive" button is clicked
            /// </summary>
            /// <param name="sender">The object sending the event</param>
            /// <param name="e">Any arguments passed with the event</param>
            public void DoImportDrive(object sender, RoutedEventArgs e)
            {
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    dialog.Filter = "Drive Files (*.xml)|*.xml;";

                    System.Windows.Forms.DialogResult result = dialog.ShowDialog();
                    if (result == global::System.Windows.Forms.DialogResult.OK)
                    {
                        Wizard.DriveType.Manager.ImportNewDrive(dialog.FileName);
                        UpdateDriveLists();
                    }
                }
            }

            /// <summary>
            /// Functionality to run when the "Load Drive" button is clicked
            /// </summary>
            /// <param name="sender">The object sending the event</param>
            /// <param name="e">Any arguments passed with the event</param>
            public void DoLoadDrive(object sender, RoutedEventArgs e)
            {
                if (MessageUtils.ShowQuestionMessage($"Are you sure you want to reset the configuration to Drive \"{SelectedDrive?.Name}\" defaults?", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    if (SelectedDrive != null)
                    {
                        LoadDrive(SelectedDrive);
                    }
                    else
                    {
                        MessageUtils.ShowErrorMessage("Failed to load drive defaults. Please make sure a valid drive is selected and try again.");
                    }
                }
            }

            /// <summary>
            /// Functionality to run when the "Overwrite Drive" button is clicked
            /// </summary>
            /// <param name="sender">The object sending the event</param>
            /// <param name="e">Any arguments passed with the event</param>
            public void DoOverwriteDrive(object sender, RoutedEventArgs e)
            {
                if (MessageUtils.ShowQuestionMessage($"Overwrite Drive \"{SelectedDrive.Name}\" with the current configuration?", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    // The new drive takes the selected drive's name, IsCustom and FileName, so
                    // SaveDrive writes over the same entry.
                    Drive drive = Wizard.DriveType.Manager.CreateNewFrom(data);
                    drive.Name = SelectedDrive.Name;
                    drive.IsCustom = SelectedDrive.IsCustom;
                    drive.FileName = SelectedDrive.FileName;
                    Wizard.DriveType.Manager.SaveDrive(drive);
                    LoadDrive(drive);

                }
            }

            /// <summary>
            /// Loads the Drive information from the project XML file
            /// </summary>
            public void Load()
            {
                // On servo machines nothing is loaded, so drives, SelectedDrive and LoadedDrive
                // stay null.
                if (!MainWindow.mainWindow.IsServo)
                {
                    UpdateDriveLists();

                    if (data.Plc.Configuration.DriveSelection != null)
                    {
                        SelectedDrive = data.Plc.Configuration.DriveSelection;
                        LoadedDrive = data.Plc.Configuration.DriveSelection;
                    }
                    else
                    {
                        // The fallbacks are, in order: the drive stored in the PLC configuration,
                        // the drive matching SavedDriveName, then the first drive. The last one
                        // needs at least one drive to exist.
                        Drive loadedDrive = drives.Find(drive => drive.Name == data.Plc.Configuration.SavedDriveName);
                        if (loadedDrive != null)
                        {
                            this.LoadedDrive = loadedDrive;
                            this.SelectedDrive = loadedDrive;
                        }
                        else
                        {
                            this.LoadedDrive = drives[0];
                            this.SelectedDrive = drives[0];
                        }
                    }
                }
            }

            /// <summary>
            /// Functionality to run when the selected drive changes
            /// </summary>
            /// <param name="sender">The object sending the event</param>
            /// <param name="e">Any arguments passed with the event</param>
            public void OnDriveSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
            {
                if (SelectedDrive != null)
                {
                    // Default drives can be edited only in developer mode.
                    if (SelectedDrive.IsCustom || MainWindow.mainWindow.IsDevMode)
                    {
                        CanEditDrive = true;
                        return;
                    }
                }
                CanEditDrive = false;
            }

            /// <summary>
            /// Saves the currently selected drive as loaded drive information from the project XML file
            /// </summary>
            public void Save()
            {
                // Save stores the loaded drive, not the one currently selected in the list.
                if (data.Plc.Configuration != null)
                {
                    data.Plc.Configuration.DriveSelection = LoadedDrive;
                }
            }

            #endregion

            #region Private Functions

            /// <summary>
            /// Determines if the given drive's name already exists in the drives list
            /// </summary>
            /// <param name="drive">The drive whose name to check</param>
            /// <returns>True if name exists, false otherwise</returns>
            private bool AlreadyExists(Drive drive)
            {
                foreach (var d in drives)
                {
                    if (drive.Name == d.Name)
                    {
                        return true;
                    }
                }
                return false;
            }

            /// <summary>
            /// Loads the given drive
            /// </summary>
            /// <param name="drive">Drive to load</param>
            private void LoadDrive(Drive drive)
            {
                if (drive != null)
                {
                    // The drive is applied first and the lists are refreshed afterwards, so that a
                    // newly saved drive is in drives when SelectedDrive looks it up by name.
                    data.LoadDriveData(drive);
                    UpdateDriveLists();
                    SelectedDrive = drive;
                    LoadedDrive = drive;
                }
            }

            /// <summary>
            /// Loads the drive with the given name
            /// </summary>
            /// <param name="name">The drive's name to load</param>
            private void LoadDrive(string name)
            {
                foreach (var drive in drives)
                {
                    if (drive.Name == name)
                    {
                        LoadDrive(drive);
                    }
                }
            }

            /// <summary>
            /// Fires when a Property changes
            /// </summary>
            /// <param name="name">The name of the property whose value was changed</param>
            private void OnPropertyChanged(string name)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            }

            /// <summary>
            /// Updates the drive lists
            /// </summary>
            private void UpdateDriveLists()
            {
                drives = new List<Drive>(Wizard.DriveType.Manager.LoadDrives());
                DefaultDrives = new ObservableCollection<Drive>(drives.Where(x => !x.IsCustom));
                CustomDrives = new ObservableCollection<Drive>(drives.Where(x => x.IsCustom));
            }

            #endregion

            #region Events

            public event PropertyChangedEventHandler PropertyChanged;

            #endregion
        }

        /// <summary>
        /// Data object for the CNC Control Preferences page containing all relevant data
        /// </summary>
        public class CncControlPreferencesData : IPageData
        {
            double allowCycleStartInRunMenuValue;
            double cnc12ReturnedPassword;
            double displayActiveGCodesValue;
            double displayKeyboardJogging;
            double distanceToGoValue;
            double feedrateOverrideMaxValue;
            double feedrateOverrideMinValue;
            double runtimeGraphicsValue;
            double PLC_Output_Features;
            double USB_Startup_param;

            /// <summary>
            /// Property to control the boolean state of the Display Distance to Go Value.
            /// </summary>
            public bool DisplayDistToGo { get; set; }
            /// <summary>
            /// Property to control the boolean state of the Preview Gcode Value.
            /// </summary>
            public bool PreviewGcode { get; set; }
            /// <summary>
            /// Property to control the boolean state of the Work Light Feature.
            /// </summary>
            public bool Worklight { get; set; }
            /// <summary>
            /// Property to control the boolean state of the Poppet Feature.
            /// </summary>
            public bool Poppins { get; set; }
            /// <summary>
            /// Property to control the boolean state of the USB On Start Value.
            /// </summary>
            public bool USBStartup { get; set; }

            /// <summary>
            /// Property to control if cycle start is available.
            /// </summary>
            public bool AllowCycleStartInRunMenu
            {
                get
                {
                    return Convert.ToBoolean(allowCycleStartInRunMenuValue);
                }
                set
                {
                    allowCycleStartInRunMenuValue = Convert.ToInt32(value);
                }
            }
            /// <summary>
            /// Property to control the DRO addresss active G-Codes.
            /// </summary>
            public DisplayActiveGCodes DisplayActiveGCodes
            {
                get
                {
                    return (DisplayActiveGCodes)(int)displayActiveGCodesValue;

                }
                set
                {
                    displayActiveGCodesValue = (int)value;
                }
            }
            /// <summary>
            /// Property to control the DRO Indicates Machine or Program Coordinates.
            /// </summary>
            public bool DisplayMachineCoordinates { get; set; }
            /// <summary>
            /// Property to control the Keyboard as the cycle start key .
            /// </summary>
            public bool SetEnterKey { get; set; }
            /// <summary>
            /// Property to control the Keyboard jogging legend .
            /// </summary>
            public bool DisplayKeyboardJogging
            {
                get
                {
                    return Convert.ToBoolean(displayKeyboardJogging);
                }
                set
                {
                    displayKeyboardJogging = Convert.ToInt32(value);
                }
            }
            /// <summary>
            /// Property to control the maximum feedrate override of the knob.
            /// </summary>
            public int FeedrateOverrideMax
            {
                get
                {
                    return Convert.ToInt32(feedrateOverrideMaxValue);
                }
                set
                {
                    feedrateOverrideMaxValue = value;
                }
            }
            /// <summary>
            /// Property to control the minimum feedrate override of the knob.
            /// </summary>
            public int FeedrateOverrideMin
            {
                get
                {
                    return (int)feedrateOverrideMinValue;
                }
                set
                {
                    feedrateOverrideMinValue = value;
                }
            }
            /// <summary>
            /// Property to control the Start Jogging / Forget last job at start.
            /// </summary>
            public bool ForgetLastJob { get; set; }
            /// <summary>
            /// Property to control the User Password Setting.
            /// </summary>
            public int Password { get; set; }
            /// <summary>
            /// Property to control the set the filter replacement date in days.
            /// </summary>
            public double FilterDate { get; set; }
            /// <summary>
            /// Property to control the Allow run time graphic updates.
            /// </summary>
            public bool RunTimeGraphics
            {
                get
                {
                    return GeneralUtils.IsBitSet((int)runtimeGraphicsValue, 0);
                }
                set
                {
                    runtimeGraphicsValue = GeneralUtils.ModifyBitOfParameter(value, (int)CNC12Parameters.RUN_TIME_GRAPHICS_PARM, 0);
                }
            }
            /// <summary>
            /// Property to control the default PLC diagnostics mode.
            /// </summary>
            public bool DefaultSimplePLCDiagnostics { get; set; }
            /// <summary>
            /// Property to control the Plasma Arc Diameter .
            /// </summary>
            public double ArcDiameter { get; set; }
            /// <summary>
            /// Property to control the number of numbers shown after the radix.
            /// </summary>
            public int DroPrecision { get; set; }
            /// <summary>
            /// Property to control the Homing after Estop.
            /// </summary>
            public bool UnhomeAfterEstop { get; set; }
            /// <summary>
            /// Property to control whether a configuration password is used.
            /// </summary>
            public bool UsePassword
            {
                // Reading this property overwrites Password from the stored value. A stored value
                // of 54 means no password, and Password becomes 0.
                get
                {
                    if (cnc12ReturnedPassword == 54)
                    {
                        Password = 0;
                        return false;
                    }
                    int passwordPart = (int)cnc12ReturnedPassword;
                    // A password n is stored as the number n.n; for example, 12 is stored as
                    // 12.12. Any stored value that does not have this form, including 0, reads
                    // back as Password 137.
                    if (passwordPart != 0 && cnc12ReturnedPassword == Convert.ToDouble(passwordPart + "." + passwordPart))
                    {
                        Password = (int)cnc12ReturnedPassword;
                    }
                    else
                    {
                        Password = 137;
                    }
                    return true;
                }
                set
                {
                    if (value)
                    {
                        // Password 137 is written as 0, and 0 reads back as 137, so this pair
                        // round-trips.
                        if (Password == 137)
                        {
                            cnc12ReturnedPassword = 0;
                        }
                        else
                        {
                            string passwordValue = Password.ToString() + "." + Password.ToString();
                            cnc12ReturnedPassword = Convert.ToDouble(passwordValue);
                        }
                    }
                    else
                    {
                        cnc12ReturnedPassword = 54;
                    }
                }
            }


            /// <summary>
            /// Method to load data from the CNC Software
            /// </summary>
            public void Load()
            {
                USB_Startup_param = GeneralUtils.GetParameterValue(CNC12Parameters.MISC_JOGGING_OPTIONS);
                USBStartup = GeneralUtils.IsBitSet((int)USB_Startup_param, 2);
                MainWindow.wizardSettings.Password = Convert.ToBoolean(GeneralUtils.GetParameterValue(CNC12Parameters.WIZARD_PASSWORD_PARM));
                cnc12ReturnedPassword = GeneralUtils.GetParameterValue(CNC12Parameters.CONFIG_PASSWORD_PARM);
                distanceToGoValue = GeneralUtils.GetParameterValue(CNC12Parameters.DRO_PROPERTIES_PARM);
                DisplayMachineCoordinates = GeneralUtils.IsBitSet((int)distanceToGoValue, 6);
                DisplayDistToGo = GeneralUtils.IsBitSet((int)distanceToGoValue, 3);
                if (MainWindow.mainWindow.IsLathe)
                {
                    displayActiveGCodesValue = GeneralUtils.GetParameterValue(CNC12LatheParameters.ACTIVE_G_CODES_DISPLAY_PARM);
                }
                else
                {
                    displayActiveGCodesValue = GeneralUtils.GetParameterValue(CNC12Parameters.ACTIVE_G_CODES_DISPLAY_PARM);

                }
                FilterDate = GeneralUtils.GetParameterValue(CNC12Parameters.CLEAN_FILTER_MESSAGE_PARAM);
                // DEFAULT_SIMPLE_PLC_DIAGNOSTICS_PARAM, STICKY_LAST_JOB_STATE and
                // DISABLE_KEYBOARD_JOGGING_LEGEND_PARM are stored inverted: 0 means the page
                // option is on. Save inverts them back.
                DefaultSimplePLCDiagnostics = Convert.ToBoolean(GeneralUtils.GetParameterValue(CNC12Parameters.DEFAULT_SIMPLE_PLC_DIAGNOSTICS_PARAM) == 0 ? 1 : 0);
                feedrateOverrideMaxValue = GeneralUtils.GetParameterValue(CNC12Parameters.FEEDRATE_KNOB_MAX_PARM);
                feedrateOverrideMinValue = GeneralUtils.GetParameterValue(CNC12Parameters.MIN_OVERRIDE_FEED_HOLD_PARM);
                runtimeGraphicsValue = GeneralUtils.GetParameterValue(CNC12Parameters.RUN_TIME_GRAPHICS_PARM);
                ForgetLastJob = Convert.ToBoolean(GeneralUtils.GetParameterValue(CNC12Parameters.STICKY_LAST_JOB_STATE) == 0 ? 1 : 0);

                allowCycleStartInRunMenuValue = GeneralUtils.GetParameterValue(CNC12Parameters.RUN_MENU_PARAMETERS_CYCLE_START_ENABLED);
                displayKeyboardJogging = GeneralUtils.GetParameterValue(CNC12Parameters.DISABLE_KEYBOARD_JOGGING_LEGEND_PARM) == 0 ? 1 : 0;
                SetEnterKey = GeneralUtils.GetParameterValue(CNC12Parameters.ENTER_AS_CYCLE_START) == 1;
                PLC_Output_Features = GeneralUtils.GetParameterValue(CNC12Parameters.PLC_OUTPUT_FEATURE_PARM);
                ArcDiameter = GeneralUtils.GetParameterValue(CNC12Parameters.ACORN_THC_ARC_DIAMETER_PARM);
                Worklight = GeneralUtils.IsBitSet((int)PLC_Output_Features, 0);
                Poppins = GeneralUtils.IsBitSet((int)PLC_Output_Features, 1);
                // PreviewGcode and UnhomeAfterEstop are true only when the stored value is exactly
                // 1.
                PreviewGcode = Convert.ToBoolean(GeneralUtils.GetParameterValue(CNC12Parameters.PREVIEW_GCODE) == 1 ? 1 : 0);
                UnhomeAfterEstop = Convert.ToBoolean(GeneralUtils.GetParameterValue(CNC12Parameters.UNHOME_AFTER_ESTOP_PARAM) == 1 ? 1 : 0);
                DroPrecision = (int)GeneralUtils.GetParameterValue(CNC12Parameters.DRO_DISPLAY_PRECISION_PARAM);
                // A stored precision of 0 is shown as 4 digits and is written back as 4 on Save.
                if (DroPrecision == 0)
                {
                    DroPrecision = 4;
                }
            }
            /// <summary>
            /// Method to save the data to the CNC Software
            /// </summary>
            public void Save()
            {
                USB_Startup_param = GeneralUtils.ModifyBitOfParameter(USBStartup, (int)CNC12Parameters.MISC_JOGGING_OPTIONS, 2);
                GeneralUtils.SetParameterValue(CNC12Parameters.MISC_JOGGING_OPTIONS, USB_Startup_param);
                GeneralUtils.SetParameterValue(CNC12Parameters.CONFIG_PASSWORD_PARM, cnc12ReturnedPassword);
                // Each result is written before the next ModifyBitOfParameter call. That call is
                // given the parameter number, not distanceToGoValue.
                distanceToGoValue = GeneralUtils.ModifyBitOfParameter(DisplayMachineCoordinates, (int)CNC12Parameters.DRO_PROPERTIES_PARM, 6);
                GeneralUtils.SetParameterValue(CNC12Parameters.DRO_PROPERTIES_PARM, distanceToGoValue);
                distanceToGoValue = GeneralUtils.ModifyBitOfParameter(DisplayDistToGo, (int)CNC12Parameters.DRO_PROPERTIES_PARM, 3);
                GeneralUtils.SetParameterValue(CNC12Parameters.DRO_PROPERTIES_PARM, distanceToGoValue);
                PLC_Output_Features = GeneralUtils.ModifyBitOfParameter(Worklight, (int)CNC12Parameters.PLC_OUTPUT_FEATURE_PARM, 0);
                GeneralUtils.SetParameterValue(CNC12Parameters.PLC_OUTPUT_FEATURE_PARM, PLC_Output_Features);
                PLC_Output_Features = GeneralUtils.ModifyBitOfParameter(Poppins, (int)CNC12Parameters.PLC_OUTPUT_FEATURE_PARM, 1);
                GeneralUtils.SetParameterValue(CNC12Parameters.PLC_OUTPUT_FEATURE_PARM, PLC_Output_Features);
                GeneralUtils.SetParameterValue(CNC12Parameters.ACORN_THC_ARC_DIAMETER_PARM, ArcDiameter);
                if (MainWindow.mainWindow.IsLathe)
                {
                    GeneralUtils.SetParameterValue(CNC12LatheParameters.ACTIVE_G_CODES_DISPLAY_PARM, (int)DisplayActiveGCodes);

                }
                else
                {
                    GeneralUtils.SetParameterValue(CNC12Parameters.ACTIVE_G_CODES_DISPLAY_PARM, (int)DisplayActiveGCodes);
                }
                GeneralUtils.SetParameterValue(CNC12Parameters.CLEAN_FILTER_MESSAGE_PARAM, FilterDate);
                GeneralUtils.SetParameterValue(CNC12Parameters.WIZARD_PASSWORD_PARM, Convert.ToDouble(MainWindow.wizardSettings.Password));
                GeneralUtils.SetParameterValue(CNC12Parameters.FEEDRATE_KNOB_MAX_PARM, FeedrateOverrideMax);
                GeneralUtils.SetParameterValue(CNC12Parameters.MIN_OVERRIDE_FEED_HOLD_PARM, FeedrateOverrideMin);
                GeneralUtils.SetParameterValue(CNC12Parameters.RUN_TIME_GRAPHICS_PARM, runtimeGraphicsValue);
                GeneralUtils.SetParameterValue(CNC12Parameters.STICKY_LAST_JOB_STATE, Convert.ToInt32(ForgetLastJob) == 1 ? 0 : 1);

                GeneralUtils.SetParameterValue(CNC12Parameters.ENTER_AS_CYCLE_START, Convert.ToInt32(SetEnterKey));
                GeneralUtils.SetParameterValue(CNC12Parameters.RUN_MENU_PARAMETERS_CYCLE_START_ENABLED, allowCycleStartInRunMenuValue);
                GeneralUtils.SetParameterValue(CNC12Parameters.DISABLE_KEYBOARD_JOGGING_LEGEND_PARM, displayKeyboardJogging == 1 ? 0 : 1);
                GeneralUtils.SetParameterValue(CNC12Parameters.DEFAULT_SIMPLE_PLC_DIAGNOSTICS_PARAM, Convert.ToInt32(DefaultSimplePLCDiagnostics) == 1 ? 0 : 1);
                GeneralUtils.SetParameterValue(CNC12Parameters.PREVIEW_GCODE, Convert.ToInt32(PreviewGcode) == 1 ? 1 : 0);
                GeneralUtils.SetParameterValue(CNC12Parameters.UNHOME_AFTER_ESTOP_PARAM, Convert.ToInt32(UnhomeAfterEstop) == 1 ? 1 : 0);
                GeneralUtils.SetParameterValue(CNC12Parameters.DRO_DISPLAY_PRECISION_PARAM, DroPrecision);
            }

        }

        /// <summary>
        /// Data object for the Input Definitions page containing all relevant data
        /// </summary>
        public class InputDefinitionsData : IPageData
        {
            /// <summary>
            /// InputOffset is added to the IO number for the probe and tool touch-off parameters;
            /// for example, input 7 is written as 50007. The home-all and back-gear parameters take
            /// no offset.
            /// </summary>
            private const int InputOffset = 50000;

            /// <summary>
            /// Property to control sorted list of the PLCs used.
            /// </summary>
            public List<string> SortBy { get; set; } = new List<string>() { "Name", "Most Common" };

            /// <summary>
            /// Contructor for the Input Definitions Data class
            /// </summary>
            public InputDefinitionsData(Plc.Manager plc)
            {
                Plc = plc;
            }

            /// <summary>
            /// Reference to the PLC Manager
            /// </summary>
            public Plc.Manager Plc { get; set; }

            /// <summary>
            /// Method to load data from the CNC Software
            /// </summary>
            public void Load()
            {
                
            }

            /// <summary>
            /// Method to save the data to the CNC Software
            /// </summary>
            public void Save()
            {
                if (Plc.Definitions != null)
                {
                    // SetToolTouchOffTriggered must run before SetProbeTripped. When
                    // ToolTouchOffTriggered is not selected, SetProbeTripped overwrites the 0 just
                    // written to TT1_NUMBER_AND_STATE with the probe input.
                    SetToolTouchOffTriggered();
                    SetProbeTripped();
                    SetHomeAll();
                    SetProbeDetect();
                    SetToolTouchOffDetect();
                    SetBackGear();
                }
            }

            private void SetBackGear()
            {
                GeneralUtils.SetParameterValue(CNC12Parameters.BACKGEAR_MODE_PARM, Convert.ToInt32(Plc.Definitions.IsSelected("BackGear")));
            }

            private void SetHomeAll()
            {
                // The home-all input is written without InputOffset, and 0 is written when it is
                // unselected.
                int homeAllInput = this.Plc.Definitions.FindIONumber("HomeAll");
                GeneralUtils.SetParameterValue(CNC12Parameters.ACORN_HOME_ALL_INPUT,
                    this.Plc.Definitions.IsSelected("HomeAll")
                    ? homeAllInput
                    : 0);
            }

            void SetProbeDetect()
            {
                // The inhibit value encodes both flags: both inhibited gives 1, probe only gives
                // 3, tool touch-off only gives 2, and neither gives 0. ProbingData.Load treats 1
                // or 3 as ProbeInhibit, and ToolTouchOffData.Load treats 1 or 2 as TTInhibit.
                int value = 0;

                if (MainWindow.data.Probing.ProbeInhibit && MainWindow.data.ToolTouchOff.TTInhibit)
                {
                    value = 1;
                }
                else if (MainWindow.data.Probing.ProbeInhibit && !MainWindow.data.ToolTouchOff.TTInhibit)
                {
                    value = 3;
                }
                else if (!MainWindow.data.Probing.ProbeInhibit && MainWindow.data.ToolTouchOff.TTInhibit)
                {
                    value = 2;
                }
                else if (!MainWindow.data.Probing.ProbeInhibit && !MainWindow.data.ToolTouchOff.TTInhibit)
                {
                    value = 0;
                }

                GeneralUtils.SetParameterValue(CNC12Parameters.PROBE_INHIBIT_PARM, value);
                // The IO number is looked up even when the input is unselected, but it is written
                // only when the input is selected; otherwise 0 is written.
                int probeDetection = this.Plc.Definitions.FindIONumber("ProbeDetect") + InputOffset;
                GeneralUtils.SetParameterValue(CNC12Parameters.PROBE_DETECT_PARM,
                        this.Plc.Definitions.IsSelected("ProbeDetect")
                        ? probeDetection
                        : 0);
            }

            private void SetProbeTripped()
            {
                if (this.Plc.Definitions.IsSelected("ProbeTripped"))
                {
                    int probeTripped = this.Plc.Definitions.FindIONumber("ProbeTripped") + InputOffset;
                    GeneralUtils.SetParameterValue(CNC12Parameters.PROBE_NUMBER_AND_STATE_PARM, probeTripped);
                    if (!this.Plc.Definitions.IsSelected("ToolTouchOffTriggered"))
                    {
                        GeneralUtils.SetParameterValue(MainWindow.mainWindow.IsMill || MainWindow.mainWindow.IsRouter || MainWindow.mainWindow.IsPlasma
                            ? (int)CNC12MillParameters.TT1_NUMBER_AND_STATE
                            : (int)CNC12LatheParameters.TT1_NUMBER_AND_STATE, probeTripped);
                    }
                }
                else
                {
                    GeneralUtils.SetParameterValue(CNC12Parameters.PROBE_NUMBER_AND_STATE_PARM, 0);
                }
            }

            private void SetToolTouchOffDetect()
            {
                int TTDev = this.Plc.Definitions.FindIONumber("ToolTouchOffDetect") + InputOffset;
                GeneralUtils.SetParameterValue(CNC12Parameters.TT1_DETECT_INPUT,
                        this.Plc.Definitions.IsSelected("ToolTouchOffDetect")
                        ? TTDev
                        : 0);
            }

            private void SetToolTouchOffTriggered()
            {
                var toolTouchOffStateAddress = MainWindow.mainWindow.IsMill || MainWindow.mainWindow.IsRouter || MainWindow.mainWindow.IsPlasma
                    ? (int)CNC12MillParameters.TT1_NUMBER_AND_STATE
                    : (int)CNC12LatheParameters.TT1_NUMBER_AND_STATE;

                if (this.Plc.Definitions.IsSelected("ToolTouchOffTriggered"))
                {
                    int TTTriggered = this.Plc.Definitions.FindIONumber("ToolTouchOffTriggered") + InputOffset;
                    GeneralUtils.SetParameterValue(toolTouchOffStateAddress, TTTriggered);
                }
                else
                {
                    GeneralUtils.SetParameterValue(toolTouchOffStateAddress, 0);
                }
            }

            private void SetClosedProbe()
            {
                GeneralUtils.SetParameterValue(CNC12Parameters.DISPLAY_PROBE_WARNING_PARAM, 0);
                if (this.Plc.Definitions.IsSelected("ProbeTripped"))
                {
                    this.Plc.Definitions.Unselect("ProbeTripped");
                }
                GeneralUtils.SetParameterValue(CNC12Parameters.PROBE_NUMBER_AND_STATE_PARM, 0);
            }
        }

        /// <summary>
        /// Data object for the Input Devices page containing all relevant data
        /// </summary>
        public class InputDevicesData : IPageData
        {
            /// <summary>
            /// Property to control the Virtual Control Panel, Pendant or PC Keyboard Type.
            /// </summary>
            public USBOperatorControl USBOperatorControlType { get; set; }
            /// <summary>
            /// Property to control the Virtual Control Panel Boolean view if it is Enabled.
            /// </summary>
            public bool VirtualControlPanelEnabled { get; set; }
            /// <summary>
            /// Property to control the Touch Screen.
            /// </summary>
            public bool TouchScreenEnabled { get; set; }
            /// <summary>
            /// Property to control the Laser X Offset.
            /// </summary>
            public double LaserXOffset { get; set; }
            /// <summary>
            /// Property to control the Laser Y Offset.
            /// </summary>
            public double LaserYOffset { get; set; }
            /// <summary>
            /// Method to load data from the CNC Software
            /// </summary>
            public void Load()
            {
                USBOperatorControlType = (USBOperatorControl)(int)GeneralUtils.GetParameterValue(CNC12Parameters.JOG_PANEL_DISPLAY_OPTIONS_PARM);
                VirtualControlPanelEnabled = Convert.ToBoolean(GeneralUtils.GetParameterValue(CNC12Parameters.OLD_CNC10_BISS_ENABLE_HEX_FILE));
                TouchScreenEnabled = Convert.ToBoolean(GeneralUtils.GetParameterValue(CNC12Parameters.TOUCH_SCREEN_OPTIONS_PARM));
                LaserXOffset = GeneralUtils.GetParameterValue(CNC12Parameters.LASER_X_OFFSET);
                LaserYOffset = GeneralUtils.GetParameterValue(CNC12Parameters.LASER_Y_OFFSET);
            }
            /// <summary>
            /// Method to save the data to the CNC Software
            /// </summary>
            public void Save()
            {
                GeneralUtils.SetParameterValue(CNC12Parameters.JOG_PANEL_DISPLAY_OPTIONS_PARM, (double)USBOperatorControlType);
                // The PC keyboard option is stored as 0, replacing the enum value written just
                // above.
                if (USBOperatorControlType == USBOperatorControl.PCKeyboard)
                {
                    GeneralUtils.SetParameterValue(CNC12Parameters.JOG_PANEL_DISPLAY_OPTIONS_PARM, 0);
                }
                GeneralUtils.SetParameterValue(CNC12Parameters.OLD_CNC10_BISS_ENABLE_HEX_FILE, Convert.ToDouble(VirtualControlPanelEnabled));
                GeneralUtils.SetParameterValue(CNC12Parameters.TOUCH_SCREEN_OPTIONS_PARM, Convert.ToDouble(TouchScreenEnabled));
                GeneralUtils.SetParameterValue(CNC12Parameters.LASER_X_OFFSET, LaserXOffset);
                GeneralUtils.SetParameterValue(CNC12Parameters.LASER_Y_OFFSET, LaserYOffset);
            }
        }

        /// <summary>
        /// Data object for the Output Definitions page containing all relevant data
        /// </summary>
        public class OutputDefinitionsData : IPageData
        {
            /// <summary>
            /// Property to control PLC object within the outputdefinitionsdata class.
            /// </summary>
            public Plc.Manager Plc { get; set; }
            /// <summary>
            /// Property to control sorted list of the PLCs used.
            /// </summary>
            public List<string> SortBy { get; set; } = new List<string>() { "Name", "Most Common" };

            /// <summary>
            /// Constructor for creating a new instance of the OutputDefinitionsData 
            /// object given a Plc.Manager object.
            /// </summary>
            public OutputDefinitionsData(Plc.Manager plc)
            {
                Plc = plc;
            }

            /// <summary>
            /// Method to load data from the CNC Software
            /// </summary>
            public void Load()
            {

            }

            /// <summary>
            /// Method to save the data to the CNC Software
            /// </summary>
            public void Save()
            {

            }

        }

        /// <summary>
        /// Data object for the Paired Axes page containing all relevant data
        /// </summary>
        public class PairedAxesData : IPageData
        {
            /// <summary>
            /// Property to control Master Axis pairing based on the default parameters taken from the CNC Software.
            /// </summary>
            public int AutomaticOrManualSquaring { get; set; }
            /// <summary>
            /// Property to control DeadBand Distance value for Square using Digital Inputs method, based on the default parameters taken from the CNC Software.
            /// </summary>
            public double DeadbandDistance { get; set; }
            /// <summary>
            /// Property to control Distance for Auto Square using Digital Inputs method, based on the default parameters taken from the CNC Software.
            /// </summary>
            public double Distance { get; set; }
            /// <summary>
            /// Property to control Feedrate for the Square Using Digital Input method, based on the default parameters taken from the CNC Software.
            /// </summary>
            public double Feedrate { get; set; }
            /// <summary>
            /// Property to control Master Axis Pairing Value to select axes values.
            /// </summary>
            public double MasterAxisPairingValue { get; set; }
            /// <summary>
            /// Property to control Masterpart of the Pair Inputs for paired axes used in the Square Using Digital Input method.
            /// </summary>
            public double MasterInput { get; set; }
            /// <summary>
            /// Property to control Auto vs Manual squaring of Master and Slave axes.
            /// </summary>
            public double PairedAxesMode { get; set; }
            /// <summary>
            /// Boolean Property to control the 4th Axis Direction that is Reversed.
            /// </summary>
            public bool FourthAxisDirectionReversed { get; set; }
            /// <summary>
            /// Boolean Property to control the 5th Axis Direction that is Reversed.
            /// </summary>
            public bool FifthAxisDirectionReversed { get; set; }
            /// <summary>
            /// Boolean Property to control the state of Automatic Squaring.
            /// </summary>
            public bool IsAutoSquaringSelected { get; set; }
            /// <summary>
            /// Boolean Property to control the 4th Axis that is Paired.
            /// </summary>
            public bool Is4thAxisPairingEnabled { get; set; }
            /// <summary>
            /// Boolean Property to control the 5th Axis that is Paired.
            /// </summary>
            public bool Is5thAxisPairingEnabled { get; set; }
            /// <summary>
            /// Property to control the 4th Axis that is Paired.
            /// </summary>
            public int FourthAxisPairedTo { get; set; }
            /// <summary>
            /// Property to control the 5th Axis that is Paired.
            /// </summary>
            public int FifthAxisPairedTo { get; set; }
            /// <summary>
            /// Property to control the Slave Axis Pairing Value to select axes values.
            /// </summary>
            public double SlaveAxisPairingValue { get; set; }
            /// <summary>
            /// Property to control Slave part of the Pair Inputs for paired axes used in the Square Using Digital Input method.
            /// </summary>
            public double SlaveInput { get; set; }

            /// <summary>
            /// Method to load data from the CNC Software
            /// </summary>
            public void Load()
            {
                PairedAxesMode = GeneralUtils.GetParameterValue(CNC12Parameters.ACORN_AXIS_PAIRING_MODE_ENABLED_PARM);
                AutomaticOrManualSquaring = (int)GeneralUtils.GetParameterValue(CNC12Parameters.ACORN_AXES_SQUARING_AUTO_OR_MAN_PARM);
                IsAutoSquaringSelected = Convert.ToBoolean(AutomaticOrManualSquaring);
                Distance = GeneralUtils.GetParameterValue(CNC12Parameters.ACORN_AXES_SQUARING_DISTANCE_PARM);
                Feedrate = GeneralUtils.GetParameterValue(CNC12Parameters.ACORN_AXES_SQUARING_FEEDRATE_PARM);
                DeadbandDistance = GeneralUtils.GetParameterValue(CNC12Parameters.ACORN_AXES_SQUARING_DEADBAND_PARM);
                SlaveInput = GeneralUtils.GetParameterValue(CNC12Parameters.ACORN_AXES_SQUARING_SLAVE_INPUT);
                MasterInput = GeneralUtils.GetParameterValue(CNC12Parameters.ACORN_AXES_SQUARING_MASTER_INPUT);

                if (MainWindow.mainWindow.IsAcornSix || MainWindow.mainWindow.IsHickory)
                {
                    SlaveAxisPairingValue = (int)GeneralUtils.GetParameterValue(CNC12Parameters.AXIS_PAIRING_PARM);
                    // On Acorn Six and Hickory, bits 0 and 1 describe the 4th axis pairing, and
                    // bits 4 to 6 describe the 5th.
                    if (GeneralUtils.IsBitSet((int)SlaveAxisPairingValue, 0) || GeneralUtils.IsBitSet((int)SlaveAxisPairingValue, 1))
                    {
                        Is4thAxisPairingEnabled = true;
                    }
                    if (GeneralUtils.IsBitSet((int)SlaveAxisPairingValue, 4) || GeneralUtils.IsBitSet((int)SlaveAxisPairingValue, 5) || GeneralUtils.IsBitSet((int)SlaveAxisPairingValue, 6))
                    {
                        Is5thAxisPairingEnabled = true;
                    }
                }
                else
                {
                    SlaveAxisPairingValue = (int)GeneralUtils.GetParameterValue(CNC12Parameters.ACORN_PAIRING_4_PARM);
                    if (SlaveAxisPairingValue != 0)
                    {
                        Is4thAxisPairingEnabled = true;
                    }
                }
                MasterAxisPairingValue = GeneralUtils.GetParameterValue(CNC12Parameters.ACORN_AXES_SQUARING_MASTER_AXIS_VALUE);


                SetReversals();
            }
            void SetReversals()
            {
                MainWindow.skin.axis.GetAxisReversal(CncSkinning.Skinning.Axes.X, out bool skinningAxis1Inverted);
                MainWindow.skin.axis.GetAxisReversal(CncSkinning.Skinning.Axes.Y, out bool skinningAxis2Inverted);
                MainWindow.skin.axis.GetAxisReversal(CncSkinning.Skinning.Axes.Z, out bool skinningAxis3Inverted);
                MainWindow.skin.axis.GetAxisReversal(CncSkinning.Skinning.Axes.A, out bool skinningAxis4Inverted);
                MainWindow.skin.axis.GetAxisReversal(CncSkinning.Skinning.Axes.B, out bool skinningAxis5Inverted);

                // On non-Acorn-Six machines, SlaveAxisPairingValue is the signed axis number
                // written by Save, where a negative value marks a reversed direction. Its absolute
                // value happens to set the same bits: 1 sets bit 0, 2 sets bit 1, and 3 sets both,
                // which decodes to axes 1, 2 and 3.
                int slaveAxisPairingValue = (int)Math.Abs(SlaveAxisPairingValue);

                // Bits 0 and 1 together mean axis 3, bit 1 alone means axis 2, and bit 0 alone
                // means axis 1. The direction counts as reversed when the two axes' reversal flags
                // differ.
                if (GeneralUtils.IsBitSet(slaveAxisPairingValue, 0) && GeneralUtils.IsBitSet(slaveAxisPairingValue, 1))
                {
                    FourthAxisDirectionReversed = skinningAxis3Inverted == skinningAxis4Inverted ? false : true;
                    FourthAxisPairedTo = 3;
                }
                else if (GeneralUtils.IsBitSet(slaveAxisPairingValue, 1))
                {
                    FourthAxisDirectionReversed = skinningAxis2Inverted == skinningAxis4Inverted ? false : true;
                    FourthAxisPairedTo = 2;
                }
                else if (GeneralUtils.IsBitSet(slaveAxisPairingValue, 0))
                {
                    FourthAxisDirectionReversed = skinningAxis1Inverted == skinningAxis4Inverted ? false : true;
                    FourthAxisPairedTo = 1;
                }
                else
                {
                    FourthAxisDirectionReversed = false;
                    FourthAxisPairedTo = 0;
                }

                // For the 5th axis, bit 6 means axis 4, bits 5 and 4 together mean axis 3, bit 5
                // alone means axis 2, and bit 4 alone means axis 1.
                if (GeneralUtils.IsBitSet(slaveAxisPairingValue, 6))
                {
                    FifthAxisDirectionReversed = skinningAxis4Inverted == skinningAxis5Inverted ? false : true;
                    FifthAxisPairedTo = 4;
                }
                else if (GeneralUtils.IsBitSet(slaveAxisPairingValue, 5) && GeneralUtils.IsBitSet(slaveAxisPairingValue, 4))
                {
                    FifthAxisDirectionReversed = skinningAxis3Inverted == skinningAxis5Inverted ? false : true;
                    FifthAxisPairedTo = 3;
                }
                else if (GeneralUtils.IsBitSet(slaveAxisPairingValue, 5))
                {
                    FifthAxisDirectionReversed = skinningAxis2Inverted == skinningAxis5Inverted ? false : true;
                    FifthAxisPairedTo = 2;
                }
                else if (GeneralUtils.IsBitSet(slaveAxisPairingValue, 4))
                {
                    FifthAxisDirectionReversed = skinningAxis1Inverted == skinningAxis5Inverted ? false : true;
                    FifthAxisPairedTo = 1;
                }
                else
                {
                    FifthAxisDirectionReversed = false;
                    FifthAxisPairedTo = 0;
                }
            }
            /// <summary>
            /// Method to save the data to the CNC Software
            /// </summary>
            public void Save()
            {
                // These values are read back from the CNC parameters, not taken from this page.
                // The pairing used is therefore the one saved earlier, not the one being edited.
                double homeLimitQueryForHomeAxis = GeneralUtils.GetParameterValue(CNC12Parameters.ACORN_SLAVE_HOME_PAIR);
                double slaveAxisInput = GeneralUtils.GetParameterValue(CNC12Parameters.ACORN_PAIRING_4_PARM);

                // When a slave home pair and 4th axis pairing are both set, combine the slave home pair with the home input of the paired axis
                if (homeLimitQueryForHomeAxis != 0 && slaveAxisInput != 0)
                {
                    int houseSlaveShifted = (int)homeLimitQueryForHomeAxis;
                    int slaveAxisAbs = (int)slaveAxisInput;

                    // The high byte keeps the stored pair, and the low byte receives the home
                    // input of the paired axis. For example, a stored value of 5 with pairing -2
                    // and an axis-2 home input of 9 gives 5 << 8 = 1280, and 1280 + 9 = 1289.
                    // Saving again from 1289 first shifts it down to 5, so the high byte does not
                    // grow.
                    houseSlaveShifted = (houseSlaveShifted > 255 ? houseSlaveShifted >> 8 : houseSlaveShifted) << 8;
                    slaveAxisAbs = Math.Abs(slaveAxisAbs);

                    // The absolute pairing value is a 1-based axis number, which GetHomeInput
                    // expects as a 0-based index. GetHomeInput also rebuilds HomeLimitTable.
                    slaveAxisAbs = MainWindow.data.GetHomeInput(slaveAxisAbs - 1);

                    houseSlaveShifted += Math.Abs(slaveAxisAbs);

                    GeneralUtils.SetParameterValue(CNC12Parameters.ACORN_SLAVE_HOME_PAIR, houseSlaveShifted);
                }

                GeneralUtils.SetParameterValue(CNC12Parameters.ACORN_AXES_SQUARING_AUTO_OR_MAN_PARM, AutomaticOrManualSquaring);
                GeneralUtils.SetParameterValue(CNC12Parameters.ACORN_AXES_SQUARING_DISTANCE_PARM, Distance);
                GeneralUtils.SetParameterValue(CNC12Parameters.ACORN_AXES_SQUARING_FEEDRATE_PARM, Feedrate);
                GeneralUtils.SetParameterValue(CNC12Parameters.ACORN_AXES_SQUARING_DEADBAND_PARM, DeadbandDistance);
                GeneralUtils.SetParameterValue(CNC12Parameters.ACORN_AXES_SQUARING_SLAVE_INPUT, SlaveInput);
                GeneralUtils.SetParameterValue(CNC12Parameters.ACORN_AXES_SQUARING_MASTER_INPUT, MasterInput);
                GeneralUtils.SetParameterValue(CNC12Parameters.ACORN_AXIS_PAIRING_MODE_ENABLED_PARM, PairedAxesMode);

                GeneralUtils.SetParameterValue(CNC12Parameters.ACORN_AXES_SQUARING_MASTER_AXIS_VALUE, MasterAxisPairingValue);
                // A reversed pairing is stored as a negative axis number; for example, a reversed
                // 4th axis paired to 2 is written as -2. Load reverses this with Math.Abs and the
                // reversal flags.
                int fourthAxisPairedTo = FourthAxisDirectionReversed ? -FourthAxisPairedTo : FourthAxisPairedTo;
                int fifthAxisPairedTo = FifthAxisDirectionReversed ? -FifthAxisPairedTo : FifthAxisPairedTo;
                // The slave axis value written is the 4th-axis pairing only when the master value
                // is 4; for any other master value it is the 5th-axis pairing.
                if (MasterAxisPairingValue == 4)
                {
                    GeneralUtils.SetParameterValue(CNC12Parameters.ACORN_AXES_SQUARING_SLAVE_AXIS_VALUE, fourthAxisPairedTo);
                }
                else
                {
                    GeneralUtils.SetParameterValue(CNC12Parameters.ACORN_AXES_SQUARING_SLAVE_AXIS_VALUE, fifthAxisPairedTo);

                }

                // Acorn Six and Hickory keep the pairing as a bitmask in AXIS_PAIRING_PARM. Other
                // machines keep only the signed 4th-axis pairing.
                if (MainWindow.mainWindow.IsAcornSix || MainWindow.mainWindow.IsHickory)
                {
                    GeneralUtils.SetParameterValue(CNC12Parameters.AXIS_PAIRING_PARM, Math.Abs(SlaveAxisPairingValue));
                }
                else
                {
                    GeneralUtils.SetParameterValue(CNC12Parameters.ACORN_PAIRING_4_PARM, fourthAxisPairedTo);
                }

            }
        }

        /// <summary>
        /// Data object for the Probing page containing all relevant data
        /// </summary>
        public class ProbingData : IPageData
        {
            private int _probeinhibt;
            /// <summary>
            /// Property to control the Probe NC or NO Type.
            /// </summary>
            public InputType ProbeInputType { get; set; }
            /// <summary>
            /// Property to control the Slow Probe Rate.
            /// </summary>
            public double SlowProbeRate { get; set; }
            /// <summary>
            /// Property to control the Fast Probe Rate.
            /// </summary>
            public double FastProbeRate { get; set; }
            /// <summary>
            /// Property to control the Probe Distance.
            /// </summary>
            public double ProbingDistance { get; set; }
            /// <summary>
            /// Property to control the Probe Tool Nunber.
            /// </summary>
            public double ProbeToolNum { get; set; }
            /// <summary>
            /// Property to control the Probing Recovery Distance.
            /// </summary>
            public double ProbeRecoveryDistance { get; set; }
            /// <summary>
            /// Property to control the Probe Input.
            /// </summary>
            public double ProbeInput { get; set; }
            /// <summary>
            /// Property to control the Display Probe Warning Message.
            /// </summary>
            public bool ProbeWarning { get; set; }
            /// <summary>
            /// Property to control the Probe Broken Protection.
            /// </summary>
            public bool? ProbeProtection { get; set; }
            /// <summary>
            /// Property to control the Probe State is Inhibit and Not.
            /// </summary>
            public bool ProbeInhibit { get; set; }

            /// <summary>
            /// Method to load data from the CNC Software
            /// </summary>
            public void Load()
            {
                ProbeInputType = (InputType)(int)GeneralUtils.GetParameterValue(CNC12Parameters.PROBE_INPUT_TYPE);
                ProbeType = (ProbeType)(int)GeneralUtils.GetParameterValue(CNC12Parameters.PROBE_TYPE);

                SlowProbeRate = GeneralUtils.GetParameterValue(CNC12Parameters.SLOW_PROBING_RATE_PARM);
                FastProbeRate = GeneralUtils.GetParameterValue(CNC12Parameters.FAST_PROBING_RATE_PARM);
                ProbingDistance = GeneralUtils.GetParameterValue(CNC12Parameters.PROBING_MAX_SEARCH_DISTANCE_PARM);
                ProbeToolNum = GeneralUtils.GetParameterValue(CNC12Parameters.PROBE_TOOL_NUMBER_PARM);
                ProbeRecoveryDistance = GeneralUtils.GetParameterValue(CNC12Parameters.PROBING_RECOVERY_DISTANCE_PARM);
                ProbeInput = GeneralUtils.GetParameterValue(CNC12Parameters.PROBE_INHIBIT_PARM);
                ProbeProtection = Convert.ToBoolean(GeneralUtils.GetParameterValue(CNC12Parameters.PROBE_PROTECTION_PARM));
                ProbeWarning = Convert.ToBoolean(GeneralUtils.GetParameterValue(CNC12Parameters.DISPLAY_PROBE_WARNING_PARAM));

                // A stored value of 1 or 3 means ProbeInhibit, matching the encoding written by
                // InputDefinitionsData.
                _probeinhibt = (int)GeneralUtils.GetParameterValue(CNC12Parameters.PROBE_INHIBIT_PARM);
                if (_probeinhibt == 1)
                {
                    ProbeInhibit = true;
                }
                else if (_probeinhibt == 3)
                {
                    ProbeInhibit = true;
                }
                else
                {
                    ProbeInhibit = false;
                }

                // The eight rate entries are axis enum values 0 to 7, matching the array length of
                // 8.
                for (int i = 0; i < 8; i++)
                {
                    MainWindow.skin.axis.GetRate((CncSkinning.Skinning.Axes)i, CncSkinning.Skinning.Axis.Rate.probe, out ProbeSlowJog[i]);
                    MainWindow.skin.axis.GetRate((CncSkinning.Skinning.Axes)i, CncSkinning.Skinning.Axis.Rate.api_fast, out ProbeFastMinusJog[i]);
                    MainWindow.skin.axis.GetRate((CncSkinning.Skinning.Axes)i, CncSkinning.Skinning.Axis.Rate.api_rapid_rate, out ProbeFastPlusJog[i]);
                }
            }
            /// <summary>
            /// Method to save the data to the CNC Software
            /// </summary>
            public void Save()
            {
                GeneralUtils.SetParameterValue(CNC12Parameters.PROBE_INPUT_TYPE, (double)ProbeInputType);
                GeneralUtils.SetParameterValue(CNC12Parameters.PROBE_TYPE, (double)ProbeType);

                GeneralUtils.SetParameterValue(CNC12Parameters.SLOW_PROBING_RATE_PARM, SlowProbeRate);
                GeneralUtils.SetParameterValue(CNC12Parameters.FAST_PROBING_RATE_PARM, FastProbeRate);
                GeneralUtils.SetParameterValue(CNC12Parameters.PROBING_MAX_SEARCH_DISTANCE_PARM, ProbingDistance);
                GeneralUtils.SetParameterValue(CNC12Parameters.PROBE_TOOL_NUMBER_PARM, ProbeToolNum);
                GeneralUtils.SetParameterValue(CNC12Parameters.PROBING_RECOVERY_DISTANCE_PARM, ProbeRecoveryDistance);
                GeneralUtils.SetParameterValue(CNC12Parameters.PROBE_PROTECTION_PARM, Convert.ToDouble(ProbeProtection));
                GeneralUtils.SetParameterValue(CNC12Parameters.DISPLAY_PROBE_WARNING_PARAM, Convert.ToDouble(ProbeWarning));

                if (MainWindow.plc.Definitions != null && MainWindow.plc.Definitions.IsSelected("ProbeTripped"))
                {
                    int inputNum = MainWindow.plc.Definitions.FindIONumber("ProbeTripped");
                    // First throws if ProbeTripped's IO number is not among the configured inputs.
                    var input = MainWindow.plc.Configuration.Inputs.First(x => x.IONumber == inputNum);
                    input.State = ProbeInputType == InputType.normallyOpen ? InputType.normallyClosed : InputType.normallyOpen;
                }

                for (int i = 0; i < 8; i++)
                {
                    MainWindow.skin.axis.SetRate((CncSkinning.Skinning.Axes)i, CncSkinning.Skinning.Axis.Rate.probe, ProbeSlowJog[i]);
                    MainWindow.skin.axis.SetRate((CncSkinning.Skinning.Axes)i, CncSkinning.Skinning.Axis.Rate.api_fast, ProbeFastMinusJog[i]);
                    MainWindow.skin.axis.SetRate((CncSkinning.Skinning.Axes)i, CncSkinning.Skinning.Axis.Rate.api_rapid_rate, ProbeFastPlusJog[i]);
                }
            }

            /// <summary>
            /// Property to control the State of Probe Type.
            /// </summary>
            public ProbeType ProbeType { get; set; } = ProbeType.Conductive;

            /// <summary>
            /// Property to control the Probing rate for the probing axis in jog mode.
            /// </summary>
            public double[] ProbeSlowJog { get; set; } = new double[8];
            /// <summary>
            /// Property to control the Probing high negative jog rate for the select axis when requested.
            /// </summary>
            public double[] ProbeFastMinusJog { get; set; } = new double[8];
            /// <summary>
            /// Property to control the Probing high Positive jog rate for the select axis when requested.
            /// </summary>
            public double[] ProbeFastPlusJog { get; set; } = new double[8];
        }

        /// <summary>
        /// Data object for the Tool Touch-Off page containing all relevant data
        /// </summary>
        public class ToolTouchOffData : IPageData
        {
            const int subtractTTDeviceHeightBitNum = 1;
            const int useTTDeviceForZRefBitNum = 0;
            int touchOffOptions;
            private int _ttinhibit;
            /// <summary>
            /// Property to control the subtract TT Device Height.
            /// </summary>
            public bool SubtractTTDeviceHeight
            {
                get
                {
                    return GeneralUtils.IsBitSet(touchOffOptions, subtractTTDeviceHeightBitNum);
                }
                set
                {
                    touchOffOptions = GeneralUtils.ModifyBit(touchOffOptions, subtractTTDeviceHeightBitNum, value);
                }
            }
            /// <summary>
            /// Property to control the Float Trigger Height Value used in the tool touch off page.
            /// </summary>
            public double ToolTouchOffHeight { get; set; }
            /// <summary>
            /// Property to control the Tool Touch Off NC or NO Type.
            /// </summary>
            public InputType ToolTouchOffInputType { get; set; }
            /// <summary>
            /// Property to control the State of Tool Type.
            /// </summary>
            public int ToolTouchOffType { get; set; }
            /// <summary>
            /// Property to control the TT Inhibite State.
            /// </summary>
            public bool TTInhibit { get; set; }
            /// <summary>
            /// Property to control the tool detector X value in G53.
            /// </summary>
            public double FixedTTXPOS { get; set; }
            /// <summary>
            /// Property to control the tool detector Y value in G53.
            /// </summary>
            public double FixedTTYPOS { get; set; }
            /// <summary>
            /// Property to control the tool detector Z value in G53.
            /// </summary>
            public double FixedTTZPOS { get; set; }
            /// <summary>
            /// Property to control whether position of tool detector is in G53.
            /// </summary>
            public bool DetectorLocationReturnPoint { get; set; }
            /// <summary>
            /// Property to control the tool detector Safe Clearance in G53.
            /// </summary>
            public double TTSafetyClearance { get; set; }
            /// <summary>
            /// Property to control the Use TT Device For Z Ref.
            /// </summary>
            public bool UseTTDeviceForZRef
            {
                get
                {
                    return GeneralUtils.IsBitSet(touchOffOptions, useTTDeviceForZRefBitNum);
                }
                set
                {
                    touchOffOptions = GeneralUtils.ModifyBit(touchOffOptions, useTTDeviceForZRefBitNum, value);
                }
            }
            /// <summary>
            /// Property to control the X Size of the Tool Stylus.
            /// </summary>
            public double XStylusSize { get; set; }
            /// <summary>
            /// Property to control the Z Size of the Tool Stylus.
            /// </summary>
            public double ZStylusSize { get; set; }

            /// <summary>
            /// Method to load data from the CNC Software
            /// </summary>
            public void Load()
            {
                ToolTouchOffInputType = (InputType)(int)GeneralUtils.GetParameterValue(CNC12Parameters.TOOL_TOUCH_OFF_INPUT_TYPE);
                ToolTouchOffType = (int)GeneralUtils.GetParameterValue(CNC12Parameters.TOOL_TOUCH_OFF_TYPE);

                // The detector height is stored negated; for example, a page height of 1.5 is
                // stored as -1.5.
                ToolTouchOffHeight = GeneralUtils.GetParameterValue(CNC12Parameters.PART_SETUP_DETECTOR_HEIGHT_PARM) * -1;

                if (MainWindow.mainWindow.IsLathe)
                {
                    TTSafetyClearance = GeneralUtils.GetParameterValue(CNC12LatheParameters.TT_AUTO_MEASURE_SAFETY_CLEARANCE_AMOUNT_PARM);
                    XStylusSize = GeneralUtils.GetParameterValue(CNC12LatheParameters.TT_STYLUS_WIDTH_PARM);
                    ZStylusSize = GeneralUtils.GetParameterValue(CNC12LatheParameters.TT_STYLUS_THICKNESS_PARM);
                }
                else
                {
                    // The option bits and the fixed detector position in work coordinate system 3
                    // are loaded only on non-lathe machines. Save writes them on mill, router and
                    // plasma machines.
                    touchOffOptions = (int)GeneralUtils.GetParameterValue(CNC12MillParameters.TOOL_MEASURE_PROPERTIES_PARM);
                    DetectorLocationReturnPoint = Convert.ToBoolean(GeneralUtils.GetParameterValue(CNC12Parameters.DETECTOR_REF_NUM_PARM));
                    MainWindow.skin.wcs.GetWorkpieceReference(3, 1, out double currentX);
                    FixedTTXPOS = currentX;
                    MainWindow.skin.wcs.GetWorkpieceReference(3, 2, out double currentY);
                    FixedTTYPOS = currentY;
                    MainWindow.skin.wcs.GetWorkpieceReference(3, 3, out double currentZ);
                    FixedTTZPOS = currentZ;
                }

                // A stored value of 1 or 2 means TTInhibit, matching the encoding written by
                // InputDefinitionsData.
                _ttinhibit = (int)GeneralUtils.GetParameterValue(CNC12Parameters.PROBE_INHIBIT_PARM);
                if (_ttinhibit == 1)
                {
                    TTInhibit = true;
                }
                else if (_ttinhibit == 2)
                {
                    TTInhibit = true;
                }
                else
                {
                    TTInhibit = false;
                }
            }
            /// <summary>
            /// Method to save the data to the CNC Software
            /// </summary>
            public void Save()
            {
                GeneralUtils.SetParameterValue(CNC12Parameters.TOOL_TOUCH_OFF_TYPE, ToolTouchOffType);
                GeneralUtils.SetParameterValue(CNC12Parameters.TOOL_TOUCH_OFF_INPUT_TYPE, (double)ToolTouchOffInputType);

                GeneralUtils.SetParameterValue(CNC12Parameters.PART_SETUP_DETECTOR_HEIGHT_PARM, ToolTouchOffHeight * -1);

                if (MainWindow.plc.Definitions != null && MainWindow.plc.Definitions.IsSelected("ToolTouchOffTriggered"))
                {
                    var input = MainWindow.plc.Definitions.Selected.First(x => x.Function.Name == "ToolTouchOffTriggered");
                    input.State = ToolTouchOffInputType == InputType.normallyOpen ? InputType.normallyClosed : InputType.normallyOpen;
                }

                if (MainWindow.mainWindow.IsLathe)
                {
                    GeneralUtils.SetParameterValue(CNC12LatheParameters.TT_AUTO_MEASURE_SAFETY_CLEARANCE_AMOUNT_PARM, TTSafetyClearance);
                    GeneralUtils.SetParameterValue(CNC12LatheParameters.TT_STYLUS_WIDTH_PARM, XStylusSize);
                    GeneralUtils.SetParameterValue(CNC12LatheParameters.TT_STYLUS_THICKNESS_PARM, ZStylusSize);
                }

                if (MainWindow.mainWindow.IsMill || MainWindow.mainWindow.IsRouter || MainWindow.mainWindow.IsPlasma)
                {
                    GeneralUtils.SetParameterValue(CNC12MillParameters.TOOL_MEASURE_PROPERTIES_PARM, (double)touchOffOptions);

                    // Any non-zero stored value loads as true, and true is always saved as 3.
                    GeneralUtils.SetParameterValue(CNC12Parameters.DETECTOR_REF_NUM_PARM, (DetectorLocationReturnPoint) ? 3 : 0);

                    MainWindow.skin.wcs.SetWorkpieceReference(3, 1, FixedTTXPOS);
                    MainWindow.skin.wcs.SetWorkpieceReference(3, 2, FixedTTYPOS);
                    MainWindow.skin.wcs.SetWorkpieceReference(3, 3, FixedTTZPOS);
                }
            }
        }

        /// <summary>
        /// Data object for the Wireless MPG page containing all relevant data
        /// </summary>
        public class WirelessMpgData : IPageData
        {
            /// <summary>
            /// Property to contol the MPG configuration options.
            /// </summary>
            public UsbMpgPerformance UsbMpgPerformance { get; set; }
            /// <summary>
            /// Property to control the MPG pendant type being used (if any).
            /// </summary>
            public UsbMpgType UsbMpgType { get; set; }
            /// <summary>
            /// Property to control the Hold button lockout. in case if the 
            /// user doesn't want to hold down SPECIAL in order to jog-move the 
            /// lathe's Z-axes or the mill router plasma's X-axis.
            /// </summary>
            public bool LockOutZx100 { get; set; }
            /// <summary>
            /// Property to control the Use macro 1 function as the torch on instead of running with Axis modifier.
            /// </summary>
            public bool UseMacro1AsTorchOn { get; set; }

            /// <summary>
            /// Method to load data from the CNC Software
            /// </summary>
            public void Load()
            {
                double mpgBits = GeneralUtils.GetParameterValue(CNC12Parameters.MPG_ENABLE_PARM);
                if (GeneralUtils.GetParameterValue(CNC12Parameters.OLD_CNC10_BISS_VELOCITY_PARM) != 0)
                {
                    double mpgType = GeneralUtils.GetParameterValue(CNC12Parameters.MPG_TYPE_PARM);
                    switch (mpgType)
                    {
                        case 0:
                            UsbMpgType = UsbMpgType.CWP4;
                            break;
                        case 1:
                            UsbMpgType = UsbMpgType.WMP4;
                            break;
                        case 2:
                            UsbMpgType = UsbMpgType.WMP6;
                            break;
                        case 3:
                            UsbMpgType = UsbMpgType.WMP4PLASMA;
                            break;

                    }
                }
                else
                {
                    UsbMpgType = UsbMpgType.None;
                }
                UsbMpgPerformance = (UsbMpgPerformance)(int)GeneralUtils.GetParameterValue(CNC12Parameters.MPG_PERFORMANCE_MODE_PARAM);
                LockOutZx100 = GeneralUtils.IsBitSet((int)mpgBits, 1);
                if (MainWindow.mainWindow.IsPlasma)
                {
                    UseMacro1AsTorchOn = GeneralUtils.IsBitSet((int)mpgBits, 3);
                }
            }
            /// <summary>
            /// Method to save the data to the CNC Software
            /// </summary>
            public void Save()
            {
                // Each axis whose label is not 'N' adds 2^(n-1); for example, X, Y and Z alone
                // give 7. A non-zero value in this parameter is what Load takes to mean a USB MPG
                // is present.
                double axisSelection = 0;
                if (MainWindow.data.Axis1.Label != 'N')
                {
                    axisSelection += 1;
                }
                if (MainWindow.data.Axis2.Label != 'N')
                {
                    axisSelection += 2;
                }
                if (MainWindow.data.Axis3.Label != 'N')
                {
                    axisSelection += 4;
                }
                if (MainWindow.data.Axis4.Label != 'N')
                {
                    axisSelection += 8;
                }
                if (MainWindow.data.Axis5.Label != 'N')
                {
                    axisSelection += 16;
                }
                if (MainWindow.data.Axis6.Label != 'N')
                {
                    axisSelection += 32;
                }

                if (UsbMpgType != UsbMpgType.None)
                {
                    // Load maps code 0 to CWP4 and Save writes the enum value minus one. The two
                    // agree only while CWP4 through WMP4PLASMA are numbered 1 to 4.
                    GeneralUtils.SetParameterValue(CNC12Parameters.MPG_TYPE_PARM, (double)UsbMpgType - 1);
                    GeneralUtils.SetParameterValue(CNC12Parameters.OLD_CNC10_BISS_VELOCITY_PARM, axisSelection);
                    GeneralUtils.SetParameterValue(CNC12Parameters.MPG_1_ENCODER_INPUT, 15);
                    GeneralUtils.SetParameterValue(CNC12Parameters.MPG_1_MPG_DETENTS, 100);
                    GeneralUtils.SetParameterValue(CNC12Parameters.MPG_1_MPG_COUNTS, 100);

                }
                else
                {
                    GeneralUtils.SetParameterValue(CNC12Parameters.OLD_CNC10_BISS_VELOCITY_PARM, 0);
                }

                GeneralUtils.SetParameterValue(CNC12Parameters.MPG_PERFORMANCE_MODE_PARAM, (double)UsbMpgPerformance);

                // The option bits are re-read from the CNC, so bits other than 1 and 3 are
                // preserved.
                int mpgOptionBits = (int)GeneralUtils.GetParameterValue(CNC12Parameters.MPG_ENABLE_PARM);
                mpgOptionBits = GeneralUtils.ModifyBit(mpgOptionBits, 1, LockOutZx100);

                if (MainWindow.mainWindow.IsPlasma)
                {
                    mpgOptionBits = GeneralUtils.ModifyBit(mpgOptionBits, 3, UseMacro1AsTorchOn);
                }
                GeneralUtils.SetParameterValue(CNC12Parameters.MPG_ENABLE_PARM, mpgOptionBits);
            }
        }
        #endregion
    }
}
