using System.Drawing;

namespace be.cyladex.nbtbase.classes
{
    /// <summary>
    /// This class contains a special combobox object that can hold an image
    /// </summary>
    public class ImageComboboxObject : CmbObject, ListItem
    {
        /// <summary>
        /// The image is held by reference and returned to callers as it is; this class does not
        /// dispose it.
        /// </summary>
        private Image image;
        public ImageComboboxObject(int key, string name, Image image) : base(key, name)
        {
            this.image = image;
        }
        public Image GetImage()
        {
            return image;
        }
    }
}
