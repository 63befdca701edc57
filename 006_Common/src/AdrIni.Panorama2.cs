/*
 * Declares fields and accessors of the partial static class Panorama2 for the values of
 * Neo_Panorama2.ini, each held as a private static string initialized to an empty string. The
 * fields are grouped as database, device and communication, debug, load-program and image values,
 * followed by two parallel blocks of AD1 and AD2 entries and a set of position and range values,
 * with public get/set properties over many of them. Every property here returns and stores the
 * string unchanged; none converts, validates or touches the file, so setting one changes only
 * memory.
 */
namespace LanvoTor
{
    /// <summary>
    /// Neo_Panorama2.ini
    /// </summary>
    public static partial class AdrIni
    {
        public static partial class Panorama2
        {
            /// <summary>
            /// Bare file name; IniFilePath reports the separate _strIniFilePath field rather than
            /// this constant, so the two can differ.
            /// </summary>
            private const string INI_NAME = "Neo_Panorama2.ini";

            /// <summary>
            /// Start as an empty path and false; the properties below only read them, so
            /// IniFilePath and Exists report these initial values until the class assigns the
            /// fields.
            /// </summary>
            private static string _strIniFilePath = "";
            private static bool _IniExists = false;

            // Neo_Panorama2.iniの設定値
            private static string _strPan2_DATABASE_DB = "";
            /// <summary>
            /// Fields start as empty strings rather than null, so a getter called before any
            /// assignment returns "" and needs no null check, unless a setter has since stored
            /// null.
            /// </summary>
            private static string _strPan2_DATABASE_USER = "";
            /// <summary>
            /// Held in memory as a plain string like every other value and returned as is by
            /// DataBasePassword.
            /// </summary>
            private static string _strPan2_DATABASE_PASSWORD = "";
            private static string _strPan2_DEVICEID = "";
            private static string _strPan2_RS232C = "";
            private static string _strPan2_TIMESTEP = "";
            private static string _strPan2_TIMELAG = "";
            private static string _strPan2_STARTWAVE = "";
            private static string _strPan2_INIT_RETRYTIME = "";
            private static string _strPan2_PICT_LINENUM = "";
            private static string _strPan2_PICT_LINECOLOR = "";
            private static string _strPan2_PROCESS = "";
            private static string _strPan2_PARAM = "";
            private static string _strPan2_CHECKSTATE = "";
            private static string _strPan2_DEBUG4 = "";
            private static string _strPan2_OUTPUT = "";
            private static string _strPan2_FILENAME = "";
            /// <summary>
            /// FPGA and BOOT sit beside separate FLG_FPGA and FLG_BOOT fields; all four are plain
            /// strings and nothing converts the FLG_ ones to bool.
            /// </summary>
            private static string _strPan2_FPGA = "";
            private static string _strPan2_BOOT = "";
            private static string _strPan2_FLG_FPGA = "";
            private static string _strPan2_FLG_BOOT = "";
            private static string _strPan2_IPADDRESS = "";
            private static string _strPan2_LAN_TIMEOUT = "";
            private static string _strPan2_LAN_RETRY = "";
            private static string _strPan2_INIT_VALUE = "";
            private static string _strPan2_STARTSIGNAL = "";
            private static string _strPan2_PICT_PATTERN = "";
            private static string _strPan2_DELDC = "";
            private static string _strPan2_DELSHADW = "";
            private static string _strPan2_CORRINJLINE = "";
            private static string _strPan2_PXIMG = "";
            private static string _strPan2_FILLOPENING = "";
            private static string _strPan2_CORRIMGSIZE = "";
            private static string _strPan2_DELNOISE = "";
            private static string _strPan2_BRISMOOTH = "";
            private static string _strPan2_CORRBRISCALE = "";
            private static string _strPan2_EMPHASISCONTRAST = "";
            private static string _strPan2_2ND_CORRBRISCALE = "";
            private static string _strPan2_CALIBDATA = "";
            private static string _strPan2_CORRLINEDATA = "";
            private static string _strPan2_DEFAULTOFFSET = "";
            private static string _strPan2_SIDECUTWIDTH = "";
            /// <summary>
            /// AD1 block: six ACTION values D0 to D5, then VGAGAIN, CLANP_LEVEL, ten CONTROL values
            /// D0 to D9 and PXGAGAIN; the AD2 block below repeats the same nineteen-entry layout.
            /// </summary>
            private static string _strPan2_AD1_ACTION_D0 = "";
            private static string _strPan2_AD1_ACTION_D1 = "";
            private static string _strPan2_AD1_ACTION_D2 = "";
            private static string _strPan2_AD1_ACTION_D3 = "";
            private static string _strPan2_AD1_ACTION_D4 = "";
            private static string _strPan2_AD1_ACTION_D5 = "";
            private static string _strPan2_AD1_VGAGAIN = "";
            private static string _strPan2_AD1_CLANP_LEVEL = "";
            private static string _strPan2_AD1_CONTROL_D0 = "";
            private static string _strPan2_AD1_CONTROL_D1 = "";
            private static string _strPan2_AD1_CONTROL_D2 = "";
            private static string _strPan2_AD1_CONTROL_D3 = "";
            private static string _strPan2_AD1_CONTROL_D4 = "";
            private static string _strPan2_AD1_CONTROL_D5 = "";
            private static string _strPan2_AD1_CONTROL_D6 = "";
            private static string _strPan2_AD1_CONTROL_D7 = "";
            private static string _strPan2_AD1_CONTROL_D8 = "";
            private static string _strPan2_AD1_CONTROL_D9 = "";
            private static string _strPan2_AD1_PXGAGAIN = "";
            /// <summary>
            /// AD2 counterpart of the AD1 block, in the same order and with the same suffixes.
            /// </summary>
            private static string _strPan2_AD2_ACTION_D0 = "";
            private static string _strPan2_AD2_ACTION_D1 = "";
            private static string _strPan2_AD2_ACTION_D2 = "";
            private static string _strPan2_AD2_ACTION_D3 = "";
            private static string _strPan2_AD2_ACTION_D4 = "";
            private static string _strPan2_AD2_ACTION_D5 = "";
            private static string _strPan2_AD2_VGAGAIN = "";
            private static string _strPan2_AD2_CLANP_LEVEL = "";
            private static string _strPan2_AD2_CONTROL_D0 = "";
            private static string _strPan2_AD2_CONTROL_D1 = "";
            private static string _strPan2_AD2_CONTROL_D2 = "";
            private static string _strPan2_AD2_CONTROL_D3 = "";
            private static string _strPan2_AD2_CONTROL_D4 = "";
            private static string _strPan2_AD2_CONTROL_D5 = "";
            private static string _strPan2_AD2_CONTROL_D6 = "";
            private static string _strPan2_AD2_CONTROL_D7 = "";
            private static string _strPan2_AD2_CONTROL_D8 = "";
            private static string _strPan2_AD2_CONTROL_D9 = "";
            private static string _strPan2_AD2_PXGAGAIN = "";

            /// <summary>
            /// Ten further values declared apart from the AD blocks, also initialized to empty
            /// strings.
            /// </summary>
            private static string _strPan2_XPOS = "";
            private static string _strPan2_YPOS = "";
            private static string _strPan2_UPPERYPOS = "";
            private static string _strPan2_CCDGAP = "";
            private static string _strPan2_AVERANGE = "";
            private static string _strPan2_AVERANGELOW = "";
            private static string _strPan2_CHGSUMRANGE = "";
            private static string _strPan2_PERCENTAGE = "";
            private static string _strPan2_SIMARANGE = "";
            private static string _strPan2_SMOOTHRANGE = "";

            /// <summary>
            /// Returns the field's current value; nothing here calls File.Exists, so it stays false
            /// unless the field is assigned.
            /// </summary>
            public static bool Exists{get{return _IniExists;}}
            /// <summary>
            /// Read-only: callers can see the path but cannot change it through this property.
            /// </summary>
            public static string IniFilePath { get { return _strIniFilePath; } }
            /// <summary>
            /// DataBase DB
            /// </summary>
            public static string DataBaseDB{
                // Each getter returns the stored string directly and each setter overwrites it in
                // memory; no property writes the file.
                get{return _strPan2_DATABASE_DB;}
                set{_strPan2_DATABASE_DB = value;}
            }
            public static string DataBaseUser{
                get{return _strPan2_DATABASE_USER;}
                set{_strPan2_DATABASE_USER = value;}
            }
            public static string DataBasePassword{
                get{return _strPan2_DATABASE_PASSWORD;}
                set{_strPan2_DATABASE_PASSWORD = value;}
            }
            public static string DeviceID{
                get{return _strPan2_DEVICEID;}
                set{_strPan2_DEVICEID = value;}
            }
            /// <summary>
            /// RS232C, TimeStep, TimeLag and StartWave are kept as text; any numeric use means
            /// parsing at the caller.
            /// </summary>
            public static string RS232C{
                get { return _strPan2_RS232C; }
                set { _strPan2_RS232C = value; }
            }
            public static string TimeStep{
                get { return _strPan2_TIMESTEP; }
                set { _strPan2_TIMESTEP = value; }
            }
            public static string TimeLag{
                get { return _strPan2_TIMELAG; }
                set { _strPan2_TIMELAG = value; }
            }
            public static string StartWave{
                get { return _strPan2_STARTWAVE; }
                set { _strPan2_STARTWAVE = value; }
            }
            public static string InitRetryTime
            {
                get { return _strPan2_INIT_RETRYTIME; }
                set { _strPan2_INIT_RETRYTIME = value; }
            }
            /// <summary>
            /// PictLineNum and PictLineColor store whatever text is given; nothing is checked or
            /// parsed on set.
            /// </summary>
            public static string PictLineNum
            {
                get { return _strPan2_PICT_LINENUM; }
                set { _strPan2_PICT_LINENUM = value; }
            }
            public static string PictLineColor
            {
                get { return _strPan2_PICT_LINECOLOR; }
                set { _strPan2_PICT_LINECOLOR = value; }
            }
            /// <summary>
            /// The Debug properties add a Debug prefix over fields named PROCESS, PARAM,
            /// CHECKSTATE, DEBUG4 and OUTPUT, so search by the field name when tracing them.
            /// </summary>
            public static string DebugProcess
            {
                get { return _strPan2_PROCESS; }
                set { _strPan2_PROCESS = value; }
            }
            public static string DebugParam
            {
                get { return _strPan2_PARAM; }
                set { _strPan2_PARAM = value; }
            }
            public static string DebugCheckState
            {
                get { return _strPan2_CHECKSTATE; }
                set { _strPan2_CHECKSTATE = value; }
            }
            public static string DebugDebug4
            {
                get { return _strPan2_DEBUG4; }
                set { _strPan2_DEBUG4 = value; }
            }
            public static string DebugOutput
            {
                get { return _strPan2_OUTPUT; }
                set { _strPan2_OUTPUT = value; }
            }
            /// <summary>
            /// DLLFilename is backed by the field _strPan2_FILENAME.
            /// </summary>
            public static string DLLFilename
            {
                get { return _strPan2_FILENAME; }
                set { _strPan2_FILENAME = value; }
            }
            /// <summary>
            /// The LoadProg properties map to _strPan2_FPGA, _strPan2_BOOT, _strPan2_FLG_FPGA and
            /// _strPan2_FLG_BOOT in that order.
            /// </summary>
            public static string LoadProgFPGA
            {
                get { return _strPan2_FPGA; }
                set { _strPan2_FPGA = value; }
            }
            public static string LoadProgBoot
            {
                get { return _strPan2_BOOT; }
                set { _strPan2_BOOT = value; }
            }
            public static string LoadProgFlgFPGA
            {
                get { return _strPan2_FLG_FPGA; }
                set { _strPan2_FLG_FPGA = value; }
            }
            public static string LoadProgFlgBoot
            {
                get { return _strPan2_FLG_BOOT; }
                set { _strPan2_FLG_BOOT = value; }
            }
            /// <summary>
            /// IPAddress, LANTimeout and LANRetry are kept as text with no parsing or range check
            /// on set, so a malformed address or non-numeric timeout is stored as given.
            /// </summary>
            public static string IPAddress
            {
                get { return _strPan2_IPADDRESS; }
                set { _strPan2_IPADDRESS = value; }
            }
            public static string LANTimeout
            {
                get { return _strPan2_LAN_TIMEOUT; }
                set { _strPan2_LAN_TIMEOUT = value; }
            }
            public static string LANRetry
            {
                get { return _strPan2_LAN_RETRY; }
                set { _strPan2_LAN_RETRY = value; }
            }
            /// <summary>
            /// InitValue, StartSignal and PictPattern, like the other strings, accept null from a
            /// setter, after which the getter returns null instead of the empty initial value.
            /// </summary>
            public static string InitValue{
                get{return _strPan2_INIT_VALUE;}
                set{_strPan2_INIT_VALUE = value;}
            }
            public static string StartSignal{
                get{return _strPan2_STARTSIGNAL;}
                set{_strPan2_STARTSIGNAL = value;}
            }
            public static string PictPattern{
                get{return _strPan2_PICT_PATTERN;}
                set{_strPan2_PICT_PATTERN = value;}
            }
            public static string DelDC{
                get{return _strPan2_DELDC;}
                set{_strPan2_DELDC = value;}
            }
            public static string DelShadw{
                get{return _strPan2_DELSHADW;}
                set{_strPan2_DELSHADW = value;}
            }
            /// <summary>
            /// The property is spelled CorringjLine while its field is _strPan2_CORRINJLINE, so a
            /// text search for one does not find the other.
            /// </summary>
            public static string CorringjLine{
                get{return _strPan2_CORRINJLINE;}
                set{_strPan2_CORRINJLINE = value;}
            }
            public static string PxImg{
                get{return _strPan2_PXIMG;}
                set{_strPan2_PXIMG = value;}
            }
            public static string FillOpening{
                get{return _strPan2_FILLOPENING;}
                set{_strPan2_FILLOPENING = value;}
            }
            public static string CorrImgSize{
                get{return _strPan2_CORRIMGSIZE;}
                set{_strPan2_CORRIMGSIZE = value;}
            }
            public static string DelNoise{
                get{return _strPan2_DELNOISE;}
                set{_strPan2_DELNOISE = value;}
            }
            public static string BriSmooth{
                get{return _strPan2_BRISMOOTH;}
                set{_strPan2_BRISMOOTH = value;}
            }
            public static string CorrBriScale{
                get{return _strPan2_CORRBRISCALE;}
                set{_strPan2_CORRBRISCALE = value;}
            }
            public static string EmphasisContrast{
                get{return _strPan2_EMPHASISCONTRAST;}
                set{_strPan2_EMPHASISCONTRAST = value;}
            }
            /// <summary>
            /// The property name puts 2nd at the end while its field _strPan2_2ND_CORRBRISCALE puts
            /// it first.
            /// </summary>
            public static string CorrBriScale2nd{
                get{return _strPan2_2ND_CORRBRISCALE;}
                set{_strPan2_2ND_CORRBRISCALE = value;}
            }
            public static string CalibData{
                get{return _strPan2_CALIBDATA;}
                set{_strPan2_CALIBDATA = value;}
            }
            public static string CorrLineData{
                get{return _strPan2_CORRLINEDATA;}
                set{_strPan2_CORRLINEDATA = value;}
            }
            /// <summary>
            /// DefaulOffSet and SideCutWith back _strPan2_DEFAULTOFFSET and _strPan2_SIDECUTWIDTH;
            /// property and field spellings differ, so search for both forms.
            /// </summary>
            public static string DefaulOffSet{
                get{return _strPan2_DEFAULTOFFSET;}
                set{_strPan2_DEFAULTOFFSET = value;}
            }
            public static string SideCutWith{
                get{return _strPan2_SIDECUTWIDTH;}
                set{_strPan2_SIDECUTWIDTH = value;}
            }
            public static string AD1ActionD0 {
                get { return _strPan2_AD1_ACTION_D0; }
                set { _strPan2_AD1_ACTION_D0 = value; }
            }
            public static string AD1ActionD1{
                get{return _strPan2_AD1_ACTION_D1;}
                set { _strPan2_AD1_ACTION_D1 = value; }
            }
            public static string AD1ActionD2{
                get{return _strPan2_AD1_ACTION_D2;}
                set{_strPan2_AD1_ACTION_D2 = value;}
            }
            public static string AD1ActionD3{
                get{return _strPan2_AD1_ACTION_D3;}
                set{_strPan2_AD1_ACTION_D3 = value;}
            }
            public static string AD1ActionD4{
                get{return _strPan2_AD1_ACTION_D4;}
                set{_strPan2_AD1_ACTION_D4 = value;}
            }
            public static string AD1ActionD5{
                get{return _strPan2_AD1_ACTION_D5;}
                set{_strPan2_AD1_ACTION_D5 = value;}
            }
            public static string AD1VGAGain{
                get{return _strPan2_AD1_VGAGAIN;}
                set{_strPan2_AD1_VGAGAIN = value;}
            }
            /// <summary>
            /// AD1ClanpLevel keeps the CLANP spelling of its field _strPan2_AD1_CLANP_LEVEL.
            /// </summary>
            public static string AD1ClanpLevel{
                get{return _strPan2_AD1_CLANP_LEVEL;}
                set{_strPan2_AD1_CLANP_LEVEL = value;}
            }
            /// <summary>
            /// AD1ControlD0 through AD1ControlD9 map one to one onto the ten CONTROL fields by
            /// their D suffix.
            /// </summary>
            public static string AD1ControlD0 {
                get { return _strPan2_AD1_CONTROL_D0; }
                set { _strPan2_AD1_CONTROL_D0 = value; }
            }
            public static string AD1ControlD1{
                get{return _strPan2_AD1_CONTROL_D1;}
                set { _strPan2_AD1_CONTROL_D1 = value; }
            }
            public static string AD1ControlD2{
                get{return _strPan2_AD1_CONTROL_D2;}
                set{_strPan2_AD1_CONTROL_D2 = value;}
            }
            public static string AD1ControlD3{
                get{return _strPan2_AD1_CONTROL_D3;}
                set{_strPan2_AD1_CONTROL_D3 = value;}
            }
            public static string AD1ControlD4{
                get{return _strPan2_AD1_CONTROL_D4;}
                set{_strPan2_AD1_CONTROL_D4 = value;}
            }
            public static string AD1ControlD5{
                get{return _strPan2_AD1_CONTROL_D5;}
                set{_strPan2_AD1_CONTROL_D5 = value;}
            }
            public static string AD1ControlD6{
                get{return _strPan2_AD1_CONTROL_D6;}
                set{_strPan2_AD1_CONTROL_D6 = value;}
            }
            public static string AD1ControlD7{
                get{return _strPan2_AD1_CONTROL_D7;}
                set { _strPan2_AD1_CONTROL_D7 = value; }
            }
            public static string AD1ControlD8{
                get{return _strPan2_AD1_CONTROL_D8;}
                set { _strPan2_AD1_CONTROL_D8 = value; }
            }
            public static string AD1ControlD9{
                get{return _strPan2_AD1_CONTROL_D9;}
                set { _strPan2_AD1_CONTROL_D9 = value; }
            }
            public static string AD1PXGAGain{
                get{return _strPan2_AD1_PXGAGAIN;}
                set { _strPan2_AD1_PXGAGAIN = value; }
            }
            /// <summary>
            /// The AD2 accessors follow the AD1 ones with the same suffixes, each reading and
            /// writing its own AD2 field rather than sharing storage with AD1.
            /// </summary>
            public static string AD2ActionD0{
                get{return _strPan2_AD2_ACTION_D0;}
                set { _strPan2_AD2_ACTION_D0 = value; }
            }
            public static string AD2ActionD1{
                get{return _strPan2_AD2_ACTION_D1;}
                set { _strPan2_AD2_ACTION_D1 = value; }
            }
            public static string AD2ActionD2{
                get{return _strPan2_AD2_ACTION_D2;}
                set { _strPan2_AD2_ACTION_D2 = value; }
            }
            public static string AD2ActionD3{
                get{return _strPan2_AD2_ACTION_D3;}
                set { _strPan2_AD2_ACTION_D3 = value; }
            }
            public static string AD2ActionD4{
                get{return _strPan2_AD2_ACTION_D4;}
                set { _strPan2_AD2_ACTION_D4 = value; }
            }
            public static string AD2ActionD5{
                get{return _strPan2_AD2_ACTION_D5;}
                set { _strPan2_AD2_ACTION_D5 = value; }
            }
            /// <summary>
            /// AD2VGAGain and AD2ClanpLevel mirror AD1VGAGain and AD1ClanpLevel over the AD2
            /// fields.
            /// </summary>
            public static string AD2VGAGain{
                get{return _strPan2_AD2_VGAGAIN;}
                set { _strPan2_AD2_VGAGAIN = value; }
            }
            public static string AD2ClanpLevel{
                get{return _strPan2_AD2_CLANP_LEVEL;}
                set { _strPan2_AD2_CLANP_LEVEL = value; }
            }
        }
    }
}
