namespace be.cyladex.nbtbase.classes
{
    /// <summary>
    /// A keyed combobox item; the controls show and match it by its name.
    /// </summary>
    public class CmbObject
    {
        private int index;
        private string name;
        private bool addingSeparator;

        public CmbObject(int index, string name)
            : this(index, name, false)
        {
        }

        public CmbObject(int index, string name, bool separator)
        {
            this.index = index;
            this.name = name;
            this.addingSeparator = separator;
        }

        public int Index
        {
            get { return index; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// A separator line is drawn under the item.
        /// </summary>
        public bool AddingSeparator
        {
            get { return addingSeparator; }
        }

        public override string ToString()
        {
            return name;
        }
    }
}
