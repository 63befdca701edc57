/*
 * Keeps application settings as text fields in two nested static classes and moves them between
 * memory and ini files by section and key. Param.Write pushes each Param field through setString
 * under a fixed section and key. System fills its fields in its static constructor from
 * Neo_System.ini beside the entry assembly, and again whenever a Read overload is called. Fields
 * hold raw text, and the typed properties convert it on each access: bools through getBool and
 * getBoolStr, numbers through int.Parse or Convert.ToInt32. Read and Write catch every exception
 * and report failure only as false.
 */
using System;
using System.Reflection;
using System.Windows.Threading;
using System.Reflection.Emit;
using System.IO;

namespace LanvoTor
{
	public static partial class AdrIni
	{
		public static partial class Param
		{
            /// <summary>
            /// Writes the Param settings with one setString call per key, in the order below, and
            /// returns true once the last call returns. An exception at any key stops the sequence
            /// and returns false. Keys written before the failing one keep their new values on
            /// disk, and later keys keep whatever the file held before.
            /// </summary>
            public static bool Write()
            {
                // One try around every write turns a failure at any key into a false result
                // instead of an exception for the caller.
                try
                {
                    // The section and key strings here are what ends up in the file. Renaming one
                    // stores the value under a different name, and any reader of the old name will
                    // no longer find it.
                    setString(_strIniFilePath, "COMMON", "OUTPUTFILETYPE", _strParam_COMMON_OUTPUTFILETYPE);
                    setString(_strIniFilePath, "COMMON", "OUTPUTFILEFORMAT", _strParam_COMMON_OUTPUTFILEFORMAT);

                    // JPGOUTPUT and BMPOUTPUT use the same keys PANORAMA, DENTAL, CAMERA, CEPHALO
                    // and PATH, each from its own field. Only JPGOUTPUT has a QUALITY key.
                    setString(_strIniFilePath, "JPGOUTPUT", "PANORAMA", _strParam_JPGOUTPUT_PANORAMA);
                    setString(_strIniFilePath, "JPGOUTPUT", "DENTAL", _strParam_JPGOUTPUT_DENTAL);
                    setString(_strIniFilePath, "JPGOUTPUT", "CAMERA", _strParam_JPGOUTPUT_CAMERA);
                    setString(_strIniFilePath, "JPGOUTPUT", "CEPHALO", _strParam_JPGOUTPUT_CEPHALO);
                    setString(_strIniFilePath, "JPGOUTPUT", "QUALITY", _strParam_JPGOUTPUT_QUALITY);
                    setString(_strIniFilePath, "JPGOUTPUT", "PATH", _strParam_JPGOUTPUT_PATH);
                    setString(_strIniFilePath, "BMPOUTPUT", "PANORAMA", _strParam_BMPOUTPUT_PANORAMA);
                    setString(_strIniFilePath, "BMPOUTPUT", "DENTAL", _strParam_BMPOUTPUT_DENTAL);
                    setString(_strIniFilePath, "BMPOUTPUT", "CAMERA", _strParam_BMPOUTPUT_CAMERA);
                    setString(_strIniFilePath, "BMPOUTPUT", "CEPHALO", _strParam_BMPOUTPUT_CEPHALO);
                    setString(_strIniFilePath, "BMPOUTPUT", "PATH", _strParam_BMPOUTPUT_PATH);

                    // FILE, TWAIN, CAMERA and DENTALI each store a key named DEVICEID. The section
                    // is what tells them apart, so each must stay paired with its own field.
                    setString(_strIniFilePath, "FILE", "DEVICEID", _strParam_FILE_DEVICEID);

                    setString(_strIniFilePath, "TWAIN", "DEVICEID", _strParam_TWAIN_DEVICEID);

                    // NENGO values are written as five numbered pairs, NENGOn next to YEARn, with
                    // field suffixes matching the key numbers 1 to 5.
                    setString(_strIniFilePath, "NENGO", "NENGO1", _strParam_NENGO_NENGO1);
                    setString(_strIniFilePath, "NENGO", "YEAR1", _strParam_NENGO_YEAR1);
                    setString(_strIniFilePath, "NENGO", "NENGO2", _strParam_NENGO_NENGO2);
                    setString(_strIniFilePath, "NENGO", "YEAR2", _strParam_NENGO_YEAR2);
                    setString(_strIniFilePath, "NENGO", "NENGO3", _strParam_NENGO_NENGO3);
                    setString(_strIniFilePath, "NENGO", "YEAR3", _strParam_NENGO_YEAR3);
                    setString(_strIniFilePath, "NENGO", "NENGO4", _strParam_NENGO_NENGO4);
                    setString(_strIniFilePath, "NENGO", "YEAR4", _strParam_NENGO_YEAR4);
                    setString(_strIniFilePath, "NENGO", "NENGO5", _strParam_NENGO_NENGO5);
                    setString(_strIniFilePath, "NENGO", "YEAR5", _strParam_NENGO_YEAR5);

                    setString(_strIniFilePath, "APPMODE", "MODE", _strParam_APPMODE_MODE);

                    // REFRESHTIME appears under SERVICE, ORDER and ORDERLIST, each taken from a
                    // separate field, so changing one section's value leaves the other two
                    // untouched.
                    setString(_strIniFilePath, "SERVICE", "REFRESHTIME", _strParam_SERVICE_REFRESHTIME);
                    setString(_strIniFilePath, "SERVICE", "EXISTS", _strParam_SERVICE_EXISTS);
                    setString(_strIniFilePath, "ORDER", "REFRESHTIME", _strParam_ORDER_REFRESHTIME);
                    setString(_strIniFilePath, "ORDERLIST", "REFRESHTIME", _strParam_ORDERLIST_REFRESHTIME);
                    // ALBUM's ZOOM_MODE key keeps its underscore while the field name also uses
                    // one. Key spelling here must match exactly what is expected on disk.
                    setString(_strIniFilePath, "ALBUM", "GRIDSPACE", _strParam_ALBUM_GRIDSPACE);
                    setString(_strIniFilePath, "ALBUM", "ZOOM_MODE", _strParam_ALBUM_ZOOM_MODE);
                    setString(_strIniFilePath, "DATABASE", "RETRY", _strParam_DATABASE_RETRY);

                    setString(_strIniFilePath, "CAMERA", "MAXRECTIME", _strParam_CAMERA_MAXRECTIME);
                    setString(_strIniFilePath, "CAMERA", "DEVICEID", _strParam_CAMERA_DEVICEID);

                    setString(_strIniFilePath, "DENTALI", "DEVICEID", _strParam_DENTALI_DEVICEID);

                    setString(_strIniFilePath, "HELP", "PDF", _strParam_HELP_PDF);

                    // Key and field names differ here: the PALETTE_FILE key is written from the
                    // field ending in _PALETTE, so a search by key name will not find the field.
                    setString(_strIniFilePath, "GIJICOLOR", "PALETTE_FILE", _strParam_GIJICOLOR_PALETTE);

                    setString(_strIniFilePath, "STARTUP", "HIDDEN", _strParam_STARTUP_HIDDEN);

                    // The CALLMODE section's MODE key is written from the field named
                    // _strParam_SHOOT_EXE_CALLMODE, not from a CALLMODE-named field.
                    setString(_strIniFilePath, "CALLMODE", "MODE", _strParam_SHOOT_EXE_CALLMODE);

                    // The PATIENT section gets its value from a field whose name lacks PATIENT,
                    // and the AUTOONDEMAND key below comes from _strParam_AUTO_DISP. Field names
                    // alone do not show where these values land.
                    setString(_strIniFilePath, "PATIENT", "DISP_PTT_ID_VALID", _strParam_DISP_PTT_ID_VALID);
                    // CORRECTINGRATE is written in two groups, WIDTH_FIX and HEIGHT_FIX here and
                    // MIN_FIX and MAX_FIX after ONDEMANDFUSION. The split only matters when a
                    // failure stops the writes partway.
                    setString(_strIniFilePath, "CORRECTINGRATE", "WIDTH_FIX", _strParam_CORRECTINGRATE_WIDTHFIX);
                    setString(_strIniFilePath, "CORRECTINGRATE", "HEIGHT_FIX", _strParam_CORRECTINGRATE_HEIGHTFIX);
                    // AUTO_DISP is a key in both AUTOONDEMAND and AUTONEO3D, each fed by a
                    // different field.
                    setString(_strIniFilePath, "AUTOONDEMAND","AUTO_DISP", _strParam_AUTO_DISP);
                    setString(_strIniFilePath, "AUTONEO3D", "AUTO_DISP", _strParam_AUTONEO3D_AUTO_DISP);
                    setString(_strIniFilePath, "ONDEMANDFUSION", "FUSION", _strParam_ONDEMANDFUSION_FUSION);
                    setString(_strIniFilePath, "CORRECTINGRATE", "MIN_FIX", _strParam_CORRECTINGRATE_MINFIX);
                    setString(_strIniFilePath, "CORRECTINGRATE", "MAX_FIX", _strParam_CORRECTINGRATE_MAXFIX);

                    setString(_strIniFilePath, "IMAGEINFO", "PHOTO", _strParam_IMAGEINFO_PHOTO);

                    // The four DISPLAY keys are written one after another from separate fields. A
                    // failure among them can leave the display settings on disk half updated.
                    setString(_strIniFilePath, "DISPLAY", "PRIMARY_DISPLAY", _strParam_DISPLAY_PRIMARYDISPLAY);
                    setString(_strIniFilePath, "DISPLAY", "IMAGE_DISPLAY_2D", _strParam_DISPLAY_IMAGEDISPLAY2D);
                    setString(_strIniFilePath, "DISPLAY", "IMAGE_DISPLAY_3D", _strParam_DISPLAY_IMAGEDISPLAY3D);
                    setString(_strIniFilePath, "DISPLAY", "MULTI_DISPLAY_MODE", _strParam_DISPLAY_MULTI_DISPLAY_MODE);

                    setString(_strIniFilePath, "IRRADIATION", "FILEPATH", _strParam_IRRADIATION_FILEPATH);

                    // MAGNIFICATION_MEMORY and SEARCHINFO MAXIMIZED are the last two writes, so
                    // they are the keys most likely to keep stale file values after an earlier
                    // failure.
                    setString(_strIniFilePath, "MAGNIFICATION", "MAGNIFICATION_MEMORY", _strParam_MAGNIFICATION_MEMORY);
                    setString(_strIniFilePath, "SEARCHINFO", "MAXIMIZED", _strParam_SEARCHINFO_MAXIMIZED);

                    // True only means no call threw; the values written are not checked here.
                    return true;
                }
                catch (Exception)
                {
                    // The exception is discarded, so a caller learns neither which key failed nor
                    // why.
                    return false;
                }
            }
        }

        public static partial class System
        {
            #region メンバ変数

            /// <summary>
            /// The file name is joined to the entry assembly's directory in the static constructor.
            /// Read(string) does not use it.
            /// </summary>
            const string INI_NAME = "Neo_System.ini";

            /// <summary>
            /// Path used by the parameterless Read. It is set in the static constructor and
            /// replaced by Read(string) even when the new file does not exist.
            /// </summary>
            static string _strIniFilePath;

            /// <summary>
            /// Records File.Exists for the path as last set. The parameterless Read does not
            /// refresh it, so it can disagree with the disk after the file is created or deleted.
            /// </summary>
            static bool _IniExists;
            /// <summary>
            /// Each field holds the raw text last loaded by Read or last assigned through its
            /// property. If Neo_System.ini was missing at static construction and no Read has
            /// succeeded since, every field is still null.
            /// </summary>
            static string _strSystem_DATABASE_DB;
            static string _strSystem_DATABASE_USER;
            static string _strSystem_DATABASE_PASSWORD;
            /// <summary>
            /// The XRAY fields hold bool text that getBool converts on every access. Read's
            /// fallback for each of them is "0".
            /// </summary>
            static string _strSystem_XRAY_PANORAMA;
            static string _strSystem_XRAY_DENTAL;
            static string _strSystem_XRAY_CEPHAL;
            static string _strSystem_XRAY_CT;
            static string _strSystem_XRAY_IPSCANER;
            static string _strSystem_XRAY_CAMERA;
            static string _strSystem_XRAY_MOVIE;
            /// <summary>
            /// XRAYEXE fields hold executable paths that the properties return unchanged. Read
            /// supplies absolute fallback paths when keys are missing.
            /// </summary>
            static string _strSystem_XRAYEXE_PANORAMA;
            static string _strSystem_XRAYEXE_DENTAL;
            static string _strSystem_XRAYEXE_CEPHAL;
            static string _strSystem_XRAYEXE_CT;
            static string _strSystem_XRAYEXE_IPSCANER;
            static string _strSystem_XRAYEXE_CAMERA;
            static string _strSystem_XRAYEXE_MOVIE;
            /// <summary>
            /// The XRAYMENU fields fall back to "1" in Read, unlike the XRAY fields, which fall
            /// back to "0".
            /// </summary>
            static string _strSystem_XRAYMENU_DELETEMODE;
            static string _strSystem_XRAYMENU_ORDERINFO;
            static string _strSystem_XRAYMENU_ORDERINFOLIST;
            static string _strSystem_XRAYORDER_PANORAMA;
            static string _strSystem_XRAYORDER_DENTAL;
            static string _strSystem_XRAYORDER_CEPHAL;
            static string _strSystem_XRAYORDER_CT;
            static string _strSystem_XRAYORDER_IPSCANER;
            /// <summary>
            /// Among the PATIENTINFO fields, DELETE and PICDELETE fall back to "1" and NOOVERLAPID
            /// and NOCHANGEID to "0".
            /// </summary>
            static string _strSystem_PATIENTINFO_DELETE;
            static string _strSystem_PATIENTINFO_NOOVERLAPID;
            static string _strSystem_PATIENTINFO_NOCHANGEID;
            static string _strSystem_PATIENTINFO_PICDELETE;
            static string _strSystem_MENU_IMAGEDATAMOVE;
            static string _strSystem_MENU_UTILITY;
            static string _strSystem_MENU_USER;
            static string _strSystem_BACKUP_AUTO;
            static string _strSystem_AICEPH_OUTPUT;
            static string _strSystem_AICEPH_STARTUP;
            static string _strSystem_AICEPH_DATADRIVE;
            static string _strSystem_AICEPH_EXE;
            static string _strSystem_HYGIENE_EXE;
            static string _strSystem_DENTALI_EXE;
            static string _strSystem_DENTALI_PICPATH;
            /// <summary>
            /// The YUBIN and MOVE fields fall back to an empty string in Read, so empty is the
            /// normal "not configured" value for them, not null.
            /// </summary>
            static string _strSystem_YUBIN_CSVYUBIN;
            static string _strSystem_YUBIN_ZIPCODE3;
            static string _strSystem_MOVE_DRIVE;
            static string _strSystem_READDISPLAYSETTED_STARTUP;
            /// <summary>
            /// Holds numeric text that CTViewer converts with Convert.ToInt32. Read's fallback is
            /// "2".
            /// </summary>
            static string _strSystem_USECTVIEWER_TYPE;
            static string _strSystem_ORDERMODE_EASY;
            static string _strSystem_ORDERPLURALIPSCAN_PLURALIPSCAN;
            /// <summary>
            /// The field name is spelled Genaration while the ini key is GENERATION. Its text is
            /// parsed by LogGeneration, and Read's fallback is "10".
            /// </summary>
            static string _strLogGenaration;
            /// <summary>
            /// Loaded from section MULTIDISPLAY, key DIFFERENTSIZE, and exposed as
            /// DisplayDifferentSizeMessageFlag. None of the three names matches the others.
            /// </summary>
            static string _strDisplaySizeErrorMessageFlag;

            #endregion

            #region プロパティ

            /// <summary>
            /// Neo_System.ini が存在したか.
            /// </summary>
            public static bool Exists { get { return _IniExists; } }

            /// <summary>
            /// データベースの名前.
            /// </summary>
            public static string DatabaseDb
            {
                get
                {
                    // Returns the loaded text or Read's fallback as is, with no trimming or
                    // validation. It is null when no file was read.
                    return _strSystem_DATABASE_DB;
                }
                set
                {
                    // Changes only the in-memory value. The next successful Read overwrites it
                    // from the file.
                    _strSystem_DATABASE_DB = value;
                }
            }

            /// <summary>
            /// PGS に登録したときのユーザ名.
            /// </summary>
            public static string DatabaseUser
            {
                get
                {
                    return _strSystem_DATABASE_USER;
                }
                set
                {
                    _strSystem_DATABASE_USER = value;
                }
            }

            /// <summary>
            /// ユーザのパスワード.
            /// </summary>
            public static string DatabasePassword
            {
                get
                {
                    // Returned exactly as held in memory. No decoding or transformation happens
                    // here.
                    return _strSystem_DATABASE_PASSWORD;
                }
                set
                {
                    _strSystem_DATABASE_PASSWORD = value;
                }
            }

            /// <summary>
            /// パノラマの表示.(True, False)
            /// </summary>
            public static bool XRayPanorama
            {
                get
                {
                    // Passes the stored text to getBool. That text is null if the ini was absent
                    // at first access and no Read has succeeded since.
                    return getBool(_strSystem_XRAY_PANORAMA);
                }
                set
                {
                    // Stores getBoolStr's text form, so the field keeps the same kind of text that
                    // Read loads and other bool getters expect.
                    _strSystem_XRAY_PANORAMA = getBoolStr(value);
                }
            }

            /// <summary>
            /// デンタルの表示.(True, False)
            /// </summary>
            public static bool XRayDental
            {
                get
                {
                    // Like the other XRAY getters, this converts on every call. A changed file
                    // value is only seen after Read runs again.
                    return getBool(_strSystem_XRAY_DENTAL);
                }
                set
                {
                    _strSystem_XRAY_DENTAL = getBoolStr(value);
                }
            }

            /// <summary>
            /// セファロの表示.(True, False)
            /// </summary>
            public static bool XRayCephal
            {
                get
                {
                    return getBool(_strSystem_XRAY_CEPHAL);
                }
                set
                {
                    _strSystem_XRAY_CEPHAL = getBoolStr(value);
                }
            }

            /// <summary>
            /// CTの表示.(True, False)
            /// </summary>
            public static bool XRayCT
            {
                get
                {
                    return getBool(_strSystem_XRAY_CT);
                }
                set
                {
                    _strSystem_XRAY_CT = getBoolStr(value);
                }
            }

            /// <summary>
            /// ＩＰスキャナの表示.(True, False)
            /// </summary>
            public static bool XRayIPScaner
            {
                get
                {
                    return getBool(_strSystem_XRAY_IPSCANER);
                }
                set
                {
                    _strSystem_XRAY_IPSCANER = getBoolStr(value);
                }
            }

            /// <summary>
            /// カメラの表示.(True, False)
            /// </summary>
            public static bool XRayCamera
            {
                get
                {
                    return getBool(_strSystem_XRAY_CAMERA);
                }
                set
                {
                    _strSystem_XRAY_CAMERA = getBoolStr(value);
                }
            }

            /// <summary>
            /// Ｘ線動画の表示.(True, False)
            /// </summary>
            public static bool XRayMovie
            {
                get
                {
                    return getBool(_strSystem_XRAY_MOVIE);
                }
                set
                {
                    _strSystem_XRAY_MOVIE = getBoolStr(value);
                }
            }

            /// <summary>
            /// オーダ簡単モードの実行.(True, False)
            /// </summary>
            public static bool OrderModeEasy
            {
                get
                {
                    // Read's fallback for ORDERMODE EASY is "0", so with the key missing this
                    // reads whatever getBool makes of "0".
                    return getBool(_strSystem_ORDERMODE_EASY);
                }
                set
                {
                    _strSystem_ORDERMODE_EASY = getBoolStr(value);
                }
            }

            /// <summary>
            /// プラルＩＰの指定のとき.(True, False)
            /// </summary>
            public static bool PluralIpscan
            {
                get
                {
                    // Backed by section ORDERPLURALIPSCAN, key PLURALIPSCAN, with "0" as Read's
                    // fallback.
                    return getBool(_strSystem_ORDERPLURALIPSCAN_PLURALIPSCAN);
                }
                set
                {
                    _strSystem_ORDERPLURALIPSCAN_PLURALIPSCAN = getBoolStr(value);
                }
            }

            /// <summary>
            /// ログの世代（何ヶ月保存するか）
            /// </summary>
            public static int LogGeneration
            {
                get
                {
                    // int.Parse throws FormatException for non-numeric text and
                    // ArgumentNullException for null. The field is null when no ini was found at
                    // startup. With Read's fallback "10" it returns 10.
                    return int.Parse(_strLogGenaration);
                }
                set
                {
                    // Stored as plain decimal text, the same form that the getter's int.Parse
                    // reads back.
                    _strLogGenaration = value.ToString();
                }
            }

            /// <summary>
            /// 削除モードの表示.
            /// </summary>
            public static bool XRayMenuDeleteMode
            {
                get
                {
                    // XRAYMENU flags fall back to "1", so with keys missing the getBool result
                    // comes from "1", not from "0" as for the XRAY flags.
                    return getBool(_strSystem_XRAYMENU_DELETEMODE);
                }
                set
                {
                    _strSystem_XRAYMENU_DELETEMODE = getBoolStr(value);
                }
            }

            /// <summary>
            /// オーダ情報の表示.
            /// </summary>
            public static bool XRayMenuOrderInfo
            {
                get
                {
                    return getBool(_strSystem_XRAYMENU_ORDERINFO);
                }
                set
                {
                    _strSystem_XRAYMENU_ORDERINFO = getBoolStr(value);
                }
            }

            /// <summary>
            /// オーダリストの表示.
            /// </summary>
            public static bool XRayMenuOrderInfoList
            {
                get
                {
                    return getBool(_strSystem_XRAYMENU_ORDERINFOLIST);
                }
                set
                {
                    _strSystem_XRAYMENU_ORDERINFOLIST = getBoolStr(value);
                }
            }

            /// <summary>
            /// Neo-PANが格納されているフルパスのexe名.
            /// </summary>
            public static string XRayExePanorama
            {
                get
                {
                    // Returned without checking that the file exists. Callers that launch it get
                    // the configured text or Read's fallback path.
                    return _strSystem_XRAYEXE_PANORAMA;
                }
                set
                {
                    _strSystem_XRAYEXE_PANORAMA = value;
                }
            }

            /// <summary>
            /// Neo-APEXが格納されているフルパスのexe名.
            /// </summary>
            public static string XRayExeDental
            {
                get
                {
                    return _strSystem_XRAYEXE_DENTAL;
                }
                set
                {
                    _strSystem_XRAYEXE_DENTAL = value;
                }
            }

            /// <summary>
            /// Neo-CEPHが格納されているフルパスのexe名.
            /// </summary>
            public static string XRayExeCephal
            {
                get
                {
                    return _strSystem_XRAYEXE_CEPHAL;
                }
                set
                {
                    _strSystem_XRAYEXE_CEPHAL = value;
                }
            }

            /// <summary>
            /// Neo-PACTが格納されているフルパスのexe名.
            /// </summary>
            public static string XRayExeCT
            {
                get
                {
                    return _strSystem_XRAYEXE_CT;
                }
                set
                {
                    _strSystem_XRAYEXE_CT = value;
                }
            }

            /// <summary>
            /// Neo-DENOが格納されているフルパスのexe名.
            /// </summary>
            public static string XRayExeIPScaner
            {
                get
                {
                    return _strSystem_XRAYEXE_IPSCANER;
                }
                set
                {
                    _strSystem_XRAYEXE_IPSCANER = value;
                }
            }

            /// <summary>
            /// Neo-CAMが格納されているフルパスのexe名.
            /// </summary>
            public static string XRayExeCamera
            {
                get
                {
                    return _strSystem_XRAYEXE_CAMERA;
                }
                set
                {
                    _strSystem_XRAYEXE_CAMERA = value;
                }
            }

            /// <summary>
            /// Neo-MOVが格納されているフルパスのexe名.
            /// </summary>
            public static string XRayExeMovie
            {
                get
                {
                    return _strSystem_XRAYEXE_MOVIE;
                }
                set
                {
                    _strSystem_XRAYEXE_MOVIE = value;
                }
            }

            /// <summary>
            /// パノラマで実行.(True, False)
            /// </summary>
            public static bool XRayOrderPanorama
            {
                get
                {
                    // Backed by XRAYORDER PANORAMA, which falls back to "0" and is separate from
                    // the XRAY PANORAMA display flag.
                    return getBool(_strSystem_XRAYORDER_PANORAMA);
                }
                set
                {
                    _strSystem_XRAYORDER_PANORAMA = getBoolStr(value);
                }
            }

            /// <summary>
            /// デンタルで実行.(True, False)
            /// </summary>
            public static bool XRayOrderDental
            {
                get
                {
                    return getBool(_strSystem_XRAYORDER_DENTAL);
                }
                set
                {
                    _strSystem_XRAYORDER_DENTAL = getBoolStr(value);
                }
            }

            /// <summary>
            /// セファロで実行.(True, False)
            /// </summary>
            public static bool XRayOrderCephal
            {
                get
                {
                    return getBool(_strSystem_XRAYORDER_CEPHAL);
                }
                set
                {
                    _strSystem_XRAYORDER_CEPHAL = getBoolStr(value);
                }
            }

            /// <summary>
            /// ＣＴで実行.(True, False)
            /// </summary>
            public static bool XRayOrderCT
            {
                get
                {
                    return getBool(_strSystem_XRAYORDER_CT);
                }
                set
                {
                    _strSystem_XRAYORDER_CT = getBoolStr(value);
                }
            }

            /// <summary>
            /// ＩＰスキャナで実行.(True, False)
            /// </summary>
            public static bool XRayOrderIPScaner
            {
                get
                {
                    return getBool(_strSystem_XRAYORDER_IPSCANER);
                }
                set
                {
                    _strSystem_XRAYORDER_IPSCANER = getBoolStr(value);
                }
            }

            /// <summary>
            /// 患者情報入力画面の削除ボタンの表示.(True, False)
            /// </summary>
            public static bool PatientInfoDelete
            {
                get
                {
                    return getBool(_strSystem_PATIENTINFO_DELETE);
                }
                set
                {
                    _strSystem_PATIENTINFO_DELETE = getBoolStr(value);
                }
            }

            /// <summary>
            /// 画像管理で、すでに患者ＩＤがある時に、処理を中断モード(True, False)
            /// </summary>
            public static bool PatientInfoNoOverLapId
            {
                get
                {
                    // Backed by PATIENTINFO NOOVERLAPID with fallback "0".
                    return getBool(_strSystem_PATIENTINFO_NOOVERLAPID);
                }
                set
                {
                    _strSystem_PATIENTINFO_NOOVERLAPID = getBoolStr(value);
                }
            }

            /// <summary>
            /// 画像管理で、選択している患者と別の患者ＩＤを入力してしまった場合に警告モード(True, False)
            /// </summary>
            public static bool PatientInfoNoChangeId
            {
                get
                {
                    return getBool(_strSystem_PATIENTINFO_NOCHANGEID);
                }
                set
                {
                    _strSystem_PATIENTINFO_NOCHANGEID = getBoolStr(value);
                }
            }

            /// <summary>
            /// 患者が選択されたときに、見れなくなってしまった取り込み画像にはＸは表示しない(True, False)
            /// </summary>
            public static bool PatientInfoPicDelete
            {
                get
                {
                    return getBool(_strSystem_PATIENTINFO_PICDELETE);
                }
                set
                {
                    _strSystem_PATIENTINFO_PICDELETE = getBoolStr(value);
                }
            }

            /// <summary>
            /// データ移行ユーティリティ.(True, False)
            /// </summary>
            public static bool MenuImageDataMove
            {
                get
                {
                    // The MENU flags IMAGEDATAMOVE, UTILITY and USER all fall back to "1" in Read.
                    return getBool(_strSystem_MENU_IMAGEDATAMOVE);
                }
                set
                {
                    _strSystem_MENU_IMAGEDATAMOVE = getBoolStr(value);
                }
            }

            /// <summary>
            /// ユーティリティ.(True, False)
            /// </summary>
            public static bool MenuUtility
            {
                get
                {
                    return getBool(_strSystem_MENU_UTILITY);
                }
                set
                {
                    _strSystem_MENU_UTILITY = getBoolStr(value);
                }
            }

            /// <summary>
            /// ユーザー設定.(True, False)
            /// </summary>
            public static bool MenuUser
            {
                get
                {
                    return getBool(_strSystem_MENU_USER);
                }
                set
                {
                    _strSystem_MENU_USER = getBoolStr(value);
                }
            }

            /// <summary>
            /// 自動バックアップするか.(True, False)
            /// </summary>
            public static bool BackupAuto
            {
                get
                {
                    // Backed by BACKUP AUTO with fallback "0".
                    return getBool(_strSystem_BACKUP_AUTO);
                }
                set
                {
                    _strSystem_BACKUP_AUTO = getBoolStr(value);
                }
            }

            /// <summary>
            /// ＡＩＣｅｐｈに出力するか.(True, False)
            /// </summary>
            public static bool AICephOutput
            {
                get
                {
                    return getBool(_strSystem_AICEPH_OUTPUT);
                }
                set
                {
                    _strSystem_AICEPH_OUTPUT = getBoolStr(value);
                }
            }

            /// <summary>
            /// ＡＩＣｅｐｈを起動するか.(True, False)
            /// </summary>
            public static bool AICephStartup
            {
                get
                {
                    // Backed by AICEPH STARTUP, which falls back to "1", while AICEPH OUTPUT falls
                    // back to "0".
                    return getBool(_strSystem_AICEPH_STARTUP);
                }
                set
                {
                    _strSystem_AICEPH_STARTUP = getBoolStr(value);
                }
            }

            /// <summary>
            /// ＡＩＣｅｐｈのドライブパス.
            /// </summary>
            public static string AICephDataDrive
            {
                get
                {
                    // Plain string path. Read's fallback is an absolute directory, used as is.
                    return _strSystem_AICEPH_DATADRIVE;
                }
                set
                {
                    _strSystem_AICEPH_DATADRIVE = value;
                }
            }

            /// <summary>
            /// ＡＩＣｅｐｈの実行パス.
            /// </summary>
            public static string AICephExe
            {
                get
                {
                    return _strSystem_AICEPH_EXE;
                }
                set
                {
                    _strSystem_AICEPH_EXE = value;
                }
            }

            /// <summary>
            /// ハイジーンチェックの実行パス.
            /// </summary>
            public static string HygieneExe
            {
                get
                {
                    return _strSystem_HYGIENE_EXE;
                }
                set
                {
                    _strSystem_HYGIENE_EXE = value;
                }
            }

            /// <summary>
            /// デンタルアニメの実行パス.
            /// </summary>
            public static string DentaliExe
            {
                get
                {
                    return _strSystem_DENTALI_EXE;
                }
                set
                {
                    _strSystem_DENTALI_EXE = value;
                }
            }

            /// <summary>
            /// デンタルアニメの画像パス.
            /// </summary>
            public static string DentaliPicPath
            {
                get
                {
                    return _strSystem_DENTALI_PICPATH;
                }
                set
                {
                    _strSystem_DENTALI_PICPATH = value;
                }
            }

            /// <summary>
            /// 郵便番号に、ＣＳＶ番号を使用するか.
            /// </summary>
            public static string YubinCsvYubin
            {
                get
                {
                    // Returned as raw text, not as a bool, even though it is named like a flag. An
                    // empty string is Read's fallback.
                    return _strSystem_YUBIN_CSVYUBIN;
                }
                set
                {
                    _strSystem_YUBIN_CSVYUBIN = value;
                }
            }

            /// <summary>
            /// 郵便番号Zip3.
            /// </summary>
            public static string YubinZipCode3
            {
                get
                {
                    return _strSystem_YUBIN_ZIPCODE3;
                }
                set
                {
                    _strSystem_YUBIN_ZIPCODE3 = value;
                }
            }

            /// <summary>
            /// ドライブ移行.
            /// </summary>
            public static string MoveDrive
            {
                get
                {
                    // Empty string when the MOVE DRIVE key is missing. It is null only if Read
                    // never ran.
                    return _strSystem_MOVE_DRIVE;
                }
                set
                {
                    _strSystem_MOVE_DRIVE = value;
                }
            }

            /// <summary>
            /// ＣＴビュアー使う(0:使わない 1:懇親会 2:システム)
            /// </summary>
            public static int CTViewer
            {
                get
                {
                    // Convert.ToInt32 returns 0 for a null field, so with no ini at startup this
                    // reads 0, while Read's fallback "2" gives 2. Non-numeric text such as "x"
                    // throws FormatException.
                    return Convert.ToInt32(_strSystem_USECTVIEWER_TYPE);
                }
                set
                {
                    // Convert.ToString writes plain decimal text, which the getter parses back
                    // unchanged.
                    _strSystem_USECTVIEWER_TYPE = Convert.ToString(value);
                }
            }

            /// <summary>
            /// 起動時に撮影画像の再読み込みを行う.
            /// </summary>
            public static bool ReadDisplaySettedStartup
            {
                get
                {
                    // Backed by READDISPLAYSETTED STARTUP. Read never assigns this field, so it
                    // stays null unless set through this property.
                    return getBool(_strSystem_READDISPLAYSETTED_STARTUP);
                }
                set
                {
                    _strSystem_READDISPLAYSETTED_STARTUP = getBoolStr(value);
                }
            }

            /// <summary>
            /// モニタ切り替え時に解像度異常メッセージを表示する.
            /// </summary>
            public static bool DisplayDifferentSizeMessageFlag
            {
                get
                {
                    // Backed by MULTIDISPLAY DIFFERENTSIZE with fallback "0".
                    return getBool(_strDisplaySizeErrorMessageFlag);
                }
                set
                {
                    _strDisplaySizeErrorMessageFlag = getBoolStr(value);
                }
            }

            #endregion

            #region 静的読み取りコンストラクタ

            //読み込みを行う.
            static System()
            {
                // Inside the nested class named System, a bare System would resolve to this class,
                // so global:: is needed to reach System.Reflection. The directory comes from the
                // location of the entry assembly's file.
                string path = Path.GetDirectoryName(global::System.Reflection.Assembly.GetEntryAssembly().Location);
                _strIniFilePath = Path.Combine(path, INI_NAME);
                // Existence is checked once here. Creating the file later changes nothing until
                // Read(string) is called.
                _IniExists = File.Exists(_strIniFilePath);

                // When the file is absent, Read is skipped entirely. Its fallbacks are then never
                // applied and every field stays null, which is why some getters can throw or
                // return 0.
                if (_IniExists)
                {
                    // The bool result is ignored. A failure partway leaves earlier fields loaded
                    // and later ones null.
                    Read();
                }
            }

            #endregion

            #region メソッド

            /// <summary>
            /// Reloads every field from _strIniFilePath, giving each getString call a section, a
            /// key and a fallback; those fallbacks are the only defaults this class has. It does
            /// not check _IniExists, so calling it directly on a missing file leaves the outcome to
            /// getString. An exception stops the sequence, leaving earlier fields with new values
            /// and later fields unchanged, and returns false.
            /// </summary>
            public static bool Read()
            {
                try
                {
                    // Database fields are loaded first, so they are the most likely to be updated
                    // when a later key fails.
                    _strSystem_DATABASE_DB = getString(_strIniFilePath, "DATABASE", "DB", "adrplus");
                    _strSystem_DATABASE_USER = getString(_strIniFilePath, "DATABASE", "USER", "adrplus");
                    _strSystem_DATABASE_PASSWORD = getString(_strIniFilePath, "DATABASE", "PASSWORD", "<db-password>");
                    // Bool settings are loaded as text. "0" and "1" are the fallbacks, and getBool
                    // interprets them later, not here.
                    _strSystem_XRAY_PANORAMA = getString(_strIniFilePath, "XRAY", "PANORAMA", "0");
                    _strSystem_XRAY_DENTAL = getString(_strIniFilePath, "XRAY", "DENTAL", "0");
                    _strSystem_XRAY_CEPHAL = getString(_strIniFilePath, "XRAY", "CEPHAL", "0");
                    _strSystem_XRAY_CT = getString(_strIniFilePath, "XRAY", "CT", "0");
                    _strSystem_XRAY_IPSCANER = getString(_strIniFilePath, "XRAY", "IPSCANER", "0");
                    _strSystem_XRAY_CAMERA = getString(_strIniFilePath, "XRAY", "CAMERA", "0");
                    _strSystem_XRAY_MOVIE = getString(_strIniFilePath, "XRAY", "MOVIE", "0");
                    _strSystem_XRAYMENU_DELETEMODE = getString(_strIniFilePath, "XRAYMENU", "DELETEMODE", "1");
                    _strSystem_XRAYMENU_ORDERINFO = getString(_strIniFilePath, "XRAYMENU", "ORDERINFO", "1");
                    _strSystem_XRAYMENU_ORDERINFOLIST = getString(_strIniFilePath, "XRAYMENU", "ORDERINFOLIST", "1");
                    // The executable fallbacks are absolute paths. They apply when a key is
                    // missing, whatever directory the application runs from.
                    _strSystem_XRAYEXE_PANORAMA = getString(_strIniFilePath, "XRAYEXE", "PANORAMA", @"C:\LanvoTor\NEO_PANORAMA.EXE");
                    _strSystem_XRAYEXE_DENTAL = getString(_strIniFilePath, "XRAYEXE", "DENTAL", @"C:\LanvoTor\NEO_APIX.EXE");
                    _strSystem_XRAYEXE_CEPHAL = getString(_strIniFilePath, "XRAYEXE", "CEPHAL", @"C:\LanvoTor\NEO_CEPH.EXE");
                    _strSystem_XRAYEXE_CT = getString(_strIniFilePath, "XRAYEXE", "CT", @"C:\LanvoTor\NEO_PACT.EXE");
                    _strSystem_XRAYEXE_IPSCANER = getString(_strIniFilePath, "XRAYEXE", "IPSCANER", @"C:\LanvoTor\NEO_DENO_QST.EXE");
                    _strSystem_XRAYEXE_CAMERA = getString(_strIniFilePath, "XRAYEXE", "CAMERA", @"C:\LanvoTor\NEO_CAM.EXE");
                    _strSystem_XRAYEXE_MOVIE = getString(_strIniFilePath, "XRAYEXE", "MOVIE", @"C:\LanvoTor\NEO_MOV.EXE");
                    _strSystem_XRAYORDER_PANORAMA = getString(_strIniFilePath, "XRAYORDER", "PANORAMA", "0");
                    _strSystem_XRAYORDER_DENTAL = getString(_strIniFilePath, "XRAYORDER", "DENTAL", "0");
                    _strSystem_XRAYORDER_CEPHAL = getString(_strIniFilePath, "XRAYORDER", "CEPHAL", "0");
                    _strSystem_XRAYORDER_CT = getString(_strIniFilePath, "XRAYORDER", "CT", "0");
                    _strSystem_XRAYORDER_IPSCANER = getString(_strIniFilePath, "XRAYORDER", "IPSCANER", "0");
                    _strSystem_PATIENTINFO_DELETE = getString(_strIniFilePath, "PATIENTINFO", "DELETE", "1");
                    _strSystem_PATIENTINFO_NOOVERLAPID = getString(_strIniFilePath, "PATIENTINFO", "NOOVERLAPID", "0");
                    _strSystem_PATIENTINFO_NOCHANGEID = getString(_strIniFilePath, "PATIENTINFO", "NOCHANGEID", "0");
                    _strSystem_PATIENTINFO_PICDELETE = getString(_strIniFilePath, "PATIENTINFO", "PICDELETE", "1");
                    _strSystem_MENU_IMAGEDATAMOVE = getString(_strIniFilePath, "MENU", "IMAGEDATAMOVE", "1");
                    _strSystem_MENU_UTILITY = getString(_strIniFilePath, "MENU", "UTILITY", "1");
                    _strSystem_MENU_USER = getString(_strIniFilePath, "MENU", "USER", "1");
                    _strSystem_BACKUP_AUTO = getString(_strIniFilePath, "BACKUP", "AUTO", "0");
                    _strSystem_AICEPH_OUTPUT = getString(_strIniFilePath, "AICEPH", "OUTPUT", "0");
                    _strSystem_AICEPH_STARTUP = getString(_strIniFilePath, "AICEPH", "STARTUP", "1");
                    // The AICEPH data drive and executable fallbacks are separate absolute paths.
                    // Changing one does not update the other.
                    _strSystem_AICEPH_DATADRIVE = getString(_strIniFilePath, "AICEPH", "DATADRIVE", @"C:\Program Files\AI_Ceph\ZENRENEXPlusData");
                    _strSystem_AICEPH_EXE = getString(_strIniFilePath, "AICEPH", "EXE", @"C:\Program Files\AI_Ceph\AI_Ceph.exe");
                    _strSystem_HYGIENE_EXE = getString(_strIniFilePath, "HYGIENE", "EXE", @"C:\LanvoTor\HYGIENE.EXE");
                    _strSystem_DENTALI_EXE = getString(_strIniFilePath, "DENTALI", "EXE", @"C:\DentalIFlash\DentalIFlashB.EXE");
                    _strSystem_DENTALI_PICPATH = getString(_strIniFilePath, "DENTALI", "PICPATH", @"C:\Dental_anime");
                    // Empty string fallbacks mean these three settings are "" rather than null
                    // after a successful Read with the keys missing.
                    _strSystem_YUBIN_CSVYUBIN = getString(_strIniFilePath, "YUBIN", "CSVYUBIN", "");
                    _strSystem_YUBIN_ZIPCODE3 = getString(_strIniFilePath, "YUBIN", "ZIPCODE3", "");
                    _strSystem_MOVE_DRIVE = getString(_strIniFilePath, "MOVE", "DRIVE", "");
                    // Section USECTVIEWER with fallback "2". This is the only place where
                    // CTViewer's default of 2 comes from.
                    _strSystem_USECTVIEWER_TYPE = getString(_strIniFilePath, "USECTVIEWER", "TYPE", "2");
                    _strSystem_ORDERMODE_EASY = getString(_strIniFilePath, "ORDERMODE", "EASY", "0");
                    _strSystem_ORDERPLURALIPSCAN_PLURALIPSCAN = getString(_strIniFilePath, "ORDERPLURALIPSCAN", "PLURALIPSCAN", "0");
                    // Loads section LOG, key GENERATION into _strLogGenaration. With the key
                    // missing, LogGeneration parses the fallback "10".
                    _strLogGenaration = getString(_strIniFilePath, "LOG", "GENERATION", "10");
                    // Loads section MULTIDISPLAY, key DIFFERENTSIZE into the field behind
                    // DisplayDifferentSizeMessageFlag.
                    _strDisplaySizeErrorMessageFlag = getString(_strIniFilePath, "MULTIDISPLAY", "DIFFERENTSIZE", "0");

                    // True only means no getString call threw. Values are not validated, so bad
                    // numeric text surfaces later in LogGeneration or CTViewer.
                    return true;
                }
                catch (Exception)
                {
                    // The exception is discarded, and the fields already loaded keep their new
                    // values.
                    return false;
                }
            }

            /// <summary>
            /// Points the class at another ini file and reloads from it. The path and Exists are
            /// replaced before the existence check, so after a call on a missing file, later Read
            /// calls and Exists refer to the new path.
            /// </summary>
            public static bool Read(string strIniFilePath)
            {
                // Setting the path first means a following parameterless Read uses this file
                // rather than the one next to the executable.
                _strIniFilePath = strIniFilePath;
                _IniExists = File.Exists(_strIniFilePath);

                // && short-circuits. With no file, Read is not called, fields keep their earlier
                // values and false is returned. With a file, the result is Read's.
                return (_IniExists && Read());
            }

            #endregion
        }

	}
}
