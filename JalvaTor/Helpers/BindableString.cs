/*
 * A name and value pair that raises PropertyChanged, with the property's name, after every set so
 * that bindings refresh.
 */
using System.ComponentModel;

namespace JalvaTor.Helpers
{
    /// <summary>A named string value that tells bindings when it changes.</summary>
    public class BindableString : INotifyPropertyChanged
    {
        private string name;
        private string value;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Name
        {
            get { return name; }
            set { name = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Name")); }
        }

        public string Value
        {
            get { return value; }
            // The event is raised even when the new value equals the old one.
            set { this.value = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Value")); }
        }
    }
}
