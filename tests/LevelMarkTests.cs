/*
 * Runs the level-mark command, answers its two point prompts and checks the one block reference it
 * leaves: its block name, its place in paper space at the first point, and its single LEVEL
 * attribute.
 */
using Autodesk.AutoCAD.DatabaseServices;
using HostStubs;
using Xunit;

namespace Allano.Tests
{
    public class LevelMarkTests
    {
        [Fact]
        public void LevelPlacesOneMarkInPaperSpaceAtThePointerWithItsAttributeSetToTos()
        {
            using var host = new TestHost();
            string output = host.Run("TTNLVL");
            Assert.Contains("._ASTM4COMMDETCRHEIGHTKOTE", output);
            host.Run("100,200");
            host.Run("300,400");

            var mark = Store.Active.All<BlockReference>().Single();
            Assert.Equal("lvlNote", mark.Name);
            Assert.Equal("*Paper_Space", ((BlockTableRecord)mark.OwnerId.GetObject(OpenMode.ForRead)).Name);
            // The first answered point becomes the insertion point, with Z set to 0; the second
            // point is not the position.
            Assert.Equal("100,200,0", mark.Position.ToString());
            var attribute = (AttributeReference)mark.AttributeCollection.Single().GetObject(OpenMode.ForRead);
            Assert.Equal("LEVEL", attribute.Tag);
            Assert.Equal("TOS", attribute.TextString);
        }
    }
}
