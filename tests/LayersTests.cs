/*
 * Checks the commands and Indication methods that move parts between layers on the default test
 * drawing. Parts can be moved by section, by assembly mark, by position, material or coating, and
 * back to the saved layers. Each test reads a part's Layer and the colour index of the
 * LayerTableRecord it lands on.
 */
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AutoCAD.DatabaseServices;
using HostStubs;
using Xunit;

namespace Allano.Tests
{
    public class LayersTests
    {
        static string LayerOf(string handle) => ((AtomicElement)Store.Active.Find(handle)).Layer;
        /// <summary>
        /// Returns null when no layer of that name exists, which the restore test relies on.
        /// </summary>
        static LayerTableRecord Layer(string name) => Store.Active.All<LayerTableRecord>().SingleOrDefault(l => l.Name == name);

        [Fact]
        public void ProfilesByLayersPutsEachBeamOnTheLayerOfItsSection()
        {
            using var host = new TestHost();
            // originalLayers is static, so it is emptied to start with no saved layers.
            Indication.originalLayers.Clear();
            string output = host.Run("TTNCSBYLYR");
            // Layer names are the section name with a leading underscore, while part 20 stays on
            // layer 0.
            Assert.Equal("_HEA_200", LayerOf("10"));
            Assert.Equal("_HEA_200", LayerOf("11"));
            Assert.Equal("_HEB_300", LayerOf("12"));
            Assert.Equal("0", LayerOf("20"));
            // The command output names the new layer.
            Assert.Contains("_HEB_300", output);
        }

        [Fact]
        public void StandardLayersWithoutTheSettingsDatabaseEndInItsMessagesAndReleaseTheDocument()
        {
            using var host = new TestHost();
            string output = host.Run("TTNSTNDLAY");
            Assert.DoesNotContain("Exception", output);
            // Without the settings database every box carries the same not-found message, and part
            // 10 stays on 0.
            Assert.All(host.Boxes, box => Assert.Equal(": AstorSettings.mdf database doesn't found!", box));
            Assert.Equal("0", LayerOf("10"));
            Assert.Equal((0, 0, 0), TestHost.Held);
        }

        [Fact]
        public void AssembliesByLayersPutsEachAssemblyOnItsMarkWithTheColourOfItsRole()
        {
            using var host = new TestHost();
            host.Run("TTNABYLAY");
            Assert.Equal(new[] { "B1", "B1", "B1", "B1" }, new[] { "10", "11", "20", "21" }.Select(LayerOf));
            Assert.Equal(new[] { "C1", "C1" }, new[] { "12", "22" }.Select(LayerOf));
            // B1 layers get colour 230 and C1 layers colour 30.
            Assert.Equal(230, Layer("B1").Color.ColorIndex);
            Assert.Equal(30, Layer("C1").Color.ColorIndex);
        }

        [Fact]
        public void AssembliesByLayersUsesTheCleanedLayerNameForTheParts()
        {
            using var host = new TestHost();
            foreach (string handle in new[] { "12", "22" })
                ((AtomicElement)Store.Active.Find(handle)).MainPartNumber = "C/1";
            // The slash in C/1 becomes a hyphen in the layer name, and both parts use that name.
            host.Run("TTNABYLAY");
            Assert.NotNull(Layer("C-1"));
            Assert.Equal("C-1", LayerOf("12"));
            Assert.Equal("C-1", LayerOf("22"));
        }

        [Fact]
        public void PositionMaterialAndCoatingPutEachPartOnTheLayerOfItsValueWithItsColour()
        {
            using var host = new TestHost();
            string[] parts = { "10", "11", "12", "20", "21", "22" };
            foreach (string handle in parts)
                ((AtomicElement)Store.Active.Find(handle)).Coating = handle == "12" || handle == "22" ? "Zinc" : "Paint";
            var indication = new Indication();
            // Reads the colour index of each named layer.
            short[] Colours(string[] layers) => layers.Select(l => Layer(l).Color.ColorIndex).ToArray();

            indication.PutPositionsOnLayers();
            // Position layers use lower-case marks, and the four layers get colours 30, 50, 80 and
            // 120.
            Assert.Equal(new[] { "b1", "b1", "c1", "p1", "p1", "p2" }, parts.Select(LayerOf));
            Assert.Equal(new short[] { 30, 50, 80, 120 }, Colours(new[] { "b1", "c1", "p1", "p2" }));

            indication.PutMaterialsOnLayers();
            // Material and coating layers each get colours 230 and 50.
            Assert.Equal(new[] { "S235", "S235", "S355", "S235", "S235", "S355" }, parts.Select(LayerOf));
            Assert.Equal(new short[] { 230, 50 }, Colours(new[] { "S235", "S355" }));

            indication.PutCoatingsOnLayers();
            Assert.Equal(new[] { "Paint", "Paint", "Zinc", "Paint", "Paint", "Zinc" }, parts.Select(LayerOf));
            Assert.Equal(new short[] { 230, 50 }, Colours(new[] { "Paint", "Zinc" }));
        }

        [Fact]
        public void RestoreLayersPutsThePartsBackOnTheLayersThatSaveKeptAndPurgesTheEmptyOnes()
        {
            using var host = new TestHost();
            // The state is saved before TTNABYLAY moves the parts, so the restore has layer 0 to
            // go back to.
            new Indication().SaveLayerState();
            host.Run("TTNABYLAY");
            Assert.Equal("B1", LayerOf("10"));

            host.Run("TTNRESTLAY");
            Assert.Equal("0", LayerOf("10"));
            Assert.Equal("0", LayerOf("22"));
            // After the restore B1 and C1 hold no parts and are purged, while layer 0 is kept.
            Assert.Null(Layer("B1"));
            Assert.Null(Layer("C1"));
            Assert.NotNull(Layer("0"));
        }
    }
}
