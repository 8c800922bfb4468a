namespace be.cyladex.nbtbase.constants
{
    /// <summary>
    /// Function codes of a function set. NONE is the empty slot.
    /// </summary>
    public enum Functions : byte
    {
        NONE = 0,
        APEH = 2,
        AUDIO = 10,
        CMA = 11,
        CMD = 12,
        COND = 13,
        GROUP = 14,
        GROUP_MOD = 15,
        IFTHEN = 16,
        MMMSG = 17,
        MOTION = 18,
        MOTOR = 19,
        RFCMD = 20,
        SCENARIO = 21,
        SELECT = 22,
        SENSEXT = 23,
        SENSOR = 24,
        SMPSTR = 25,
        SNGSTR = 26,
        SPCHGR = 27,
        SPCHNG = 28,
        TEMP = 29,
        TRANS = 30,
        VIP = 31,
        WMTRL = 32,
        MOOD = 217
    }
}
