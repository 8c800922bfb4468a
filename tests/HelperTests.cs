/*
 * Unit tests for the library's non-visual helpers, driven only through their public members and
 * fixed input values. Some tests set the thread's current culture first, because the helpers parse
 * or format by it and the setting persists for later tests on that thread. ModelBaseTests defines
 * a tiny model and view model to check change notification and restoring a snapshot.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using be.cyladex.nbtbase.classes;
using Xunit;

namespace be.cyladex.nbtbase.tests
{
    public class FncSetTests
    {
        /// <summary>
        /// Some function codes force fixed option and level values whatever level is passed. Codes
        /// 2 and 5 force level 255; 217 forces option 49; 217, 1006 and 1008 force the larger level
        /// shown.
        /// </summary>
        [Theory]
        [InlineData(2, 49, 255f)]
        [InlineData(217, 49, 8355711f)]
        [InlineData(1006, 0, 8355711f)]
        [InlineData(1008, 0, 8355711f)]
        [InlineData(5, 0, 255f)]
        public void SetFncForcesOptionAndLevelForSomeCodes(int fnc, int opt, float lvl)
        {
            var fs = new FncSet(fnc, 1);
            Assert.Equal(fnc, fs.GetFnc());
            Assert.Equal(opt, fs.GetOpt());
            Assert.Equal(lvl, fs.GetLvl());
        }

        [Fact]
        public void ClearIfEqualClearsOnlyOnEqualFunctionAndLoad()
        {
            // Argument order, as the clone test's getters show: function, load, option, level,
            // delay, central.
            var fs = new FncSet(5, 3, 7, 40f, 2, 2);
            // Same function but a different load: nothing is cleared.
            fs.ClearIfEqual(new FncSet(5, 4, 7, 40f, 2, 2));
            Assert.Equal(5, fs.GetFnc());
            // Different function but the same load: nothing is cleared either.
            fs.ClearIfEqual(new FncSet(6, 3, 7, 40f, 2, 2));
            Assert.Equal(3, fs.GetLd());
            // Only function and load must match; the argument's option, level, delay and central
            // are ignored. Clearing sets function 0, load -1, option 0, level 255, delay 0,
            // central 1, and returns true.
            Assert.True(fs.ClearIfEqual(new FncSet(5, 3, 0, 0f, 0, 9)));
            Assert.Equal(0, fs.GetFnc());
            Assert.Equal(-1, fs.GetLd());
            Assert.Equal(0, fs.GetOpt());
            Assert.Equal(255f, fs.GetLvl());
            Assert.Equal(0, fs.GetDla());
            Assert.Equal(1, fs.mCen);
        }

        [Fact]
        public void CloneCopiesEveryValueWithoutForcingAny()
        {
            // Code 217 forces option 49 and a fixed level through the two-argument constructor.
            // The six-argument constructor and Clone keep 7 and 40 instead.
            var fs = new FncSet(217, 3, 7, 40f, 2, 4);
            FncSet clone = fs.Clone();
            Assert.Equal(new object[] { 217, 3, 7, 40f, 2, 4 },
                new object[] { clone.GetFnc(), clone.GetLd(), clone.GetOpt(), clone.GetLvl(), clone.GetDla(), clone.mCen });
            // Changing the clone's load leaves the original at 3.
            clone.SetLd(9);
            Assert.Equal(3, fs.GetLd());
        }
    }

    public class DudObjectTests
    {
        [Fact]
        public void ToStringFormatsBothKindsOfIndex()
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            // The int constructor is expected to print 300 as 44, which is 300 minus 256.
            // StaticToString gives the same text as ToString for the same arguments.
            Assert.Equal("44", new DudObject(300, 0).ToString());
            Assert.Equal("2.5", new DudObject(2.5f, 0).ToString());
            Assert.Equal("44", DudObject.StaticToString(300, 0));
            Assert.Equal("2.5", DudObject.StaticToString(2.5f, 0));
        }

        [Theory]
        [InlineData(7)]
        [InlineData(8)]
        [InlineData(9)]
        [InlineData(102)]
        public void TextTypesGiveTheStoredText(int type)
        {
            // For these types, ToString gives the stored text, and the float constructor with no
            // text gives an empty string.
            Assert.Equal("kitchen", new DudObject(3, type, "kitchen").ToString());
            Assert.Equal("", new DudObject(2.5f, type).ToString());
        }

        [Fact]
        public void FloatIndexComesFromEitherConstructor()
        {
            // The int constructor's index is also readable as a float.
            Assert.Equal(7f, new DudObject(7, 0).GetFloatIndex());
            Assert.Equal(2.5f, new DudObject(2.5f, 0).GetFloatIndex());
        }
    }

    public class NumberHelperTests
    {
        /// <summary>
        /// The number is read from the start of the text, ignoring trailing units, spaces and dots.
        /// A lone comma counts as decimal ("1,5" is 1.5). With both separators, the last one is the
        /// decimal one, and repeated periods are grouping. Under de-DE, "12.5kg" still reads 12.5.
        /// </summary>
        [Theory]
        [InlineData("en-US", "12.5kg", 12.5)]
        [InlineData("en-US", "12.5 kg.", 12.5)]
        [InlineData("en-US", " -3 ", -3)]
        [InlineData("en-US", "1,5", 1.5)]
        [InlineData("en-US", "1.234,5", 1234.5)]
        [InlineData("en-US", "1,234.5", 1234.5)]
        [InlineData("en-US", "1.234.567", 1234567)]
        [InlineData("de-DE", "12.5kg", 12.5)]
        [InlineData("de-DE", "1,234.5", 1234.5)]
        public void GetDoubleFromTextReadsTheLeadingNumber(string culture, string text, double expected)
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
            Assert.Equal(expected, NumberHelper.GetDoubleFromText(text));
        }

        /// <summary>
        /// GetDoubleFromText throws on null, empty or letters-only text; TryGetDoubleFromText
        /// returns the given default, or 0 without one.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData("")]
        [InlineData("abc")]
        public void TextWithoutANumberFailsOrGivesTheDefault(string text)
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            Assert.ThrowsAny<Exception>(() => NumberHelper.GetDoubleFromText(text));
            Assert.Equal(4.5, NumberHelper.TryGetDoubleFromText(text, 4.5));
            Assert.Equal(0, NumberHelper.TryGetDoubleFromText(text));
        }

        [Fact]
        public void BytesConvertBigEndian()
        {
            // Two bytes are read high byte first: 0x12, 0x34 at index 1 give 0x1234. The two-byte
            // overload is signed, so 0x80, 0 gives -32768.
            Assert.Equal(0x1234, NumberHelper.BytesToShort(new byte[] { 9, 0x12, 0x34 }, 1));
            Assert.Equal(-32768, NumberHelper.BytesToShort(0x80, 0));
            Assert.Equal(new byte[] { 0x12, 0x34 }, NumberHelper.ShortToByteArray(0x1234).ToArray());
            Assert.Equal(new byte[] { 0xFF, 0xFE }, NumberHelper.ShortToByteArray(-2).ToArray());
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, NumberHelper.IntToByteArray(0x01020304).ToArray());
            Assert.Equal(new byte[] { 0xFF, 0xFF, 0xFF, 0xFE }, NumberHelper.IntToByteArray(-2).ToArray());
            // Eight bytes are read high first from the index. A 7-byte array is too short and
            // throws an ArgumentException or a subtype.
            Assert.Equal(0x0102030405060708L, NumberHelper.GetLongFromByteArray(new byte[] { 0, 1, 2, 3, 4, 5, 6, 7, 8 }, 1));
            Assert.ThrowsAny<ArgumentException>(() => NumberHelper.GetLongFromByteArray(new byte[7], 0));
        }

        [Theory]
        [InlineData(null, 0)]
        [InlineData(new byte[] { 1, 2 }, -1)]
        [InlineData(new byte[] { 1, 2 }, 1)]
        public void BytesToShortGivesZeroOutOfBounds(byte[] bytes, int index)
        {
            // Null, a negative index, and an index whose second byte would lie past the end all
            // give 0 rather than throwing.
            Assert.Equal(0, NumberHelper.BytesToShort(bytes, index));
        }

        [Fact]
        public void FloatToCultureInvariantStringKeepsAPeriod()
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            Assert.Equal("2.5", NumberHelper.FloatToCultureInvariantString(2.5f));
        }
    }

    public class TextHelperTests
    {
        [Fact]
        public void HexConverterKeepsPrintableAsciiAndDropsLineEnds()
        {
            // With true, CR and LF are dropped and the other non-printable bytes, 7 and 200, each
            // become '?'.
            byte[] bytes = { (byte)'O', (byte)'K', 13, 10, 7, 200 };
            Assert.Equal("OK??", HexConverter.ConvertBytesToText(bytes, true));
            Assert.Equal("OK??", HexConverter.ConvertBytesToText(new List<byte>(bytes), true));
        }

        [Fact]
        public void HexConverterWritesATokenEndingInSemicolonPerByte()
        {
            // With false, each byte becomes a token ending in ';'. Only the token ends are
            // checked: 10 ends in a, 255 in ff, 0 in 0. The list overload gives the same text.
            string text = HexConverter.ConvertBytesToText(new byte[] { 10, 255, 0 }, false);
            Assert.EndsWith(";", text);
            string[] tokens = text.TrimEnd(';').Split(';');
            Assert.Equal(3, tokens.Length);
            Assert.EndsWith("a", tokens[0]);
            Assert.EndsWith("ff", tokens[1]);
            Assert.EndsWith("0", tokens[2]);
            Assert.Equal(text, HexConverter.ConvertBytesToText(new List<byte> { 10, 255, 0 }, false));
        }

        /// <summary>
        /// Entries are split on ';' and blank ones are skipped, but one bad entry fails the whole
        /// text. Text with no address passes only when allowEmpty is true, and null counts as
        /// empty.
        /// </summary>
        [Theory]
        [InlineData("a@example.com", false, true)]
        [InlineData("a@example.com;b@example.com;", false, true)]
        [InlineData("a@example.com; ;b@example.com", false, true)]
        [InlineData("a@example.com;not an address", false, false)]
        [InlineData("", false, false)]
        [InlineData("", true, true)]
        [InlineData(" ; ", false, false)]
        [InlineData(" ; ", true, true)]
        [InlineData(null, true, true)]
        public void EmailAddressesAreCheckedOneByOne(string text, bool allowEmpty, bool valid)
        {
            Assert.Equal(valid, EmailHelper.CheckEmailAddresses(text, allowEmpty));
        }

        [Fact]
        public void FileNameVerifierRejectsAnInvalidCharacter()
        {
            Assert.True(FileNameVerifier.VerifyFileName("settings.nbt"));
            // Any character from the platform's invalid file-name list makes the name fail.
            Assert.False(FileNameVerifier.VerifyFileName("a" + System.IO.Path.GetInvalidFileNameChars()[0] + "b"));
        }

        [Fact]
        public void InterfaceGroupAppendsItems()
        {
            var group = new InterfaceGroup(true, "Kitchen");
            group.AddData(12, "light");
            group.AddData(3, "blind");
            // AddData appends in call order rather than sorting by index.
            Assert.Equal(new[] { 12, 3 }, group.Data.Select(d => d.Index));
            Assert.Equal(new[] { "light", "blind" }, group.Data.Select(d => d.Name));
        }
    }

    public class ModelBaseTests
    {
        /// <summary>
        /// The setter raises PropertyChanged only when ObjectsAreEquals reports a different value.
        /// Clone copies the name so ViewModelBase can keep a snapshot.
        /// </summary>
        class Room : ModelBase, ICloneable
        {
            string name;
            public string Name
            {
                get { return name; }
                set { if (!ObjectsAreEquals(name, value)) { name = value; OnPropertyChanged("Name"); } }
            }
            public object Clone() { return new Room { name = name }; }
        }

        class RoomViewModel : ViewModelBase
        {
            public Room Model;
            public RoomViewModel(Room model) : base(model) { Model = model; }
            /// <summary>
            /// Copies the name back from ModelState, the snapshot the base class holds.
            /// </summary>
            public override void RestoreModelState() { Model.Name = ((Room)ModelState).Name; }
        }

        [Fact]
        public void ObjectsAreEqualsDealsWithNulls()
        {
            var room = new Room();
            // Two nulls are equal; null against a value is not, in either order.
            Assert.True(room.ObjectsAreEquals(null, null));
            Assert.False(room.ObjectsAreEquals(null, "a"));
            Assert.False(room.ObjectsAreEquals("a", null));
            Assert.True(room.ObjectsAreEquals("a", "a"));
            Assert.False(room.ObjectsAreEquals("a", "b"));
        }

        [Fact]
        public void ViewModelRestoresTheModelItWasGiven()
        {
            var room = new Room { Name = "kitchen" };
            var raised = new List<string>();
            room.PropertyChanged += (s, e) => raised.Add(e.PropertyName);
            var vm = new RoomViewModel(room);
            room.Name = "hall";
            // Assigning the same value again raises no second event.
            room.Name = "hall";
            Assert.Equal(new[] { "Name" }, raised);
            // Restores the name from the snapshot taken when the view model was built, before
            // "hall".
            vm.RestoreModelState();
            Assert.Equal("kitchen", room.Name);
        }
    }
}
