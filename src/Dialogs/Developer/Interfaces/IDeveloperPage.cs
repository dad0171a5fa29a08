namespace Wizard.Dialogs.Developer.Interfaces
{
    /// <summary>
    /// A page shown in the frame of the developer options window.
    /// </summary>
    public interface IDeveloperPage
    {
    }
}
