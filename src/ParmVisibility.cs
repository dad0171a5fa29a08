using System.ComponentModel;
using System.Windows;

namespace Wizard
{
    /// <summary>
    /// Binding source for the visibility of a page's parameter numbers (shown with Alt+P).
    /// MillParmVisibility and LatheParmVisibility are visible when the parameters are shown
    /// and the mill or lathe part they belong to is shown.
    /// </summary>
    public class ParmVisibility : INotifyPropertyChanged
    {
        private Visibility parameterVisibility = Visibility.Collapsed;
        private Visibility millVisibility = Visibility.Visible;
        private Visibility latheVisibility = Visibility.Collapsed;

        /// <summary>
        /// Raised when a visibility changes
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Whether parameter numbers are shown
        /// </summary>
        public Visibility ParameterVisibility
        {
            get => parameterVisibility;
            set
            {
                parameterVisibility = value;
                OnPropertyChanged(nameof(ParameterVisibility));
                OnPropertyChanged(nameof(MillParmVisibility));
                OnPropertyChanged(nameof(LatheParmVisibility));
            }
        }

        /// <summary>
        /// Whether the mill part is shown
        /// </summary>
        public Visibility MillVisibility
        {
            get => millVisibility;
            set
            {
                millVisibility = value;
                OnPropertyChanged(nameof(MillVisibility));
                OnPropertyChanged(nameof(MillParmVisibility));
            }
        }

        /// <summary>
        /// Whether the lathe part is shown
        /// </summary>
        public Visibility LatheVisibility
        {
            get => latheVisibility;
            set
            {
                latheVisibility = value;
                OnPropertyChanged(nameof(LatheVisibility));
                OnPropertyChanged(nameof(LatheParmVisibility));
            }
        }

        /// <summary>
        /// Visible when parameter numbers and the mill part are shown
        /// </summary>
        public Visibility MillParmVisibility => Combine(millVisibility);

        /// <summary>
        /// Visible when parameter numbers and the lathe part are shown
        /// </summary>
        public Visibility LatheParmVisibility => Combine(latheVisibility);

        private Visibility Combine(Visibility partVisibility)
        {
            return parameterVisibility == Visibility.Visible && partVisibility == Visibility.Visible ? Visibility.Visible : Visibility.Collapsed;
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
