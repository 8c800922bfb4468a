/*
 * A DomainUpDown that, when one of its two link modes is on, turns typed text into a selection
 * each time the edit text is refreshed or the control loses focus. Text changes that its own
 * refresh did not raise mark input as pending. Resolution then reads the text's leading digits and
 * selects either the item at that position or the CmbObject with that Index. If that fails, it
 * tries a case-insensitive match on item text, and otherwise returns to the last item stored
 * through SelectedItem. The two link modes exclude each other, and the up and down buttons are
 * swapped.
 */
namespace be.cyladex.nbtbase.usercontrols
{
   using System;
   using System.Windows.Forms;
   using be.cyladex.nbtbase.classes;

   public class GoodDomainUpDownCounter : DomainUpDown
   {
      bool internalTextChange;
      /// <summary>
      /// Last non-null item assigned through this class's SelectedItem setter, including by the
      /// buttons and SelectedIndex; it is put back when entered text matches nothing.
      /// </summary>
      object lastValidItem;

      /// <summary>
      /// Called by the base class whenever the shown text must be rebuilt; pending typed text is
      /// resolved first, so the rebuilt text shows the item it selected rather than being
      /// overwritten by the old selection.
      /// </summary>
      protected override void UpdateEditText()
      {
         if (canIndexBeFoundForText)
         {
            if (LinkEnteredTextWithIndex)
            {
               UpdateSelectedByEnteredText();
            }
            else if (LinkEnteredTextWithItem)
            {
               UpdateSelectedByEnteredItem();
            }
         }
         // Marks a TextChanged raised by this refresh as ours, so ControlValueChanged does not take
         // it for user typing; a refresh that leaves the text as it was raises none, so the mark is
         // cleared again afterwards.
         internalTextChange = true;
         base.UpdateEditText();
         internalTextChange = false;
      }

      /// <summary>
      /// Turning this on first switches item mode off, whose setter unhooks its own handlers, so
      /// ControlValueChanged stays subscribed once; the change check stops a repeated true from
      /// subscribing twice.
      /// </summary>
      public bool LinkEnteredTextWithIndex
      {
         get { return linkEnteredTextWithIndex; }
         set
         {
            if (linkEnteredTextWithIndex != value)
            {
               linkEnteredTextWithIndex = value;
               if (linkEnteredTextWithIndex)
               {
                  this.LinkEnteredTextWithItem = false;
                  this.TextChanged += new EventHandler(ControlValueChanged);
                  this.Leave += new EventHandler(OnEnteredTextIndexChanged);
               }
               else
               {
                  this.TextChanged -= new EventHandler(ControlValueChanged);
                  this.Leave -= new EventHandler(OnEnteredTextIndexChanged);
               }
            }
         }
      }

      /// <summary>
      /// Mirror of LinkEnteredTextWithIndex: only the Leave handler differs, resolving by
      /// CmbObject.Index instead of by position.
      /// </summary>
      public bool LinkEnteredTextWithItem
      {
         get { return linkEnteredTextWithItem; }
         set
         {
            if (linkEnteredTextWithItem != value)
            {
               linkEnteredTextWithItem = value;
               if (linkEnteredTextWithItem)
               {
                  this.LinkEnteredTextWithIndex = false;
                  this.TextChanged += new EventHandler(ControlValueChanged);
                  this.Leave += new EventHandler(OnEnteredTextItemChanged);
               }
               else
               {
                  this.TextChanged -= new EventHandler(ControlValueChanged);
                  this.Leave -= new EventHandler(OnEnteredTextItemChanged);
               }
            }
         }
      }

      /// <summary>
      /// Swapped on purpose: the up arrow moves to the next item, the down arrow to the previous
      /// one. The item reached is remembered like any other selection.
      /// </summary>
      public override void UpButton()
      {
         base.DownButton();
         this.SelectedItem = base.SelectedItem;
      }

      public override void DownButton()
      {
         base.UpButton();
         this.SelectedItem = base.SelectedItem;
      }


      bool linkEnteredTextWithIndex = false;
      bool linkEnteredTextWithItem = false;
      /// <summary>
      /// True while user-typed text waits to be resolved; each resolution clears it first, so later
      /// refreshes leave the selection alone until the user types again.
      /// </summary>
      bool canIndexBeFoundForText = false;

      void OnEnteredTextIndexChanged(object sender, EventArgs e)
      {
         if (canIndexBeFoundForText)
         {
            UpdateSelectedByEnteredText();
         }
      }

      void OnEnteredTextItemChanged(object sender, EventArgs e)
      {
         if (canIndexBeFoundForText)
         {
            UpdateSelectedByEnteredItem();
         }
      }

      void ControlValueChanged(object sender, EventArgs e)
      {
         if (internalTextChange)
         {
            internalTextChange = false;
         }
         else
         {
            canIndexBeFoundForText = true;
         }
      }

      /// <summary>
      /// Example: text "3rd" gives 3 and selects position 3, or the last item when fewer than four
      /// exist; text "abc" has no leading digits, parsing throws, and the text fallback runs
      /// instead.
      /// </summary>
      void UpdateSelectedByEnteredText()
      {
         canIndexBeFoundForText = false;
         try
         {
            int index = GetEnteredLevel();
            this.SelectedIndex = index;
         }
         catch (Exception)
         {
            DoNoValidIndex();
         }
      }

      /// <summary>
      /// Example: text "12" selects the item whose Index is 12; no such item, or an exception while
      /// parsing or looping, falls through to DoNoValidIndex.
      /// </summary>
      void UpdateSelectedByEnteredItem()
      {
         canIndexBeFoundForText = false;
         try
         {
            int index = GetEnteredLevel();
            foreach (CmbObject item in this.Items)
            {
               if (item.Index == index)
               {
                  this.SelectedItem = item;
                  return;
               }
            }
         }
         catch (Exception)
         {
         }
         DoNoValidIndex();
      }

      /// <summary>
      /// Compares the trimmed text with each item's ToString ignoring case, and the first match
      /// wins; if none matches and nothing was ever remembered, the selection stays as it is.
      /// </summary>
      void DoNoValidIndex()
      {
         string enteredString = this.Text.Trim();
         foreach (object item in this.Items)
         {
            if (enteredString.ToLower().Equals(item.ToString().ToLower()))
            {
               this.SelectedItem = item;
               return;
            }
         }
         RestoreLatestValidIndex();
      }

      void RestoreLatestValidIndex()
      {
         if (lastValidItem != null)
         {
            this.SelectedItem = lastValidItem;
         }
      }



      /// <summary>
      /// Example: "  42abc " trims to "42abc", the scan stops at 'a' (position 2), and "42" parses
      /// to 42; an empty digit prefix makes int.Parse throw, which both callers catch.
      /// </summary>
      int GetEnteredLevel()
      {
         string enteredString = this.Text.Trim();
         int index = 0;
         for (; index < enteredString.Length; index++)
         {
            if (!Char.IsNumber(enteredString[index]))
               break;
         }
         return int.Parse(enteredString.Substring(0, index));
      }


      /// <summary>
      /// Hides the base property so every assignment made through this class records the item;
      /// assigning null clears the selection but keeps the remembered item.
      /// </summary>
      public object SelectedItem
      {
         set
         {
            if (value != null)
            {
               this.lastValidItem = value;
            }
            base.SelectedItem = value;
         }
         get { return base.SelectedItem; }
      }

      /// <summary>
      /// Example: with 5 items, 9 is clamped to position 4; the result is passed through
      /// SelectedItem so it is remembered.
      /// </summary>
      public int SelectedIndex
      {
         set
         {
            if (value >= this.Items.Count)
            {
               base.SelectedIndex = this.Items.Count - 1;
            }
            else
            {
               base.SelectedIndex = value;
            }
            this.SelectedItem = base.SelectedItem;
         }
         get { return base.SelectedIndex; }
      }

      /// <summary>
      /// Renames only the first item with this Index; when it is the selected one, Text is set too
      /// so the edit area shows the new name at once.
      /// </summary>
      public void SetTextForLevel(int index, string value)
      {
         foreach (CmbObject cmbObject in this.Items)
         {
            if (cmbObject.Index == index)
            {
               cmbObject.Name = value;
               if (cmbObject == this.SelectedItem)
               {
                  this.Text = value;
               }
               return;
            }
         }
      }
   }
}
