using System.Collections.Generic;

namespace be.cyladex.nbtbase.classes
{
    /// <summary>
    /// This class contains a list of combobox items with a name and a visible attribute.
    /// </summary>
    public class InterfaceGroup
    {
        /// <summary>
        /// A named, show-or-hide group of combobox items, for example one section of a drop-down.
        /// </summary>
        private bool visible;
        private string name;
        private List<CmbObject> data;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vis">The visible attribute</param>
        /// <param name="name">The name</param>
        public InterfaceGroup(bool vis, string name)
        {
            Name = name;
            Visible = vis;
            // Data starts as an empty list, but the public setter can replace it with null, and
            // AddData would then throw.
            Data = new List<CmbObject>();
        }

        /// <summary>
        /// Gets or sets the visible attribute
        /// </summary>
        public bool Visible
        {
            get
            {
                return visible;
            }
            set
            {
                visible = value;
            }
        }

        /// <summary>
        /// Gets or sets the name
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Gets or sets the items of the group
        /// </summary>
        public List<CmbObject> Data
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
            }
        }

        /// <summary>
        /// Add item to the group
        /// </summary>
        /// <param name="index">The index</param>
        /// <param name="name">The name</param>
        public void AddData(int index, string name)
        {
            // Items are appended in call order with no duplicate check, so the same index can
            // appear twice.
            Data.Add(new CmbObject(index, name));
        }
    }
}
