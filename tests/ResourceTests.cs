using System;
using be.cyladex.nbtbase.classes;
using be.cyladex.nbtbase.usercontrols;
using Xunit;

namespace be.cyladex.nbtbase.tests
{
    public class ResourceTests
    {
        [Fact]
        public void ShortNamesGivesAMenuIdItsResourceValue()
        {
            var names = new ShortNames();
            Assert.Equal("TIT_SE_LAST_STD_COM", names.Menus[8]);
        }

        [Fact]
        public void ValidateInputRejectsWithTheValidationMessage()
        {
            var e = Assert.Throws<FormatException>(() => ValidateInput.CheckAutobusNr("5"));
            Assert.Equal("Invalid autobus number: enter a number from 1 to 4.", e.Message);
        }

        [Fact]
        public void OKCancelPanelBuildsWithItsTexts()
        {
            using (var panel = new OKCancelPanel())
            {
                Assert.Equal("OK", panel.OKButton.Text);
                Assert.Equal("Cancel", panel.CancelButton.Text);
            }
        }
    }
}
