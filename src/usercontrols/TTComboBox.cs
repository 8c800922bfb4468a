/*
 * A pick-only combo box of CmbObject items addressed by their integer Index, called the key. Every
 * selection change is raised again as SelectedKeyChanged. SelectedKey reads -1 when nothing is
 * selected, and assigning it selects by key or clears the selection when no item has that key. The
 * add and clear methods are virtual so that subclasses can manage the list.
 */
namespace be.cyladex.nbtbase.usercontrols
{
   using System;
   using System.Collections.Generic;
   using System.Windows.Forms;
   using be.cyladex.nbtbase.classes;
   using be.cyladex.nbtbase.constants;

   public class TTComboBox : ComboBox
   {
      public event EventHandler SelectedKeyChanged;
      public TTComboBox() : base()
      {
         DropDownStyle = ComboBoxStyle.DropDownList;
         SelectedIndexChanged += new EventHandler(SelectedIndexChangedHandler);
      }

      void SelectedIndexChangedHandler(object sender, EventArgs e)
      {
         if (SelectedKeyChanged != null)
         {
            SelectedKeyChanged(this, new EventArgs());
         }
      }

      public new CmbObject SelectedItem
      {
         set { base.SelectedItem = value; }
         get { return (CmbObject)base.SelectedItem; }
      }

      public new ComboBox.ObjectCollection Items
      {
         get { return base.Items; }
      }

      /// <summary>
      /// A one-item list is selected and disabled whatever key is passed; Enabled is not switched
      /// back on here when the list later grows.
      /// </summary>
      public void SelectKey(int key)
      {
         if (this.ItemCount == 1)
         {
            base.SelectedIndex = 0;
            this.Enabled = false;
         }
         else
         {
            this.SelectedKey = key;
         }
      }

      public int SelectedKey
      {
         get
         {
            if (base.SelectedItem == null)
            {
               return -1;
            }
            return ((CmbObject)base.SelectedItem).Index;
         }
         // The first item whose Index matches is selected; if it already is selected, no
         // assignment is made. With no match, a current selection is cleared, so SelectedKey then
         // reads -1 and SelectedKeyChanged fires.
         set
         {
            foreach (CmbObject comboItem in base.Items)
            {
               if (comboItem.Index == value)
               {
                  if (base.SelectedItem != null && base.SelectedItem.Equals(comboItem))
                  {
                     return;
                  }
                  base.SelectedItem = comboItem;
                  return;
               }
            }
            if (base.SelectedItem != null)
            {
               base.SelectedItem = null;
            }
         }
      }

      public int ItemCount
      {
         get { return base.Items.Count; }
      }

      public virtual void ClearItems()
      {
         Items.Clear();
      }

      public virtual void AddItems(CmbObject[] cmbObjects)
      {
         Items.AddRange(cmbObjects);
      }

      public virtual void AddItems(List<CmbObject> cmbObjects)
      {
         AddItems(cmbObjects.ToArray());
      }

      public virtual void AddItem(CmbObject cmbObject)
      {
         Items.Add(cmbObject);
      }

      public virtual void AddItem(int key, String name)
      {
         AddItem(new CmbObject(key, name));
      }

      /// <summary>
      /// RefreshItems makes the control re-read every item's text, for instance after a CmbObject's
      /// name has changed.
      /// </summary>
      public void RefreshTexts()
      {
         RefreshItems();
      }

      /// <summary>
      /// Returns false as soon as any item's key appears in the list and true otherwise, including
      /// for an empty list or no items. Example: keys 3 and 7 with function 7 listed give false.
      /// </summary>
      public bool ItemListNeedsUpdate(List<Functions> functionsToInclude)
      {
         foreach (CmbObject item in Items)
         {
            if (functionsToInclude.IndexOf((Functions)item.Index) > -1)
            {
               return false;
            }
         }
         return true;
      }

      public bool ContainsKey(int key)
      {
         foreach (CmbObject comboItem in this.Items)
         {
            if (comboItem.Index == key)
            {
               return true;
            }
         }
         return false;
      }
   }
}
