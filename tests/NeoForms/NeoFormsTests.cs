/*
 * Tests cover three things: a folder tree walked from drives, an IP scanner check driven by shared
 * settings, and a DICOM header writer given a missing file. FolderTreeTests builds a temporary
 * folder for each test and removes it afterwards. The Open helper reaches a folder by starting at
 * its drive and stepping down one name at a time. NeoFormsCommonTests changes static device IDs
 * and restores them in finally.
 */
using System;
using System.IO;
using System.Linq;
using LanvoTor;
using Xunit;

namespace NeoTests.NeoForms
{
    /// <summary>
    /// FolderSelect・ImageSaveSelect のフォルダツリー（Drives / Dires）
    /// </summary>
    public class FolderTreeTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so the GUID gives every test its own folder.
        /// </summary>
        private readonly string _strDir = Path.Combine(Path.GetTempPath(), "tree_" + Guid.NewGuid().ToString("N"));

        public FolderTreeTests()
        {
            // b is created before a, so the order checked later cannot come from creation order.
            Directory.CreateDirectory(Path.Combine(_strDir, "b"));
            Directory.CreateDirectory(Path.Combine(_strDir, "a"));
            // The file must not appear in SubDires, which should hold only a and b.
            File.WriteAllText(Path.Combine(_strDir, "file.txt"), "");
        }

        public void Dispose()
        {
            Directory.Delete(_strDir, true);
        }

        /// <summary>ドライブから順にフォルダを開いてたどる（ツリーの展開と同じ）</summary>
        private static Dires Open(Drives drives, string strPath)
        {
            string strRoot = Path.GetPathRoot(strPath);
            // First throws if no drive's FullName equals the root exactly, for example "C:\".
            Dires dires = drives.DriveList.First(d => d.FullName == strRoot);
            // With root "C:\" and path "C:\Temp\tree_x" this yields "Temp" and "tree_x". Empty
            // pieces are dropped.
            foreach (string strName in strPath.Substring(strRoot.Length).Split(new[] { Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries))
            {
                dires = dires.SubDires.First(d => d.DirName == strName);
            }
            return dires;
        }

        [Fact]
        public void FolderIsReachedFromItsDriveAndListsOnlyFolders()
        {
            Dires dires = Open(new Drives(), _strDir);

            Assert.Equal(_strDir, dires.FullName);
            Assert.Equal(new[] { "a", "b" }, dires.SubDires.Select(d => d.DirName).OrderBy(s => s));
            Assert.Equal(Path.Combine(_strDir, "a"), dires.SubDires.Single(d => d.DirName == "a").FullName);
        }

        [Fact]
        public void SubFoldersAreReadOnceWhenFirstOpened()
        {
            Dires dires = Open(new Drives(), _strDir);
            var lstFirst = dires.SubDires;
            Directory.CreateDirectory(Path.Combine(_strDir, "c"));

            // The same list instance shows it is cached. The new folder c appears only through a
            // fresh Drives walk.
            Assert.Same(lstFirst, dires.SubDires);
            Assert.Equal(2, dires.SubDires.Count);
            Assert.Equal(3, Open(new Drives(), _strDir).SubDires.Count);
        }
    }

    /// <summary>
    /// 画像情報画面の IP スキャナ判定（Neo_Cr7400.ini の装置ID）
    /// </summary>
    public class NeoFormsCommonTests
    {
        [Fact]
        public void DeviceIsAnIpScannerWhenCr7400NamesIt()
        {
            // Only DH and CL hold IDs, so 7 and 12 match and 1 matches none.
            AdrIni.Cr7400.DeviceIdPH = "";
            AdrIni.Cr7400.DeviceIdDH = "7";
            AdrIni.Cr7400.DeviceIdCH = "";
            AdrIni.Cr7400.DeviceIdPL = "";
            AdrIni.Cr7400.DeviceIdDL = "";
            AdrIni.Cr7400.DeviceIdCL = "12";
            try
            {
                Assert.True(NeoFormsCommon.IsDeviceID_IPScanner(7));
                Assert.True(NeoFormsCommon.IsDeviceID_IPScanner(12));
                Assert.False(NeoFormsCommon.IsDeviceID_IPScanner(1));
            }
            finally
            {
                // The settings are static and shared, so only the two changed values are cleared.
                AdrIni.Cr7400.DeviceIdDH = "";
                AdrIni.Cr7400.DeviceIdCL = "";
            }
        }
    }

    /// <summary>
    /// 患者移動時の CT バックアップへの DICOM ヘッダー書き込み（0001.dcm から順に、ないファイルで止まる）
    /// </summary>
    public class CGearTests
    {
        [Fact]
        public void MissingDicomFileStopsTheHeaderLoop()
        {
            // The GUID folder is never created, so 0001.dcm is missing and a nonzero result is
            // expected.
            string strFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "0001.dcm");

            Assert.NotEqual(0, new CGear().SetDicomHead(strFile, "Yamada^Taro", "A-0001", "19800101", "M"));
        }
    }
}
