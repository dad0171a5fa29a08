using System;
using System.Collections.Generic;
using System.IO;

namespace Wizard.PLCIOHandler
{
    /// <summary>
    /// Reading, writing and copying of text files
    /// </summary>
    public static class FileOps
    {
        /// <summary>
        /// Reads the lines of a file
        /// </summary>
        /// <param name="path">the file</param>
        /// <param name="missingAsEmpty">true: a file that does not exist reads as no lines; false: it is an error</param>
        /// <returns>the lines of the file</returns>
        public static List<string> TryReadFile(string path, bool missingAsEmpty)
        {
            if (missingAsEmpty && !File.Exists(path))
            {
                return new List<string>();
            }
            return new List<string>(File.ReadAllLines(path));
        }

        /// <summary>
        /// Writes the lines into a file, replacing what it held
        /// </summary>
        /// <param name="lines">the lines</param>
        /// <param name="path">the file</param>
        public static void TryWriteToFile(List<string> lines, string path)
        {
            File.WriteAllLines(path, lines);
        }

        /// <summary>
        /// Copies a file
        /// </summary>
        /// <param name="sourcePath">the file to copy</param>
        /// <param name="destPath">the copy</param>
        /// <param name="overwrite">true: an existing copy is replaced</param>
        /// <param name="throwOnError">true: a failure is thrown to the caller; false: it is ignored</param>
        public static void TryCopyFile(string sourcePath, string destPath, bool overwrite, bool throwOnError)
        {
            try
            {
                File.Copy(sourcePath, destPath, overwrite);
            }
            catch (Exception)
            {
                if (throwOnError)
                {
                    throw;
                }
            }
        }
    }
}
