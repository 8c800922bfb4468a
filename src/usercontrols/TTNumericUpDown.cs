using System;
using System.Windows.Forms;

namespace be.cyladex.nbtbase.usercontrols
{
    /// <summary>
    /// Numeric up down extended with a unit parameter.
    /// </summary>
    public class TTNumericUpDown : NumericUpDown
    {
        private string unit;
        private bool updateEditText; //Causes the updating of the textbox on the up button to be ignored
        private TextBox textBox; //text box inside the up down

        /// <summary>
        /// Constructor
        /// </summary>
        public TTNumericUpDown()
            : base()
        {
            updateEditText = true;
            // NumericUpDown holds its text box among its child controls; the first TextBox found
            // is kept so the unit can be written into it.
            foreach (Control control in Controls) //get the textbox
                if (control is TextBox)
                {
                    textBox = (TextBox)control;
                    break;
                }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="unit">the unit</param>
        public TTNumericUpDown(string unit) : this()
        {
            Unit = unit;
        }

        /// <summary>
        /// Gets or sets the unit.
        /// </summary>
        public string Unit
        {
            get { return unit; }
            // The unit is stored trimmed, so " °C" and "°C" look the same on screen and are
            // searched the same way when the text is parsed back.
            set { if (value == null) { unit = null; } else { unit = value.Trim(); } }
        }

        #region overridden methods

        /// <summary>
        /// Value property
        /// </summary>
        public new decimal Value
        {
            get { return base.Value; }
            set
            {
                // Setting the value it already has skips the flag, because the base does not
                // redraw and the flag would stay cleared.
                if (base.Value != value) //do only on a new value
                {
                    // A value set from code is already exact, so the next text refresh must not
                    // snap it to the step.
                    updateEditText = false;
                    base.Value = value;
                }
            }
        }

        /// <summary>
        /// Increments the number box value
        /// </summary>
        public override void UpButton()
        {
            // The button moves by exactly one Increment, so snapping is skipped for the redraw it
            // causes.
            updateEditText = false;
            base.UpButton();
        }

        /// <summary>
        /// Decrements the number box
        /// </summary>
        public override void DownButton()
        {
            updateEditText = false;
            base.DownButton();
        }

        /// <summary>
        /// Updates the text box in the number up down.
        /// </summary>
        protected override void UpdateEditText()
        {
            // The flag is true only when the refresh comes from typed text; it is cleared just for
            // one refresh after a button or Value change.
            if (updateEditText) //if user pressed on up or down button...
            {
                if (textBox == null || Unit == null)
                {
                    base.UpdateEditText();
                    return;
                }
                // Typed text is snapped before the base parses it, so the stored value lands on a
                // step.
                textBox.Text = EnsureIncrementValue(textBox.Text);
            }
            else
            {
                // The flag is reset here so the next typed entry is snapped again.
                updateEditText = true;
            }
            base.UpdateEditText();
            // The unit is added after the base writes the bare number, so the base never parses it
            // as part of the value.
            if (unit != null)
            {
                ChangingText = true;
                textBox.Text += " " + unit;
            }
        }
        #endregion

        #region private methods

        /// <summary>
        /// Makes sure the text will be a multiple of Increment
        /// </summary>
        /// <param name="s">the text to validate</param>
        /// <returns>the validated value</returns>
        private string EnsureIncrementValue(string s)
        {
            // Everything from the unit onward is cut off; a position of 0 is not cut, so text that
            // starts with the unit is left as it is.
            if (s.IndexOf(Unit) > 0)
            {
                s = s.Substring(0, s.IndexOf(Unit));
            }
            if (CheckIncrement())
            {
                try
                {
                    decimal value = decimal.Parse(s);
                    decimal rest = value % Increment;
                    // A negative value leaves a negative remainder; it is taken from the step
                    // below instead, so negative values snap to the nearest step too.
                    if (rest < decimal.Zero)
                        rest += Increment;
                    if (rest == decimal.Zero)
                    {
                        return s;
                    }
                    // A remainder of exactly half rounds down: with Increment 0.5, typing 1.25
                    // gives rest 0.25 and shows 1.00, while 1.3 shows 1.5.
                    if (rest <= (Increment / 2)) //smaller than half, setting to lower value
                    {
                        value -= rest;
                    }
                    else //higher, set to higher value
                    {
                        value = value + Increment - rest;
                    }
                    return value.ToString();
                }
                catch (Exception) //ignore exceptions
                {
                    return s;
                }
            }
            return s;
        }

        /// <summary>
        /// Checks if an increment is set.
        /// </summary>
        /// <returns>false if Increment = 1</returns>
        private bool CheckIncrement()
        {
            // With a step of 1 nothing is snapped, so whole-number spinners also keep typed
            // fractions.
            if (Increment == decimal.One)
                return false;
            return true;
        }
        #endregion
    }
}
