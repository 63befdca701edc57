/*
 * Tests clsCCD, which reads and writes capture settings in NEO_CEPH_C.ini next to the executable
 * and turns a selected mode into a unit mode, command and exposure time, and tests the cls_Filectr
 * folder and path helpers. Each clsCCD test writes its own INI content, and since xUnit creates a
 * new class instance per test, Dispose removes the file after every test so settings never leak
 * between tests. Read-back checks use a fresh clsCCD, so values must come from the file and not
 * from the writing instance.
 */
using System;
using System.IO;
using LanvoTor;
using Xunit;

namespace NeoTests.App
{
    /// <summary>
    /// 撮影設定（NEO_CEPH_C.ini の [DIGICEPH]）と撮影モードの決定
    /// </summary>
    public class ClsCcdTests : IDisposable
    {
        /// <summary>
        /// The file sits in the executable folder because clsCCD reads it from there, so it cannot
        /// be isolated in a temporary folder.
        /// </summary>
        private readonly string _strIni = Path.Combine(AdrCommon.GetAppPath(), "NEO_CEPH_C.ini");

        public void Dispose()
        {
            // File.Delete does not throw for an absent file, so this also works after the
            // missing-file test.
            File.Delete(_strIni);
        }

        [Fact]
        public void SettingsAreReadWithDefaultsForMissingKeys()
        {
            // Only some keys are given; M9_ElecDef1 has an empty value to show that an empty value
            // is handled like a missing key.
            File.WriteAllText(_strIni, "[DIGICEPH]\r\nCOMPort=3\r\nDefMode=6\r\nPanoMode=1\r\nModeTomo=1\r\nSaveOrgPic=1\r\n"
                + "DeviceIdPano=12\r\nM9_VoltDef0=85\r\nM9_ElecDef0=12\r\nM9_ElecDef1=\r\nM9_SelectDef=-1\r\nM9_Volt=82\r\n");
            var ccd = new clsCCD();

            Assert.True(ccd.ReadDigiCephIniString());
            Assert.Equal("3", ccd.typDigicephInf.g_strCOMPortNum);
            Assert.Equal(6, ccd.typDigicephInf.iDefMode);
            Assert.Equal(1, ccd.typDigicephInf.iPanoMode);
            Assert.Equal(1, ccd.typDigicephInf.imodeTomo);
            Assert.True(ccd.typDigicephInf.bSaveOrgPic);
            Assert.Equal("12", ccd.typDigicephInf.strDeviceIdPano);
            // TMJ・断層のデバイスIDはパノラマと同じ、セファロは共通のID
            Assert.Equal("12", ccd.typDigicephInf.strDeviceIdTomo);
            Assert.Equal("0", ccd.typDigicephInf.strDeviceIdCeph);

            // Index 9 of typDefSetting holds the values of the keys with prefix M9_.
            clsCCD.DefSetting ceph = ccd.typDigicephInf.typDefSetting[9];
            // Only the first voltage default comes from the file (85); the other two are built-in
            // defaults.
            Assert.Equal(new[] { 85, 75, 70 }, ceph.iVoltDef);
            // 値が空のキー（M9_ElecDef1=）も既定値
            Assert.Equal(new[] { 12, 10, 8 }, ceph.iElecDef);
            Assert.Equal(-1, ceph.iSelectDef);
            Assert.Equal(82, ceph.iVolt);
            // 手動値が無ければサイズ M の値、小児パノラマは低い既定値
            Assert.Equal(10, ceph.iElec);
            // Index 0 has no keys in the file, so all its values are defaults, including a
            // selected default of 1 instead of the -1 read for index 9.
            Assert.Equal(new[] { 70, 65, 60 }, ccd.typDigicephInf.typDefSetting[0].iVoltDef);
            Assert.Equal(1, ccd.typDigicephInf.typDefSetting[0].iSelectDef);
            // Frame limits are compared with fixed values here.
            Assert.Equal(3600, ccd.g_iMaxFramePanA);
            Assert.Equal(870, ccd.g_iMaxFrameCEPH_LAs);
            // 一度に取り込むフレーム数（顎関節は2枚分、断層3枚は3枚分）はどれもフレームバッファに収まる
            Assert.All(new[] { ccd.g_iMaxFramePanC, ccd.g_iMaxFramePanA, ccd.g_iMaxFramePanO, ccd.g_iMaxFramePanCs, ccd.g_iMaxFramePanAs,
                ccd.g_iMaxFramePanOs, ccd.g_iMaxFrameTMJ * 2, ccd.g_iMaxFrameMS, ccd.g_iMaxFrameCEPH_LA, ccd.g_iMaxFrameCEPH_LAs,
                ccd.g_iMaxFrameCEPH_PA, ccd.g_iMaxFrameCEPH_OC, ccd.g_iMaxFrameTOMO * 3 }, n => Assert.InRange(n, 1, NeoPleoraSDK._cnMaxFrames));
        }

        [Fact]
        public void MissingSettingsFileFails()
        {
            // Deleted first in case a file was left from an earlier run.
            File.Delete(_strIni);

            Assert.False(new clsCCD().ReadDigiCephIniString());
        }

        [Fact]
        public void ValuesWrittenAreReadBack()
        {
            // Only the section header, so every value is a default before the writes.
            File.WriteAllText(_strIni, "[DIGICEPH]\r\n");
            var ccd = new clsCCD();
            Assert.True(ccd.ReadDigiCephIniString());

            // 設定画面（サイズ別の値）・撮影モードの保存・撮影条件の保存
            Assert.True(ccd.i_IniWriteDigiceph("M4_VoltDef2", "62"));
            // DefMode is written as a plain key of the same section.
            Assert.True(ccd.i_IniWriteDigiceph("DefMode", "10"));
            // ダイヤルを回すと手動（-1）になり、レディ（btnReady_Click）はダイヤルの値を lVolt/lElec に入れて保存する
            ccd.typDigicephInf.typDefSetting[4].iSelectDef = -1;
            ccd.typDigicephInf.lVolt = 88;
            ccd.typDigicephInf.lElec = 11;
            // Saves the manual values of setting index 4 (keys with prefix M4_) together with its
            // selection of -1.
            ccd.SaveXrayParameter(4);

            // A new instance rereads the file, proving the values were persisted.
            var reread = new clsCCD();
            Assert.True(reread.ReadDigiCephIniString());
            Assert.Equal(62, reread.typDigicephInf.typDefSetting[4].iVoltDef[2]);
            Assert.Equal(10, reread.typDigicephInf.iDefMode);
            Assert.Equal(88, reread.typDigicephInf.typDefSetting[4].iVolt);
            Assert.Equal(11, reread.typDigicephInf.typDefSetting[4].iElec);
            Assert.Equal(-1, reread.typDigicephInf.typDefSetting[4].iSelectDef);
        }

        /// <summary>
        /// Columns: selected mode, panorama mode, tomography mode, expected unit mode, expected
        /// command and expected time from i_GetPhotoTime.
        /// </summary>
        [Theory]
        [InlineData(1, 1, 0, 4, "P1_A", 70)]      // パノラマ 成人・高速（7秒）
        [InlineData(10, 0, 3, 16, "TR_3", 240)]   // 断層 右3枚
        public void SelectModeGivesUnitModeAndPhotoTime(int iSelect, int iPanoMode, int iTomoMode, int iMode, string strCommand, int iTime)
        {
            var ccd = new clsCCD();
            // Fields are set directly without reading the INI, so only the mode logic is
            // exercised.
            ccd.pri_iSelectMode = iSelect;
            ccd.typDigicephInf.iPanoMode = iPanoMode;
            ccd.typDigicephInf.iTomoMode = iTomoMode;

            Assert.Equal(iMode, ccd.i_GetMode());
            // Checked after i_GetMode, so this sees the command that call leaves behind.
            Assert.Equal(strCommand, ccd.g_strPictCommand);
            Assert.Equal(iTime, ccd.i_GetPhotoTime(iMode));
        }
    }

    /// <summary>
    /// 作業フォルダの作成とパスの組み立て
    /// </summary>
    public class FileCtrTests : IDisposable
    {
        /// <summary>
        /// A unique folder per test instance, so runs never share state.
        /// </summary>
        private readonly string _strDir = Path.Combine(Path.GetTempPath(), "neo_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // Removed only if a test created it.
            if (Directory.Exists(_strDir))
            {
                Directory.Delete(_strDir, true);
            }
        }

        [Fact]
        public void FolderIsCreatedAndPathBuilt()
        {
            var file = new cls_Filectr();
            string strSub = Path.Combine(_strDir, "20240101120000$");

            // The subfolder's parent does not exist yet, so success means bCreateFolder also
            // creates the missing parent.
            Assert.True(file.bCreateFolder(strSub));
            Assert.True(Directory.Exists(strSub));
            // 既にある時もそのまま成功
            Assert.True(file.bCreateFolder(strSub));

            string strPath = "";
            // The path comes back through the ref argument; the bool only reports success.
            Assert.True(file.bBuildPath(strSub, "NEO_CEPH_C.ini", ref strPath));
            Assert.Equal(Path.Combine(strSub, "NEO_CEPH_C.ini"), strPath);
        }
    }
}
