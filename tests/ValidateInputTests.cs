/*
 * Tests ValidateInput's checkers. The four numeric checkers sit in one table keyed by short names,
 * so each theory row picks a checker by string and passes it text. Each row expects either the
 * parsed number back or a FormatException whose message names the allowed range. The address
 * checker should return trimmed addresses or host names and reject empty or null input with a
 * fixed message.
 */
using System;
using System.Collections.Generic;
using be.cyladex.nbtbase.classes;
using Xunit;

namespace be.cyladex.nbtbase.tests
{
    public class ValidateInputTests
    {
        /// <summary>
        /// The keys are used only by the InlineData rows below. A row with a key missing here would
        /// throw KeyNotFoundException instead of reaching the checker.
        /// </summary>
        static readonly Dictionary<string, Func<string, int>> Checks = new Dictionary<string, Func<string, int>>
        {
            { "port", ValidateInput.CheckIpPort },
            { "bus", ValidateInput.CheckAutobusNr },
            { "address", ValidateInput.CheckAutobusAddress },
            { "central", ValidateInput.CheckCentralUnit },
        };

        [Theory]
        [InlineData("port", "1")]
        [InlineData("port", "65535")]
        [InlineData("bus", "1")]
        [InlineData("bus", "4")]
        [InlineData("address", "1")]
        [InlineData("address", "199")]
        [InlineData("central", "0")]
        [InlineData("central", "10")]
        public void ValuesAtTheEndsOfTheRangePass(string check, string text)
        {
            // The expected value is int.Parse of the same text, so "65535" must come back as
            // 65535.
            Assert.Equal(int.Parse(text), Checks[check](text));
        }

        [Theory]
        [InlineData("port", "0", "1 to 65535")]
        [InlineData("port", "65536", "1 to 65535")]
        [InlineData("port", "http", "1 to 65535")]
        [InlineData("port", null, "1 to 65535")]
        [InlineData("bus", "0", "1 to 4")]
        [InlineData("bus", "5", "1 to 4")]
        [InlineData("bus", "one", "1 to 4")]
        [InlineData("address", "0", "1 to 199")]
        [InlineData("address", "200", "1 to 199")]
        [InlineData("address", "", "1 to 199")]
        [InlineData("central", "-1", "0 to 10")]
        [InlineData("central", "11", "0 to 10")]
        [InlineData("central", "x", "0 to 10")]
        public void ValuesPastTheEndsOrNotNumbersFail(string check, string text, string range)
        {
            var e = Assert.Throws<FormatException>(() => Checks[check](text));
            // Contains rather than Equal: the message only has to include the range, such as "1 to
            // 65535".
            Assert.Contains(range, e.Message);
        }

        [Theory]
        [InlineData("127.0.0.1", "127.0.0.1")]
        [InlineData("::1", "::1")]
        [InlineData("localhost", "localhost")]
        [InlineData(" no-such-device.invalid ", "no-such-device.invalid")]
        public void IpAddressTakesAnAddressOrAName(string text, string expected)
        {
            Assert.Equal(expected, ValidateInput.CheckIpAddress(text));
        }

        [Theory]
        [InlineData("")]
        [InlineData(null)]
        public void EmptyIpAddressFails(string text)
        {
            var e = Assert.Throws<FormatException>(() => ValidateInput.CheckIpAddress(text));
            // This message must match exactly, unlike the range checks above.
            Assert.Equal("Invalid IP address: enter an IP address or a host name.", e.Message);
        }
    }
}
