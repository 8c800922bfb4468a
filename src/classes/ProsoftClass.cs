namespace be.cyladex.nbtbase.classes
{
    public class ProsoftClass
    {
        /// <summary>
        /// The byte's own value as a float; no type scales it.
        /// </summary>
        public static float GetFloatValue(byte value, bool signed, int type)
        {
            return value;
        }
    }
}
