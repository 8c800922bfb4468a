/*
 * Exercises the library's WinForms controls on real, shown forms. The checks use public members,
 * raised events and, for owner-drawn lists, pixels copied from the screen. Show lays controls out
 * on a form at the screen origin and pumps messages so handles and layout exist. Screen and Count
 * then sample what was actually painted. The tests share the screen, the open-forms list and the
 * thread's culture, so the assembly attribute runs them one at a time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using be.cyladex.nbtbase.classes;
using be.cyladex.nbtbase.constants;
using be.cyladex.nbtbase.usercontrols;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace be.cyladex.nbtbase.tests
{
    public class ControlTests
    {
        /// <summary>
        /// Stacks the controls 40 pixels apart from the top. The form is placed manually at 0,0 so
        /// screen captures land in a known spot. DoEvents lets handle creation and first paint
        /// finish before the caller inspects anything. The caller disposes the form, which also
        /// disposes the controls on it.
        /// </summary>
        static Form Show(params Control[] controls)
        {
            var form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(0, 0), Size = new Size(400, 300) };
            int top = 0;
            foreach (Control control in controls)
            {
                control.Top = top;
                top += 40;
                form.Controls.Add(control);
            }
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Copies what is on screen from the control's top-left corner instead of calling
        /// DrawToBitmap. With a height larger than the control, this also captures an opened
        /// drop-down list painted below it.
        /// </summary>
        static Bitmap Screen(Control control, int height)
        {
            Point origin = control.PointToScreen(Point.Empty);
            var shot = new Bitmap(control.Width, height);
            using (Graphics g = Graphics.FromImage(shot))
            {
                g.CopyFromScreen(origin, Point.Empty, shot.Size);
            }
            return shot;
        }

        /// <summary>
        /// Scans every pixel with GetPixel and counts those for which the predicate holds.
        /// </summary>
        static int Count(Bitmap bitmap, Func<Color, bool> match)
        {
            int n = 0;
            for (int x = 0; x < bitmap.Width; x++)
                for (int y = 0; y < bitmap.Height; y++)
                    if (match(bitmap.GetPixel(x, y)))
                        n++;
            return n;
        }

        [Fact]
        public void ComboBoxSelectsItemsByKey()
        {
            var combo = new TTComboBox();
            using (Show(combo))
            {
                combo.AddItem(3, "hall");
                combo.AddItems(new List<CmbObject> { new CmbObject(12, "kitchen"), new CmbObject(7, "garden") });
                int changes = 0;
                // Subscribed after the items are added, so only the SelectKey calls below are
                // counted.
                combo.SelectedKeyChanged += (s, e) => changes++;
                combo.SelectKey(12);
                Assert.Equal(12, combo.SelectedKey);
                Assert.Equal("kitchen", combo.SelectedItem.Name);
                Assert.Equal(1, changes);
                // Selecting the key that is already selected raises no second event.
                combo.SelectKey(12);
                Assert.Equal(1, changes);
                Assert.True(combo.Enabled);
                Assert.True(combo.ContainsKey(7));
                Assert.False(combo.ContainsKey(8));
                // A key not in the list clears the selection to -1, and that counts as a change.
                combo.SelectKey(99);
                Assert.Equal(-1, combo.SelectedKey);
                Assert.Equal(2, changes);
            }
        }

        [Fact]
        public void ComboBoxWithOneItemSelectsItAndIsDisabled()
        {
            var combo = new TTComboBox();
            using (Show(combo))
            {
                combo.AddItem(3, "hall");
                // With a single item, an unknown key still leaves that item selected, and the
                // control is disabled.
                combo.SelectKey(99);
                Assert.Equal(3, combo.SelectedKey);
                Assert.False(combo.Enabled);
            }
        }

        [Fact]
        public void ItemListNeedsUpdateWhenNoItemIsAWantedFunction()
        {
            var combo = new TTComboBox();
            combo.AddItem((int)Functions.MOTOR, "motor");
            combo.AddItem((int)Functions.TEMP, "temp");
            // False: TEMP is both an item key and a wanted function. An update is needed only when
            // no item key is among the wanted functions.
            Assert.False(combo.ItemListNeedsUpdate(new List<Functions> { Functions.AUDIO, Functions.TEMP }));
            Assert.True(combo.ItemListNeedsUpdate(new List<Functions> { Functions.AUDIO }));
        }

        [Fact]
        public void SeparatorItemsMeasureOneAndAHalfRows()
        {
            var combo = new TTLineSeparatedComboBox();
            using (Show(combo))
            {
                combo.AddItem(1, "first", true);
                combo.AddItem(2, "second");
                // The item added with true measures 1.5 rows, truncated to int. For example, an
                // ItemHeight of 13 gives (int)19.5 = 19.
                Assert.Equal((int)(combo.ItemHeight * 1.5), combo.GetItemHeight(0));
                Assert.Equal(combo.ItemHeight, combo.GetItemHeight(1));
            }
        }

        [Fact]
        public void SeparatedListDrawsItsItemsAndALine()
        {
            var combo = new TTLineSeparatedComboBox { Width = 150 };
            using (Show(combo))
            {
                combo.AddItem(1, "first", true);
                combo.AddItem(2, "second");
                combo.AddItem(3, "third");
                combo.SelectKey(2);
                Application.DoEvents();
                // DrawToBitmap renders the closed edit area. More than ten opaque dark pixels show
                // the selected item's text was painted there.
                var edit = new Bitmap(combo.Width, combo.Height);
                combo.DrawToBitmap(edit, new Rectangle(Point.Empty, edit.Size));
                Assert.True(Count(edit, c => c.GetBrightness() < 0.3f && c.A == 255) > 10);

                var drawn = new HashSet<int>();
                // Records each index the owner-draw handler is asked to paint once the list opens.
                combo.DrawItem += (s, e) => drawn.Add(e.Index);
                combo.DroppedDown = true;
                // Pumps messages several times so the dropped list is created and painted before
                // the checks.
                for (int i = 0; i < 5; i++)
                    Application.DoEvents();
                // Every item index 0 to 2 must have been drawn at least once.
                Assert.Superset(new HashSet<int> { 0, 1, 2 }, drawn);
                // The test expects the separator line in DarkGray, so more than 50 pixels of
                // exactly that colour in the captured strip show it was drawn.
                Assert.True(Count(Screen(combo, 80), c => c.ToArgb() == Color.DarkGray.ToArgb()) > 50);
                combo.DroppedDown = false;
                Application.DoEvents();
                Assert.False(combo.DroppedDown);
            }
        }

        /// <summary>
        /// Keys are out of order and only the second name is capitalised. This lets the tests tell
        /// matching by key, by name and by index apart, and check matching that ignores case.
        /// </summary>
        static GoodDomainUpDownCounter Counter()
        {
            var counter = new GoodDomainUpDownCounter();
            counter.Items.Add(new CmbObject(3, "hall"));
            counter.Items.Add(new CmbObject(12, "Kitchen"));
            counter.Items.Add(new CmbObject(7, "garden"));
            return counter;
        }

        /// <summary>
        /// Simulates typing by focusing the counter, setting its text, then moving focus to another
        /// control so the counter's leave handling runs. Each DoEvents lets a focus change be
        /// processed.
        /// </summary>
        static void Type(GoodDomainUpDownCounter counter, TextBox next, string text)
        {
            counter.Focus();
            Application.DoEvents();
            counter.Text = text;
            next.Focus();
            Application.DoEvents();
        }

        [Fact]
        public void CounterArrowsRunThroughTheItems()
        {
            GoodDomainUpDownCounter counter = Counter();
            using (Show(counter))
            {
                counter.SelectedItem = counter.Items[1];
                // From Kitchen (index 1), UpButton gives garden (index 2), so up moves to a higher
                // index. Two DownButton presses from there return to hall.
                counter.UpButton();
                Assert.Equal("garden", counter.Text);
                counter.DownButton();
                counter.DownButton();
                Assert.Equal("hall", counter.Text);
            }
        }

        /// <summary>
        /// Name linking expects "12 kitchen" to give Kitchen and "GARDEN" to give garden. Index
        /// linking expects "1" to give Kitchen, the out-of-range "9" to give garden (the last
        /// item), and "Garden" to still match by name. Unmatched text in either mode leaves the
        /// earlier selection, hall.
        /// </summary>
        [Theory]
        [InlineData(false, "12 kitchen", "Kitchen")]
        [InlineData(false, "GARDEN", "garden")]
        [InlineData(false, "99 attic", "hall")]
        [InlineData(true, "1", "Kitchen")]
        [InlineData(true, "9", "garden")]
        [InlineData(true, "Garden", "garden")]
        [InlineData(true, "attic", "hall")]
        public void CounterMatchesTypedText(bool byIndex, string typed, string shown)
        {
            GoodDomainUpDownCounter counter = Counter();
            var next = new TextBox();
            using (Show(counter, next))
            {
                counter.LinkEnteredTextWithItem = !byIndex;
                counter.LinkEnteredTextWithIndex = byIndex;
                counter.SelectedItem = counter.Items[0];
                Type(counter, next, typed);
                Assert.Equal(shown, counter.Text);
                // Text and selected item must agree, so a match changes the selection, not only
                // the text.
                Assert.Equal(shown, counter.SelectedItem.ToString());
            }
        }

        [Fact]
        public void CounterLooksUpEachTypedTextAndKeepsTheArrowsChoice()
        {
            GoodDomainUpDownCounter counter = Counter();
            var next = new TextBox();
            using (Show(counter, next))
            {
                counter.LinkEnteredTextWithIndex = true;
                counter.SelectedItem = counter.Items[0];
                Type(counter, next, "1");
                // Each typed text is looked up afresh: "2" selects garden even though "1" had just
                // selected Kitchen.
                Type(counter, next, "2");
                Assert.Equal("garden", counter.Text);
                counter.DownButton();
                // DownButton moves from garden to Kitchen. The unmatched "attic" then keeps that
                // arrow choice.
                Type(counter, next, "attic");
                Assert.Equal("Kitchen", counter.Text);
            }
        }

        [Fact]
        public void SetTextForLevelRenamesTheItem()
        {
            GoodDomainUpDownCounter counter = Counter();
            using (Show(counter))
            {
                counter.SelectedItem = counter.Items[1];
                // Keys are looked up by CmbObject key, not position: 7 is the third item. Renaming
                // an unselected item leaves the shown text alone; renaming the selected key 12
                // updates it.
                counter.SetTextForLevel(7, "yard");
                Assert.Equal("yard", counter.Items[2].ToString());
                Assert.Equal("Kitchen", counter.Text);
                counter.SetTextForLevel(12, "kitchen 2");
                Assert.Equal("kitchen 2", counter.Text);
            }
        }

        /// <summary>
        /// Sets the invariant culture before building the control, so a period is the decimal
        /// separator in typed and shown text. The setting stays on the thread after the test.
        /// </summary>
        static TTNumericUpDown Numeric(string unit)
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            return new TTNumericUpDown(unit) { DecimalPlaces = 1, Increment = 0.5m };
        }

        /// <summary>
        /// Typed values snap to a multiple of the 0.5 increment: 1.3 gives 1.5, and "1.8 kg" gives
        /// 2.0 with the unit ignored. The tie at 1.25 is expected to give 1.0.
        /// </summary>
        [Theory]
        [InlineData("1.3", 1.5)]
        [InlineData("1.25", 1.0)]
        [InlineData("1.8 kg", 2.0)]
        [InlineData("2", 2.0)]
        public void TypedValueSnapsToTheIncrement(string typed, double value)
        {
            // The unit is passed with surrounding spaces, yet the text is expected as value, one
            // space, unit.
            TTNumericUpDown numeric = Numeric(" kg ");
            using (Show(numeric))
            {
                numeric.Text = typed;
                Assert.Equal((decimal)value, numeric.Value);
                Assert.Equal(((decimal)value).ToString("0.0") + " kg", numeric.Text);
            }
        }

        [Fact]
        public void ValueAndButtonsStepExactly()
        {
            TTNumericUpDown numeric = Numeric("kg");
            using (Show(numeric))
            {
                // A value set in code is kept as is, not snapped, even though 2.2 is not a
                // multiple of 0.5. The buttons then step exactly 0.5 from it, giving 2.7 and then
                // 1.7.
                numeric.Value = 2.2m;
                Assert.Equal(2.2m, numeric.Value);
                Assert.Equal("2.2 kg", numeric.Text);
                numeric.UpButton();
                Assert.Equal(2.7m, numeric.Value);
                numeric.DownButton();
                numeric.DownButton();
                Assert.Equal(1.7m, numeric.Value);
                Assert.Equal("1.7 kg", numeric.Text);
            }
        }

        [Fact]
        public void NumericWithoutUnitKeepsTheBaseBehaviour()
        {
            // Without a unit, typed 1.3 is kept unsnapped and shown with no suffix.
            TTNumericUpDown numeric = Numeric(null);
            using (Show(numeric))
            {
                numeric.Text = "1.3";
                Assert.Equal(1.3m, numeric.Value);
                Assert.Equal("1.3", numeric.Text);
            }
        }

        [Fact]
        public void ImageComboDrawsEachItemsImage()
        {
            var combo = new ImageItemCombobox { Width = 150 };
            using (Show(combo))
            {
                foreach (Color color in new[] { Color.Red, Color.Blue })
                {
                    var image = new Bitmap(10, 10);
                    using (Graphics g = Graphics.FromImage(image))
                        g.Clear(color);
                    // Each item's key is the item count before it is added, so Red gets 0 and Blue
                    // gets 1.
                    combo.Items.Add(new ImageComboboxObject(combo.Items.Count, color.Name, image));
                }
                combo.SelectedIndex = 0;
                combo.DroppedDown = true;
                for (int i = 0; i < 5; i++)
                    Application.DoEvents();
                // Captured while the list is still open, then closed before asserting.
                Bitmap shot = Screen(combo, 80);
                combo.DroppedDown = false;
                // Each 10x10 image is 100 pixels. Blue is expected once, and the selected red
                // twice: in the edit area and in the open list.
                Assert.Equal(100, Count(shot, c => c.ToArgb() == Color.Blue.ToArgb()));
                Assert.Equal(200, Count(shot, c => c.ToArgb() == Color.Red.ToArgb()));
            }
        }

        [Fact]
        public void OKCancelPanelServesADialog()
        {
            var panel = new OKCancelPanel { Dock = DockStyle.Bottom };
            using (var dialog = new Form())
            {
                dialog.Controls.Add(panel);
                int oks = 0;
                panel.OKButton.Click += (s, e) => oks++;
                Rectangle ok = Rectangle.Empty, cancel = Rectangle.Empty;
                // The checks run from Shown, once the buttons have their laid-out bounds and
                // ShowDialog's modal loop is running. The Cancel click is what ends the loop.
                dialog.Shown += (s, e) =>
                {
                    ok = panel.OKButton.Bounds;
                    cancel = panel.CancelButton.Bounds;
                    panel.OKButton.PerformClick();
                    panel.CancelButton.PerformClick();
                };
                // ShowDialog returns Cancel even though OK was clicked first, and the OK click was
                // counted.
                Assert.Equal(DialogResult.Cancel, dialog.ShowDialog());
                Assert.Equal(1, oks);
                // OK and Cancel share a row with OK on the left. Cancel sits within 6 pixels of
                // the panel's right edge and inside its height.
                Assert.Equal(ok.Top, cancel.Top);
                Assert.True(ok.Left > 0 && ok.Right <= cancel.Left);
                Assert.InRange(panel.Width - cancel.Right, 0, 6);
                Assert.True(cancel.Bottom <= panel.Height);
            }
        }

        [Fact]
        public void OKCancelPanelHidesCancelAndRenamesOK()
        {
            var panel = new OKCancelPanel();
            using (Show(panel))
            {
                // The CancelVisible getter reflects what was set, and setting it back to true
                // shows the button again.
                panel.CancelVisible = false;
                panel.OKButtonText = "Close";
                Assert.False(panel.CancelVisible);
                Assert.Equal("Close", panel.OKButton.Text);
                panel.CancelVisible = true;
                Assert.True(panel.CancelButton.Visible);
            }
        }

        /// <summary>
        /// Reads a modal message box from outside. show() blocks in the box's own message loop, but
        /// the WinForms timer still ticks on this thread. The tick takes the last open form as the
        /// box, records its caption and text, and closes it so show() returns. A tick that finds no
        /// form waits for the next one. Returns null if no box was ever seen.
        /// </summary>
        static string[] ReadBox(Func<DialogResult> show)
        {
            string[] seen = null;
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().LastOrDefault();
                if (box == null)
                    return;
                timer.Stop();
                // Mono's message box keeps its text in a private field: no public member shows it.
                object text = box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box);
                seen = new[] { box.Text, (string)text };
                box.Close();
            };
            timer.Start();
            show();
            // Disposed after show() returns; the tick that found the box has already stopped it.
            timer.Dispose();
            return seen;
        }

        [Fact]
        public void MessageBoxBreaksAfterDashesUnderTheErrorCaption()
        {
            string[] box = ReadBox(() => TTMessageBox.Show("No answer - check the cable"));
            // The one-argument Show uses a fixed caption ending in "| Error". It breaks the line
            // after " -", keeping the dash and dropping the following space.
            Assert.Equal(new[] { "NuboTouch | Error", "No answer -\ncheck the cable" }, box);
            // An explicit caption replaces the fixed one, and the line still breaks after the
            // dash.
            box = ReadBox(() => TTMessageBox.Show("a - b", "Mine", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1));
            Assert.Equal(new[] { "Mine", "a -\nb" }, box);
        }
    }
}
