using System.Drawing;

namespace be.cyladex.nbtbase.classes
{
    /// <summary>
    /// An item that ImageItemCombobox draws by its image.
    /// </summary>
    public interface ListItem
    {
        Image GetImage();
    }
}
