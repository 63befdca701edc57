/*
 * Database tests for AdrDb, the static wrapper around one shared connection, and for the CSV
 * export and import. One DbFixture for the NeoDb collection reads Neo_System.ini next to the test
 * assembly and connects once; each test's constructor then checks that the connection succeeded.
 * RegisterPatient and RegisterImage insert data the way the application does, with IDs taken from
 * the sequences, and tests check only rows carrying those IDs because rows from earlier runs stay
 * in the tables. The CSV tests instead empty whole tables and import them back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using LanvoTor;
using Oracle.DataAccess.Client;
using Xunit;

namespace NeoTests.NeoDb
{
    /// <summary>
    /// Neo_System.ini [DATABASE] の値で AdrDb を接続する（MariaDB 上の Oracle の代役）
    /// </summary>
    public class DbFixture : IDisposable
    {
        /// <summary>
        /// Runs once for the whole NeoDb collection; the connection result is kept instead of
        /// asserted, so each test reports a failed connection itself.
        /// </summary>
        public DbFixture()
        {
            // AddLogs の文言は WPF のリソースから引くので、Mono ではログを書かない（プログラムにある切替）
            AdrDb.IsLogOutput = false;
            // テストの Neo_System.ini（.ci/run が作るデータベースを指す）
            AdrIni.System.Read(Path.Combine(Path.GetDirectoryName(typeof(DbFixture).Assembly.Location), "Neo_System.ini"));
            // Uses the database name, user and password just read, so the Read must come first.
            Result = AdrDb.Connect(AdrIni.System.DatabaseDb, AdrIni.System.DatabaseUser, AdrIni.System.DatabasePassword);
        }

        public AdrDb.Result Result { get; private set; }

        /// <summary>
        /// Closes the shared connection after the last test of the collection.
        /// </summary>
        public void Dispose()
        {
            AdrDb.Disconnect();
        }
    }

    /// <summary>
    /// AdrDb は接続を1本だけ持つので、DBのテストは順に動かす
    /// </summary>
    [CollectionDefinition("NeoDb")]
    public class DbCollection : ICollectionFixture<DbFixture>
    {
    }

    /// <summary>
    /// Joining the NeoDb collection makes xUnit pass the shared fixture to the constructor.
    /// </summary>
    [Collection("NeoDb")]
    public class AdrDbTests
    {
        public AdrDbTests(DbFixture fixture)
        {
            // Set per test on the running thread, so culture-dependent formatting such as the date
            // separator in the CSV test is the same on any machine.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ja-JP");
            // Makes every test fail at once when the fixture could not connect.
            Assert.Equal(AdrDb.Result.Success, fixture.Result);
        }

        /// <summary>
        /// DICOM連携と同じく、患者IDを採番して患者を登録する（DISP_PTT_IDは毎回新しい値）
        /// </summary>
        private static TPatient RegisterPatient(string strName, string strNameK, string strNote)
        {
            int nPttId, nRows;
            // The patient ID comes from the sequence, as in the application.
            Assert.Equal(AdrDb.Result.Success, AdrDb.GetNewIdByInt(AdrDb.EnSequence.EnPatientId, out nPttId));
            // The display ID is "T" plus 12 random hex characters, so it cannot clash with rows
            // left by earlier runs.
            var tPtt = new TPatient
            {
                nPttId = nPttId,
                strDispPttId = "T" + Guid.NewGuid().ToString("N").Substring(0, 12),
                strName = strName,
                strNameK = strNameK,
                strSex = "2",
                strNote = strNote,
                strEntryFlg = "2",
                dtBirthDay = new DateTime(1980, 4, 1),
                dtEntryDate = new DateTime(2024, 5, 6, 7, 8, 9),
            };
            Assert.Equal(AdrDb.Result.Success, AdrDb.InsertPatient(new List<TPatient> { tPtt }, out nRows));
            // Exactly one row must be inserted.
            Assert.Equal(1, nRows);
            return tPtt;
        }

        /// <summary>
        /// 撮影後の保存と同じく、採番・CONTENT・IMAGE・IMG_ANALYSIS を1トランザクションで登録する
        /// </summary>
        private static TImage RegisterImage(int nPttId, DateTime dtTaking, string strNote)
        {
            int nImgId, nRows;
            string strOContentId, strTContentId;
            // Numbering and all three inserts happen in one transaction, committed only at the
            // end.
            Assert.Equal(AdrDb.Result.Success, AdrDb.BeginTrans());
            Assert.Equal(AdrDb.Result.Success, AdrDb.GetNewIdByInt(AdrDb.EnSequence.EnImgId, out nImgId));
            // Two content IDs: one for the bitmap file and one for the JPEG file.
            Assert.Equal(AdrDb.Result.Success, AdrDb.GetNewIdByString(AdrDb.EnSequence.EnContentId, out strOContentId));
            Assert.Equal(AdrDb.Result.Success, AdrDb.GetNewIdByString(AdrDb.EnSequence.EnContentId, out strTContentId));

            // The folder is named after the patient and a nine-digit image ID: image 42 gives
            // IMG000000042.
            string strDir = string.Format(@"C:\NeoImage\{0}\IMG{1:D9}\", nPttId, nImgId);
            var lstContent = new List<TContent>
            {
                new TContent { strContentId = strOContentId, strFileName = strDir + "0001.bmp" },
                new TContent { strContentId = strTContentId, strFileName = strDir + "0001.jpg" },
            };
            Assert.Equal(AdrDb.Result.Success, AdrDb.InsertContent(lstContent, out nRows));
            Assert.Equal(2, nRows);

            var tImage = new TImage
            {
                nPttId = nPttId,
                nImgId = nImgId,
                nImgType = (int)AdrDb.EnImgType.EnCephalo,
                dtTakingDate = dtTaking,
                nVoltage = 70,
                strImputType = "0",
                strNote = strNote,
                strOContentId = strOContentId,
                strTContentId = strTContentId,
                strDelFlg = "0",
            };
            Assert.Equal(AdrDb.Result.Success, AdrDb.InsertImage(new List<TImage> { tImage }, out nRows));
            Assert.Equal(1, nRows);

            // Gamma 1.5 and mirror "1" are checked again after read-back and after the CSV round
            // trip.
            var tAnalysis = new TImgAnalysis { nPttId = nPttId, nImgId = nImgId, nContrast = 1, nGamma = 1.5m, strMirror = "1" };
            Assert.Equal(AdrDb.Result.Success, AdrDb.InsertImgAnalysis(new List<TImgAnalysis> { tAnalysis }, out nRows));
            Assert.Equal(1, nRows);
            Assert.Equal(AdrDb.Result.Success, AdrDb.Commit());
            return tImage;
        }

        [Fact]
        public void ConnectsWithTheSystemIniValuesAndRefusesAWrongPassword()
        {
            // The fixture is already connected, so a second Connect is refused.
            Assert.Equal(AdrDb.Result.AlreadyOpen, AdrDb.Connect(AdrIni.System.DatabaseDb, AdrIni.System.DatabaseUser, AdrIni.System.DatabasePassword));

            Assert.Equal(AdrDb.Result.Success, AdrDb.Disconnect());
            // A wrong password gives InvalidIdPassword, and the server's error number is recorded
            // in LastErrNumber.
            Assert.Equal(AdrDb.Result.InvalidIdPassword, AdrDb.Connect(AdrIni.System.DatabaseDb, AdrIni.System.DatabaseUser, "wrong-password"));
            Assert.Equal(1017, AdrDb.LastErrNumber);

            // Reconnecting is required because the remaining tests share this connection.
            Assert.Equal(AdrDb.Result.Success, AdrDb.Connect(AdrIni.System.DatabaseDb, AdrIni.System.DatabaseUser, AdrIni.System.DatabasePassword));
        }

        [Fact]
        public void RegisteredPatientIsFoundBySearchAmongTwo()
        {
            TPatient tYamada = RegisterPatient("山田 花子", "ﾔﾏﾀﾞ ﾊﾅｺ", null);
            TPatient tSuzuki = RegisterPatient("鈴木 花子", "ｽｽﾞｷ ﾊﾅｺ", null);

            var lstResult = new List<TSearchResult>();
            // Searches by the start of the kana name; the second patient's kana does not match.
            var tSearch = new TSearch { blnNameK = true, strNameK = "ﾔﾏﾀﾞ" };
            Assert.Equal(AdrDb.Result.Success, AdrDb.SelectPatientSearch(lstResult, 0, 0, tSearch));
            // Rows from earlier runs may match too, so this run's patient is picked out by ID.
            TSearchResult tFound = Assert.Single(lstResult, r => r.nPttId == tYamada.nPttId);
            Assert.Equal("山田 花子", tFound.strName);
            Assert.Equal(new DateTime(1980, 4, 1), tFound.dtBirthDay);
            Assert.DoesNotContain(lstResult, r => r.nPttId == tSuzuki.nPttId);
            // The stored count of the last search equals the rows returned.
            Assert.Equal(lstResult.Count, AdrDb.GetSearchResultCount());
        }

        [Fact]
        public void PatientPageIsFoundAndListedWithTheImageTypeSort()
        {
            TPatient tPtt = RegisterPatient("加藤 花子", "ｶﾄｳ ﾊﾅｺ", null);
            RegisterImage(tPtt.nPttId, new DateTime(2024, 5, 6, 10, 0, 0), null);

            // 患者一覧と同じく、患者のページと行を求めてそのページを読む
            int nPageNo, nLineNo;
            // Page size 10; page and line come back 1-based.
            Assert.Equal(AdrDb.Result.Success, AdrDb.GetPatientIDTop(10, AdrDb.PatientOption.All, AdrDb.PatientSort.ImgType, tPtt.nPttId, out nPageNo, out nLineNo));
            var lstPtt = new List<TPatient>();
            Assert.Equal(AdrDb.Result.Success, AdrDb.SelectPatient(lstPtt, (nPageNo - 1) * 10, 10, AdrDb.PatientOption.All, AdrDb.PatientSort.ImgType));
            Assert.Equal(tPtt.nPttId, lstPtt[nLineNo - 1].nPttId);
        }

        [Fact]
        public void ImageRegisteredAsTheCaptureDoesIsReadBack()
        {
            TPatient tPtt = RegisterPatient("佐藤 一郎", "ｻﾄｳ ｲﾁﾛｳ", null);
            DateTime dtTaking = new DateTime(2024, 5, 6, 13, 4, 5);
            TImage tImage = RegisterImage(tPtt.nPttId, dtTaking, null);
            // Content IDs from the sequence are 15-digit strings.
            Assert.Matches("^[0-9]{15}$", tImage.strOContentId);

            var lstImage = new List<TImage>();
            Assert.Equal(AdrDb.Result.Success, AdrDb.SelectImageByImgId(tImage.nImgId, lstImage, AdrDb.SelectOption.None));
            TImage tRead = Assert.Single(lstImage);
            Assert.Equal(tPtt.nPttId, tRead.nPttId);
            Assert.Equal(dtTaking, tRead.dtTakingDate);
            Assert.Equal(70, tRead.nVoltage);
            // Reading the image also returns the file name stored for each of its content IDs.
            Assert.EndsWith(string.Format(@"\IMG{0:D9}\0001.bmp", tImage.nImgId), tRead.strOContentFileName);
            Assert.EndsWith(@"\0001.jpg", tRead.strTContentFileName);
            // No third content was registered, so its name is empty, not null.
            Assert.Equal("", tRead.strMContentFileName);

            // The list carries the search key, the image ID with -1 as the patient ID, and the
            // results replace it.
            var lstAnalysis = new List<TImgAnalysis> { new TImgAnalysis { nPttId = -1, nImgId = tImage.nImgId } };
            Assert.Equal(AdrDb.Result.Success, AdrDb.SelectImgAnalysis(lstAnalysis, 0, 0, AdrDb.SelectOption.None));
            TImgAnalysis tAnalysis = Assert.Single(lstAnalysis);
            Assert.Equal(1.5m, tAnalysis.nGamma);
            Assert.Equal("1", tAnalysis.strMirror);
            // Not set at insert, so this is the column's stored default.
            Assert.Equal("0", tAnalysis.strReverseFlg);

            // 画像検索（キーワード名の列が3つあっても件数を数える）
            var lstFound = new List<TSearchResult>();
            Assert.Equal(AdrDb.Result.Success, AdrDb.SelectImageSearch(lstFound, 0, 0, new TSearch { blnPttId = true, nPttId = tPtt.nPttId }));
            Assert.Equal(tImage.nImgId, Assert.Single(lstFound).nImgId);
            Assert.Equal(1, AdrDb.GetSearchResultCount());

            // 撮影日での患者検索（TO_DATE の範囲は翌日の0時まで）
            var lstResult = new List<TSearchResult>();
            // From and to are the same day, yet the row taken at 13:04 matches because the upper
            // bound runs to the next midnight.
            var tSearch = new TSearch { blnPttId = true, nPttId = tPtt.nPttId, blnTakingDate = true, dtFromTakingDate = dtTaking.Date, dtToTakingDate = dtTaking.Date };
            Assert.Equal(AdrDb.Result.Success, AdrDb.SelectPatientSearch(lstResult, 0, 0, tSearch));
            Assert.Single(lstResult);
            tSearch.dtFromTakingDate = dtTaking.Date.AddDays(1);
            // A default DateTime as the upper bound; with the lower bound on the day after the
            // image, nothing matches.
            tSearch.dtToTakingDate = new DateTime();
            // The same list is reused, so the select must clear it before filling.
            Assert.Equal(AdrDb.Result.Success, AdrDb.SelectPatientSearch(lstResult, 0, 0, tSearch));
            Assert.Empty(lstResult);
        }

        [Fact]
        public void OrderInsertedIsSelectedAndCountedByStatus()
        {
            TPatient tPtt = RegisterPatient("高橋 次郎", "ﾀｶﾊｼ ｼﾞﾛｳ", null);
            string strTakingPc = "pano-" + tPtt.nPttId;
            var tOrder = new TOrderList
            {
                nPttId = tPtt.nPttId,
                nImgType = (int)AdrDb.EnImgType.EnPanorama,
                strOrderPC = "order-pc",
                strTakingPC = strTakingPc,
                nStatus = (int)AdrDb.EnStatus.EnWait,
                nVoltage = 68,
                nECurrent = 8,
                strPhotoer = "技師",
            };
            int nRows;
            // Inserted in a transaction and committed, as the application does.
            Assert.Equal(AdrDb.Result.Success, AdrDb.BeginTrans());
            Assert.Equal(AdrDb.Result.Success, AdrDb.InsertOrderList(new List<TOrderList> { tOrder }, out nRows));
            Assert.Equal(AdrDb.Result.Success, AdrDb.Commit());
            Assert.Equal(1, nRows);

            // 撮影PCは大文字・小文字を区別せずに探す
            var lstOrder = new List<TOrderList>();
            // Searched in upper case to show that the taking PC match ignores case.
            Assert.Equal(AdrDb.Result.Success, AdrDb.SelectOrderListByTakingPc(strTakingPc.ToUpper(), lstOrder, 0, 0, AdrDb.SelectOption.None));
            TOrderList tRead = Assert.Single(lstOrder);
            Assert.Equal(tPtt.nPttId, tRead.nPttId);
            Assert.Equal(68, tRead.nVoltage);
            Assert.Equal("技師", tRead.strPhotoer);
            // The order number is assigned on insert.
            Assert.True(tRead.nOrderNo > 0);

            int nNotComplete, nComplete;
            Assert.Equal(AdrDb.Result.Success, AdrDb.GetOrderListNotCompleteCount(tPtt.nPttId, AdrDb.EnImgType.EnPanorama, out nNotComplete));
            Assert.Equal(1, nNotComplete);

            // 完了にすると処置完了の件数に移る
            tRead.nStatus = (int)AdrDb.EnStatus.EnComplete;
            // Updated through the row read back, so it carries the assigned order number.
            Assert.Equal(AdrDb.Result.Success, AdrDb.UpdateOrderList(new List<TOrderList> { tRead }, out nRows));
            Assert.Equal(1, nRows);
            Assert.Equal(AdrDb.Result.Success, AdrDb.GetOrderListNotCompleteCount(tPtt.nPttId, AdrDb.EnImgType.EnPanorama, out nNotComplete));
            Assert.Equal(AdrDb.Result.Success, AdrDb.GetOrderListCompleteCount(tPtt.nPttId, out nComplete));
            Assert.Equal(0, nNotComplete);
            Assert.Equal(1, nComplete);
        }

        [Fact]
        public void PatientIdIsComparedAsOracleDoes()
        {
            // バックスラッシュはただの文字、大文字・小文字は区別する
            TPatient tPtt = RegisterPatient("中村 四郎", "ﾅｶﾑﾗ ｼﾛｳ", null);
            // The display ID now holds one backslash and is saved.
            tPtt.strDispPttId = "sw\\" + tPtt.nPttId;
            int nRows, nCount;
            Assert.Equal(AdrDb.Result.Success, AdrDb.UpdatePatient(new List<TPatient> { tPtt }, out nRows));

            var lstResult = new List<TSearchResult>();
            Assert.Equal(AdrDb.Result.Success, AdrDb.SelectPatientSearch(lstResult, 0, 0, new TSearch { blnDispPttId = true, strDispPttId = tPtt.strDispPttId }));
            Assert.Equal(tPtt.strDispPttId, Assert.Single(lstResult).strDispPttId);
            // An upper-cased ID finds nothing, so the count compares case.
            Assert.Equal(AdrDb.Result.Success, AdrDb.GetDispIDCount(tPtt.strDispPttId.ToUpper(), out nCount));
            Assert.Equal(0, nCount);
        }

        [Fact]
        public void WaitOrderListShowsEachOrderOfThePatient()
        {
            // 同時刻のデンタル（IMG_TYPE=1）は1行にまとめ、状態は後のオーダのもの
            TPatient tPtt = RegisterPatient("小林 五郎", "ｺﾊﾞﾔｼ ｺﾞﾛｳ", null);
            int nRows;
            var lstOrder = new List<TOrderList>
            {
                new TOrderList { nPttId = tPtt.nPttId, nImgType = (int)AdrDb.EnImgType.EnPanorama, nStatus = (int)AdrDb.EnStatus.EnWait },
                new TOrderList { nPttId = tPtt.nPttId, nImgType = (int)AdrDb.EnImgType.EnDental, nStatus = (int)AdrDb.EnStatus.EnTaking },
                new TOrderList { nPttId = tPtt.nPttId, nImgType = (int)AdrDb.EnImgType.EnDental, nStatus = (int)AdrDb.EnStatus.EnOrder },
            };
            // One panorama order and two dental orders for the same patient.
            Assert.Equal(AdrDb.Result.Success, AdrDb.InsertOrderList(lstOrder, out nRows));

            var lstWait = new List<TOrderList>();
            Assert.Equal(AdrDb.Result.Success, AdrDb.SelectOrderListForWaitOrderList(tPtt.nPttId, lstWait, 0, 0, AdrDb.SelectOption.None));
            // The two dental orders collapse into one row, leaving two rows.
            Assert.Equal(2, lstWait.Count);
            // The combined dental row takes the status of the third order.
            Assert.Equal((int)AdrDb.EnStatus.EnOrder, Assert.Single(lstWait, o => o.nImgType == (int)AdrDb.EnImgType.EnDental).nStatus);
        }

        [Fact]
        public void ImagesAreSelectedByCalcFlagWithTheDeleteFlagGiven()
        {
            TPatient tPtt = RegisterPatient("加藤 六郎", "ｶﾄｳ ﾛｸﾛｳ", null);
            TImage tKept = RegisterImage(tPtt.nPttId, new DateTime(2024, 6, 1, 10, 0, 0), null);
            TImage tDeleted = RegisterImage(tPtt.nPttId, new DateTime(2024, 6, 1, 11, 0, 0), null);
            // Only the second image is marked deleted.
            tDeleted.strDelFlg = "1";
            int nRows;
            Assert.Equal(AdrDb.Result.Success, AdrDb.UpdateImage(new List<TImage> { tDeleted }, out nRows));

            // The key row sets only the delete flag to select on.
            var lstImage = new List<TImage> { new TImage { strDelFlg = "1" } };
            Assert.Equal(AdrDb.Result.Success, AdrDb.SelectImageByCalcFlag(lstImage, 0, 0, AdrDb.EnImageSort.ImgIdAsc, AdrDb.SelectOption.None));
            Assert.Contains(lstImage, i => i.nImgId == tDeleted.nImgId);
            Assert.DoesNotContain(lstImage, i => i.nImgId == tKept.nImgId);
        }

        [Fact]
        public void ConnectionKilledByTheServerIsReopened()
        {
            // A second connection with the same credentials, independent of AdrDb.
            using (var cnnOther = new OracleConnection())
            {
                cnnOther.ConnectionString = "User Id=" + AdrIni.System.DatabaseUser + "; Password=" + AdrIni.System.DatabasePassword
                    + "; Data Source=" + AdrIni.System.DatabaseDb;
                cnnOther.Open();
                var lstId = new List<object>();
                // Lists the server's other sessions for this user, which include AdrDb's
                // connection but not this one.
                using (var cmd = new OracleCommand("select ID from information_schema.PROCESSLIST where USER = :U and ID <> CONNECTION_ID()", cnnOther))
                {
                    cmd.Parameters.Add(":U", AdrIni.System.DatabaseUser);
                    using (OracleDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            lstId.Add(reader.GetValue(0));
                        }
                    }
                }
                // At least AdrDb's own session must be found.
                Assert.NotEmpty(lstId);
                foreach (object objId in lstId)
                {
                    // Each session is ended on the server side, so AdrDb's connection is dead
                    // though its client never closed it.
                    using (var cmd = new OracleCommand("kill connection " + objId, cnnOther))
                    {
                        cmd.ExecuteNonQuery();
                    }
                }
            }

            // Must detect the dead connection and open a new one; the count query proves the new
            // one works.
            Assert.Equal(AdrDb.Result.Success, AdrDb.ConnectCheckAndReConnecing());
            int nCount;
            Assert.Equal(AdrDb.Result.Success, AdrDb.GetPatientCount(out nCount));
        }

        [Fact]
        public void AlbumDetailDeletedFromAListLeavesThePatientsOtherAlbum()
        {
            TPatient tPtt = RegisterPatient("松本 礼子", "ﾏﾂﾓﾄ ﾚｲｺ", null);
            int nRows;
            var tFirst = new TAlbumDetail { nPttId = tPtt.nPttId, nAlbumId = 1, nObject = 1 };
            var tSecond = new TAlbumDetail { nPttId = tPtt.nPttId, nAlbumId = 2, nObject = 1 };
            // Two album entries for the same patient, albums 1 and 2.
            Assert.Equal(AdrDb.Result.Success, AdrDb.InsertAlbumDetail(new List<TAlbumDetail> { tFirst, tSecond }, out nRows));

            // 一覧で渡した詳細だけを消す
            Assert.Equal(AdrDb.Result.Success, AdrDb.DeleteAlbumDetail(new List<TAlbumDetail> { tFirst }, out nRows));
            Assert.Equal(1, nRows);
            var lstDetail = new List<TAlbumDetail>();
            Assert.Equal(AdrDb.Result.Success, AdrDb.SelectAlbumDetailByPatientId(tPtt.nPttId, lstDetail, 0, 0, AdrDb.SelectOption.None));
            // Only album 2 remains.
            Assert.Equal(2, Assert.Single(lstDetail).nAlbumId);
        }

        [Fact]
        public void RefListValueIsSetAndRead()
        {
            int nRows;
            var lstRef = new List<TRefList>
            {
                new TRefList { strListType = "C_MODE", strListId = "01", strName = "正面" },
                new TRefList { strListType = "C_MODE", strListId = "02", strName = "側面" },
            };
            // Empties the whole table so the keys afterwards are exactly the two rows inserted.
            Assert.Equal(AdrDb.Result.Success, AdrDb.DeleteRefList());
            Assert.Equal(AdrDb.Result.Success, AdrDb.InsertRefList(lstRef, out nRows));
            Assert.Equal(2, nRows);

            string strName;
            // Overwrites the name of ID 02.
            Assert.Equal(AdrDb.Result.Success, AdrDb.SetRefListCMode(AdrDb.EnListIdCMode.En02, "側面（左）"));
            Assert.Equal(AdrDb.Result.Success, AdrDb.GetRefListCMode(AdrDb.EnListIdCMode.En02, out strName));
            Assert.Equal("側面（左）", strName);

            SortedDictionary<string, string> srdAll;
            Assert.Equal(AdrDb.Result.Success, AdrDb.GetRefListCModeAll(out srdAll));
            // The dictionary is sorted by key.
            Assert.Equal(new[] { "01", "02" }, srdAll.Keys);
            Assert.Equal("正面", srdAll["01"]);

            // 登録の無いIDは空文字列
            Assert.Equal(AdrDb.Result.Success, AdrDb.GetRefList("C_MODE", "03", out strName));
            // An unknown ID gives Success with an empty name, not an error.
            Assert.Equal("", strName);
        }

        [Fact]
        public void RowLockedByAnotherConnectionGivesDataLocked()
        {
            TPatient tPtt = RegisterPatient("伊藤 三郎", "ｲﾄｳ ｻﾌﾞﾛｳ", null);
            var lstPtt = new List<TPatient>();

            using (var cnnOther = new OracleConnection())
            {
                cnnOther.ConnectionString = "User Id=" + AdrIni.System.DatabaseUser + "; Password=" + AdrIni.System.DatabasePassword
                    + "; Data Source=" + AdrIni.System.DatabaseDb;
                cnnOther.Open();
                // The other connection locks the patient row inside an open transaction.
                using (OracleTransaction tran = cnnOther.BeginTransaction())
                using (var cmd = new OracleCommand("select PTT_ID from PATIENT where PTT_ID = :PTT_ID for update", cnnOther))
                {
                    // Binds by name, so :PTT_ID is matched by name and not by position.
                    cmd.BindByName = true;
                    cmd.Parameters.Add(":PTT_ID", tPtt.nPttId);
                    // The rows are not needed; executing the query takes the lock.
                    cmd.ExecuteNonQuery();

                    lstPtt.Add(new TPatient { nPttId = tPtt.nPttId });
                    // The lock request fails at once with DataLocked instead of waiting, and the
                    // server's error number is kept.
                    Assert.Equal(AdrDb.Result.DataLocked, AdrDb.SelectPatient(lstPtt, 0, 0, AdrDb.SelectOption.Lock));
                    Assert.Equal(54, AdrDb.LastErrNumber);

                    // ロックしない読み込みはできる
                    lstPtt.Add(new TPatient { nPttId = tPtt.nPttId });
                    Assert.Equal(AdrDb.Result.Success, AdrDb.SelectPatient(lstPtt, 0, 0, AdrDb.SelectOption.None));
                    // The list held two key rows before the call; one row afterwards shows that
                    // the results replace the keys.
                    Assert.Single(lstPtt);
                    // Rolling back ends the other transaction and releases the lock.
                    tran.Rollback();
                }
            }

            Assert.Equal(AdrDb.Result.Success, AdrDb.BeginTrans());
            // Now the lock succeeds inside AdrDb's own transaction, and the rollback releases it.
            Assert.Equal(AdrDb.Result.Success, AdrDb.SelectPatient(lstPtt, 0, 0, AdrDb.SelectOption.Lock));
            Assert.Equal(AdrDb.Result.Success, AdrDb.Rollback());
            Assert.Single(lstPtt);
        }

        [Fact]
        public void PatientsAndImagesExportedToCsvAreImportedBack()
        {
            // A note with CRLF and a tab, to test escaping.
            const string strNote = "1行目\r\n2行目\tタブ";
            TPatient tPtt = RegisterPatient("渡辺 桜", "ﾜﾀﾅﾍﾞ ｻｸﾗ", strNote);
            TImage tImage = RegisterImage(tPtt.nPttId, new DateTime(2024, 5, 6, 9, 0, 0), "改行\nあり");
            string strDir = Path.Combine(Path.GetTempPath(), "neodb_csv_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strDir);
            try
            {
                Assert.True(DbToCsv.OutputCsv_PATIENT(strDir));
                Assert.True(DbToCsv.OutputCsv_IMAGE(strDir));

                // Shift-JIS、タブ区切り、値の中のタブと改行は <TAB> <CRLF> <LF>
                Encoding encSjis = Encoding.GetEncoding("Shift-JIS");
                string strLine = Assert.Single(File.ReadAllLines(Path.Combine(strDir, "PATIENT.csv"), encSjis), l => l.StartsWith(tPtt.nPttId + "\t"));
                // 24 columns: escaping keeps the note on one line without extra tabs.
                Assert.Equal(24, strLine.Split('\t').Length);
                Assert.Contains("\t渡辺 桜\t", strLine);
                Assert.Contains("\t1行目<CRLF>2行目<TAB>タブ\t", strLine);
                // The birth date is written as yyyy/MM/dd.
                Assert.Contains("\t1980/04/01\t", strLine);
                Assert.Contains(File.ReadAllLines(Path.Combine(strDir, "IMAGE.csv"), encSjis), l => l.Contains("\t改行<LF>あり\t"));

                // 全入替えで読み戻す
                int nBefore, nAfter;
                Assert.Equal(AdrDb.Result.Success, AdrDb.GetPatientCount(out nBefore));
                // Both tables are emptied entirely, so the import must restore every exported row.
                Assert.Equal(AdrDb.Result.Success, AdrDb.DeletePatient());
                Assert.Equal(AdrDb.Result.Success, AdrDb.DeleteImage());
                Assert.True(CsvToDb.InputCsv_PATIENT(strDir));
                Assert.True(CsvToDb.InputCsv_IMAGE(strDir));
                // The import leaves no transaction open.
                Assert.False(AdrDb.IsBeginTrans);

                var lstPtt = new List<TPatient> { new TPatient { nPttId = tPtt.nPttId } };
                Assert.Equal(AdrDb.Result.Success, AdrDb.SelectPatient(lstPtt, 0, 0, AdrDb.SelectOption.None));
                TPatient tRead = Assert.Single(lstPtt);
                Assert.Equal("渡辺 桜", tRead.strName);
                Assert.Equal(strNote, tRead.strNote);
                // The entry date round-trips with its time.
                Assert.Equal(tPtt.dtEntryDate, tRead.dtEntryDate);
                Assert.Equal(AdrDb.Result.Success, AdrDb.GetPatientCount(out nAfter));
                // The patient count matches the count before the delete, so no row was lost or
                // duplicated.
                Assert.Equal(nBefore, nAfter);

                var lstImage = new List<TImage>();
                Assert.Equal(AdrDb.Result.Success, AdrDb.SelectImageByImgId(tImage.nImgId, lstImage, AdrDb.SelectOption.None));
                // The LF in the image note is restored from its escape.
                Assert.Equal("改行\nあり", Assert.Single(lstImage).strNote);
            }
            finally
            {
                // The temporary folder is removed even when an assertion fails.
                Directory.Delete(strDir, true);
            }
        }

        [Fact]
        public void ImageAnalysisExportedToCsvIsImportedBack()
        {
            TPatient tPtt = RegisterPatient("小林 桃子", "ｺﾊﾞﾔｼ ﾓﾓｺ", null);
            TImage tImage = RegisterImage(tPtt.nPttId, new DateTime(2024, 5, 6, 11, 0, 0), null);
            string strDir = Path.Combine(Path.GetTempPath(), "neodb_csv_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strDir);
            try
            {
                Assert.True(DbToCsv.OutputCsv_IMG_ANALYSIS(strDir));

                // 全入替えで読み戻す
                Assert.Equal(AdrDb.Result.Success, AdrDb.DeleteImgAnalysis());
                Assert.True(CsvToDb.InputCsv_IMG_ANALYSIS(strDir));

                var lstAnalysis = new List<TImgAnalysis> { new TImgAnalysis { nPttId = tPtt.nPttId, nImgId = tImage.nImgId } };
                Assert.Equal(AdrDb.Result.Success, AdrDb.SelectImgAnalysis(lstAnalysis, 0, 0, AdrDb.SelectOption.None));
                // The decimal gamma survives the round trip.
                Assert.Equal(1.5m, Assert.Single(lstAnalysis).nGamma);
            }
            finally
            {
                Directory.Delete(strDir, true);
            }
        }
    }
}
