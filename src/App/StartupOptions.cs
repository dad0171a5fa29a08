namespace App
{
    /// <summary>
    /// The options the wizard is started with.
    /// </summary>
    public class StartupOptions
    {
        /// <summary>
        /// True when the wizard is started in developer mode (--dev).
        /// </summary>
        public bool IsDevMode { get; set; }

        /// <summary>
        /// The board revision; in developer mode the one chosen in the version selector.
        /// </summary>
        public int BoardRev { get; set; }
    }
}
