/*
 * Checks that resource-backed texts load: menu id 8 gets its resource key text, and a new
 * OKCancelPanel labels its buttons OK and Cancel.
 */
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
