// Stands in for CNC12's program (cncm.exe, or cnct.exe, cncr.exe or cncp.exe when copied under that
// name), which the wizard starts from the CNC12 folder and which cannot be had here. It opens no
// window and does nothing: it keeps running until it is ended, as CncSkinning's ExitSoftware does.
using System.Threading;

namespace Cnc12
{
    /// <summary>
    /// The stand-in's process.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Waits until the process is ended.
        /// </summary>
        private static void Main()
        {
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
