using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Wizard.DriveType
{
    /// <summary>
    /// The drive library: the default drives shipped with the Wizard and the custom drives of the
    /// machine, one XML file each. Drive names are unique in the library.
    /// </summary>
    public static class Manager
    {
        private static string customDrivesFolder;

        /// <summary>
        /// Folder of the default drives.
        /// </summary>
        public static string DefaultDrivesFolder { get; set; } = Path.Combine("resources", "drives");

        /// <summary>
        /// Folder of the custom drives: unless set, the drives folder in the CNC12 folder.
        /// </summary>
        public static string CustomDrivesFolder
        {
            get
            {
                return customDrivesFolder ?? Path.Combine(RootPath(), "drives");
            }
            set
            {
                customDrivesFolder = value;
            }
        }

        /// <summary>
        /// Reads every drive of the library, default drives first.
        /// </summary>
        /// <returns>The drives</returns>
        public static IEnumerable<Drive> LoadDrives()
        {
            return ReadFolder(DefaultDrivesFolder, false).Concat(ReadFolder(CustomDrivesFolder, true)).ToList();
        }

        /// <summary>
        /// Writes a drive to its file, creating or overwriting it.
        /// </summary>
        /// <param name="drive">The drive</param>
        /// <exception cref="WizardException">Another drive of the library has the drive's name</exception>
        public static void SaveDrive(Drive drive)
        {
            if (LoadDrives().Any(other => other.Name == drive.Name && (other.IsCustom != drive.IsCustom || other.FileName != drive.FileName)))
            {
                throw new WizardException($"A drive named \"{drive.Name}\" already exists.");
            }

            Directory.CreateDirectory(FolderOf(drive));
            new XElement("Drive",
                new XAttribute("Name", drive.Name),
                new XElement("StepRate", drive.StepRate),
                new XElement("DriveFaultDelay", drive.DriveFaultDelay),
                new XElement("HeaderType", drive.HeaderType),
                new XElement("AxisInversion", drive.AxisInversion)).Save(PathOf(drive));
        }

        /// <summary>
        /// Removes a drive's file from the library.
        /// </summary>
        /// <param name="drive">The drive</param>
        public static void DeleteDrive(Drive drive)
        {
            File.Delete(PathOf(drive));
        }

        /// <summary>
        /// Copies a drive's file into a folder.
        /// </summary>
        /// <param name="drive">The drive</param>
        /// <param name="folderPath">The folder</param>
        public static void ExportDrive(Drive drive, string folderPath)
        {
            File.Copy(PathOf(drive), Path.Combine(folderPath, drive.FileName), true);
        }

        /// <summary>
        /// Adds a drive file to the library as a custom drive. When its name is taken, the drive gets
        /// the first free name of the form "Name (2)", "Name (3)" and so on.
        /// </summary>
        /// <param name="filePath">The drive file</param>
        public static void ImportNewDrive(string filePath)
        {
            Drive drive = Read(filePath);
            drive.IsCustom = true;

            List<string> names = LoadDrives().Select(other => other.Name).ToList();
            string name = drive.Name;
            for (int i = 2; names.Contains(name); i++)
            {
                name = $"{drive.Name} ({i})";
            }

            SetDriveNameAndFileName(drive, name);
            SaveDrive(drive);
        }

        /// <summary>
        /// Makes a new drive of the current configuration; it has no name yet.
        /// </summary>
        /// <param name="data">The current configuration</param>
        /// <returns>The drive</returns>
        public static Drive CreateNewFrom(Data data)
        {
            return new Drive
            {
                StepRate = Axis.StepFrequency,
                DriveFaultDelay = Axis.DriveFaultDelay,
                HeaderType = data.DB25Signal.HeaderSelection,
                AxisInversion = Axis.AxisInversion
            };
        }

        /// <summary>
        /// Names a drive, and gives it a file name made from the name that no file of its folder has yet.
        /// </summary>
        /// <param name="drive">The drive; IsCustom tells its folder</param>
        /// <param name="name">The name</param>
        public static void SetDriveNameAndFileName(Drive drive, string name)
        {
            drive.Name = name;

            string baseName = string.Join("_", name.Split(Path.GetInvalidFileNameChars()));
            drive.FileName = baseName + ".xml";
            for (int i = 2; File.Exists(PathOf(drive)); i++)
            {
                drive.FileName = $"{baseName}_{i}.xml";
            }
        }

        private static IEnumerable<Drive> ReadFolder(string folder, bool isCustom)
        {
            if (!Directory.Exists(folder))
            {
                return Enumerable.Empty<Drive>();
            }

            return Directory.GetFiles(folder, "*.xml").Select(file =>
            {
                Drive drive = Read(file);
                drive.FileName = Path.GetFileName(file);
                drive.IsCustom = isCustom;
                return drive;
            }).OrderBy(drive => drive.Name);
        }

        private static Drive Read(string filePath)
        {
            XElement root = XElement.Load(filePath);
            return new Drive
            {
                Name = (string)root.Attribute("Name"),
                StepRate = (double)root.Element("StepRate"),
                DriveFaultDelay = (double)root.Element("DriveFaultDelay"),
                HeaderType = (Header)Enum.Parse(typeof(Header), (string)root.Element("HeaderType")),
                AxisInversion = (int)root.Element("AxisInversion")
            };
        }

        private static string FolderOf(Drive drive)
        {
            return drive.IsCustom ? CustomDrivesFolder : DefaultDrivesFolder;
        }

        private static string PathOf(Drive drive)
        {
            return Path.Combine(FolderOf(drive), drive.FileName);
        }

        // Kept apart so that the main window is only reached when the custom drives folder is not set
        private static string RootPath()
        {
            return MainWindow.rootPath;
        }
    }
}
