using System;
using System.Windows;
using Wizard.Resources.Strings;

namespace Wizard.Utility
{
    /// <summary>
    /// Modal message boxes of the Wizard
    /// </summary>
    public static class MessageUtils
    {
        /// <summary>
        /// Shows an information message and returns the user's answer
        /// </summary>
        public static MessageBoxResult ShowInfoMessage(string message, MessageBoxButton button)
        {
            return MessageBox.Show(message, Messages.MessageboxTitle, button, MessageBoxImage.Information);
        }

        /// <summary>
        /// Shows a question and returns the user's answer
        /// </summary>
        public static MessageBoxResult ShowQuestionMessage(string message, MessageBoxButton button)
        {
            return MessageBox.Show(message, Messages.MessageboxTitle, button, MessageBoxImage.Question);
        }

        /// <summary>
        /// Shows a warning and returns the user's answer
        /// </summary>
        public static MessageBoxResult ShowWarningMessage(string message, MessageBoxButton button = MessageBoxButton.OK)
        {
            return MessageBox.Show(message, Messages.MessageboxTitleWarning, button, MessageBoxImage.Warning);
        }

        /// <summary>
        /// Shows an error and returns the user's answer
        /// </summary>
        public static MessageBoxResult ShowErrorMessage(string message, MessageBoxButton button = MessageBoxButton.OK)
        {
            return MessageBox.Show(message, Messages.MessageboxTitleError, button, MessageBoxImage.Error);
        }

        /// <summary>
        /// Shows an error the Wizard cannot go on after, records it in the error log and ends the program
        /// </summary>
        public static void ShowFatalErrorMessage(Exception exception)
        {
            new WizardException(exception.Message, exception);
            ShowErrorMessage(exception.Message);
            Environment.Exit(1);
        }
    }
}
