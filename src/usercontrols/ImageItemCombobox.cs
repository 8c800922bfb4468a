/*
 * An owner-drawn, pick-only combo box that paints each ListItem as its image, 2 pixels in from the
 * row's top-left, over the standard background and focus rectangle.
 */
namespace be.cyladex.nbtbase.usercontrols
{
   using System;
   using System.Windows.Forms;
   using be.cyladex.nbtbase.classes;

   public class ImageItemCombobox : ComboBox
   {
      public ImageItemCombobox()
         : base()
      {
         this.DrawMode = DrawMode.OwnerDrawFixed;
         this.DropDownStyle = ComboBoxStyle.DropDownList;
      }

      protected override void OnDrawItem(DrawItemEventArgs e)
      {
         e.DrawBackground();
         // Index -1 is the edit area with no selection, so only the background is painted.
         if (e.Index == -1)
         {
            return;
         }
         e.DrawFocusRectangle();
         ListItem item = (ListItem)this.Items[e.Index];
         e.Graphics.DrawImage(item.GetImage(), e.Bounds.Left + 2, e.Bounds.Top + 2);
         base.OnDrawItem(e);
      }
   }
}
