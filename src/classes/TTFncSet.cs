/*
 * Holds one function set (a central unit, function code, load, action, level, option and optional
 * data bytes) and converts it to and from comma-separated text lines. Reading a line goes through
 * the string array constructor: it parses into a temporary set, runs CheckTTFncSet to turn the
 * stored form into the working form, then copies it in. Writing goes through WriteToNbt, which
 * rewrites a clone with CheckTTFncSetForWrite before calling GetNbtString. Setting mFnc or Act
 * recomputes whether a comparison condition applies and raises a change notification when that
 * answer flips. The condition operator itself lives in mData[0].
 */
using System;
using System.ComponentModel;
using be.cyladex.nbtbase.constants;

namespace be.cyladex.nbtbase.classes
{
    public class TTFncSet : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for mFnc. The full constructor writes it directly, so the fixed defaults
        /// in the mFnc setter are not applied there.
        /// </summary>
        private byte _mFnc;
        private byte _Act;
        public byte mLvl;
        public byte mOpt;
        public byte mCentrale;
        /// <summary>
        /// A value of -1 means no load, and HasDevice treats it that way. After CheckTTFncSet, some
        /// functions also carry the central unit in the high bits.
        /// </summary>
        public short Load;
        /// <summary>
        /// May be null. Condition uses index 0, AUDIO uses indexes 0 and 1, and the extra function
        /// set keeps its load in indexes 0 and 1 as high and low byte.
        /// </summary>
        public byte[] mData;
        public bool mAutoFilled;
        /// <summary>
        /// Holds the last reported answer and is used only to decide whether to raise a
        /// notification. The EnableCondition getter recomputes the value instead of reading this
        /// field.
        /// </summary>
        private bool _enableCondition;
        public const string ENABLE_CONDITION_PROPERTY = "EnableCondition";
        public const string CONDITION_STRING_PROPERTY = "ConditionString";

        public byte mFnc
        {
            get
            {
                return _mFnc;
            }
            set
            {
                _mFnc = value;
                // APEH and MOOD force fixed option and action values, and the Act setter refreshes
                // EnableCondition for them. MOOD also replaces mData with a new three-byte array.
                // All other codes refresh EnableCondition here directly.
                switch (_mFnc)
                {
                    case (byte)Functions.APEH:
                        mOpt = 49;
                        Act = 2;
                        return;
                    case (byte)Functions.MOOD:
                        mOpt = 49;
                        Act = 2;
                        mData = new byte[3] { 7, 7, 7 };
                        return;
                    default:
                        EnableCondition = CheckEnableCondition();
                        return;
                }
            }
        }

        public bool IsMotorFunctionSet
        {
            get
            {
                return GetTTAdres().IsMotorFunction;
            }
        }

        public byte Act
        {
            get
            {
                return _Act;
            }
            set
            {
                if (_Act != value)
                {
                    _Act = value;
                }
                // Runs even when the value is unchanged, because mFnc may have changed since the
                // last check.
                EnableCondition = CheckEnableCondition();
            }
        }

        public TTFncSet()
        {
            mCentrale = 1;
            Load = -1;
        }

        public TTFncSet(byte fnc, short ld, byte centrale)
        {
            mCentrale = 1;
            Load = -1;
            // Goes through the property, so APEH and MOOD get their fixed defaults, while the
            // level is forced to 255.
            mFnc = fnc;
            Load = ld;
            mLvl = 255;
            mCentrale = centrale;
        }

        public TTFncSet(byte fnc, short ld, byte centrale, byte act, byte lvl, byte opt)
            : this(fnc, ld, centrale, act, lvl, opt, null)
        {
        }

        public TTFncSet(byte fnc, short ld, byte centrale, byte act, byte lvl, byte opt, byte[] data, bool autoFilled)
        {
            mCentrale = 1;
            Load = -1;
            // _mFnc must be set before Act so that the Act setter checks the condition against the
            // right function.
            this._mFnc = fnc;
            Load = ld;
            mLvl = lvl;
            Act = act;
            mCentrale = centrale;
            mOpt = opt;
            mData = data;
            mAutoFilled = autoFilled;
        }

        public TTFncSet(byte fnc, short ld, byte centrale, byte act, byte lvl, byte opt, byte[] data)
            : this(fnc, ld, centrale, act, lvl, opt, data, false)
        {

        }

        public TTFncSet(byte fnc, short ld, byte centrale, byte act, byte lvl, byte opt, bool autofilled)
            : this(fnc, ld, centrale, act, lvl, opt, null, autofilled)
        {

        }

        /// <summary>
        /// Builds from a split file line as GetNbtString writes it. Index 0 is the record type, 1 is
        /// the function, 2 the central unit, 3 the load, 4 to 6 are act, level and option, 7 is the
        /// auto-filled flag, and 8 onwards is data. Any parse failure or short line leaves the
        /// defaults (central 1, load -1) in place without an error.
        /// </summary>
        public TTFncSet(string[] nbtLine)
        {
            mCentrale = 1;
            Load = -1;
            try
            {
                TTFncSet nfs;

                // The six-argument constructor leaves data null and the auto-filled flag false, so
                // both are filled in below.
                nfs = new TTFncSet(byte.Parse(nbtLine[1]), short.Parse(nbtLine[3]), byte.Parse(nbtLine[2]),
                    byte.Parse(nbtLine[4]), byte.Parse(nbtLine[5]), byte.Parse(nbtLine[6]));

                // For example, "f,5,2,300,1,255,0,False,3" split on commas has length 9, so mData
                // becomes a single byte holding 3. A line of exactly 8 fields gets no data.
                if (nbtLine.Length > 8)
                {
                    nfs.mData = new byte[nbtLine.Length - 8];
                    for (int i = 0; i < nfs.mData.Length; i++)
                    {
                        nfs.mData[i] = byte.Parse(nbtLine[8 + i]);
                    }
                }
                nfs.mAutoFilled = bool.Parse(nbtLine[7]);
                // Converts the stored form into the working form before the values are copied into
                // this instance.
                nfs.CheckTTFncSet();

                // Copying through the properties reapplies the mFnc setter defaults, but the Act
                // and mOpt values assigned afterwards overwrite them.
                SetTTFncSet(nfs);
            }
            catch (Exception)
            {

            }
        }

        public void CheckTTFncSet()
        {
            switch (mFnc)
            {
                case (byte)Functions.GROUP:
                case (byte)Functions.CMD:
                    // The stored action moves into Load. For example, Act 7 gives Load 7 and Act
                    // 0.
                    if (Act != 0)
                    {
                        Load = Act;
                        Act = 0;
                    }
                    break;
                case (byte)Functions.RFCMD:
                    mFnc = (byte)Functions.WMTRL;
                    break;
                case (byte)Functions.COND:
                    // The central unit goes into bits 12 to 15. Central 2 with load 5 gives 0x2005
                    // (8197). Central units of 8 or more set bit 15, which makes Load negative.
                    Load |= (short)(this.mCentrale << 12);
                    break;
                case (byte)Functions.TEMP:
                case (byte)Functions.SPCHNG:
                case (byte)Functions.SMPSTR:
                    // The central unit goes into bits 8 and up. Central 2 with load 5 gives 0x205
                    // (517).
                    Load |= (short)(this.mCentrale << 8);
                    break;
                case (byte)Functions.SPCHGR:
                    mLvl = Act;
                    Act = 0;
                    break;
                case (byte)Functions.CMA:
                    Load |= (short)(this.mCentrale << 12);
                    break;
                case (byte)Functions.MOTOR:
                    if (Act == (byte)Actions.UD || Act == (byte)Actions.DU)
                    {
                        // An up/down or down/up action becomes the function code itself, and the
                        // action is then cleared.
                        mFnc = Act;
                        Act = 0;
                    }
                    break;
                case (byte)Functions.AUDIO:
                    if (mData != null)
                    {
                        // Needs at least two data bytes whenever mData is not null.
                        Act = mData[0];
                        mLvl = mData[1];
                    }
                    break;
                case (byte)Functions.MMMSG:
                    mFnc = (byte)Functions.AUDIO;
                    if (Act == (byte)Actions.SELECT || Act == (byte)Actions.PLAYSELECT)
                        mLvl = mData[2];
                    break;
                case (byte)Functions.SCENARIO:
                    {
                        // A load of 0 or 1 becomes the action, and the load is set to 2.
                        if (Load == 0 || Load == 1)
                        {
                            Act = (byte)Load;
                            Load = 2;
                        }
                        break;
                    }
                default:
                    break;
            }
        }

        public TTFncSet Clone()
        {
            // The copy starts empty, so event subscribers are not carried over, and the data array
            // is copied rather than shared.
            TTFncSet nfs = new TTFncSet();
            nfs.SetTTFncSet(this);
            return nfs;
        }

        private void SetTTFncSet(TTFncSet nfs)
        {
            this.mFnc = nfs.mFnc;
            this.Load = nfs.Load;
            this.mCentrale = nfs.mCentrale;
            this.Act = nfs.Act;
            this.mLvl = nfs.mLvl;
            this.mOpt = nfs.mOpt;
            this.mAutoFilled = nfs.mAutoFilled;
            // When the source data is null or empty, the existing mData is kept. That may be the
            // three-byte array the mFnc setter just created for MOOD.
            if (nfs.mData != null && nfs.mData.Length > 0)
            {
                this.mData = new byte[nfs.mData.Length];
                Array.Copy(nfs.mData, this.mData, nfs.mData.Length);
            }
        }

        public TTAdres GetTTAdres()
        {
            return new TTAdres(mCentrale, this.mFnc, Load);
        }

        public bool AddresEquals(int cen, int fnc, int ld)
        {
            if (ld != Load)
                return false;
            if (fnc != this.mFnc)
                return false;
            // A central of -1 matches any central unit, but load and function must still match.
            if (cen == -1)
                return true;
            if (cen != this.mCentrale)
                return false;
            return true;
        }

        public override bool Equals(object obj)
        {
            // Only six fields are compared. mData and mAutoFilled do not affect equality.
            if (!(obj is TTFncSet))
                return false;
            TTFncSet other = (TTFncSet)obj;
            if (mCentrale != other.mCentrale)
                return false;
            if (mFnc != other.mFnc)
                return false;
            if (Load != other.Load)
                return false;
            if (mLvl != other.mLvl)
                return false;
            if (_Act != other._Act)
                return false;
            if (mOpt != other.mOpt)
                return false;
            return true;
        }

        public byte GetFunctionSelectorFunction()
        {
            switch (mFnc)
            {
                case (byte)Functions.VIP:
                    return (byte)Functions.GROUP_MOD;
                case (byte)Functions.AUDIO:
                    // With the extra-function action, mOpt holds the function code that
                    // SetExtraFunctionSet stored.
                    if (Act == (byte)Actions.EXTRA_FUNCTION_SET)
                        return mOpt;
                    else
                        return (byte)Functions.AUDIO;
                case (byte)Functions.TEMP:
                    return (byte)Functions.SMPSTR;
                default:
                    return mFnc;
            }
        }

        public TTFncSet GetExtraFncSet()
        {
            // Decodes what SetExtraFunctionSet stored: the function from mOpt, the central from
            // mLvl and a big-endian load from two bytes, so {1, 44} gives load 300. With fewer
            // than two bytes, a default empty set is returned.
            if (mData == null || mData.Length < 2)
                return new TTFncSet();
            return new TTFncSet(this.mOpt,
                                (short)(mData[0] << 8 | mData[1]),
                                this.mLvl,
                                0,
                                0,
                                0);
        }

        public void SetExtraFunctionSet(byte cen, byte fnc, short load)
        {
            this.mOpt = fnc;
            this.mLvl = cen;
            // Replaces mData completely, so any condition byte in mData[0] is overwritten. Load
            // 300 becomes {1, 44}.
            this.mData = new byte[2]{
                        (byte)((load & 0xFF00) >> 8),
                        (byte)(load & 0x00FF)};
        }

        public string GetNbtString(char type = 'f')
        {
            // The field order matches the indexes the string constructor reads, for example
            // "f,5,1,300,1,255,0,False". bool.ToString gives "True" or "False", which bool.Parse
            // accepts. An empty array produces the same line as null.
            if (mData == null)
                return type.ToString() + "," + mFnc + "," + mCentrale + "," + Load + "," + Act + "," + mLvl + "," + mOpt + "," + mAutoFilled.ToString();
            else
            {
                string dataText = "";
                for (int i = 0; i < mData.Length; i++)
                {
                    dataText += "," + mData[i];
                }
                return type.ToString() + "," + mFnc + "," + mCentrale + "," + Load + "," + Act + "," + mLvl + "," + mOpt + "," + mAutoFilled.ToString() + dataText;
            }
        }

        #region Condition Properties

        public byte Condition
        {
            get
            {
                // Reading creates a one-byte data array when none exists.
                if (mData == null)
                    mData = new byte[1];

                // The getter clears the stored operator whenever the current function and action
                // take no condition.
                if (!CheckEnableCondition())
                    mData[0] = 0;

                return mData[0];
            }
            set
            {
                if (mData == null)
                    mData = new byte[1];

                if (this.mData[0] != value)
                {
                    this.mData[0] = value;
                    // Only the ConditionString name is raised, because that is the text that
                    // changes on screen.
                    OnNotifyPropertyChanged(CONDITION_STRING_PROPERTY);
                }
            }
        }

        public bool EnableCondition
        {
            get { return CheckEnableCondition(); }
            private set
            {
                if (this._enableCondition != value)
                {
                    this._enableCondition = value;
                    OnNotifyPropertyChanged(ENABLE_CONDITION_PROPERTY);
                }
            }
        }

        /// <summary>
        /// APEH and IFTHEN always take a condition. COND, SPCHNG and WMTRL take one only with the
        /// listed actions. Every other function takes none.
        /// </summary>
        private bool CheckEnableCondition()
        {
            switch (mFnc)
            {
                case (byte)Functions.APEH:
                case (byte)Functions.IFTHEN:
                    return true;
                case (byte)Functions.COND:
                    if (this.Act == (byte)Actions.CONDITION_VALUE
                     || this.Act == (byte)Actions.CONDITION_LEVEL)
                        return true;
                    break;
                case (byte)Functions.SPCHNG:
                    if (this.Act == (byte)Actions.SWITCH_ON_TEMPGROUP)
                        return true;
                    break;
                case (byte)Functions.WMTRL:
                    if (this.Act == (byte)Actions.STORED_MODE)
                        return true;
                    break;
                default:
                    return false;
            }
            return false;
        }

        public void NextCondtion()
        {
            byte cond = Condition;
            // Cycles through 0, 1, 2, 3, 4 and back to 0, so 4 becomes 0, as does any stored value
            // above 4.
            if (cond < 4)
                cond++;
            else
                cond = 0;
            Condition = cond;
        }

        public string ConditionString
        {
            get
            {
                // Reading this goes through the Condition getter, which may reset the byte to 0.
                // Values outside 0 to 4 give an empty string.
                switch (this.Condition)
                {
                    case 0:
                        return ">";
                    case 1:
                        return "<";
                    case 2:
                        return ">=";
                    case 3:
                        return "<=";
                    case 4:
                        return "=";
                    default:
                        return "";
                }
            }
        }

        #endregion

        #region SubNote Functions

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnNotifyPropertyChanged(string property)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(property));
        }

        public bool HasDevice()
        {
            // A set counts as having no device when its function is NONE or its load is -1.
            if (this.mFnc == (byte)Functions.NONE || this.Load == -1)
                return false;
            return true;
        }

        public bool IsEdgeTriggeredRequired()
        {
            switch ((Functions)mFnc)
            {
                case Functions.MOTOR:
                    if (this.Act == (byte)Actions.POS_STOP)
                        return true;
                    break;
                case Functions.TRANS:
                    return true;
                case Functions.MOTION:
                    return true;
                case Functions.SENSOR:
                case Functions.SENSEXT:
                    if (this.Act == (byte)Actions.PORT_TRIGGER)
                        return true;
                    break;
            }
            return false;
        }

        public bool WriteToNbt(System.IO.StreamWriter stwr, char type)
        {
            // Sets with function NONE write nothing and return false.
            if (mFnc == (byte)Functions.NONE)
                return false;
            // The conversion works on a clone, so this instance keeps its working form.
            TTFncSet fs = CheckTTFncSetForWrite();
            stwr.WriteLine(fs.GetNbtString(type));
            return true;
        }

        public TTFncSet CheckTTFncSetForWrite()
        {
            TTFncSet nfs = Clone();
            switch (nfs.mFnc)
            {
                case (byte)Functions.WMTRL:
                case (byte)Functions.SNGSTR:
                    nfs.mFnc = (byte)Functions.RFCMD;
                    break;
                case (byte)Functions.COND:
                    // Keeps the low 12 bits, dropping the central unit added on read. 8197 becomes
                    // 5.
                    nfs.Load = (short)(nfs.Load & 0xFFF);
                    break;
                case (byte)Functions.TEMP:
                case (byte)Functions.SPCHNG:
                case (byte)Functions.SMPSTR:
                    // Keeps the low 8 bits, so 517 becomes 5.
                    nfs.Load = (short)(nfs.Load & 0xFF);
                    break;
                case (byte)Functions.SPCHGR:
                    nfs.Act = nfs.mLvl;
                    nfs.mLvl = 255;
                    break;
                case (byte)Functions.CMA:
                    nfs.Load = (short)(nfs.Load & 0xFFF);
                    break;
                case (byte)Functions.CMD:
                    // Moves the load back into the action, truncated to a byte, and writes load
                    // and central as 0.
                    nfs.Act = (byte)nfs.Load;
                    nfs.Load = 0;
                    nfs.mCentrale = 0;
                    break;
                case (byte)Functions.AUDIO:
                    // With central 0 and a load, the action and level are packed into two data
                    // bytes and the action becomes SELECT. With another central, the set is
                    // written as MMMSG, and the select actions get the three-byte data that
                    // CheckTTFncSet reads index 2 of.
                    if (nfs.mCentrale == 0)
                    {
                        if (nfs.Load != 0)
                        {
                            nfs.mData = new byte[2] { nfs.Act, nfs.mLvl };
                            nfs.mLvl = 0;
                            nfs.Act = (byte)Actions.SELECT;
                            nfs.mOpt = 0;
                        }
                    }
                    else
                    {
                        nfs.mFnc = (byte)Functions.MMMSG;
                        if ((nfs.Act == (byte)Actions.SELECT) || (nfs.Act == (byte)Actions.PLAYSELECT))
                        {
                            nfs.mData = new byte[3] { (byte)Functions.SELECT, 0, nfs.mLvl };
                            nfs.mLvl = 255;
                        }
                    }
                    break;
                default:
                    break;
            }
            return nfs;
        }
        #endregion
    }
}
