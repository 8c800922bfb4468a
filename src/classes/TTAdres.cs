using be.cyladex.nbtbase.constants;

namespace be.cyladex.nbtbase.classes
{
    /// <summary>
    /// The address of a function set: central unit, function and load.
    /// </summary>
    public class TTAdres
    {
        private byte centrale;
        private byte fnc;
        private short load;

        public TTAdres(byte centrale, byte fnc, short load)
        {
            this.centrale = centrale;
            this.fnc = fnc;
            this.load = load;
        }

        /// <summary>
        /// MOTOR, and the motor codes UD and DU that CheckTTFncSet moves into the function.
        /// </summary>
        public bool IsMotorFunction
        {
            get
            {
                return fnc == (byte)Functions.MOTOR || fnc == (byte)Actions.UD || fnc == (byte)Actions.DU;
            }
        }
    }
}
