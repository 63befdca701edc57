/*
 * Exercises the order-file readers for two formats, Shimadzu and Medasys, against throwaway files
 * in a per-test temporary folder. Each test writes an order file, builds the matching reader on
 * its path, and either parses it through the Read helper or writes a result file. It then checks
 * the parsed values and the file names produced.
 */
using System;
using System.IO;
using System.Text;
using LanvoTor;
using Xunit;

namespace NeoTests.Common
{
    public class OrderFileAccessTests : IDisposable
    {
        // ReadOrderFile は誕生日が不正なときWPFのメッセージボックスを出すため、Monoではそのまま呼べない。
        // 読み込み部分（ReadingOrderFileLogic）と誕生日の判定を同じ順で呼ぶ。
        private static bool Read(OrderFileAccessBase order)
        {
            // The reader uses Encoding.Default, the same encoding WriteOrder uses, so the
            // half-width kana in the test data survive the write and read.
            using (var sr = new StreamReader(order.OrderFilePath, Encoding.Default))
            {
                typeof(OrderFileAccessBase).GetMethod("ReadingOrderFileLogic", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(order, new object[] { sr });
            }
            // A birthday still at default(DateTime) after parsing counts as a refused order. This
            // is how BadBirthdayRefusesTheOrder sees rejection without the message box.
            return order.GetPttBirthdate() != default(DateTime);
        }

        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own GUID-named
        /// folder, and the tests cannot see each other's files.
        /// </summary>
        private readonly string _strDir = Path.Combine(Path.GetTempPath(), "order_" + Guid.NewGuid().ToString("N"));

        public OrderFileAccessTests()
        {
            Directory.CreateDirectory(_strDir);
        }

        public void Dispose()
        {
            // The recursive delete also removes result files and error subfolders that the tests
            // create.
            Directory.Delete(_strDir, true);
        }

        private string WriteOrder(string strName, params string[] strLines)
        {
            string strPath = Path.Combine(_strDir, strName);
            File.WriteAllLines(strPath, strLines, Encoding.Default);
            return strPath;
        }

        [Fact]
        public void ShimadzuOrderIsReadAndItsResultFileWritten()
        {
            // "Comment=a=b" checks that a line is split only at its first '=', so the value keeps
            // its own '='.
            string strPath = WriteOrder("order1.txt", "PatID=12345", "PatNameKana=ﾔﾏﾀﾞ ﾀﾛｳ", "PatSex=M",
                "PatBirthday=19800131", "PerfNameKanji=", "PerfNameKana=ｻﾄｳ", "Comment=a=b");
            var order = new OrderFileAccessShimadzu(strPath);

            Assert.True(Read(order));
            Assert.Equal("12345", order._dicOrderData[OrderFileAccessBase.enOrderListColumn.PatID.ToString()]);
            Assert.Equal("a=b", order._dicOrderData["Comment"]);
            // An absent key is expected to read as an empty string rather than throw.
            Assert.Equal("", order._dicOrderData["NoSuchKey"]);
            Assert.Equal(new DateTime(1980, 1, 31), order.GetPttBirthdate());
            // 漢字の撮影者名が空ならカナ
            Assert.Equal("ｻﾄｳ", order.GetPhotographerName());

            // Result number 1 becomes the suffix "_001". The result file is written next to the
            // order file, and the test expects no ".tmp" file left behind afterwards.
            string strResult = order.WriteResultOrderFile(1, true);
            Assert.Equal(Path.Combine(_strDir, "order1_001.txt"), strResult);
            Assert.Contains("PatID=12345", File.ReadAllLines(strResult, Encoding.Default));
            Assert.False(File.Exists(strResult + ".tmp"));
        }

        [Fact]
        public void CancelledExposureWritesTheErrorFileInTheErrorFolder()
        {
            string strErrDir = Path.Combine(_strDir, "err");
            Directory.CreateDirectory(strErrDir);
            var order = new OrderFileAccessShimadzu(WriteOrder("order2.txt", "PatID=1", "PatBirthday=20000101"));
            // Pointing this field at another folder sends the cancelled-exposure file there, with
            // the "_ERR" suffix.
            order._strWriteErrorDirectoryPath = strErrDir;

            string strResult = order.WriteResultOrderFile(2, false);

            Assert.Equal(Path.Combine(strErrDir, "order2_002_ERR.txt"), strResult);
            Assert.True(File.Exists(strResult));
        }

        [Fact]
        public void CancelledExposureOfAnUpperCaseOrderFileKeepsTheOrder()
        {
            string strPath = WriteOrder("ORDER5.TXT", "PatID=5", "PatBirthday=20000101");
            var order = new OrderFileAccessShimadzu(strPath);

            string strResult = order.WriteResultOrderFile(5, false);

            // The base name keeps its upper case, but the expected extension is lower-case ".txt".
            // The next assertion checks that the original order file is left unchanged.
            Assert.Equal(Path.Combine(_strDir, "ORDER5_005_ERR.txt"), strResult);
            Assert.Equal(new[] { "PatID=5", "PatBirthday=20000101" }, File.ReadAllLines(strPath, Encoding.Default));
        }

        [Theory]
        [InlineData("19800231")]
        [InlineData("1980013")]
        public void BadBirthdayRefusesTheOrder(string strBirthday)
        {
            var order = new OrderFileAccessShimadzu(WriteOrder("order4.txt", "PatID=1", "PatBirthday=" + strBirthday));

            Assert.False(Read(order));
            Assert.Equal(default(DateTime), order.GetPttBirthdate());
        }

        [Fact]
        public void MedasysOrderGivesTheNameInThreeForms()
        {
            // PatientsName holds three '='-separated groups (roman, kanji, kana), with '^' between
            // family and given name.
            var order = new OrderFileAccessMedasys(WriteOrder("order3.txt", "PatientID=77", "PatientsName=YAMADA^TARO=山田^太郎=ﾔﾏﾀﾞ^ﾀﾛｳ",
                "PatientsSex=F", "PatientsBirthDate=19991231", "OperatorsName=佐藤"));

            Assert.True(Read(order));
            var name = order.GetPttNameIn3Form();
            Assert.Equal("YAMADA^TARO", name.strRomanName);
            Assert.Equal("山田^太郎", name.strKanjiName);
            Assert.Equal("ﾔﾏﾀﾞ^ﾀﾛｳ", name.strKanaName);
            Assert.Equal(new DateTime(1999, 12, 31), order.GetPttBirthdate());
            Assert.Equal("佐藤", order.GetPhotographerName());
        }
    }
}
