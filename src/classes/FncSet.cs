using System;
using System.Runtime.Serialization;
using be.cyladex.nbtbase.constants;

namespace be.cyladex.nbtbase.classes
{
    /// <summary>
    /// This class can help to set or clear values of the Function-Set functions
    /// </summary>
    [Serializable]
    public class FncSet
    {
        /// <summary>
        /// mCen is public and marked OptionalField so data serialized before it existed can still
        /// be read; such data leaves it 0 rather than the constructor default.
        /// </summary>
        private int mFnc;
        private int mOpt;
        private int mLd;
        private int mDla;
        private float mLvl;
        [OptionalField]
        public int mCen;
        public bool mAutoFilled;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="fnc">processing function</param>
        /// <param name="cen">active/cease</param>
        public FncSet(int fnc, int cen)
        {
            // Every constructor sets mCen to -1 and then to its final value. The only effect in
            // between is that SetFnc runs with mCen at -1.
            mCen = -1;
            mOpt = 0;
            mLd = -1;
            // A load of -1 and a level of 255 are the cleared state; ClearIfEqual restores the
            // same values.
            mLvl = 255f;
            mDla = 0;
            // SetFnc may overwrite mOpt and mLvl for some function codes, so it has to run after
            // the defaults are set.
            SetFnc(fnc);
            mCen = cen;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public FncSet()
        {
            mCen = -1;
            mFnc = 0;
            mOpt = 0;
            mLd = -1;
            mLvl = 255f;
            mDla = 0;
            // The parameterless constructor gives the same state as ClearIfEqual leaves behind,
            // with mCen set to 1.
            mCen = 1;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="cen">active/cease</param>
        public FncSet(int cen)
        {
            mCen = -1;
            mFnc = 0;
            mOpt = 0;
            mLd = -1;
            mLvl = 255f;
            mDla = 0;
            mCen = cen;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="fnc">processing function</param>
        /// <param name="ld">load</param>
        /// <param name="cen">active/cease</param>
        public FncSet(int fnc, int ld, int cen)
        {
            mCen = -1;
            mLd = ld;
            mOpt = 0;
            // Unlike the other constructors, this one starts the level at 0, but SetFnc still
            // replaces it for MOOD and functions 1006 to 1008.
            mLvl = 0f;
            mDla = 0;
            SetFnc(fnc);
            mCen = cen;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="fnc">processing function</param>
        /// <param name="load">load</param>
        /// <param name="opt">option</param>
        /// <param name="lvl">level</param>
        /// <param name="dla">delay</param>
        /// <param name="cen">active/cease</param>
        public FncSet(int fnc, int load, int opt, float lvl, int dla, int cen)
        {
            mCen = -1;
            // The full constructors store fnc directly and skip SetFnc, so no option or level is
            // forced. Clone relies on this to copy values exactly.
            mFnc = fnc;
            mOpt = opt;
            mLd = load;
            mLvl = lvl;
            mDla = dla;
            mCen = cen;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="fnc">processing function</param>
        /// <param name="load">load</param>
        /// <param name="opt">option</param>
        /// <param name="level">level</param>
        /// <param name="cen">active/cease</param>
        public FncSet(int fnc, int load, int opt, float level, int cen)
        {
            mCen = -1;
            mFnc = fnc;
            mOpt = opt;
            mLd = load;
            mLvl = level;
            mDla = 0;
            mCen = cen;
        }

        /// <summary>
        /// Clear the Fset if it is equal to given Fset
        /// </summary>
        /// <param name="Fset"></param>
        /// <returns></returns>
        public bool ClearIfEqual(FncSet Fset)
        {
            // Only the function and the load are compared; option, level, delay and mCen do not
            // matter. It always returns true, whether or not anything was cleared.
            if (mFnc == Fset.GetFnc() && mLd == Fset.GetLd())
            {
                mFnc = 0;
                mOpt = 0;
                mLd = -1;
                mLvl = 255f;
                mDla = 0;
                mCen = 1;
            }
            return true;
        }

        /// <summary>
        /// Clone the Fset
        /// </summary>
        /// <returns> The clone</returns>
        public FncSet Clone()
        {
            // The argument order is (fnc, load, opt, lvl, dla, cen), which is not the field order.
            return new FncSet(mFnc, mLd, mOpt, mLvl, mDla, mCen);
        }

        /// <summary>
        /// Get the process function
        /// </summary>
        /// <returns>The process function</returns>
        public int GetFnc()
        {
            return mFnc;
        }

        /// <summary>
        /// Set the process function
        /// </summary>
        /// <param name="fnc">The process function</param>
        public void SetFnc(int fnc)
        {
            // Setting certain functions also changes other fields: APEH and MOOD force option 49,
            // and MOOD and 1006 to 1008 force the level to 8355711. All other codes leave both
            // unchanged.
            switch (fnc)
            {
                case (int)Functions.APEH:
                    mOpt = 49;
                    break;
                case (int)Functions.MOOD:
                case 1006:
                case 1007:
                case 1008:
                    if (fnc == (int)Functions.MOOD)
                    {
                        mOpt = 49;
                    }
                    mLvl = 8355711f;
                    break;
            }
            mFnc = fnc;
        }

        /// <summary>
        /// Set the load
        /// </summary>
        /// <param name="l">The load</param>
        public void SetLd(int l)
        {
            mLd = l;
        }

        /// <summary>
        /// Get the option
        /// </summary>
        /// <returns>The option</returns>
        public int GetOpt()
        {
            return mOpt;
        }

        /// <summary>
        /// Get the load
        /// </summary>
        /// <returns>The load</returns>
        public int GetLd()
        {
            return mLd;
        }

        /// <summary>
        /// Get the level
        /// </summary>
        /// <returns> The level</returns>
        public float GetLvl()
        {
            return mLvl;
        }

        /// <summary>
        /// Set the level
        /// </summary>
        /// <param name="lvl">The level</param>
        public void SetLvl(float lvl)
        {
            mLvl = lvl;
        }

        /// <summary>
        /// Get the delay
        /// </summary>
        /// <returns> The delay</returns>
        public int GetDla()
        {
            return mDla;
        }

        /// <summary>
        /// Set the delay
        /// </summary>
        /// <param name="dla">The delay</param>
        public void SetDla(int dla)
        {
            mDla = dla;
        }

        /// <summary>
        /// Set the option
        /// </summary>
        /// <param name="Option">The option</param>
        public void SetOpt(int Option)
        {
            mOpt = Option;
        }
    }
}
