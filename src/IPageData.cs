namespace Wizard
{
    /// <summary>
    /// The data of one wizard page, loaded from and saved to the CNC software.
    /// </summary>
    public interface IPageData
    {
        /// <summary>
        /// Loads the page's values from the CNC software.
        /// </summary>
        void Load();

        /// <summary>
        /// Saves the page's values to the CNC software.
        /// </summary>
        void Save();
    }
}
