namespace be.cyladex.nbtbase.constants
{
    /// <summary>
    /// Action codes of a function set. UD and DU are motor codes that CheckTTFncSet moves into the
    /// function, so they equal no Functions value.
    /// </summary>
    public enum Actions : byte
    {
        CONDITION_LEVEL = 1,
        CONDITION_VALUE = 2,
        EXTRA_FUNCTION_SET = 3,
        PLAYSELECT = 4,
        PORT_TRIGGER = 5,
        POS_STOP = 6,
        SELECT = 7,
        STORED_MODE = 8,
        SWITCH_ON_TEMPGROUP = 9,
        UD = 40,
        DU = 41
    }
}
