/*
 * Checks that startup with no settings writes both settings files from the embedded default and
 * loads their values, and that the host reports an unknown command name.
 */
using Xunit;

namespace Allano.Tests
{
    public class StartupTests
    {
        [Fact]
        public void StartupCreatesTheSettingsFromTheEmbeddedDefaultAndReadsThem()
        {
            using var host = new TestHost(settings: false);
            // It is set to 99 first, so reading back 8 proves that Initialize loaded the value
            // from the new file.
            Titan.ttn_rowHeightDet = 99;
            host.Dispatcher.Initialize();

            Assert.Empty(host.Boxes);
            Assert.True(File.Exists(Titan.iniOptionsPath));
            Assert.True(File.Exists(Titan.iniDbPathsPath));
            Assert.Equal("Lang_EN", Titan.ReadINI(Titan.iniOptionsPath, "Options", "language"));
            Assert.Equal(8, Titan.ttn_rowHeightDet);
            Assert.EndsWith("Lang_EN.ini", Titan.ini_TransPath);
        }

        [Fact]
        public void TheHostAnswersAnUnknownCommandName()
        {
            using var host = new TestHost();
            Assert.Contains("Unknown command \"NOSUCH\".", host.Run("NOSUCH"));
        }
    }
}
