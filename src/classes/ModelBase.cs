using System.ComponentModel;

namespace be.cyladex.nbtbase.classes
{
    /// <summary>
    /// This class contains properties that will notify if the properties are changed
    /// </summary>
    public abstract class ModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Raised only when a handler is attached; with none the call does nothing.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Checks if objects are equals and deals with null objects.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public virtual bool ObjectsAreEquals(object a, object b)
        {
            if (a == null && b == null)
            {
                return true;
            }

            if (a == null || b == null)
            {
                return false;
            }
            // For two non-null values the result comes from a's own Equals override, so it may not
            // be symmetric.
            return a.Equals(b);
        }
    }
}
