/*
 * Loads and saves three groups of INI settings, each held as static state: a large Panorama2 set,
 * one 3D setting, and an image folder path. Each nested class builds its INI path from the entry
 * assembly's folder in a static constructor, records whether that file exists, and calls Read only
 * if it does. Read fetches every key through AdrIni.getString with a fallback value, and Write
 * sends the same section and key names back through AdrIni.setString. Callers change values
 * through the properties and must call Write to persist them. Both methods report any exception as
 * false rather than throwing.
 */
using System;
using System.IO;
using System.Windows;
using System.Reflection;

namespace LanvoTor
{
	public static partial class AdrIni
    {
		#region Member  [ADR_PAN2.ini]
        public static partial class Panorama2
        {
			// Interface
            public static string AD2ControlD0
            {
                // Each property here reads or writes its backing string directly, with no parsing,
                // trimming or range check. A value set here stays in memory until Write runs, and
                // a later Read overwrites it with whatever the file holds.
                get { return _strPan2_AD2_CONTROL_D0; }
                set { _strPan2_AD2_CONTROL_D0 = value; }
            }
            public static string AD2ControlD1
            {
                get { return _strPan2_AD2_CONTROL_D1; }
                set { _strPan2_AD2_CONTROL_D1 = value; }
            }
            public static string AD2ControlD2
            {
                get { return _strPan2_AD2_CONTROL_D2; }
                set { _strPan2_AD2_CONTROL_D2 = value; }
            }
            public static string AD2ControlD3
            {
                get { return _strPan2_AD2_CONTROL_D3; }
                set { _strPan2_AD2_CONTROL_D3 = value; }
            }
            public static string AD2ControlD4
            {
                get { return _strPan2_AD2_CONTROL_D4; }
                set { _strPan2_AD2_CONTROL_D4 = value; }
            }
            public static string AD2ControlD5
            {
                get { return _strPan2_AD2_CONTROL_D5; }
                set { _strPan2_AD2_CONTROL_D5 = value; }
            }
            public static string AD2ControlD6
            {
                get { return _strPan2_AD2_CONTROL_D6; }
                set { _strPan2_AD2_CONTROL_D6 = value; }
            }
            public static string AD2ControlD7
            {
                get { return _strPan2_AD2_CONTROL_D7; }
                set { _strPan2_AD2_CONTROL_D7 = value; }
            }
            public static string AD2ControlD8
            {
                get { return _strPan2_AD2_CONTROL_D8; }
                set { _strPan2_AD2_CONTROL_D8 = value; }
            }
            public static string AD2ControlD9
            {
                get { return _strPan2_AD2_CONTROL_D9; }
                set { _strPan2_AD2_CONTROL_D9 = value; }
            }
            public static string AD2PXGAGain
            {
                get { return _strPan2_AD2_PXGAGAIN; }
                set { _strPan2_AD2_PXGAGAIN = value; }
            }

			#region XYCORR
            /// <summary>
            /// The XYCORR values fall back in Read to XPOS "0", YPOS "768", UPPERYPOS "0" and
            /// CCDGAP "2" when the file has no such key.
            /// </summary>
            public static string XPOS
            {
                get { return _strPan2_XPOS; }
                set { _strPan2_XPOS = value; }
            }
            public static string YPOS
            {
                get { return _strPan2_YPOS; }
                set { _strPan2_YPOS = value; }
            }
            public static string UpperYpos
            {
                get { return _strPan2_UPPERYPOS; }
                set { _strPan2_UPPERYPOS = value; }
            }
            public static string CCDGap
            {
                get { return _strPan2_CCDGAP; }
                set { _strPan2_CCDGAP = value; }
            }
			#endregion // XYCORR

			#region Emphasis
            /// <summary>
            /// This region gathers keys from three INI sections. AveRange, AveRangeLow and
            /// ChgsumRange come from BRISMOOTH, with fallbacks "80", "80" and "30".
            /// </summary>
            public static string AveRange
            {
                get { return _strPan2_AVERANGE; }
                set { _strPan2_AVERANGE = value; }
            }
            public static string AveRangeLow
            {
                get { return _strPan2_AVERANGELOW; }
                set { _strPan2_AVERANGELOW = value; }
            }
            public static string ChgsumRange
            {
                get { return _strPan2_CHGSUMRANGE; }
                set { _strPan2_CHGSUMRANGE = value; }
            }
			/// <summary>
			/// Read fills this from the BOTHSIDECUT section, not BRISMOOTH, with fallback "1".
			/// </summary>
			public static string Percentage
			{
				get { return _strPan2_PERCENTAGE; }
				set { _strPan2_PERCENTAGE = value; }
			}
			/// <summary>
			/// SimaRange and SmoothRange come from the EMPHASISCONTRAST section, with fallbacks
			/// "15" and "200".
			/// </summary>
			public static string SimaRange
			{
				get { return _strPan2_SIMARANGE; }
				set { _strPan2_SIMARANGE = value; }
			}
			public static string SmoothRange
			{
				get { return _strPan2_SMOOTHRANGE; }
				set { _strPan2_SMOOTHRANGE = value; }
			}
			#endregion // Emphasis


			/// <summary>
			/// The runtime calls this once, before the first access to any Panorama2 member. If the
			/// file is absent, Read is skipped and every field keeps the value it held at type
			/// initialization.
			/// </summary>
			static Panorama2()
			{
				// Update File Path
                string dir = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                // The file name is joined to the folder of the entry assembly, so the INI file is
                // looked up beside the running executable, not in the current working directory.
                _strIniFilePath = Path.Combine(dir, INI_NAME);

				// The existence flag is set only here. A file created later by Write, or deleted
				// later, does not change it.
				_IniExists = File.Exists(_strIniFilePath);
				if(_IniExists){
					Read();
				}
			}
			/// <summary>
			/// Assigns each field in turn, in the order written. If a call throws partway, the
			/// fields already assigned keep their new values and the rest keep their old ones, and
			/// the method returns false. It can be called again at any time to reload after the
			/// file changes.
			/// </summary>
			public static bool Read()
			{	
				try
				{
					// [ADR_PAN_2]
					_strPan2_DATABASE_DB = AdrIni.getString(_strIniFilePath, "ADR_PAN_2", "DBName", "adrplus");
					_strPan2_DATABASE_USER = AdrIni.getString(_strIniFilePath, "ADR_PAN_2", "DBUserName", "adrplus");
					_strPan2_DATABASE_PASSWORD = AdrIni.getString(_strIniFilePath, "ADR_PAN_2", "DBPassword", "<db-password>");
					// The ADR_PAN_2 section holds device and timing values, all kept as text.
					// DeviceId and RS232C fall back to "1", TimeStep to "10", TimeLag to "50" and
					// InitRetryTime to "60".
					_strPan2_DEVICEID = AdrIni.getString(_strIniFilePath, "ADR_PAN_2", "DeviceId", "1");
					_strPan2_RS232C = AdrIni.getString(_strIniFilePath, "ADR_PAN_2", "RS232C", "1");
					_strPan2_TIMESTEP = AdrIni.getString(_strIniFilePath, "ADR_PAN_2", "TimeStep", "10");
					_strPan2_TIMELAG = AdrIni.getString(_strIniFilePath, "ADR_PAN_2", "TimeLag", "50");
					_strPan2_STARTWAVE = AdrIni.getString(_strIniFilePath, "ADR_PAN_2", "StartWave", "wait.wav");
					_strPan2_INIT_RETRYTIME = AdrIni.getString(_strIniFilePath, "ADR_PAN_2", "InitRetryTime", "60");

					//[ExOption]
					_strPan2_PICT_LINENUM = AdrIni.getString(_strIniFilePath, "ExOption", "PictLineNum", "10");
					// PictLineNum falls back to "10" and PictLineColor to "0".
					_strPan2_PICT_LINECOLOR = AdrIni.getString(_strIniFilePath, "ExOption", "PictLineColor", "0");

					// [DEBUG]
					_strPan2_PROCESS = AdrIni.getString(_strIniFilePath, "DEBUG", "PROCESS", "0");
					// All five DEBUG keys fall back to "0".
					_strPan2_PARAM = AdrIni.getString(_strIniFilePath, "DEBUG", "PARAM", "0");
					_strPan2_CHECKSTATE = AdrIni.getString(_strIniFilePath, "DEBUG", "CHECKSTATE", "0");
					_strPan2_DEBUG4 = AdrIni.getString(_strIniFilePath, "DEBUG", "DEBUG4", "0");
					_strPan2_OUTPUT = AdrIni.getString(_strIniFilePath, "DEBUG", "OUTPUT", "0");


                    // [DLL]
                    _strPan2_FILENAME = AdrIni.getString(_strIniFilePath, "DLL", "FILENAME", "");

					// [LOADPROG]
					_strPan2_FPGA = AdrIni.getString(_strIniFilePath, "LOADPROG", "FPGA", "");
					// FPGA and BOOT fall back to an empty string, while their FLG_ keys fall back
					// to "1".
					_strPan2_BOOT = AdrIni.getString(_strIniFilePath, "LOADPROG", "BOOT", "");
					_strPan2_FLG_FPGA = AdrIni.getString(_strIniFilePath, "LOADPROG", "FLG_FPGA", "1");
					_strPan2_FLG_BOOT = AdrIni.getString(_strIniFilePath, "LOADPROG", "FLG_BOOT", "1");

					// [PICTCNTL]
					_strPan2_IPADDRESS = AdrIni.getString(_strIniFilePath, "PICTCNTL", "IPADDRESS", "");
					// LANTIMEOUT falls back to "1000" and LANRETRY to "5". IPADDRESS above falls
					// back to empty text, so no address is assumed when the key is absent.
					_strPan2_LAN_TIMEOUT = AdrIni.getString(_strIniFilePath, "PICTCNTL", "LANTIMEOUT", "1000");
					_strPan2_LAN_RETRY = AdrIni.getString(_strIniFilePath, "PICTCNTL", "LANRETRY", "5");

					_strPan2_INIT_VALUE = AdrIni.getString(_strIniFilePath, "PICTCNTL", "INITVALUE", "1");
					_strPan2_STARTSIGNAL = AdrIni.getString(_strIniFilePath, "PICTCNTL", "STARTSIGNAL", "1");

					_strPan2_PICT_PATTERN = AdrIni.getString(_strIniFilePath, "PICTCNTL", "PICTPATTERN", "0");

					// [PROCESS]
					_strPan2_DELDC = AdrIni.getString(_strIniFilePath, "PROCESS", "DELDC", "1");
					// Each PROCESS key falls back to "1", so a file without this section yields
					// "1" for all eleven of them.
					_strPan2_DELSHADW = AdrIni.getString(_strIniFilePath, "PROCESS", "DELSHADW", "1");
					_strPan2_CORRINJLINE = AdrIni.getString(_strIniFilePath, "PROCESS", "CORRINJLINE", "1");
					_strPan2_PXIMG = AdrIni.getString(_strIniFilePath, "PROCESS", "PXIMG", "1");
					_strPan2_FILLOPENING = AdrIni.getString(_strIniFilePath, "PROCESS", "FILLOPENING", "1");
					_strPan2_CORRIMGSIZE = AdrIni.getString(_strIniFilePath, "PROCESS", "CORRIMGSIZE", "1");
					_strPan2_DELNOISE = AdrIni.getString(_strIniFilePath, "PROCESS", "DELNOISE", "1");
					_strPan2_BRISMOOTH = AdrIni.getString(_strIniFilePath, "PROCESS", "BRISMOOTH", "1");
					_strPan2_CORRBRISCALE = AdrIni.getString(_strIniFilePath, "PROCESS", "CORRBRISCALE", "1");
					_strPan2_EMPHASISCONTRAST = AdrIni.getString(_strIniFilePath, "PROCESS", "EMPHASISCONTRAST", "1");
					_strPan2_2ND_CORRBRISCALE = AdrIni.getString(_strIniFilePath, "PROCESS", "2ndCORRBRISCALE", "1");

					// CALIBDATA is read from a section named DELSHADW, the same name used as a key
					// under PROCESS above. CORRLINEDATA and the CORRIMGSIZE values below follow
					// the same pattern, with data sections named after PROCESS keys.
					_strPan2_CALIBDATA = AdrIni.getString(_strIniFilePath, "DELSHADW", "CALIBDATA", "");
					_strPan2_CORRLINEDATA = AdrIni.getString(_strIniFilePath, "CORRINJLINE", "CORRLINEDATA", "");

					// DEFAULTOFFSET and SIDECUTWIDTH both fall back to "0".
					_strPan2_DEFAULTOFFSET = AdrIni.getString(_strIniFilePath, "CORRIMGSIZE", "DEFAULTOFFSET", "0");
					_strPan2_SIDECUTWIDTH = AdrIni.getString(_strIniFilePath, "CORRIMGSIZE", "SIDECUTWIDTH", "0");


                    // [AD1SET]
					_strPan2_AD1_ACTION_D0 = AdrIni.getString(_strIniFilePath, "AD1SET", "ACTION_D0", "0");
					// AD1SET and AD2SET are read with the same 19 keys (ACTION_D0 to D5, VGAGain,
					// ClampLevel, CONTROL_D0 to D9, PxGAGain) and the same fallbacks. The
					// properties above expose only AD2's CONTROL values and PxGAGain.
					_strPan2_AD1_ACTION_D1 = AdrIni.getString(_strIniFilePath, "AD1SET", "ACTION_D1", "0");
					_strPan2_AD1_ACTION_D2 = AdrIni.getString(_strIniFilePath, "AD1SET", "ACTION_D2", "0");
					_strPan2_AD1_ACTION_D3 = AdrIni.getString(_strIniFilePath, "AD1SET", "ACTION_D3", "0");
					_strPan2_AD1_ACTION_D4 = AdrIni.getString(_strIniFilePath, "AD1SET", "ACTION_D4", "0");
					_strPan2_AD1_ACTION_D5 = AdrIni.getString(_strIniFilePath, "AD1SET", "ACTION_D5", "0");
					_strPan2_AD1_VGAGAIN = AdrIni.getString(_strIniFilePath, "AD1SET", "VGAGain", "0");
					_strPan2_AD1_CLANP_LEVEL = AdrIni.getString(_strIniFilePath, "AD1SET", "ClampLevel", "0");
					_strPan2_AD1_CONTROL_D0 = AdrIni.getString(_strIniFilePath, "AD1SET", "CONTROL_D0", "0");
					_strPan2_AD1_CONTROL_D1 = AdrIni.getString(_strIniFilePath, "AD1SET", "CONTROL_D1", "0");
					_strPan2_AD1_CONTROL_D2 = AdrIni.getString(_strIniFilePath, "AD1SET", "CONTROL_D2", "0");
					_strPan2_AD1_CONTROL_D3 = AdrIni.getString(_strIniFilePath, "AD1SET", "CONTROL_D3", "0");
					_strPan2_AD1_CONTROL_D4 = AdrIni.getString(_strIniFilePath, "AD1SET", "CONTROL_D4", "0");
					_strPan2_AD1_CONTROL_D5 = AdrIni.getString(_strIniFilePath, "AD1SET", "CONTROL_D5", "0");
					_strPan2_AD1_CONTROL_D6 = AdrIni.getString(_strIniFilePath, "AD1SET", "CONTROL_D6", "0");
					_strPan2_AD1_CONTROL_D7 = AdrIni.getString(_strIniFilePath, "AD1SET", "CONTROL_D7", "0");
					_strPan2_AD1_CONTROL_D8 = AdrIni.getString(_strIniFilePath, "AD1SET", "CONTROL_D8", "0");
					_strPan2_AD1_CONTROL_D9 = AdrIni.getString(_strIniFilePath, "AD1SET", "CONTROL_D9", "0");
					// PxGAGain is the one key in these two sections whose fallback is "32" rather
					// than "0".
					_strPan2_AD1_PXGAGAIN = AdrIni.getString(_strIniFilePath, "AD1SET", "PxGAGain", "32");

					// [AD2SET]
					_strPan2_AD2_ACTION_D0 = AdrIni.getString(_strIniFilePath, "AD2SET", "ACTION_D0", "0");
					_strPan2_AD2_ACTION_D1 = AdrIni.getString(_strIniFilePath, "AD2SET", "ACTION_D1", "0");
					_strPan2_AD2_ACTION_D2 = AdrIni.getString(_strIniFilePath, "AD2SET", "ACTION_D2", "0");
					_strPan2_AD2_ACTION_D3 = AdrIni.getString(_strIniFilePath, "AD2SET", "ACTION_D3", "0");
					_strPan2_AD2_ACTION_D4 = AdrIni.getString(_strIniFilePath, "AD2SET", "ACTION_D4", "0");
					_strPan2_AD2_ACTION_D5 = AdrIni.getString(_strIniFilePath, "AD2SET", "ACTION_D5", "0");
					_strPan2_AD2_VGAGAIN = AdrIni.getString(_strIniFilePath, "AD2SET", "VGAGain", "0");
					_strPan2_AD2_CLANP_LEVEL = AdrIni.getString(_strIniFilePath, "AD2SET", "ClampLevel", "0");
					_strPan2_AD2_CONTROL_D0 = AdrIni.getString(_strIniFilePath, "AD2SET", "CONTROL_D0", "0");
					_strPan2_AD2_CONTROL_D1 = AdrIni.getString(_strIniFilePath, "AD2SET", "CONTROL_D1", "0");
					_strPan2_AD2_CONTROL_D2 = AdrIni.getString(_strIniFilePath, "AD2SET", "CONTROL_D2", "0");
					_strPan2_AD2_CONTROL_D3 = AdrIni.getString(_strIniFilePath, "AD2SET", "CONTROL_D3", "0");
					_strPan2_AD2_CONTROL_D4 = AdrIni.getString(_strIniFilePath, "AD2SET", "CONTROL_D4", "0");
					_strPan2_AD2_CONTROL_D5 = AdrIni.getString(_strIniFilePath, "AD2SET", "CONTROL_D5", "0");
					_strPan2_AD2_CONTROL_D6 = AdrIni.getString(_strIniFilePath, "AD2SET", "CONTROL_D6", "0");
					_strPan2_AD2_CONTROL_D7 = AdrIni.getString(_strIniFilePath, "AD2SET", "CONTROL_D7", "0");
					_strPan2_AD2_CONTROL_D8 = AdrIni.getString(_strIniFilePath, "AD2SET", "CONTROL_D8", "0");
					_strPan2_AD2_CONTROL_D9 = AdrIni.getString(_strIniFilePath, "AD2SET", "CONTROL_D9", "0");
					_strPan2_AD2_PXGAGAIN = AdrIni.getString(_strIniFilePath, "AD2SET", "PxGAGain", "32");

					// [XYCORR]
					_strPan2_XPOS = AdrIni.getString(_strIniFilePath, "XYCORR", "XPOS", "0");
					// YPOS is the only XYCORR key with a fallback other than a small number:
					// "768".
					_strPan2_YPOS = AdrIni.getString(_strIniFilePath, "XYCORR", "YPOS", "768");
					_strPan2_UPPERYPOS = AdrIni.getString(_strIniFilePath, "XYCORR", "UPPERYPOS", "0");
					_strPan2_CCDGAP = AdrIni.getString(_strIniFilePath, "XYCORR", "CCDGAP", "2");

					// [BRISMOOTH]
					_strPan2_AVERANGE = AdrIni.getString(_strIniFilePath, "BRISMOOTH", "AVERANGE", "80");
					_strPan2_AVERANGELOW = AdrIni.getString(_strIniFilePath, "BRISMOOTH", "AVERANGELOW", "80");
					_strPan2_CHGSUMRANGE = AdrIni.getString(_strIniFilePath, "BRISMOOTH", "CHGSUMRANGE", "30");

					// [BOTHSIDECUT]
					_strPan2_PERCENTAGE = AdrIni.getString(_strIniFilePath, "BOTHSIDECUT", "PERCENTAGE", "1");

					// [EMPHASISCONTRAST]
					_strPan2_SIMARANGE = AdrIni.getString(_strIniFilePath, "EMPHASISCONTRAST", "SIMARANGE", "15");
					_strPan2_SMOOTHRANGE = AdrIni.getString(_strIniFilePath, "EMPHASISCONTRAST", "SMOOTHRANGE", "200");

					// True means only that no exception was thrown. A missing key still counts as
					// success, since its fallback is stored.
					return true;
				}
				catch(global::System.Exception){
					// The exception is discarded, so a caller learns only that the read stopped
					// somewhere. Fields assigned before the failure are not rolled back.
					return false;
				}	
			}
			/// <summary>
			/// Sends back every field that Read loads, using the same sections and key names, so
			/// the two methods stay symmetrical. Any key added to Read needs a matching line here
			/// to be saved. Each key is a separate setString call, so an exception midway leaves
			/// earlier keys written and later ones untouched, and the method returns false.
			/// </summary>
			public static bool Write()
			{
				try
				{
					// [ADR_PAN_2]
					AdrIni.setString(_strIniFilePath, "ADR_PAN_2", "DBName", _strPan2_DATABASE_DB);
					AdrIni.setString(_strIniFilePath, "ADR_PAN_2", "DBUserName", _strPan2_DATABASE_USER);
					AdrIni.setString(_strIniFilePath, "ADR_PAN_2", "DBPassword", _strPan2_DATABASE_PASSWORD);
					AdrIni.setString(_strIniFilePath, "ADR_PAN_2", "DeviceId", _strPan2_DEVICEID);
					AdrIni.setString(_strIniFilePath, "ADR_PAN_2", "RS232C", _strPan2_RS232C);
					AdrIni.setString(_strIniFilePath, "ADR_PAN_2", "TimeStep", _strPan2_TIMESTEP);
					AdrIni.setString(_strIniFilePath, "ADR_PAN_2", "TimeLag", _strPan2_TIMELAG);
					AdrIni.setString(_strIniFilePath, "ADR_PAN_2", "StartWave", _strPan2_STARTWAVE);
					AdrIni.setString(_strIniFilePath, "ADR_PAN_2", "InitRetryTime", _strPan2_INIT_RETRYTIME);

					//[ExOption]
					AdrIni.setString(_strIniFilePath, "ExOption", "PictLineNum", _strPan2_PICT_LINENUM);
					AdrIni.setString(_strIniFilePath, "ExOption", "PictLineColor", _strPan2_PICT_LINECOLOR);

                    // [DEBUG]
					AdrIni.setString(_strIniFilePath, "DEBUG", "PROCESS", _strPan2_PROCESS);
					AdrIni.setString(_strIniFilePath, "DEBUG", "PARAM", _strPan2_PARAM);
					AdrIni.setString(_strIniFilePath, "DEBUG", "CHECKSTATE", _strPan2_CHECKSTATE);
					AdrIni.setString(_strIniFilePath, "DEBUG", "DEBUG4", _strPan2_DEBUG4);
					AdrIni.setString(_strIniFilePath, "DEBUG", "OUTPUT", _strPan2_OUTPUT);

                    // [DLL]
					AdrIni.setString(_strIniFilePath, "DLL", "FILENAME", _strPan2_FILENAME);

					// [LOADPROG]
					AdrIni.setString(_strIniFilePath, "LOADPROG", "FPGA", _strPan2_FPGA);
					AdrIni.setString(_strIniFilePath, "LOADPROG", "BOOT", _strPan2_BOOT);
					AdrIni.setString(_strIniFilePath, "LOADPROG", "FLG_FPGA", _strPan2_FLG_FPGA);
					AdrIni.setString(_strIniFilePath, "LOADPROG", "FLG_BOOT", _strPan2_FLG_BOOT);

					// [PICTCNTL]
					AdrIni.setString(_strIniFilePath, "PICTCNTL", "IPADDRESS", _strPan2_IPADDRESS);
					AdrIni.setString(_strIniFilePath, "PICTCNTL", "LANTIMEOUT", _strPan2_LAN_TIMEOUT);
					AdrIni.setString(_strIniFilePath, "PICTCNTL", "LANRETRY", _strPan2_LAN_RETRY);

					AdrIni.setString(_strIniFilePath, "PICTCNTL", "INITVALUE", _strPan2_INIT_VALUE);
					AdrIni.setString(_strIniFilePath, "PICTCNTL", "STARTSIGNAL", _strPan2_STARTSIGNAL);

					AdrIni.setString(_strIniFilePath, "PICTCNTL", "PICTPATTERN", _strPan2_PICT_PATTERN);

					// [PROCESS]
					AdrIni.setString(_strIniFilePath, "PROCESS", "DELDC", _strPan2_DELDC);
					AdrIni.setString(_strIniFilePath, "PROCESS", "DELSHADW", _strPan2_DELSHADW);
					AdrIni.setString(_strIniFilePath, "PROCESS", "CORRINJLINE", _strPan2_CORRINJLINE);
					AdrIni.setString(_strIniFilePath, "PROCESS", "PXIMG", _strPan2_PXIMG);
					AdrIni.setString(_strIniFilePath, "PROCESS", "FILLOPENING", _strPan2_FILLOPENING);
					AdrIni.setString(_strIniFilePath, "PROCESS", "CORRIMGSIZE", _strPan2_CORRIMGSIZE);
					AdrIni.setString(_strIniFilePath, "PROCESS", "DELNOISE", _strPan2_DELNOISE);
					AdrIni.setString(_strIniFilePath, "PROCESS", "BRISMOOTH", _strPan2_BRISMOOTH);
					AdrIni.setString(_strIniFilePath, "PROCESS", "CORRBRISCALE", _strPan2_CORRBRISCALE);
					AdrIni.setString(_strIniFilePath, "PROCESS", "EMPHASISCONTRAST", _strPan2_EMPHASISCONTRAST);
					AdrIni.setString(_strIniFilePath, "PROCESS", "2ndCORRBRISCALE", _strPan2_2ND_CORRBRISCALE);

					AdrIni.setString(_strIniFilePath, "DELSHADW", "CALIBDATA", _strPan2_CALIBDATA);
					AdrIni.setString(_strIniFilePath, "CORRINJLINE", "CORRLINEDATA", _strPan2_CORRLINEDATA);

					AdrIni.setString(_strIniFilePath, "CORRIMGSIZE", "DEFAULTOFFSET", _strPan2_DEFAULTOFFSET);
					AdrIni.setString(_strIniFilePath, "CORRIMGSIZE", "SIDECUTWIDTH", _strPan2_SIDECUTWIDTH);


                    // [AD1SET]
					AdrIni.setString(_strIniFilePath, "AD1SET", "ACTION_D0", _strPan2_AD1_ACTION_D0);
					AdrIni.setString(_strIniFilePath, "AD1SET", "ACTION_D1", _strPan2_AD1_ACTION_D1);
					AdrIni.setString(_strIniFilePath, "AD1SET", "ACTION_D2", _strPan2_AD1_ACTION_D2);
					AdrIni.setString(_strIniFilePath, "AD1SET", "ACTION_D3", _strPan2_AD1_ACTION_D3);
					AdrIni.setString(_strIniFilePath, "AD1SET", "ACTION_D4", _strPan2_AD1_ACTION_D4);
					AdrIni.setString(_strIniFilePath, "AD1SET", "ACTION_D5", _strPan2_AD1_ACTION_D5);
					AdrIni.setString(_strIniFilePath, "AD1SET", "VGAGain", _strPan2_AD1_VGAGAIN);
					AdrIni.setString(_strIniFilePath, "AD1SET", "ClampLevel", _strPan2_AD1_CLANP_LEVEL);
					AdrIni.setString(_strIniFilePath, "AD1SET", "CONTROL_D0", _strPan2_AD1_CONTROL_D0);
					AdrIni.setString(_strIniFilePath, "AD1SET", "CONTROL_D1", _strPan2_AD1_CONTROL_D1);
					AdrIni.setString(_strIniFilePath, "AD1SET", "CONTROL_D2", _strPan2_AD1_CONTROL_D2);
					AdrIni.setString(_strIniFilePath, "AD1SET", "CONTROL_D3", _strPan2_AD1_CONTROL_D3);
					AdrIni.setString(_strIniFilePath, "AD1SET", "CONTROL_D4", _strPan2_AD1_CONTROL_D4);
					AdrIni.setString(_strIniFilePath, "AD1SET", "CONTROL_D5", _strPan2_AD1_CONTROL_D5);
					AdrIni.setString(_strIniFilePath, "AD1SET", "CONTROL_D6", _strPan2_AD1_CONTROL_D6);
					AdrIni.setString(_strIniFilePath, "AD1SET", "CONTROL_D7", _strPan2_AD1_CONTROL_D7);
					AdrIni.setString(_strIniFilePath, "AD1SET", "CONTROL_D8", _strPan2_AD1_CONTROL_D8);
					AdrIni.setString(_strIniFilePath, "AD1SET", "CONTROL_D9", _strPan2_AD1_CONTROL_D9);
					AdrIni.setString(_strIniFilePath, "AD1SET", "PxGAGain", _strPan2_AD1_PXGAGAIN);
				
					// [AD2SET]
					AdrIni.setString(_strIniFilePath, "AD2SET", "ACTION_D0", _strPan2_AD2_ACTION_D0);
					AdrIni.setString(_strIniFilePath, "AD2SET", "ACTION_D1", _strPan2_AD2_ACTION_D1);
					AdrIni.setString(_strIniFilePath, "AD2SET", "ACTION_D2", _strPan2_AD2_ACTION_D2);
					AdrIni.setString(_strIniFilePath, "AD2SET", "ACTION_D3", _strPan2_AD2_ACTION_D3);
					AdrIni.setString(_strIniFilePath, "AD2SET", "ACTION_D4", _strPan2_AD2_ACTION_D4);
					AdrIni.setString(_strIniFilePath, "AD2SET", "ACTION_D5", _strPan2_AD2_ACTION_D5);
					AdrIni.setString(_strIniFilePath, "AD2SET", "VGAGain", _strPan2_AD2_VGAGAIN);
					AdrIni.setString(_strIniFilePath, "AD2SET", "ClampLevel", _strPan2_AD2_CLANP_LEVEL);
					AdrIni.setString(_strIniFilePath, "AD2SET", "CONTROL_D0", _strPan2_AD2_CONTROL_D0);
					AdrIni.setString(_strIniFilePath, "AD2SET", "CONTROL_D1", _strPan2_AD2_CONTROL_D1);
					AdrIni.setString(_strIniFilePath, "AD2SET", "CONTROL_D2", _strPan2_AD2_CONTROL_D2);
					AdrIni.setString(_strIniFilePath, "AD2SET", "CONTROL_D3", _strPan2_AD2_CONTROL_D3);
					AdrIni.setString(_strIniFilePath, "AD2SET", "CONTROL_D4", _strPan2_AD2_CONTROL_D4);
					AdrIni.setString(_strIniFilePath, "AD2SET", "CONTROL_D5", _strPan2_AD2_CONTROL_D5);
					AdrIni.setString(_strIniFilePath, "AD2SET", "CONTROL_D6", _strPan2_AD2_CONTROL_D6);
					AdrIni.setString(_strIniFilePath, "AD2SET", "CONTROL_D7", _strPan2_AD2_CONTROL_D7);
					AdrIni.setString(_strIniFilePath, "AD2SET", "CONTROL_D8", _strPan2_AD2_CONTROL_D8);
					AdrIni.setString(_strIniFilePath, "AD2SET", "CONTROL_D9", _strPan2_AD2_CONTROL_D9);
					AdrIni.setString(_strIniFilePath, "AD2SET", "PxGAGain", _strPan2_AD2_PXGAGAIN);
				
					// [XYCORR]
					AdrIni.setString(_strIniFilePath, "XYCORR", "XPOS", _strPan2_XPOS);
					AdrIni.setString(_strIniFilePath, "XYCORR", "YPOS", _strPan2_YPOS);
					AdrIni.setString(_strIniFilePath, "XYCORR", "UPPERYPOS", _strPan2_UPPERYPOS);
					AdrIni.setString(_strIniFilePath, "XYCORR", "CCDGAP", _strPan2_CCDGAP);
				
					// [BRISMOOTH]
					AdrIni.setString(_strIniFilePath, "BRISMOOTH", "AVERANGE", _strPan2_AVERANGE);
					AdrIni.setString(_strIniFilePath, "BRISMOOTH", "AVERANGELOW", _strPan2_AVERANGELOW);
					AdrIni.setString(_strIniFilePath, "BRISMOOTH", "CHGSUMRANGE", _strPan2_CHGSUMRANGE);
				
					// [BOTHSIDECUT]
					AdrIni.setString(_strIniFilePath, "BOTHSIDECUT", "PERCENTAGE", _strPan2_PERCENTAGE);
				
					// [EMPHASISCONTRAST]
					AdrIni.setString(_strIniFilePath, "EMPHASISCONTRAST", "SIMARANGE", _strPan2_SIMARANGE);
					AdrIni.setString(_strIniFilePath, "EMPHASISCONTRAST", "SMOOTHRANGE", _strPan2_SMOOTHRANGE);

					// True means only that every setString call returned without throwing.
					return true;
				}
				catch(global::System.Exception){
					// As in Read, the exception is swallowed and the caller sees only false.
					return false;
				}
			}
		#endregion
		}

        #region Member [LANVOTOR.ini]
        /// <summary>
        /// Follows the same pattern as Panorama2 for a separate file with one setting: the path and
        /// existence flag are set once in the static constructor, and Read runs there only if the
        /// file is present.
        /// </summary>
        public static class LanvoTor3D
        {
            private const string INI_NAME = "LANVOTOR.ini";

            private static string _strIniFilePath;
            private static bool _IniExists;

            /// <summary>
            /// The initializer matches Read's fallback, so a missing file and a missing key both
            /// leave "1".
            /// </summary>
            private static string _strNeoPrem3D_3DSETTING_VRMAXRESOLUTION = "1";

            /// <summary>
            /// Reflects only the check made in the static constructor. It does not change after
            /// Write or after the file is created or deleted.
            /// </summary>
            public static bool Exists
            {
                get { return _IniExists; }
            }

            /// <summary>
            /// Parses the stored text on every get. "2" yields 2, while text that is not a whole
            /// Int32, such as "abc" or "99999999999", makes int.Parse throw. Setting 4 stores "4",
            /// which Write then saves as text.
            /// </summary>
            public static int Setting3D_VRMAXRESOLUTION
            {
                get { return int.Parse(_strNeoPrem3D_3DSETTING_VRMAXRESOLUTION); }
                set { _strNeoPrem3D_3DSETTING_VRMAXRESOLUTION = value.ToString(); }
            }

            static LanvoTor3D()
            {
                // Update File Path
                string dir = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                // Uses the entry assembly's folder, the same way Panorama2 does.
                _strIniFilePath = Path.Combine(dir, INI_NAME);

                _IniExists = File.Exists(_strIniFilePath);
                if (_IniExists)
                {
                    Read();
                }
            }

            /// <summary>
            /// Loads the single 3D_SETTING key. A failure returns false and keeps the previous
            /// text.
            /// </summary>
            public static bool Read()
            {
                try
                {
                    // [3D_SETTING]
                    _strNeoPrem3D_3DSETTING_VRMAXRESOLUTION = AdrIni.getString(_strIniFilePath, "3D_SETTING", "VR_MAX_RESOLUTION", "1");

                    return true;
                }
                catch (global::System.Exception)
                {
                    return false;
                }
            }

            /// <summary>
            /// Writes the stored text as is, so it saves exactly what the last Read or setter left.
            /// </summary>
            public static bool Write()
            {
                try
                {
                    AdrIni.setString(_strIniFilePath, "3D_SETTING", "VR_MAX_RESOLUTION", _strNeoPrem3D_3DSETTING_VRMAXRESOLUTION);

                    return true;
                }
                catch (global::System.Exception)
                {
                    return false;
                }
            }
        }
        #endregion

        #region Member [Neo_ImpToPrem.ini]
        /// <summary>
        /// Holds one folder path, read from and written to its own INI file under the FILEPATH
        /// section, with the same static-constructor pattern as the other classes.
        /// </summary>
        public static class ImpToPrem
        {
            private const string INI_NAME = "Neo_ImpToPrem.ini";

            private static string _strIniFilePath;
            private static bool _IniExists;

            /// <summary>
            /// The initializer equals Read's fallback, so the path is the same whether the file or
            /// key is missing.
            /// </summary>
            private static string _strImageDepoPath = "C:\\LanvoTor\\ImageDepo";

            public static bool Exists
            {
                get { return _IniExists; }
            }

            public static string ImageDepoPath
            {
                // The getter resolves the stored text each time against the folder of
                // Application.ResourceAssembly, which is a different base from the entry-assembly
                // folder used for the INI path.
                get { 
                    string dir = Path.GetDirectoryName(Application.ResourceAssembly.Location);
                    // Path.Combine returns its second argument unchanged when that argument is
                    // rooted, so the default "C:\\LanvoTor\\ImageDepo" comes back as is. A
                    // relative value such as "Depo" becomes "<app folder>\\Depo".
                    return Path.Combine(dir, _strImageDepoPath); 
                }
                // Stores the raw text, not the combined path, so Write saves exactly what was set.
                // A relative value stays relative in the file.
                set { _strImageDepoPath = value; }
            }

            static ImpToPrem()
            {
                // Update File Path
                string dir = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                // The INI file is located beside the entry assembly, independent of where
                // ImageDepoPath points.
                _strIniFilePath = Path.Combine(dir, INI_NAME);

                _IniExists = File.Exists(_strIniFilePath);
                if (_IniExists)
                {
                    Read();
                }
            }

            /// <summary>
            /// Replaces the stored path with the file's IMAGE_DEPO_PATH value, or with the same
            /// default as the initializer when the key is absent. Any exception leaves the old text
            /// and returns false.
            /// </summary>
            public static bool Read()
            {
                try
                {
                    // [FILEPATH]
                    _strImageDepoPath = AdrIni.getString(_strIniFilePath, "FILEPATH", "IMAGE_DEPO_PATH", "C:\\LanvoTor\\ImageDepo");

                    return true;
                }
                catch (global::System.Exception)
                {
                    return false;
                }
            }

            /// <summary>
            /// Saves the raw stored path, the same text the getter combines, so a relative value
            /// round-trips without the application folder prefixed.
            /// </summary>
            public static bool Write()
            {
                try
                {
                    AdrIni.setString(_strIniFilePath, "FILEPATH", "IMAGE_DEPO_PATH", _strImageDepoPath);

                    return true;
                }
                catch (global::System.Exception)
                {
                    return false;
                }
            }
        }
        #endregion
    }
}
