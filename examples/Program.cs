/*
 * Builds one demonstration window from the library's controls and the data they are normally
 * filled with, then checks an address when OK is pressed. Function labels from ShortNames fill a
 * separated combo box. An InterfaceGroup's entries feed a counter that matches typed names. The OK
 * handler closes the window only if CheckIpAddress throws no FormatException; otherwise it shows
 * that exception's message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using be.cyladex.nbtbase.classes;
using be.cyladex.nbtbase.usercontrols;

namespace be.cyladex.nbtbase.example
{
    /// <summary>
    /// One form with the library's controls, filled the way the configuration program fills them.
    /// </summary>
    public class ExampleForm : Form
    {
        public ExampleForm()
        {
            Text = "nbtbase example";
            ClientSize = new Size(340, 210);

            var functions = new TTLineSeparatedComboBox { Location = new Point(10, 10), Width = 200 };
            string[] labels = new ShortNames().FncShort;
            // Only the first label added is passed true. In the tests, that item is drawn one and
            // a half rows tall, as a separator.
            bool first = true;
            for (int code = 0; code < labels.Length; code++)
            {
                // Null labels are skipped, so each item's key stays its label's position in
                // FncShort even where there are gaps.
                if (labels[code] == null)
                    continue;
                functions.AddItem(code, labels[code], first);
                first = false;
            }
            functions.SelectKey(0);

            var group = new InterfaceGroup(true, "Rooms");
            group.AddData(3, "hall");
            group.AddData(12, "kitchen");
            group.AddData(7, "garden");
            var rooms = new GoodDomainUpDownCounter { Location = new Point(10, 45), Width = 200 };
            rooms.Items.AddRange(group.Data);
            // Text typed into the counter is matched against the items when focus leaves it.
            rooms.LinkEnteredTextWithItem = true;
            rooms.SelectedItem = group.Data[0];

            var level = new TTNumericUpDown("%") { Location = new Point(10, 80), DecimalPlaces = 1, Increment = 0.5m };

            var address = new TextBox { Location = new Point(10, 115), Width = 200 };

            var buttons = new OKCancelPanel { Dock = DockStyle.Bottom };
            buttons.OKButton.Click += (s, e) =>
            {
                try
                {
                    ValidateInput.CheckIpAddress(address.Text);
                    Close();
                }
                catch (FormatException ex)
                {
                    TTMessageBox.Show(ex.Message);
                }
            };
            buttons.CancelButton.Click += (s, e) => Close();

            Controls.AddRange(new Control[] { functions, rooms, level, address, buttons });
        }

        [STAThread]
        static void Main()
        {
            Application.Run(new ExampleForm());
        }
    }
}
