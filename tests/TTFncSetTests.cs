/*
 * Checks TTFncSet's two forms: the comma-separated line read from and written to a file, and the
 * working form held in mFnc, mCentrale, Load, Act, mLvl, mOpt, mAutoFilled and mData. Read splits
 * a line on commas and passes the fields to the constructor. Write captures WriteToNbt output in
 * memory as trimmed UTF-8 text, so a round trip is Write followed by Read. The remaining tests
 * cover condition, address, equality and classification members that depend on function and act.
 */
using System.Collections.Generic;
using System.IO;
using be.cyladex.nbtbase.classes;
using be.cyladex.nbtbase.constants;
using Xunit;

namespace be.cyladex.nbtbase.tests
{
    public class TTFncSetTests
    {
        static TTFncSet Read(string line)
        {
            return new TTFncSet(line.Split(','));
        }

        static string Write(TTFncSet fs)
        {
            var stream = new MemoryStream();
            using (var writer = new StreamWriter(stream))
            {
                // WriteToNbt returns true when it wrote a line. Disposing the writer flushes its
                // buffer into the stream, and ToArray still works after the stream is closed.
                Assert.True(fs.WriteToNbt(writer, 'f'));
            }
            // TrimEnd drops the line ending WriteToNbt appends.
            return System.Text.Encoding.UTF8.GetString(stream.ToArray()).TrimEnd();
        }

        [Fact]
        public void ReadingALineGivesTheWorkingForm()
        {
            // For COND, the line's fields turn into working Load 0x2005 and Act CONDITION_VALUE,
            // and writing produces the identical line again.
            TTFncSet fs = Read("f,13,2,5,2,7,3,True,4");
            Assert.Equal((byte)Functions.COND, fs.mFnc);
            Assert.Equal(2, fs.mCentrale);
            Assert.Equal(0x2005, fs.Load);
            Assert.Equal((byte)Actions.CONDITION_VALUE, fs.Act);
            Assert.Equal(7, fs.mLvl);
            Assert.Equal(3, fs.mOpt);
            Assert.True(fs.mAutoFilled);
            Assert.Equal(new byte[] { 4 }, fs.mData);
            Assert.Equal("f,13,2,5,2,7,3,True,4", Write(fs));
            // Arguments are function, load, central, act, level, option. A WMTRL set survives
            // Write then Read equal to the original.
            var written = new TTFncSet((byte)Functions.WMTRL, 4, 1, 8, 0, 0);
            Assert.Equal(written, Read(Write(written)));
        }

        /// <summary>
        /// CMD's load 9 comes from the line's fourth number. Function 19 with 40 or 41 becomes UD
        /// or DU. For 29, central 3 and load 7 combine into 0x0307 = 3*256 + 7. Function 21 becomes
        /// SCENARIO with load 2, act 1.
        /// </summary>
        [Theory]
        [InlineData("f,12,1,0,9,0,0,False", Functions.CMD, 9, 0)]
        [InlineData("f,19,1,3,40,0,0,False", (Functions)Actions.UD, 3, 0)]
        [InlineData("f,19,1,3,41,0,0,False", (Functions)Actions.DU, 3, 0)]
        [InlineData("f,19,1,3,6,0,0,False", Functions.MOTOR, 3, 6)]
        [InlineData("f,29,3,7,0,0,0,False", Functions.TEMP, 0x0307, 0)]
        [InlineData("f,20,1,4,8,0,0,False", Functions.WMTRL, 4, 8)]
        [InlineData("f,21,1,1,0,0,0,False", Functions.SCENARIO, 2, 1)]
        public void ReadingConvertsEachFunctionToItsWorkingForm(string line, Functions fnc, short load, byte act)
        {
            TTFncSet fs = Read(line);
            Assert.Equal((byte)fnc, fs.mFnc);
            Assert.Equal(load, fs.Load);
            Assert.Equal(act, fs.Act);
        }

        [Fact]
        public void ReadingMovesAudioDataIntoActAndLevel()
        {
            // For AUDIO, the trailing data 7 and 9 become Act and level. A function-17 line with
            // data 22,0,9 reads back as AUDIO with level 9.
            TTFncSet audio = Read("f,10,0,3,0,0,0,False,7,9");
            Assert.Equal(7, audio.Act);
            Assert.Equal(9, audio.mLvl);
            TTFncSet message = Read("f,17,2,3,7,255,0,False,22,0,9");
            Assert.Equal((byte)Functions.AUDIO, message.mFnc);
            Assert.Equal(9, message.mLvl);
        }

        /// <summary>
        /// A short line, a non-numeric function or an unparseable flag leaves the defaults: central
        /// 1, load -1, function 0.
        /// </summary>
        [Theory]
        [InlineData("f,13")]
        [InlineData("f,x,1,2,3,4,5,False")]
        [InlineData("f,13,1,2,3,4,5,maybe")]
        public void AShortOrMalformedLineLeavesTheDefaults(string line)
        {
            TTFncSet fs = Read(line);
            Assert.Equal(1, fs.mCentrale);
            Assert.Equal(-1, fs.Load);
            Assert.Equal(0, fs.mFnc);
        }

        [Fact]
        public void WritingGivesTheFileFormAndKeepsTheWorkingForm()
        {
            // CMD is written with central 0 and its load 9 in the act position, but the object
            // keeps load 9, central 1 and act 0.
            var fs = new TTFncSet((byte)Functions.CMD, 9, 1, 0, 0, 0);
            Assert.Equal("f,12,0,0,9,0,0,False", Write(fs));
            Assert.Equal(9, fs.Load);
            Assert.Equal(1, fs.mCentrale);
            Assert.Equal(0, fs.Act);
        }

        /// <summary>
        /// Rows give function, central, load, act, level and the expected line; the constructor
        /// takes load before central. AUDIO with SELECT is written as function 17 with fixed
        /// fields, while other AUDIO acts are written as 10 with act and level appended.
        /// </summary>
        [Theory]
        [InlineData(Functions.AUDIO, 2, 3, (byte)Actions.SELECT, 9, "f,17,2,3,7,255,0,False,22,0,9")]
        [InlineData(Functions.AUDIO, 0, 3, 5, 9, "f,10,0,3,7,0,0,False,5,9")]
        [InlineData(Functions.COND, 2, 0x2005, (byte)Actions.CONDITION_VALUE, 0, "f,13,2,5,2,0,0,False")]
        [InlineData(Functions.TEMP, 3, 0x0307, 0, 0, "f,29,3,7,0,0,0,False")]
        [InlineData(Functions.SPCHGR, 1, 4, 0, 6, "f,27,1,4,6,255,0,False")]
        [InlineData(Functions.WMTRL, 1, 4, 8, 0, "f,20,1,4,8,0,0,False")]
        public void WritingConvertsEachFunctionToItsFileForm(Functions fnc, byte cen, short load, byte act, byte lvl, string line)
        {
            Assert.Equal(line, Write(new TTFncSet((byte)fnc, load, cen, act, lvl, 0)));
        }

        [Fact]
        public void FunctionZeroWritesNothing()
        {
            var stream = new MemoryStream();
            using (var writer = new StreamWriter(stream))
            {
                // Function 0 writes nothing and returns false.
                Assert.False(new TTFncSet().WriteToNbt(writer, 'f'));
            }
            Assert.Empty(stream.ToArray());
        }

        /// <summary>
        /// APEH and IFTHEN always allow a condition. COND allows one only with CONDITION_VALUE or
        /// CONDITION_LEVEL, SPCHNG only with SWITCH_ON_TEMPGROUP, and WMTRL only with STORED_MODE.
        /// STORED_MODE on MOTOR is not enough.
        /// </summary>
        [Theory]
        [InlineData(Functions.APEH, 0, true)]
        [InlineData(Functions.IFTHEN, 0, true)]
        [InlineData(Functions.COND, (byte)Actions.CONDITION_VALUE, true)]
        [InlineData(Functions.COND, (byte)Actions.CONDITION_LEVEL, true)]
        [InlineData(Functions.COND, (byte)Actions.SELECT, false)]
        [InlineData(Functions.SPCHNG, (byte)Actions.SWITCH_ON_TEMPGROUP, true)]
        [InlineData(Functions.SPCHNG, 0, false)]
        [InlineData(Functions.WMTRL, (byte)Actions.STORED_MODE, true)]
        [InlineData(Functions.WMTRL, 0, false)]
        [InlineData(Functions.MOTOR, (byte)Actions.STORED_MODE, false)]
        public void ConditionsAreEnabledForTheFunctionsAndActsThatAllowOne(Functions fnc, byte act, bool enabled)
        {
            Assert.Equal(enabled, new TTFncSet((byte)fnc, 1, 1, act, 0, 0).EnableCondition);
        }

        [Fact]
        public void NextConditionCyclesAndNotifies()
        {
            var fs = new TTFncSet((byte)Functions.IFTHEN, 1, 1, 0, 0, 0);
            var raised = new List<string>();
            fs.PropertyChanged += (s, e) => raised.Add(e.PropertyName);
            // Condition 0 shows ">"; each NextCondtion moves on, and "=" wraps back to ">". Every
            // step raises the condition-string change, five in all.
            var shown = new List<string> { fs.ConditionString };
            for (int i = 0; i < 5; i++)
            {
                fs.NextCondtion();
                shown.Add(fs.ConditionString);
            }
            Assert.Equal(new[] { ">", "<", ">=", "<=", "=", ">" }, shown);
            Assert.Equal(5, raised.FindAll(p => p == TTFncSet.CONDITION_STRING_PROPERTY).Count);
        }

        [Fact]
        public void EnableConditionNotifiesWhenItFlips()
        {
            var fs = new TTFncSet();
            var raised = new List<string>();
            fs.PropertyChanged += (s, e) => raised.Add(e.PropertyName);
            // COND with the default act leaves EnableCondition false, so nothing is raised.
            // CONDITION_LEVEL turns it on and notifies once; MOTOR turns it off and notifies
            // again.
            fs.mFnc = (byte)Functions.COND;
            Assert.Empty(raised);
            fs.Act = (byte)Actions.CONDITION_LEVEL;
            Assert.Equal(new[] { TTFncSet.ENABLE_CONDITION_PROPERTY }, raised);
            fs.mFnc = (byte)Functions.MOTOR;
            Assert.Equal(2, raised.Count);
        }

        [Fact]
        public void ConditionReadsZeroWhereConditionsDoNotApply()
        {
            // The seventh argument is the data. For MOTOR, Condition reads 0 and the stored 3 in
            // mData[0] is zeroed, while IFTHEN keeps 3, shown as "<=".
            var fs = new TTFncSet((byte)Functions.MOTOR, 1, 1, 0, 0, 0, new byte[] { 3 });
            Assert.Equal(0, fs.Condition);
            Assert.Equal(0, fs.mData[0]);
            var cond = new TTFncSet((byte)Functions.IFTHEN, 1, 1, 0, 0, 0, new byte[] { 3 });
            Assert.Equal(3, cond.Condition);
            Assert.Equal("<=", cond.ConditionString);
        }

        [Fact]
        public void ExtraFunctionSetGivesBackCentralFunctionAndLoad()
        {
            var fs = new TTFncSet((byte)Functions.AUDIO, 1, 1, (byte)Actions.EXTRA_FUNCTION_SET, 0, 0);
            // Takes central, function and load. GetExtraFncSet builds a set from them, and the
            // selector function then reports TEMP. A default set gives back load -1.
            fs.SetExtraFunctionSet(3, (byte)Functions.TEMP, 0x0123);
            TTFncSet extra = fs.GetExtraFncSet();
            Assert.Equal(3, extra.mCentrale);
            Assert.Equal((byte)Functions.TEMP, extra.mFnc);
            Assert.Equal(0x0123, extra.Load);
            Assert.Equal((byte)Functions.TEMP, fs.GetFunctionSelectorFunction());
            Assert.Equal(-1, new TTFncSet().GetExtraFncSet().Load);
        }

        [Fact]
        public void AddressEqualsMatchesAnyCentralOnMinusOne()
        {
            var fs = new TTFncSet((byte)Functions.MOTOR, 5, 2, 0, 0, 0);
            // Central -1 matches any central; function and load must always match.
            Assert.True(fs.AddresEquals(-1, (int)Functions.MOTOR, 5));
            Assert.True(fs.AddresEquals(2, (int)Functions.MOTOR, 5));
            Assert.False(fs.AddresEquals(1, (int)Functions.MOTOR, 5));
            Assert.False(fs.AddresEquals(-1, (int)Functions.TEMP, 5));
            Assert.False(fs.AddresEquals(-1, (int)Functions.MOTOR, 6));
        }

        [Fact]
        public void EqualsComparesAddressActLevelAndOptionOnly()
        {
            // Data and the autofill flag do not affect Equals, while act and option do. A
            // non-TTFncSet argument gives false.
            var fs = new TTFncSet((byte)Functions.MOTOR, 5, 2, 1, 7, 3, new byte[] { 1 }, true);
            Assert.True(fs.Equals(new TTFncSet((byte)Functions.MOTOR, 5, 2, 1, 7, 3)));
            Assert.False(fs.Equals(new TTFncSet((byte)Functions.MOTOR, 5, 2, 2, 7, 3)));
            Assert.False(fs.Equals(new TTFncSet((byte)Functions.MOTOR, 5, 2, 1, 7, 4)));
            Assert.False(fs.Equals("MOTOR"));
        }

        [Theory]
        [InlineData(Functions.NONE, 5, false)]
        [InlineData(Functions.MOTOR, -1, false)]
        [InlineData(Functions.MOTOR, 0, true)]
        public void HasDeviceNeedsAFunctionAndALoad(Functions fnc, short load, bool has)
        {
            // A device needs a function other than NONE and a load of zero or more.
            Assert.Equal(has, new TTFncSet((byte)fnc, load, 1, 0, 0, 0).HasDevice());
        }

        [Theory]
        [InlineData(Functions.MOTOR, (byte)Actions.POS_STOP, true)]
        [InlineData(Functions.MOTOR, (byte)Actions.SELECT, false)]
        [InlineData(Functions.TRANS, 0, true)]
        [InlineData(Functions.MOTION, 0, true)]
        [InlineData(Functions.SENSOR, (byte)Actions.PORT_TRIGGER, true)]
        [InlineData(Functions.SENSEXT, (byte)Actions.PORT_TRIGGER, true)]
        [InlineData(Functions.SENSEXT, 0, false)]
        [InlineData(Functions.TEMP, (byte)Actions.PORT_TRIGGER, false)]
        public void EdgeTriggeringIsRequiredForSomeFunctions(Functions fnc, byte act, bool required)
        {
            // Required for MOTOR with POS_STOP, for TRANS and MOTION with any act, and for SENSOR
            // and SENSEXT only with PORT_TRIGGER.
            Assert.Equal(required, new TTFncSet((byte)fnc, 1, 1, act, 0, 0).IsEdgeTriggeredRequired());
        }

        [Theory]
        [InlineData(Functions.MOTOR, true)]
        [InlineData((Functions)Actions.UD, true)]
        [InlineData((Functions)Actions.DU, true)]
        [InlineData(Functions.TEMP, false)]
        public void MotorFunctionSets(Functions fnc, bool motor)
        {
            // The UD and DU action values, used as function codes, also count as motor sets.
            Assert.Equal(motor, new TTFncSet((byte)fnc, 1, 1, 0, 0, 0).IsMotorFunctionSet);
        }

        [Theory]
        [InlineData(Functions.VIP, 0, Functions.GROUP_MOD)]
        [InlineData(Functions.AUDIO, 0, Functions.AUDIO)]
        [InlineData(Functions.TEMP, 0, Functions.SMPSTR)]
        [InlineData(Functions.MOTOR, 0, Functions.MOTOR)]
        public void FunctionSelectorFunction(Functions fnc, byte opt, Functions selected)
        {
            // VIP maps to GROUP_MOD and TEMP to SMPSTR, while AUDIO and MOTOR map to themselves.
            Assert.Equal((byte)selected, new TTFncSet((byte)fnc, 1, 1, 0, 0, opt).GetFunctionSelectorFunction());
        }

        [Fact]
        public void MoodAndApehGetTheirDefaults()
        {
            // The three-argument constructor gives MOOD and APEH option 49 and act 2. Only MOOD
            // gets data 7, 7, 7; APEH's stays null.
            var mood = new TTFncSet((byte)Functions.MOOD, 1, 1);
            Assert.Equal(49, mood.mOpt);
            Assert.Equal(2, mood.Act);
            Assert.Equal(new byte[] { 7, 7, 7 }, mood.mData);
            var apeh = new TTFncSet((byte)Functions.APEH, 1, 1);
            Assert.Equal(49, apeh.mOpt);
            Assert.Equal(2, apeh.Act);
            Assert.Null(apeh.mData);
        }
    }
}
