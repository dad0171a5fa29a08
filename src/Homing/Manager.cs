/*
 * Builds and reads the CNC homing program for the current machine, lathe or mill, from the
 * wizard's axis settings. The constructor picks the target file and loads it along with two header
 * templates. LoadConfiguration parses the loaded lines back into each axis's homing priority and
 * direction. SaveConfiguration writes a new program by one of three strategies. In the default
 * strategy, Builder appends header lines and one M26 line per axis in priority order into the same
 * list that Parser later reads, so Parser reads back the M26 and M91 lines that Builder writes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Text.RegularExpressions;
using Wizard.Resources.Strings;
using Wizard.Pages.Views;
using Wizard.Utility;
using Wizard.PLCIOHandler;

namespace Wizard.Homing
{
    public class Manager
    {
        /// <summary>
        /// Holds one parsed homing entry; its position in the parsed list gives the axis's
        /// priority.
        /// </summary>
        private struct AxisHomingInfo
        {
            public char label;
            public Direction direction;
        }

        const string headerFileLocation = ".\\resources\\homing\\Header.txt";
        const string homeAllHeaderFileLocation = ".\\resources\\homing\\HomeAllHeader.txt";
        const string homeFileLathe = ".\\cnct.hom";
        const string homeFileMill = ".\\cncm.hom";
        /// <summary>
        /// Template copied unchanged over the target file for paired-axes auto-squaring.
        /// </summary>
        const string homeFilePairedAxes = ".\\resources\\homing\\PairedAxesAutoSquaring\\cncm.hom";
        /// <summary>
        /// Templates that are read, rewritten with the current axis order and then copied to the
        /// target; the save also overwrites them.
        /// </summary>
        const string homeFileClearPathHardStop = ".\\resources\\homing\\ClearPathHardStop\\cncm.hom";
        const string homeFileClearPathHardStopLathe = ".\\resources\\homing\\ClearPathHardStop\\cnct.hom";

        private Data data;
        private List<string> homeAllHeader;
        private string homeFile;
        private string clearPathFile;
        private List<string> homeHeader;
        /// <summary>
        /// Current contents of the target homing file. Each default save replaces this list, so a
        /// later LoadConfiguration parses what was just built rather than re-reading the disk.
        /// </summary>
        private List<string> homingFile;

        public Manager(Data data)
        {
            this.data = data;
            // MainWindow.mainWindow must already exist here, and the lathe/mill choice for both
            // paths is fixed for the lifetime of this instance.
            homeFile   = MainWindow.mainWindow.IsLathe ? homeFileLathe : homeFileMill;
            clearPathFile = MainWindow.mainWindow.IsLathe ? homeFileClearPathHardStopLathe : homeFileClearPathHardStop;
            TryLoadHomingFiles();
        }

        // reads the revelant file to initialize data.
        public void LoadConfiguration()
        {
            if (data.AxisHoming.HomingType == HomeType.Switch && data.AxisHoming.HomingFileType != HomeFileType.Custom)        //only for Limit Switch and not for custom
            {
                // Entry j of the parsed list becomes priority j + 1, so the first M26 line gives
                // priority 1. Axes whose label appears in no M26 line keep their current priority
                // and direction, and if a label appears twice the later entry wins.
                List<AxisHomingInfo> axisCommands = Parser.ExtractHomeToSwitchPriorities(homingFile);
                for (int i = 0; i < data.Axes.Count; i++)
                {
                    for (int j = 0; j < axisCommands.Count; j++)
                    {
                        if (data.Axes[i].Label == axisCommands[j].label)
                        {
                            data.Axes[i].HomePriority = j + 1;
                            data.Axes[i].HomingDirection = axisCommands[j].direction;
                        }
                    }
                }
            }
        }

        public void SaveConfiguration(HomeFileType homingType)
        {
            try
            {
                // HomeFileType.Custom and any other value have no case, so nothing is written for
                // them.
                switch (homingType)
                {
                    case HomeFileType.Default:
                        SaveDefault();
                        break;

                    case HomeFileType.PairedAxesAutoSquaring:
                        SavePairedAxes();
                        break;

                    case HomeFileType.ClearPathHardStop:
                        SaveClearpathHardStop();
                        break;
                }
            }
            catch (Exception e)
            {
                // Any exception from the chosen strategy, including file errors, is reported to
                // the user here rather than propagated.
                MessageUtils.ShowErrorMessage(Messages.SavingHomeError + "\n\n" + e.Message);
            }
        }

        public void TryLoadHomingFiles()
        {
            try
            {
                // A failure in any read stops the remaining reads and is shown as a fatal error.
                // Fields not yet assigned keep their earlier value, which is null when this is
                // called from the constructor.
                homingFile = Loader.TryLoadHomingFile(homeFile);
                homeAllHeader = Loader.TryLoadHomingFile(homeAllHeaderFileLocation);
                homeHeader = Loader.TryLoadHomingFile(headerFileLocation);
            }
            catch (Exception ex)
            {
                MessageUtils.ShowFatalErrorMessage(ex);
            }
        }

        private void SaveDefault()
        {
            // A fresh list is assigned before building so that homingFile holds exactly the
            // generated program.
            homingFile = new List<string>();
            Builder builder = new Builder(homingFile, homeHeader, homeAllHeader, data);
            builder.Run();
            Saver.TryWriteHomeFile(homingFile, homeFile);
        }

        private void SavePairedAxes()
        {
            // Copies the fixed template; the axis settings in data are not used.
            Saver.TryMoveHomeFile(homeFilePairedAxes, homeFile);
        }

        private void SaveClearpathHardStop()
        {
            List<string> originalHomeFile = new List<string>(File.ReadAllLines(clearPathFile));
            // Every line containing M26 anywhere is removed. The i-- re-checks the same index
            // after RemoveAt shifts the list: with M26 lines at indexes 3 and 4, removing index 3
            // moves the second line to 3, and without i-- it would be skipped.
            for(int i = 0; i < originalHomeFile.Count; i++)
            {
                if (originalHomeFile[i].Contains("M26"))
                {
                    //remove M26 from file
                    originalHomeFile.RemoveAt(i);
                    i--;
                }
            }

            // OrderBy is stable, so axes with equal priority keep their order in data.Axes; axes
            // labelled 'N' get no line.
            var _sorted = data.Axes.OrderBy(axis => axis.HomePriority);
            foreach (var axis in _sorted)
            {
                if(axis.Label != 'N')
                {
                    var commandLine = $"M26/{axis.Label}";
                    originalHomeFile.Add(commandLine);
                }
            }

            var destination = MainWindow.mainWindow.IsLathe ? homeFileLathe : homeFileMill;
            
            // When the target does not exist, a default program is written to it first, and the
            // copy below is then made onto that path.
            if(!File.Exists(destination))
            {
                SaveDefault();
            }
            // The edited lines are written back into the template itself before it is copied.
            // Because the next save strips all M26 lines again, repeated saves do not accumulate
            // axis lines.
            FileOps.TryWriteToFile(originalHomeFile, clearPathFile);
            Saver.TryMoveHomeFile(clearPathFile, destination);
        }

        private static class Loader
        {
            public static List<string> TryLoadHomingFile(string path)
            {
                try
                {
                    // Exceptions are rethrown unchanged, so callers such as TryLoadHomingFiles
                    // handle them.
                    return FileOps.TryReadFile(path, true);
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        private static class Parser
        {
            public static List<AxisHomingInfo> ExtractHomeToSwitchPriorities(List<string> file)
            {
                // Matches M26 anywhere in a line, including inside comments.
                Regex limitSwitchMatch = new Regex("M26");
                List<AxisHomingInfo> axisHomes = new List<AxisHomingInfo>();
                try
                {
                    foreach (string s in file)
                    {
                        if (limitSwitchMatch.IsMatch(s))
                        {
                            // Takes the text between the first slash and the next space, so
                            // "M26/X" and "M26/X L1" both give 'X'. A label longer than one
                            // character makes Convert.ToChar throw, and a line without a slash
                            // throws on the index.
                            char label = Convert.ToChar((s.Split('/')[1]).Split(' ')[0].Trim());
                            // List.Contains compares whole lines, so the direction is Minus only
                            // for an exact line such as "M91/X L1", which is the form Builder
                            // writes; any other form, M92 included, yields Plus.
                            Direction direction = file.Contains($"M91/{label} L1") ? Direction.Minus : Direction.Plus;
                            axisHomes.Add(new AxisHomingInfo { label = label, direction = direction });
                        }
                    }
                }
                catch { }
                // Any exception ends parsing silently, and the entries collected before it are
                // returned.
                return axisHomes;
            }
        }

        private static class Saver
        {
            public static void TryWriteHomeFile(List<string> fileContents, string filePath)
            {
                try
                {
                    FileOps.TryWriteToFile(fileContents, filePath);
                }
                catch (Exception)
                {
                    throw;
                }
            }

            public static void TryMoveHomeFile(string sourcePath, string destPath)
            {
                try
                {
                    FileOps.TryCopyFile(sourcePath, destPath, true, true);
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Appends a complete default homing program into the list passed to its constructor; the
        /// caller reads the result from that same list.
        /// </summary>
        private class Builder
        {
            private readonly Data data;
            private readonly List<string> file;
            private readonly List<string> homeAllHeader;
            private readonly List<string> homeHeader;

            public Builder(List<string> file, List<string> homeHeader, List<string> homeAllHeader, Data data)
            {
                this.data = data;
                this.file = file;
                this.homeHeader = homeHeader;
                this.homeAllHeader = homeAllHeader;
                // Clears the caller's list, so passing in an existing program discards it.
                file.Clear();
            }

            //Writes header first then axis moves
            public void Run()
            {
                // Independent homing gets neither a header nor the closing limit-enable lines.
                if (data.AxisHoming.HomingType != HomeType.Independent)
                {
                    WriteHeader();
                }
                WriteHomeFileContents();
            }

            private void WriteHeader()
            {
                // The PLC's "HomeAll" definition selects which header template is used, and the
                // same flag decides whether the closing M95 lines are added.
                var temporaryHeader = MainWindow.plc.Definitions.IsSelected("HomeAll") ? homeAllHeader : homeHeader;

                foreach (string s in temporaryHeader)
                {
                    file.Add(s);
                }
            }

            private void WriteHomeFileContents()
            {
                if (data.PairedAxes.Is4thAxisPairingEnabled)
                {
                    file.Add(PageText.AxesPairedMessage);
                    file.Add(string.Empty);
                }
                var _sorted = data.Axes.OrderBy(axis => axis.HomePriority);

                foreach (var axis in _sorted)
                {
                    if (axis.Label != 'N')
                    {
                        WriteLine(axis);
                    }
                }

                if (MainWindow.plc.Definitions.IsSelected("HomeAll") && data.AxisHoming.HomingType != HomeType.Independent)
                {
                    file.Add(string.Empty);
                    file.Add(";Enable all limits");
                    file.Add("M95 /101 /102 /103 /104");
                }
            }

            private void WriteLine(Axis axis)
            {
                // Row AxisNumber - 1 shows that AxisNumber is one-based. A nonzero value in column
                // 2 or 3 of that row counts as this axis having a switch.
                bool anyAxisHasLimitSwitch = data.HomeLimitTable[axis.AxisNumber - 1, 2] != 0 || data.HomeLimitTable[axis.AxisNumber - 1, 3] != 0;
                bool isLimitSwitchHomingMode = data.AxisHoming.HomingType == HomeType.Switch;
                if (anyAxisHasLimitSwitch && isLimitSwitchHomingMode)
                {
                    string commandDirection = string.Empty;
                    // A direction other than Minus or Plus leaves the prefix empty, producing a
                    // line like "/X L1".
                    switch (axis.HomingDirection)
                    {
                        case Direction.Minus:
                            commandDirection = "M91";
                            break;

                        case Direction.Plus:
                            commandDirection = "M92";
                            break;
                    }

                    // Example: axis X homing Minus gives "M91/X L1" followed by "M26/X"; homing
                    // Plus gives "M92/X L1" instead.
                    string commandLine = string.Format(commandDirection + "/{0} L1", axis.Label);

                    file.Add(commandLine);
                }

                // The M26 line is written for every non-'N' axis, with or without the direction
                // line above it.
                var line = string.Format("M26/{0}", axis.Label);
                file.Add(line);
            }
        }
    }
}
