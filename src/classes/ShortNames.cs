/*
 * Builds three lookup tables once, in the constructor: a dictionary from integer menu codes to
 * titles read from a resource set, and two 256-slot string arrays that give short labels for two
 * separate numeric code sets. Callers read the public fields directly after construction, and
 * nothing here refreshes them. The dictionary text comes from ResourceManager.GetString, so it
 * follows the current UI culture at the moment of construction. The array labels are fixed
 * literals and do not change with culture.
 */
using System;
using System.Collections.Generic;
using be.cyladex.resources.Resources;
using System.Resources;

namespace be.cyladex.nbtbase.classes
{
    /// <summary>
    /// The class has no methods beyond the constructor. Its tables are public, mutable fields, so a
    /// change made through one reference is seen by every holder of the same instance.
    /// </summary>
    public class ShortNames
    {
        private ResourceManager ProsoftNames;
        
        /// <summary>
        /// Keys are sparse and unordered (1 to 13, 16, 17, and so on up to 120). Indexing a code
        /// that was never added, such as 10, throws KeyNotFoundException, so lookups of unknown
        /// codes need TryGetValue or ContainsKey.
        /// </summary>
        public Dictionary<Int32, string> Menus;
        /// <summary>
        /// Indexed directly by function code. Slots that are never assigned stay null (for example
        /// FncShort[16]), and an index of 256 or more throws IndexOutOfRangeException.
        /// </summary>
        public string[] FncShort;
        /// <summary>
        /// Indexed the same way as FncShort but with its own numbering. IntShort[0] and IntShort[3]
        /// are never set, so they read as null.
        /// </summary>
        public string[] IntShort;

        public ShortNames()
        {
            // A length of 256 gives every value 0 to 255 a slot, so any code that fits in a byte
            // can be used as an index without a range check.
            FncShort = new string[256];
            IntShort = new string[256];

            // The base name must match the embedded resource's full name in the assembly that
            // defines ProsoftNames. If no matching resource set exists, the first GetString call
            // below throws MissingManifestResourceException and construction fails.
            ProsoftNames = new ResourceManager("be.cyladex.resources.Resources.ProsoftNames", typeof(ProsoftNames).Assembly);

            // Dictionary.Add throws ArgumentException on a repeated key. Every code below is added
            // only once, so a new entry must use a code that is not already listed. If a resource
            // name is absent from an otherwise valid set, GetString returns null and the entry is
            // stored with a null title.
            Menus = new Dictionary<int, string>();
            Menus.Add(3, ProsoftNames.GetString("DLG_STD_PR_slash_APEX_DLARM_TITLE"));
            Menus.Add(1, ProsoftNames.GetString("DLG_STD_MODE_SECU_PR_DLCON"));
            Menus.Add(2, ProsoftNames.GetString("PRG_PR_IR_BT_pc_pc_DLEVA"));
            Menus.Add(4, ProsoftNames.GetString("TIT_YE_RE_NO_MO_STD_COM"));
            Menus.Add(5, ProsoftNames.GetString("TIT_LI_RE_NO_MO_STD_COM"));
            Menus.Add(6, ProsoftNames.GetString("TIT_ST_RE_NO_MO_STD_COM"));
            Menus.Add(7, ProsoftNames.GetString("TIT_DI_SO_RE_NO_MO_STD_COM"));
            Menus.Add(8, ProsoftNames.GetString("TIT_SE_LAST_STD_COM"));
            Menus.Add(9, ProsoftNames.GetString("TIT_NETW_TE_BT_pc_STD_COM"));
            Menus.Add(11, ProsoftNames.GetString("PRG_RES_ALA_STATS_T_XB_O"));
            Menus.Add(77, ProsoftNames.GetString("PRG_LI_ALIVipoint_TIT_PAGE"));
            Menus.Add(88, ProsoftNames.GetString("PRG_LI_ALIVipoint_TIT_MODE"));
            Menus.Add(34, ProsoftNames.GetString("PRG_REBO_THETicmode_TIT_SOFT"));
            Menus.Add(89, ProsoftNames.GetString("PRG_OC_SE_MAClean_ALL_TIT_SOFT"));
            Menus.Add(13, ProsoftNames.GetString("PRG_CO_TI_FRONect_STD_COM"));
            Menus.Add(12, ProsoftNames.GetString("DLG_STD_CO_TIMdetect_P_D_COM"));
            Menus.Add(33, ProsoftNames.GetString("DLG_STD_CO_TIMREBOO_HIF_D_COM"));
            Menus.Add(32, ProsoftNames.GetString("DLG_BOOT_THE_FILE_FROM_P_X_B_DLCOM"));
            Menus.Add(17, ProsoftNames.GetString("PRG_VD_PR_MOselectION_P_TITprog"));
            Menus.Add(16, ProsoftNames.GetString("PRG_VD_PR_STD_STOP_MODE_VComparison"));
            Menus.Add(52, ProsoftNames.GetString("PRG_EM_RE_ST_STD_COM"));
            Menus.Add(30, ProsoftNames.GetString("PRG_TRANSfer_FROM_PRO_SX_P_STD_COM"));
            Menus.Add(104, ProsoftNames.GetString("PRG_TRANSfer_FROM_PRO_SX_T_STD_COM"));
            Menus.Add(50, ProsoftNames.GetString("PRG_EM_INto_PR_STD_COM"));
            Menus.Add(64, ProsoftNames.GetString("PRG_CO_PC_TO_X_P_FALSch_STD_COM"));
            Menus.Add(22, ProsoftNames.GetString("PRG_RESET_SX_P_STD_COM"));
            Menus.Add(21, ProsoftNames.GetString("PRG_RESET_SX_T_STD_COM"));
            Menus.Add(54, ProsoftNames.GetString("PRG_RESET_TO_REBOOT_HISTORY_STD_COM"));
            Menus.Add(53, ProsoftNames.GetString("PRG_RESET_TOUCH_P_COUNT_CAL_STD_COM"));
            Menus.Add(55, ProsoftNames.GetString("PRG_RESET_TOUCH_P_BATTERY_CAL_STD_COM"));
            Menus.Add(31, ProsoftNames.GetString("PRG_MA_CLEAN_USE_FILE_LO_COM"));
            Menus.Add(120, ProsoftNames.GetString("TITLE_WARRING_CLEAR_PR_MO_YE_N"));
            Menus.Add(78, ProsoftNames.GetString("PRG_LI_ALIVipoint_FIL_SX_P"));
            Menus.Add(79, ProsoftNames.GetString("PRG_LI_ALIVipoint_FIL_SX_T"));
            Menus.Add(80, ProsoftNames.GetString("PRG_LI_ALIVipoint_FIL_TO"));
            Menus.Add(81, ProsoftNames.GetString("PRG_LI_ALIVipoint_FIL_HISTc"));
            Menus.Add(82, ProsoftNames.GetString("PRG_LI_ALIVipoint_FIL_PRO"));
            Menus.Add(83, ProsoftNames.GetString("PRG_LI_ALIVipoint_FIL_COU_TO"));
            Menus.Add(84, ProsoftNames.GetString("PRG_LI_ALIVipoint_FIL_BAT"));
            Menus.Add(85, ProsoftNames.GetString("PRG_LI_ALIVipoint_FIL_OTH_SX_P"));
            Menus.Add(86, ProsoftNames.GetString("PRG_LI_ALIVipoint_FIL_OTH_SX_T"));
            Menus.Add(87, ProsoftNames.GetString("PRG_LI_ALIVipoint_FIL_OTH_TO"));



            // Each FncShort index below is assigned only once, so the order of these statements
            // has no effect. Index 0 is given a dash, which means a zero code shows "-" rather
            // than null.
            FncShort[0] = "-";
            FncShort[1] = "on";
            FncShort[2] = "Toggle";
            FncShort[3] = "UP";
            FncShort[23] = "ss>ss";
            FncShort[4] = "Down";
            FncShort[54] = "ss<ss";
            FncShort[5] = "v";
            FncShort[6] = "^";
            FncShort[55] = "sc<ss";
            FncShort[7] = "Open";
            FncShort[8] = "Close";
            // Codes 2 and 13 share the label "Toggle", so the label alone cannot tell them apart.
            // The same holds for the "CleanS" codes (35, 43, 45 to 49 and 66) and for "CleanP" at
            // 61 and 189.
            FncShort[13] = "Toggle";
            FncShort[9] = "UP INC";
            FncShort[10] = "UP DEC";
            FncShort[11] = "DOWN INC";
            FncShort[12] = "DOWN DEC";
            FncShort[51] = "OPEN INC";
            FncShort[52] = "CLOSE INC";
            FncShort[14] = "STEP_UP";
            FncShort[15] = "STEP_DN";
            FncShort[19] = "Slave UP";
            FncShort[22] = "Slave D";
            FncShort[118] = "CLOSE SPACE";
            FncShort[20] = "Slave U";
            FncShort[30] = "CleanA";
            FncShort[35] = "CleanS";
            FncShort[43] = "CleanS";
            FncShort[45] = "CleanS";
            FncShort[46] = "CleanS";
            FncShort[47] = "CleanS";
            FncShort[48] = "CleanS";
            FncShort[49] = "CleanS";
            FncShort[60] = "CleanAll";
            FncShort[53] = "Clean";
            FncShort[65] = "Humidity";
            FncShort[66] = "CleanS";
            FncShort[61] = "CleanP";
            FncShort[189] = "CleanP";
            FncShort[101] = "START";
            FncShort[102] = "STOP";
            FncShort[103] = "MODE+";
            FncShort[217] = "DECO";
            // The eight consecutive codes 110 to 117 all map to the same label.
            FncShort[110] = "REBOOT A";
            FncShort[111] = "REBOOT A";
            FncShort[112] = "REBOOT A";
            FncShort[113] = "REBOOT A";
            FncShort[114] = "REBOOT A";
            FncShort[115] = "REBOOT A";
            FncShort[116] = "REBOOT A";
            FncShort[117] = "REBOOT A";
            // Codes above 200 are valid here because the array has 256 slots. For example, index
            // 218 is still within the length.
            FncShort[216] = "RESET SHADE";
            FncShort[218] = "CHANGE SPEED";

            // IntShort is filled in the same order-independent way. No index is assigned twice
            // below, and many codes share a label, for example "Contact" at nine separate codes.
            IntShort[1] = "Down";
            IntShort[2] = "Up";
            IntShort[4] = "Toggle";
            IntShort[5] = "CleanA";
            IntShort[6] = "^";
            IntShort[8] = "Step";
            IntShort[61] = "Contact";
            IntShort[50] = "Contact";
            IntShort[53] = "Contact";
            IntShort[47] = "Contact";
            IntShort[48] = "Contact";
            IntShort[62] = "Contact";
            IntShort[51] = "Contact";
            IntShort[52] = "Contact";
            IntShort[54] = "Contact";
            IntShort[9] = "Long 1";
            IntShort[10] = "Long 1";
            IntShort[34] = "Long 1";
            IntShort[244] = "Short 2";
            IntShort[245] = "Long 2";
            IntShort[11] = "LongS";
            IntShort[12] = "LongS";
            IntShort[247] = "LongS";
            IntShort[59] = "Alarm";
            IntShort[246] = "Mode";
            IntShort[13] = "Short 3";
            IntShort[14] = "Short 4";
            IntShort[15] = "Short 5";
            IntShort[16] = "Short 6";
            // "Short 7" covers 17 to 21 and also 55 to 58, so the label is not unique to a single
            // code.
            IntShort[17] = "Short 7";
            IntShort[18] = "Short 7";
            IntShort[19] = "Short 7";
            IntShort[20] = "Short 7";
            IntShort[21] = "Short 7";
            IntShort[58] = "Short 7";
            IntShort[55] = "Short 7";
            IntShort[56] = "Short 7";
            IntShort[57] = "Short 7";
            IntShort[22] = "Short F1";
            IntShort[23] = "Short F2";
            IntShort[24] = "Short F3";
            IntShort[25] = "Short F4";
            IntShort[26] = "Short F5";
            IntShort[27] = "Short F6";
            IntShort[28] = "Short F6";
            IntShort[29] = "Short F8";
            IntShort[30] = "Short F9";
            IntShort[31] = "Short F9";
            // Codes 101 to 105 all read "Swipe R", and codes 111 to 114 all read "Release".
            IntShort[101] = "Swipe R";
            IntShort[102] = "Swipe R";
            IntShort[103] = "Swipe R";
            IntShort[104] = "Swipe R";
            IntShort[105] = "Swipe R";
            IntShort[111] = "Release";
            IntShort[112] = "Release";
            IntShort[113] = "Release";
            IntShort[114] = "Release";
            IntShort[151] = "Long";
            IntShort[152] = "Long";
            IntShort[153] = "Long";
            IntShort[248] = "Long";
            IntShort[243] = "Long";
            IntShort[154] = "Long";
            // Codes 243 to 253 sit near the top of the byte range and still need the full 256-slot
            // array.
            IntShort[249] = "Status";
            IntShort[201] = "Slave U";
            IntShort[206] = "Slave U";
            IntShort[202] = "Slave D";
            IntShort[131] = "Toggle";
            IntShort[251] = "Toggle";
            IntShort[204] = "Toggle";
            IntShort[155] = "Slave U";
            IntShort[156] = "Slave D";
            IntShort[250] = "EEG";
            IntShort[140] = "Detector";
            IntShort[32] = "Short F8";
            IntShort[35] = "Short F4";
            IntShort[36] = "CleanS";
            IntShort[46] = "CleanS";
            IntShort[60] = "Alarm";
            IntShort[240] = "CleanS";
            IntShort[37] = "Disconnct";
            IntShort[38] = "CleanLife";
            IntShort[39] = "CleanLife";
            IntShort[33] = "F$";
            IntShort[40] = "Short F6";
            IntShort[41] = "Short F6";
            IntShort[43] = "CleanA";
            IntShort[44] = "CleanA";
            IntShort[42] = "Stat";
            IntShort[241] = "DOWN DEC";
            IntShort[252] = "Toggle";
            IntShort[106] = "Toggle";
            IntShort[253] = "impulse";
            IntShort[45] = "F1";
            IntShort[49] = "F4";
            IntShort[242] = "CleanDC";
            // These last two assignments fill 203 and 205, which were not set among the 201 to 206
            // entries above. Without them, both indexes would read as null.
            IntShort[203] = "Slave UP";
            IntShort[205] = "Slave D";
        }
    }
}
