namespace Wizard.Utility.Validation
{
    /// <summary>
    /// Name of the validation helpers as a class, for pages that alias it
    /// </summary>
    public class Validation
    {
    }
}
