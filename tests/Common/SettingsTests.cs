/*
 * Tests AdrIni.System, the system INI: values written are read back, and missing keys give
 * defaults. AdrIni.System is static, so each test reads it from its own temporary folder, and the
 * assembly runs tests one at a time.
 */
using System;
using System.IO;
using System.Text;
using LanvoTor;
using Xunit;

namespace NeoTests.Common
{
    public class SettingsTests : IDisposable
    {
        private readonly string _strDir = Path.Combine(Path.GetTempPath(), "ini_" + Guid.NewGuid().ToString("N"));

        public SettingsTests()
        {
            Directory.CreateDirectory(_strDir);
        }

        public void Dispose()
        {
            Directory.Delete(_strDir, true);
        }

        [Fact]
        public void SystemSettingsWrittenAreReadBack()
        {
            string strPath = Path.Combine(_strDir, "Neo_System.ini");
            // Reading a file that does not exist fails and clears Exists, yet the path is kept,
            // since the following Write creates the file there.
            Assert.False(AdrIni.System.Read(strPath));
            Assert.False(AdrIni.System.Exists);

            AdrIni.System.DatabaseDb = "NEO_DB";
            AdrIni.System.DatabaseUser = "撮影室";
            AdrIni.System.XRayCephal = true;
            AdrIni.System.LogGeneration = 5;
            Assert.True(AdrIni.System.Write());

            // Values are blanked so the assertions can only pass if Read reloads them.
            AdrIni.System.DatabaseDb = "";
            AdrIni.System.DatabaseUser = "";
            AdrIni.System.XRayCephal = false;
            AdrIni.System.LogGeneration = 0;
            Assert.True(AdrIni.System.Read(strPath));
            Assert.True(AdrIni.System.Exists);
            Assert.Equal("NEO_DB", AdrIni.System.DatabaseDb);
            Assert.Equal("撮影室", AdrIni.System.DatabaseUser);
            Assert.True(AdrIni.System.XRayCephal);
            Assert.Equal(5, AdrIni.System.LogGeneration);
        }

        [Fact]
        public void MissingKeysGiveTheDefaults()
        {
            string strPath = Path.Combine(_strDir, "Neo_System.ini");
            // A comment line, spaces around key and value, an empty section, and no keys for the
            // user, log generation or cephalo flag.
            File.WriteAllText(strPath, "; comment\r\n[database]\r\n db = other \r\n[LOG]\r\n", Encoding.ASCII);

            Assert.True(AdrIni.System.Read(strPath));
            // Surrounding spaces are trimmed from the value.
            Assert.Equal("other", AdrIni.System.DatabaseDb);
            // Missing keys fall back to built-in defaults.
            Assert.Equal("adrplus", AdrIni.System.DatabaseUser);
            Assert.Equal(10, AdrIni.System.LogGeneration);
            Assert.False(AdrIni.System.XRayCephal);
        }
    }
}
