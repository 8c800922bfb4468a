/*
 * A TTComboBox drawn with variable row heights: items flagged AddingSeparator measure 1.5 times
 * ItemHeight, and in the open list they get a dark gray line three quarters of the way down their
 * row. Brushes and the line pen are static and shared, except the text brush taken from ForeColor
 * in the constructor. WndProc intercepts message 0x134, treating its LParam as the drop-down list
 * window, and resizes or moves that window before the base handles the message. The list is sized
 * from the same 1.5 rule and kept within the primary screen's height.
 */
namespace be.cyladex.nbtbase.usercontrols
{
   using System;
   using System.Drawing;
   using System.Runtime.InteropServices;
   using System.Windows.Forms;
   using be.cyladex.nbtbase.classes;

   public class TTLineSeparatedComboBox : TTComboBox
   {
      private static Brush selectedItemBackgroundBrush = SystemBrushes.Highlight;
      private static Brush selectedItemForeGroundBrush = SystemBrushes.HighlightText;
      private static Brush inactiveForeGroundBrush = SystemBrushes.InactiveCaptionText;
      private static Brush itemBackgroundBrush = new SolidBrush(Color.White);
      /// <summary>
      /// Owned by each instance and disposed with it; the static brushes and pen are shared and
      /// never disposed here.
      /// </summary>
      private SolidBrush standardBrush;
      private Brush myForeGroundBrush;
      private bool isNotEditArea;
      private bool useSeparationHeight;
      private static Pen linePen = new Pen(Color.DarkGray, 1.0F);

      [StructLayout(LayoutKind.Sequential)]
      public struct RECT
      {
         public int Left;
         public int Top;
         public int Right;
         public int Bottom;
      }

      [DllImport("user32.dll")]
      private static extern bool SetWindowPos(IntPtr hWnd,
         IntPtr hWndInsertAfter,
         int X,
         int Y,
         int cx,
         int cy,
         uint uFlags);

      [DllImport("user32.dll", CharSet = CharSet.Auto)]
      private static extern int AnimateWindow(IntPtr hwnd, int time, int flags);

      public TTLineSeparatedComboBox()
         : base()
      {
         myForeGroundBrush = System.Drawing.SystemBrushes.ControlText;
         isNotEditArea = true;
         this.DrawMode = DrawMode.OwnerDrawVariable;
         this.MeasureItem += new MeasureItemEventHandler(OnMeasureItem);
         this.DrawItem += new DrawItemEventHandler(ttComboBox_DrawItem);
         standardBrush = new SolidBrush(this.ForeColor);
         this.MaxDropDownItems = 25;
      }

      public void AddItem(int key, String name, bool separator)
      {
         AddItem(new CmbObject(key, name, separator));
      }

      /// <summary>
      /// Example: 4 items, ItemHeight 14, one separator: 56 + 7 + 2 = 65 pixels.
      /// </summary>
      int GetDropDownHeight()
      {
         int height = this.ItemCount * this.ItemHeight;
         foreach (CmbObject item in this.Items)
         {
            if (item.AddingSeparator)
            {
               // Allowance per separator: a separator row is 1.5 times ItemHeight, as OnMeasureItem
               // gives it, so with ItemHeight 14 it adds 7.
               height += (int)(this.ItemHeight * 1.5) - this.ItemHeight;
            }
         }
         height += 2;
         return height;
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            standardBrush.Dispose();
         }
         base.Dispose(disposing);
      }

      public override void ClearItems()
      {
         this.Items.Clear();
      }

      /// <summary>
      /// Rows with a negative index only get their background.
      /// </summary>
      void ttComboBox_DrawItem(object sender, DrawItemEventArgs e)
      {
         if (e.Index < 0)
         {
            e.DrawBackground();
            return;
         }

         int rectHeight = e.Bounds.Height;
         try
         {
            // Only rows starting at x 0 take the separator layout; the highlight then covers the
            // row's plain height, so 21 becomes 14 and the lower strip stays free for the line.
            if (((CmbObject)this.Items[e.Index]).AddingSeparator && e.Bounds.X == 0)
            {
               useSeparationHeight = true;
               rectHeight = (int)(rectHeight / 1.5);
            }
            else
            {
               useSeparationHeight = false;
            }
         }
         catch (Exception)
         {
         }
         // Disabled draws in the inactive caption color; while closed, the standard brush is used
         // and no background is filled here.
         if (!this.Enabled)
         {
            myForeGroundBrush = inactiveForeGroundBrush;
         }
         else if (!this.DroppedDown)
         {
            myForeGroundBrush = standardBrush;
         }
         else
         {
            isNotEditArea = true;
            if (DrawItemState.Selected == (e.State & DrawItemState.Selected))
            {
               e.Graphics.FillRectangle(selectedItemBackgroundBrush, e.Bounds.Left, e.Bounds.Top, e.Bounds.Width, rectHeight);
               myForeGroundBrush = selectedItemForeGroundBrush;
            }
            else
            {
               // The edit-area row of the open control is not filled and, via isNotEditArea, gets
               // no separator line.
               if (DrawItemState.ComboBoxEdit != (DrawItemState.ComboBoxEdit & e.State))
               {
                  e.Graphics.FillRectangle(itemBackgroundBrush, e.Bounds.Left, e.Bounds.Top, e.Bounds.Width, rectHeight);
               }
               else
               {
                  isNotEditArea = false;
               }
               myForeGroundBrush = standardBrush;
            }
            if (useSeparationHeight && isNotEditArea)
            {
               // Example: row at y 100 with height 21 puts the line at 100 + round(15.75) = 116,
               // below the 14-pixel highlighted area.
               int separatorTop = e.Bounds.Y + (int)Math.Round(e.Bounds.Height * 0.75, 0);

               e.Graphics.DrawLine(linePen, e.Bounds.Location.X, separatorTop, e.Bounds.Location.X + e.Bounds.Width, separatorTop);
            }
         }
         if (e.Index != -1)
         {
            e.Graphics.DrawString(Items[e.Index].ToString(), this.Font, myForeGroundBrush, e.Bounds.Left, e.Bounds.Y);
         }
      }

      /// <summary>
      /// With ItemHeight 14, separator rows measure 21; any exception while reading the item gives
      /// the plain height.
      /// </summary>
      void OnMeasureItem(object sender, MeasureItemEventArgs e)
      {
         try
         {
            if (((CmbObject)this.Items[e.Index]).AddingSeparator)
            {
               e.ItemHeight = (int)(ItemHeight * 1.5);
            }
            else
            {
               e.ItemHeight = ItemHeight;
            }
         }
         catch (Exception)
         {
            e.ItemHeight = ItemHeight;
         }
      }

      protected override void WndProc(ref System.Windows.Forms.Message m)
      {
         switch (m.Msg)
         {
            // Example: screen height 1080, list top 1000, 5 items at 14 with 5 separators give
            // 107, which overflows; the plain 70 + 1000 stays below 1079, so height shrinks to 78.
            // When even the plain rows reach the bottom, the list keeps its height and opens above
            // the control instead.
            case 0x134:
               {
                  int y = 0;
                  int height = GetDropDownHeight();
                  int top = this.PointToScreen(new Point(0, this.Height)).Y;
                  Rectangle rect = this.RectangleToScreen(this.ClientRectangle);

                  y = rect.Bottom;
                  if ((height + top) > Screen.PrimaryScreen.Bounds.Height)
                  {
                     if ((Items.Count * ItemHeight + top) >= Screen.PrimaryScreen.Bounds.Height - 1)
                     {
                        y = rect.Top - height - 2;
                     }
                     else
                     {
                        height = Screen.PrimaryScreen.Bounds.Height - top - 2;
                     }
                  }
                  // The list is placed at the control's left edge, DropDownWidth wide, before the
                  // base processes the message.
                  SetWindowPos(m.LParam, System.IntPtr.Zero, rect.Left, y, this.DropDownWidth, height, 0);
                  base.WndProc(ref m);
                  break;
               }
            default:
               {
                  base.WndProc(ref m);
                  break;
               }
         }
      }
   }
}
