using System.Windows.Input;

namespace Wizard.Utility
{
    /// <summary>
    /// Extensions of KeyEventArgs
    /// </summary>
    public static class KeyEventArgsExtensions
    {
        /// <summary>
        /// The key pressed, also while Alt is held (then WPF reports Key.System and the key in SystemKey)
        /// </summary>
        public static Key RealKey(this KeyEventArgs e)
        {
            return e.Key == Key.System ? e.SystemKey : e.Key;
        }
    }
}
