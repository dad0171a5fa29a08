namespace Wizard
{
    /// <summary>
    /// A page of the wizard that shows and edits part of the wizard's data.
    /// </summary>
    public interface IWizardPage
    {
        /// <summary>
        /// Shows the values of the data on the page.
        /// </summary>
        void Load(Data data);

        /// <summary>
        /// Hands the page's values back to the data; false keeps the user on the page.
        /// </summary>
        bool Save();

        /// <summary>
        /// Shows or hides the parameter numbers as MainWindow.ParametersVisible says.
        /// </summary>
        void Refresh();
    }
}
