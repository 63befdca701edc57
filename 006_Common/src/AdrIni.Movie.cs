/*
 * Keeps four movie settings from the MOVIE section of Neo_Movie.ini, located beside the entry
 * assembly, in static string fields. The static constructor reads them once if the file exists,
 * setters change only memory, and Write stores all four back; FullScreen is exposed as a bool
 * through getBool and getBoolStr, the others as raw strings.
 */
using System;
using System.IO;
using System.Reflection;

namespace LanvoTor
{
    /// <summary>
    /// Movieの設定ファイル(Neo_Movie.ini)
    /// </summary>
    public static partial class AdrIni
    {
        public static class MovIni
        {
            private const string INI_NAME = "Neo_Movie.ini";

            private static string _strIniFilePath;
            private static bool _IniExists;

            // Movieの設定値
            private static string _str_MOVIE_MAXRECTIME;
            private static string _str_MOVIE_DEVICEID;
            /// <summary>
            /// Backs Compress_Conf but is stored under the key COMPRESS, so property, field and key
            /// names differ.
            /// </summary>
            private static string _str_MOVIE_COMPRESS_CONF;
            private static string _str_MOVIE_FULLSCREEN;

            /// <summary>
            /// Only the result of the single File.Exists check made at type initialization.
            /// </summary>
            public static bool Exists{get{return _IniExists;}}
            public static string MovieMaxRecTime
            {
                get { return _str_MOVIE_MAXRECTIME; }
                set {_str_MOVIE_MAXRECTIME = value;}
            }
            public static string MovieDeviceId
            {
                get { return _str_MOVIE_DEVICEID; }
                set {_str_MOVIE_DEVICEID = value;}
            }
            public static string Compress_Conf
            {
                get { return _str_MOVIE_COMPRESS_CONF; }
                set { _str_MOVIE_COMPRESS_CONF = value; }
            }

            public static bool FullScreen {
                get { return getBool(_str_MOVIE_FULLSCREEN); }
                set { _str_MOVIE_FULLSCREEN = getBoolStr(value); }
            }

            /// <summary>
            /// コンストラクター
            /// </summary>
            static MovIni()
            {
                string strAssemblyName = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                _strIniFilePath = Path.Combine(strAssemblyName, INI_NAME);
                _IniExists = File.Exists(_strIniFilePath);
                if (_IniExists) {
                    Read();
                }
            }

            /// <summary>
            /// 読み込み
            /// </summary>
            public static bool Read()
            {
                try{
                    // Each lookup passes a literal last argument ("60", "290", "0", "0") with the
                    // path, section and key; results stay strings, so callers parse
                    // MovieMaxRecTime and MovieDeviceId themselves.
                    _str_MOVIE_MAXRECTIME   =getString(_strIniFilePath, "MOVIE", "MAXRECTIME", "60");
                    _str_MOVIE_DEVICEID     =getString(_strIniFilePath, "MOVIE", "DEVICEID", "290");
                    _str_MOVIE_COMPRESS_CONF=getString(_strIniFilePath, "MOVIE", "COMPRESS", "0");
                    _str_MOVIE_FULLSCREEN   =getString(_strIniFilePath, "MOVIE", "FULLSCREEN", "0");
                }catch(Exception){
                    // A throw leaves earlier fields updated and later ones unchanged; true is
                    // returned only after all four assignments.
                    return false;
                }
                return true;
            }

            /// <summary>
            /// 書き込み
            /// </summary>
            public static bool Write()
            {
                // Writes all four keys in order, including fields still null because the file was
                // absent at startup; an exception stops at the failing key.
                try{
                    setString(_strIniFilePath, "MOVIE", "MAXRECTIME", _str_MOVIE_MAXRECTIME);
                    setString(_strIniFilePath, "MOVIE", "DEVICEID", _str_MOVIE_DEVICEID);
                    setString(_strIniFilePath, "MOVIE", "COMPRESS", _str_MOVIE_COMPRESS_CONF);
                    setString(_strIniFilePath, "MOVIE", "FULLSCREEN", _str_MOVIE_FULLSCREEN);
                }catch(Exception){
                    return false;
                }
                return true;
            }
        }
    }
}
