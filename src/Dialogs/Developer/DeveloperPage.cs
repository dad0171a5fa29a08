namespace Wizard.Dialogs.Developer
{
    /// <summary>
    /// The pages of the developer options window.
    /// </summary>
    public enum DeveloperPage
    {
        FunctionEditor
    }
}
