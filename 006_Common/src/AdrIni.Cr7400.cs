/*
 * Keeps the CR-7400 settings from the CR7400 section of Neo_Cr7400.ini, found beside the entry
 * assembly, in private static string fields behind static properties. The static constructor
 * locates the file once and, when it is there, calls Read to fill all twenty-two fields. Callers
 * then get or set properties in memory and call Write to store every key back to the same path.
 * Most properties pass the raw string through, while five expose it as a bool by converting with
 * getBool on get and getBoolStr on set.
 */
using System;
using System.IO;
using System.Reflection;

namespace LanvoTor
{
    /// <summary>
    /// CR-7400 Configuration Ini File (Neo_Cr7400.ini)
    /// </summary>
    public static partial class AdrIni
    {
        /// <summary>
        /// Nested static class, so its state is per process and shared by every caller; its static
        /// constructor runs before the first of its members is used.
        /// </summary>
        public static class Cr7400
        {
            /// <summary>
            /// Bare file name; the static constructor joins it to the entry assembly's directory,
            /// so the process working directory has no effect on which file is used.
            /// </summary>
            private const string INI_NAME = "Neo_Cr7400.ini";

            /// <summary>
            /// Built once in the static constructor and used by both Read and Write, so loading and
            /// saving always target the same file.
            /// </summary>
            private static string _strIniFilePath;
            /// <summary>
            /// Set once from File.Exists at type initialization; neither Read nor Write updates it,
            /// so it keeps reporting that first result even if the file later appears or is
            /// removed.
            /// </summary>
            private static bool _IniExists;

            /// <summary>
            /// One backing string per key, named like the key after the _strCr7400_ prefix; they
            /// have no initializers, so when the file was absent at startup they stay null until a
            /// setter or Read assigns them.
            /// </summary>
            private static string _strCr7400_DeviceIdPH;
            private static string _strCr7400_DeviceIdDH;
            private static string _strCr7400_DeviceIdCH;
            private static string _strCr7400_DeviceIdPL;
            private static string _strCr7400_DeviceIdDL;
            private static string _strCr7400_DeviceIdCL;
            private static string _strCr7400_UnsharpMask;
            private static string _strCr7400_IntraOral_HighResolution;
            private static string _strCr7400_IntraOral_LowResolution;
            private static string _strCr7400_ExtraOral_HighResolution;
            private static string _strCr7400_ExtraOral_LowResolution;
            private static string _strCr7400_Rotation;
            private static string _strCr7400_Mirror;
            /// <summary>
            /// Stored as text although HideSave is a bool property; the field holds either the text
            /// Read found or getBoolStr's output, and Write writes that text back unchanged.
            /// </summary>
            private static string _strCr7400_HideSave;
            private static string _strCr7400_IntraOral_Sharpness;
            private static string _strCr7400_IntraOral_Anatomy;
            private static string _strCr7400_Panorama_Contrast;
            private static string _strCr7400_Panorama_Sharpness;
            private static string _strCr7400_Panorama_FilterStrength;
            private static string _strCr7400_Cephalo_Sharpness;
            private static string _strCr7400_UseAlula;
            private static string _strCr7400_UseIrradiateFile;

            /// <summary>
            /// Only the File.Exists result captured during type initialization.
            /// </summary>
            public static bool Exists { get { return _IniExists; } }
            public static string DeviceIdPH {
                get { return _strCr7400_DeviceIdPH; }
                set { _strCr7400_DeviceIdPH = value; }
            }
            public static string DeviceIdDH
            {
                get { return _strCr7400_DeviceIdDH; }
                set { _strCr7400_DeviceIdDH = value; }
            }
            public static string DeviceIdCH
            {
                get { return _strCr7400_DeviceIdCH; }
                set { _strCr7400_DeviceIdCH = value; }
            }
            public static string DeviceIdPL
            {
                get { return _strCr7400_DeviceIdPL; }
                set { _strCr7400_DeviceIdPL = value; }
            }
            public static string DeviceIdDL
            {
                get { return _strCr7400_DeviceIdDL; }
                set { _strCr7400_DeviceIdDL = value; }
            }
            public static string DeviceIdCL
            {
                get { return _strCr7400_DeviceIdCL; }
                set { _strCr7400_DeviceIdCL = value; }
            }
            public static string UnsharpMask
            {
                get { return _strCr7400_UnsharpMask; }
                set { _strCr7400_UnsharpMask = value; }
            }
            public static string IntraOral_HighResolution
            {
                get { return _strCr7400_IntraOral_HighResolution; }
                set { _strCr7400_IntraOral_HighResolution = value; }
            }
            public static string IntraOral_LowResolution
            {
                get { return _strCr7400_IntraOral_LowResolution; }
                set { _strCr7400_IntraOral_LowResolution = value; }
            }
            public static string ExtraOral_HighResolution
            {
                get { return _strCr7400_ExtraOral_HighResolution; }
                set { _strCr7400_ExtraOral_HighResolution = value; }
            }
            public static string ExtraOral_LowResolution
            {
                get { return _strCr7400_ExtraOral_LowResolution; }
                set { _strCr7400_ExtraOral_LowResolution = value; }
            }
            public static string Rotation
            {
                get { return _strCr7400_Rotation; }
                set { _strCr7400_Rotation = value; }
            }
            public static string Mirror
            {
                get { return _strCr7400_Mirror; }
                set { _strCr7400_Mirror = value; }
            }
            /// <summary>
            /// Bool view over a string field: the getter converts on every read through getBool,
            /// and the setter replaces the stored text with getBoolStr's form, so a value loaded
            /// from the file keeps its original spelling until this setter is used.
            /// </summary>
            public static bool HideSave {
                get { return getBool(_strCr7400_HideSave); }
                set { _strCr7400_HideSave = getBoolStr(value); }
            }
            public static bool IntraOral_Sharpness {
                get { return getBool(_strCr7400_IntraOral_Sharpness); }
                set { _strCr7400_IntraOral_Sharpness = getBoolStr(value); }
            }
            public static string IntraOral_Anatomy
            {
                get { return _strCr7400_IntraOral_Anatomy; }
                set { _strCr7400_IntraOral_Anatomy = value; }
            }
            public static string Panorama_Contrast
            {
                get { return _strCr7400_Panorama_Contrast; }
                set { _strCr7400_Panorama_Contrast = value; }
            }
            public static bool Panorama_Sharpness {
                get { return getBool(_strCr7400_Panorama_Sharpness); }
                set { _strCr7400_Panorama_Sharpness = getBoolStr(value); }
            }
            public static string Panorama_FilterStrength
            {
                get { return _strCr7400_Panorama_FilterStrength; }
                set { _strCr7400_Panorama_FilterStrength = value; }
            }
            public static string Cephalo_Sharpness
            {
                get { return _strCr7400_Cephalo_Sharpness; }
                set { _strCr7400_Cephalo_Sharpness = value; }
            }
            public static bool UseAlula {
                get { return getBool(_strCr7400_UseAlula); }
                set { _strCr7400_UseAlula = getBoolStr(value); }
            }
            public static bool UseIrradiateFile {
                get { return getBool(_strCr7400_UseIrradiateFile); }
                set { _strCr7400_UseIrradiateFile = getBoolStr(value); }
            }

            /// <summary>
            /// コンストラクター
            /// </summary>
            static Cr7400()
            {
                // GetDirectoryName drops the executable's file name from the entry assembly's
                // location; despite its name the variable holds that folder, which is where the
                // settings file is looked for.
                string strAssemblyName = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                _strIniFilePath = Path.Combine(strAssemblyName, INI_NAME);
                // When this is false Read is skipped and the fields keep their null defaults, but
                // Write can still be called and targets this same path.
                _IniExists = File.Exists(_strIniFilePath);
                if (_IniExists) {
                    // The bool result is discarded, so a read that throws partway leaves the
                    // fields it reached filled and the rest null, with nothing reported to
                    // callers.
                    Read();
                }
            }

            /// <summary>
            /// 読み込み
            /// </summary>
            public static bool Read()
            {
                // Looks up each key of the CR7400 section in turn, passing an empty string as
                // getString's last argument; Read itself does not consult Exists, so callers can
                // use it to reload after the file changes.
                try {
                    _strCr7400_DeviceIdPH = getString(_strIniFilePath, "CR7400", "DeviceIdPH", "");
                    _strCr7400_DeviceIdDH = getString(_strIniFilePath, "CR7400", "DeviceIdDH", "");
                    _strCr7400_DeviceIdCH = getString(_strIniFilePath, "CR7400", "DeviceIdCH", "");
                    _strCr7400_DeviceIdPL = getString(_strIniFilePath, "CR7400", "DeviceIdPL", "");
                    _strCr7400_DeviceIdDL = getString(_strIniFilePath, "CR7400", "DeviceIdDL", "");
                    _strCr7400_DeviceIdCL = getString(_strIniFilePath, "CR7400", "DeviceIdCL", "");
                    _strCr7400_UnsharpMask = getString(_strIniFilePath, "CR7400", "UnsharpMask", "");
                    _strCr7400_IntraOral_HighResolution = getString(_strIniFilePath, "CR7400", "IntraOral_HighResolution", "");
                    _strCr7400_IntraOral_LowResolution = getString(_strIniFilePath, "CR7400", "IntraOral_LowResolution", "");
                    _strCr7400_ExtraOral_HighResolution = getString(_strIniFilePath, "CR7400", "ExtraOral_HighResolution", "");
                    _strCr7400_ExtraOral_LowResolution = getString(_strIniFilePath, "CR7400", "ExtraOral_LowResolution", "");
                    _strCr7400_Rotation = getString(_strIniFilePath, "CR7400", "Rotation", "");
                    _strCr7400_Mirror = getString(_strIniFilePath, "CR7400", "Mirror", "");
                    _strCr7400_HideSave = getString(_strIniFilePath, "CR7400", "HideSave", "");
                    _strCr7400_IntraOral_Sharpness = getString(_strIniFilePath, "CR7400", "IntraOral_Sharpness", "");
                    _strCr7400_IntraOral_Anatomy = getString(_strIniFilePath, "CR7400", "IntraOral_Anatomy", "");
                    _strCr7400_Panorama_Contrast = getString(_strIniFilePath, "CR7400", "Panorama_Contrast", "");
                    _strCr7400_Panorama_Sharpness = getString(_strIniFilePath, "CR7400", "Panorama_Sharpness", "");
                    _strCr7400_Panorama_FilterStrength = getString(_strIniFilePath, "CR7400", "Panorama_FilterStrength", "");
                    _strCr7400_Cephalo_Sharpness = getString(_strIniFilePath, "CR7400", "Cephalo_Sharpness", "");
                    _strCr7400_UseAlula = getString(_strIniFilePath, "CR7400", "UseAlula", "");
                    _strCr7400_UseIrradiateFile = getString(_strIniFilePath, "CR7400", "UseIrradiateFile", "");
                    // Reached only when all twenty-two lookups finished without an exception.
                    return true;
                } catch (Exception) {
                    // Any exception stops the sequence: fields assigned before the failing key
                    // already hold new values and later ones keep their previous values, so a
                    // false result can leave a mix of old and new settings.
                    return false;
                }
            }

            /// <summary>
            /// 書き込み
            /// </summary>
            public static bool Write()
            {
                // Writes the keys in the same order Read uses; fields still null, as after a
                // missing file, are handed to setString as they are.
                try {
                    setString(_strIniFilePath, "CR7400", "DeviceIdPH", _strCr7400_DeviceIdPH);
                    setString(_strIniFilePath, "CR7400", "DeviceIdDH", _strCr7400_DeviceIdDH);
                    setString(_strIniFilePath, "CR7400", "DeviceIdCH", _strCr7400_DeviceIdCH);
                    setString(_strIniFilePath, "CR7400", "DeviceIdPL", _strCr7400_DeviceIdPL);
                    setString(_strIniFilePath, "CR7400", "DeviceIdDL", _strCr7400_DeviceIdDL);
                    setString(_strIniFilePath, "CR7400", "DeviceIdCL", _strCr7400_DeviceIdCL);
                    setString(_strIniFilePath, "CR7400", "UnsharpMask", _strCr7400_UnsharpMask);
                    setString(_strIniFilePath, "CR7400", "IntraOral_HighResolution", _strCr7400_IntraOral_HighResolution);
                    setString(_strIniFilePath, "CR7400", "IntraOral_LowResolution", _strCr7400_IntraOral_LowResolution);
                    setString(_strIniFilePath, "CR7400", "ExtraOral_HighResolution", _strCr7400_ExtraOral_HighResolution);
                    setString(_strIniFilePath, "CR7400", "ExtraOral_LowResolution", _strCr7400_ExtraOral_LowResolution);
                    setString(_strIniFilePath, "CR7400", "Rotation", _strCr7400_Rotation);
                    setString(_strIniFilePath, "CR7400", "Mirror", _strCr7400_Mirror);
                    // The five bool-backed keys are written as their stored text, so a value never
                    // reassigned through its property goes back exactly as it was read.
                    setString(_strIniFilePath, "CR7400", "HideSave", _strCr7400_HideSave);
                    setString(_strIniFilePath, "CR7400", "IntraOral_Sharpness", _strCr7400_IntraOral_Sharpness);
                    setString(_strIniFilePath, "CR7400", "IntraOral_Anatomy", _strCr7400_IntraOral_Anatomy);
                    setString(_strIniFilePath, "CR7400", "Panorama_Contrast", _strCr7400_Panorama_Contrast);
                    setString(_strIniFilePath, "CR7400", "Panorama_Sharpness", _strCr7400_Panorama_Sharpness);
                    setString(_strIniFilePath, "CR7400", "Panorama_FilterStrength", _strCr7400_Panorama_FilterStrength);
                    setString(_strIniFilePath, "CR7400", "Cephalo_Sharpness", _strCr7400_Cephalo_Sharpness);
                    setString(_strIniFilePath, "CR7400", "UseAlula", _strCr7400_UseAlula);
                    setString(_strIniFilePath, "CR7400", "UseIrradiateFile", _strCr7400_UseIrradiateFile);
                    // Reached only when every setString call returned without throwing.
                    return true;
                } catch (Exception) {
                    // An exception ends the sequence, so keys before the failing one are already
                    // written and the rest are not; the caller sees only false.
                    return false;
                }
            }
        }
    }
}
