/*
 * Defines, as compile-time constants, the numbers that both ends of a message exchange have to
 * agree on: message codes, buffer and field sizes, result codes and bit flags. Each message code
 * packs three fields into one uint. Bits 28 to 31 hold the direction (CNP 0, RNP 1, ENP 2), bits
 * 16 to 27 hold the section, and bits 0 to 15 hold the command number; the three masks take these
 * fields apart again. Bare command numbers are listed first. Request codes OR a command with a
 * section, and reply or external codes then add RNP or ENP. Every member is const, so callers
 * compile the values into their own code, and changing a number means rebuilding every assembly
 * that uses it.
 */
using System.Runtime.InteropServices;

namespace BrariTo
{
    public partial class NamedPipe
    {



        #region NP Command Codes
        /// <summary>
        /// These paths are relative and written as regular string literals, so each doubled
        /// backslash becomes one Windows separator at run time, for example Events\EventLog.csv.
        /// They have no drive or root. A relative path passed straight to the .NET file APIs
        /// resolves against the process's current directory, so where the files land depends on
        /// that directory unless the caller first combines the path with a base folder.
        /// </summary>
        public const string EVENTS_CSV_FILE = "Events\\EventLog.csv";
        /// <summary>
        /// The temporary file sits in the same Events folder as RECEVENTS_FILE and differs only by
        /// its _temp suffix. Both names therefore resolve under one directory whenever they are
        /// resolved against the same base.
        /// </summary>
        public const string RECEVENTS_FILE_TEMP = "Events\\RecEvents_temp.dat";
        /// <summary>
        /// Session data goes under a separate Users folder rather than Events. The .NET file
        /// streams do not create missing folders, so Users has to exist under the same base before
        /// a file at this path can be opened for writing.
        /// </summary>
        public const string USER_SESSIONS_FILE = "Users\\current.dat";
        public const string RECEVENTS_FILE = "Events\\RecEvents.dat";

        /// <summary>
        /// This is a byte count for padding. Any fixed-size record built with it grows or shrinks
        /// by exactly the amount this number changes, so the code that writes such a record and the
        /// code that reads it must be rebuilt together.
        /// </summary>
        public const uint LOGENTRY_2_PADDING_SIZE = 138;

        // Category Codes 
        public const uint CNP = 0x00000000;
        /// <summary>
        /// Directions use only the top nibble that NP_DIR_MASK selects: CNP is 0, RNP is 1 and ENP
        /// is 2 in bits 28 to 31. Because CNP is zero, a request code needs no direction bits at
        /// all. That is why the CNP_ codes below are only section | command, while reply and
        /// external codes OR in RNP or ENP. CNP_SEARCH, 0x0002000B, and RNP_SEARCH, 0x1002000B,
        /// differ only in that nibble.
        /// </summary>
        public const uint RNP = 0x10000000;
        /// <summary>
        /// External codes reuse the same section and command numbers as requests and replies.
        /// ENP_ALARM_ADDED, 0x20040045, has the same low 28 bits as CNP_ADD_ALARM, 0x00040045, and
        /// RNP_ALARM_ADDED, 0x10040045. Only the direction nibble separates an external
        /// notification from a request or reply that carries the same command.
        /// </summary>
        public const uint ENP = 0x20000000;

        // Section within message mask
        public const uint CONFIGURATION = 0 << 16;
        /// <summary>
        /// Sections are small integers shifted left by 16, so they sit just above the 16-bit
        /// command field and inside NP_SEGMENT_MASK. CONFIGURATION is 0 &lt;&lt; 16, which is zero.
        /// OR-ing CONFIGURATION into a code therefore changes no bit, and any code whose section
        /// field is zero reads back as CONFIGURATION. ARCHIVE is 0x00010000, SEARCH 0x00020000,
        /// REPLAY 0x00030000, STATISTICS 0x00040000, and so on.
        /// </summary>
        public const uint ARCHIVE = 1 << 16;
        public const uint SEARCH = 2 << 16;
        public const uint REPLAY = 3 << 16;
        public const uint STATISTICS = 4 << 16;
        public const uint ENGINEER = 5 << 16;
        public const uint EVALUATION = 6 << 16;
        /// <summary>
        /// PROXY_ONLY is 7 &lt;&lt; 16 = 0x00070000. Sections 0 to 8 use only the lowest four of
        /// the twelve bits that NP_SEGMENT_MASK covers, so further sections up to 0xFFF still fit
        /// without reaching the direction nibble.
        /// </summary>
        public const uint PROXY_ONLY = 7 << 16;
        /// <summary>
        /// Section 8 appears only on the organisation and filter write codes in this class. With
        /// it, CNP_SET_ORGANISATION becomes 0x00080143 rather than the 0x00000143 that a
        /// CONFIGURATION code would have. A receiver that reads the section field sees 8 and can
        /// separate these codes from the rest of the section-0 traffic, even though the command
        /// numbers are shared.
        /// </summary>
        public const uint CS_CONFIGURATION = (8 << 16);

        // Masking bits
        public const uint NP_COMMAND_MASK = 0x0000FFFF;
        /// <summary>
        /// Together with NP_COMMAND_MASK and NP_DIR_MASK, the three masks cover all 32 bits without
        /// overlap (0x0000FFFF, 0x0FFF0000 and 0xF0000000), so code &amp; mask pulls out one field.
        /// Worked example for RNP_ARCHIVE_STATUS, 0x10010002: &amp; NP_COMMAND_MASK gives 0x0002,
        /// which is STATUS. &amp; NP_SEGMENT_MASK gives 0x00010000, and shifting that right by 16
        /// gives 1, which is ARCHIVE. &amp; NP_DIR_MASK gives 0x10000000, which is RNP.
        /// </summary>
        public const uint NP_SEGMENT_MASK = 0x0FFF0000;
        /// <summary>
        /// The direction field is four bits wide, so it holds sixteen values at most. The
        /// directions are numbers, not flags: RNP | ENP would produce 0x3 in this nibble and match
        /// neither of them. A code should therefore carry exactly one direction value.
        /// </summary>
        public const uint NP_DIR_MASK = 0xF0000000;

        // General errors and control messages
        public const uint UNKNOWN_COMMAND = 0x00000000;
        /// <summary>
        /// General replies take the lowest command numbers. UNKNOWN_COMMAND is 0, and CNP and
        /// CONFIGURATION are also zero, so together they form the all-zero code 0x00000000. Every
        /// real command number here is above zero, so a message code left at its default of 0
        /// matches UNKNOWN_COMMAND and no actual request.
        /// </summary>
        public const uint BAD_DATA = 0x00000001;
        /// <summary>
        /// Unlike its neighbours this constant is a ushort. 0xFFFF is the largest value the 16-bit
        /// command field can hold, so it fills NP_COMMAND_MASK exactly. Widened to uint and OR-ed
        /// with a section, it gives for example 0x0001FFFF under ARCHIVE. The highest command
        /// number listed here is 514 + 15 = 0x211, far below it.
        /// </summary>
        public const ushort UNABLE_TO_COMPLETE_OPERATION = 0xFFFF;

        // Common Commands
        public const uint STATUS = 0x00000002;
        /// <summary>
        /// Common command numbers carry no section of their own, and the same number takes a
        /// different meaning in each section. STATUS, 0x02, becomes CNP_GET_ARCHIVE_STATUS as
        /// ARCHIVE | STATUS = 0x00010002, CNP_GET_SEARCH_STATUS as 0x00020002, and
        /// CNP_GET_RECORDER_STATUS as STATISTICS | STATUS = 0x00040002. A receiver must decode the
        /// section before it can interpret the command.
        /// </summary>
        public const uint SETTINGS = 0x00000003;
        public const uint UNLOAD = 0x00000004;
        public const uint SHUTDOWN = 0x00000005;
        public const uint VERSION_INFO = 0x00000006;
        public const uint RESULTS = 0x00000007;
        public const uint INVALIDATE_SESSION = 0x00000008;
        public const uint STOP = 0x00000009;
        public const uint DB_DESCRIPTOR = 0x0000000A;
        /// <summary>
        /// DO is shared by two sections. SEARCH | DO gives CNP_SEARCH, 0x0002000B, and STATISTICS |
        /// DO gives CNP_GET_STATISTIC, 0x0004000B. Renumbering DO moves both requests and both of
        /// their RNP_ replies at once.
        /// </summary>
        public const uint DO = 0x0000000B;
        public const uint RESULTS_DEFINITION = 0x0000000C;
        public const uint CRITERIA = 0x0000000D;
        public const uint CONTINUE = 0x0000000E;
        /// <summary>
        /// CALL_DATA, 0x0F, is used under two sections. REPLAY | CALL_DATA is CNP_GET_CALL_DATA,
        /// 0x0003000F, and SEARCH | CALL_DATA is CNP_GET_CALL_DETAILS, 0x0002000F. Their replies,
        /// RNP_CALL_DATA and RNP_CALL_DETAILS, differ the same way, in the section field alone.
        /// </summary>
        public const uint CALL_DATA = 0x0000000F;
        public const uint LOG_ENTRY = 0x00000010;
        /// <summary>
        /// LOG_ENTRIES, 0x11, and the later LOG_ENTRIES_OLD, 0x18B, both go under STATISTICS, as
        /// 0x00040011 and 0x0004018B. The two numbers are not adjacent, so neither one can be
        /// computed from the other.
        /// </summary>
        public const uint LOG_ENTRIES = 0x00000011;
        public const uint AVAILABLE = 0x00000012;
        public const uint RECORDABLE_ITEMS = 0x00000013;
        public const uint SET_RECORDABLE_ITEMS = 0x00000014;
        public const uint LIVE_ACQUIRE_ITEMS = 0x00000015;
        public const uint LIVE_ACQUIRE = 0x00000016;
        /// <summary>
        /// LOAD, 0x17, appears both as the request CNP_LOAD_DRIVE, 0x00010017, and as the external
        /// code ENP_MEDIA_LOADED, 0x20010017. UNLOAD, 0x04, follows the same pattern with
        /// CNP_UNLOAD_DRIVE and ENP_MEDIA_UNLOADED.
        /// </summary>
        public const uint LOAD = 0x00000017;
        public const uint SET_SETTINGS = 0x00000018;
        public const uint LICENSE_CODE = 0x00000019;
        public const uint ACTIVE_ALARMS = 0x0000001A;
        public const uint LICENSED_FEATURES = 0x0000001B;
        public const uint LICENSED_SESSIONS = 0x0000001C;
        public const uint CHANNEL_MODE = 0x0000001D;
        public const uint SET_CHANNEL_MODE = 0x0000001E;
        public const uint COMMAND_UNAVAILABLE = 0x0000001F;
        public const uint SERIAL_NUMBER = 0x00000020;
        public const uint ADD_VERSION_INFO = 0x00000021;
        public const uint ITEM_TEXT = 0x00000022;
        public const uint MEDIA_LIST = 0x00000023;
        public const uint GET_GROUPS = 0x00000024;
        public const uint SET_GROUPS = 0x00000025;
        /// <summary>
        /// CHANNEL_NAMES is 0x28 and SET_CHANNEL_NAMES is 0x29. ENP_CHANNEL_NAME further down has
        /// the same 0x28 in its command field, but it is written as a literal, so renumbering this
        /// constant does not move that external code.
        /// </summary>
        public const uint CHANNEL_NAMES = 0x00000028;
        public const uint SET_CHANNEL_NAMES = 0x00000029;
        public const uint GET_DATABASES = 0x0000002A;
        public const uint DATABASES_STATUS = 0x0000002B;
        public const uint GET_GROUP_MEMBERS = 0x0000002C;
        public const uint SET_GROUP_MEMBERS = 0x0000002D;
        public const uint RAM_CONFIG = 0x0000002E;
        public const uint CARD_ADDRESSES = 0x0000002F;
        public const uint PP_CONFIG = 0x00000030;
        public const uint SET_PP_CONFIG = 0x00000031;
        public const uint CARD_CONFIG = 0x00000032;
        public const uint SET_CARD_CONFIG = 0x00000033;
        public const uint CHANNEL_CONFIG = 0x00000034;
        public const uint SET_CHANNEL_CONFIG = 0x00000035;
        public const uint TYPE_COPY_ALL = 0x00000036;
        public const uint WXP_SUPPORTED_ALGORITHMS = 0x00000037;
        public const uint WXP_ADD_CARD = 0x00000038;
        public const uint WXP_DELETE_CARD = 0x00000039;
        public const uint WXP_RESET_DSPS = 0x0000003A;
        public const uint CALLSTORE_SETTINGS = 0x0000003B;
        public const uint SET_CALLSTORE_SETTINGS = 0x0000003C;
        public const uint GET_UPS_MODE = 0x0000003D;
        public const uint SET_UPS_MODE = 0x0000003E;
        public const uint WEM_CHANNEL_CONFIG = 0x00000040;
        public const uint QUERY_ALL_CHANNELS = 0x00000041;
        public const uint WEM_SET_CHANNEL_NAME = 0x00000042;
        public const uint QUERY_CHANNEL_IDS = 0x00000043;
        public const uint DELETE_SEARCH = 0x00000044;
        public const uint ADD_ALARM = 0x00000045;
        public const uint CLEAR_ALARM = 0x00000046;
        public const uint REPLAY_LICENSE = 0x00000047;
        /// <summary>
        /// The three snapshot numbers are 0x48, 0xCB and 0x1D3, all placed under STATISTICS as
        /// 0x00040048, 0x000400CB and 0x000401D3. They are not consecutive, so a later version
        /// cannot be derived by adding one to an earlier one.
        /// </summary>
        public const uint RECORDING_SNAPSHOT = 0x00000048;
        public const uint LOGICAL_CHANNELS = 0x00000049;
        public const uint TSM_CARD = 0x0000004A;
        public const uint TIME_CODE = 0x0000004B;
        public const uint SET_TIME_CODE = 0x0000004C;
        public const uint SET_JUDGING = 0x0000004D;
        public const uint QUERY_JUDGING = 0x0000004E;
        public const uint SET_JUDGING_POINT = 0x0000004F;

        /// <summary>
        /// These three numbers are combined with SEARCH, not CONFIGURATION. CNP_SET_TRANS_REF is
        /// 0x00020050 and its reply RNP_TRANS_REF_SET is 0x10020050.
        /// </summary>
        public const uint SET_TRANS_REF = 0x00000050;
        public const uint SET_DESCRIPTION = 0x00000051;
        public const uint SET_USER_FLAGS = 0x00000052;
        public const uint DSP_PART_NUMBERS = 0x00000053;
        public const uint NOTIFICATION_CLIENT = 0x00000054;

        /// <summary>
        /// Three consecutive numbers, 0x55 to 0x57. Each becomes a CNP_ and an RNP_ code under the
        /// zero CONFIGURATION section, so the request and reply for EXPORT_PROGRESS are 0x00000056
        /// and 0x10000056.
        /// </summary>
        public const uint EXPORT_EVENTS = 0x00000055;
        public const uint EXPORT_PROGRESS = 0x00000056;
        public const uint EXPORT_COMPLETE = 0x00000057;


        public const uint RESUME_STANDBY = 0x00000058;
        public const uint SYSTEM_CONFIG = 0x00000059;
        public const uint SET_SYSTEM_CONFIG = 0x0000005A;
        public const uint GET_SNTP = 0x0000005B;
        public const uint SET_SNTP = 0x0000005C;

        /// <summary>
        /// These analogue numbers go under REPLAY both as requests and as external notifications.
        /// CNP_REQUEST_ANALOGUE_REPLAY is REPLAY | 0x61 = 0x00030061, and ENP_ANALOGUE_REPLAY_START
        /// is ENP | REPLAY | 0x61 = 0x20030061. The two differ only in the direction nibble.
        /// </summary>
        public const uint ANALOGUE_REPLAY_START = 0x00000061;
        public const uint ANALOGUE_REPLAY_QUERY = 0x00000062;
        public const uint ANALOGUE_REPLAY_STOP = 0x00000063;
        public const uint ANALOGUE_LA_START = 0x00000064;
        public const uint ANALOGUE_LA_QUERY = 0x00000065;
        public const uint ANALOGUE_LA_STOP = 0x00000066;
        public const uint ANALOGUE_REPLAY_UPDATE = 0x00000067;
        public const uint ANALOGUE_LA_UPDATE = 0x00000068;
        public const uint ANALOGUE_CALL_DATA = 0x00000069;
        public const uint ANALOGUE_LIVE_ACQUIRE = 0x0000006A;
        /// <summary>
        /// Among the composed codes in this class, these two numbers appear only as external
        /// notifications. ENP_CALL_START_RECORDING is 0x2003006B and ENP_CALL_STOP_RECORDING is
        /// 0x2003006C, both under REPLAY.
        /// </summary>
        public const uint CALL_START_RECORDING = 0x0000006B;
        public const uint CALL_STOP_RECORDING = 0x0000006C;

        public const uint MTVR = 0x00000071;
        public const uint MTD_CARD_CONFIG = 0x00000072;
        public const uint SET_MTD_CARD_CONFIG = 0x00000073;
        public const uint AVAILABLE_FIRMWARE = 0x00000074;
        public const uint MTD_CHANNEL_CONFIG = 0x00000075;
        public const uint SET_MTD_CHANNEL_CONFIG = 0x00000076;
        public const uint ADD_DETS_CARD = 0x00000077;
        public const uint DETS_UNUSED_ADDRESSES = 0x00000078;
        public const uint DELETE_DETS_CARD = 0x00000079;
        public const uint RAM_IDENTIFIER = 0x0000007A;
        public const uint COPY_DETS_CHANNELS = 0x0000007B;
        public const uint SET_MTD_CHANNEL_LINE_ERROR = 0x0000007C;

        /// <summary>
        /// The LOGI numbers run without gaps from 0x7E to 0x8D. Several appear in all three
        /// directions. SET_LOGI_SERVER_DETAILS, 0x82, is the request CNP_CONFIGURE_LOGI_SERVER
        /// (0x00000082), the reply RNP_LOGI_SERVER_CONFIGURED (0x10000082) and the external
        /// ENP_LOGI_DETAILS (0x20000082). An ENP_ code with no section OR-ed in has section 0, the
        /// same field value as CONFIGURATION.
        /// </summary>
        public const uint GET_LOGI_SERVER_DETAILS           = 0x0000007E;
        public const uint SET_LOGI_STATUS                   = 0x0000007F;
        public const uint DELETE_LOGI_SERVER                = 0x00000080;
        public const uint UPDATE_LOGI_SERVER                = 0x00000081;
        public const uint SET_LOGI_SERVER_DETAILS           = 0x00000082;
        public const uint SET_NEW_LOGI_CONFIG_AVAILABLE     = 0x00000083;
        public const uint USE_NEW_LOGI_CONFIG               = 0x00000084;
        public const uint SET_LOGI_RECORDER_DETAILS         = 0x00000085;
        public const uint DELETE_LOGI_RECORDER              = 0x00000086;
        public const uint GET_LOGI_RECORDER_DETAILS         = 0x00000087;
        public const uint GET_LOGI_RECORDER_ASSIGNMENTS     = 0x00000088;
        public const uint SET_LOGI_RECORDER_ASSIGNMENTS     = 0x00000089;
        public const uint DOWNLOAD_LOGI_RESOURCES           = 0x0000008A;
        public const uint GET_LOGI_RESOURCE_DETAILS         = 0x0000008B;
        public const uint SET_LOGI_RESOURCE_DETAILS         = 0x0000008C;
        public const uint SET_LOGI_RESOURCE_ALLOCATION      = 0x0000008D;

        /// <summary>
        /// The call store settings pair, 0x3B and 0x3C, goes to section 0, but this status number
        /// goes to STATISTICS. CNP_GET_CALLSTORE_STATUS is 0x0004008E and RNP_CALLSTORE_STATUS is
        /// 0x1004008E.
        /// </summary>
        public const uint CALLSTORE_STATUS                  = 0x0000008E;
        public const uint GET_CENTRAL_CONFIG_RECORDER_SETTING   = 0x0000008F;
        public const uint SET_CENTRAL_CONFIG_RECORDER_SETTING   = 0x00000090;
        public const uint GET_LOGI_RECORDERS = 0x00000091;
        public const uint GET_CALL_DELETION_AGE = 0x00000092;
        public const uint SET_CALL_DELETION_AGE = 0x00000093;
        public const uint CARD_LIST = 0x00000094;
        public const uint UNASSIGNED_ADDRESSES = 0x00000095;
        public const uint EXTENSION_CARDS = 0x00000096;
        public const uint VOIP_COMPRESSION_TYPE = 0x00000097;
        public const uint SET_VOIP_COMPRESSION_TYPE = 0x00000098;
        public const uint VOIP_COMPRESSION_ITEMS = 0x00000099;
        public const uint SET_VOIP_COMPRESSION_ITEMS = 0x0000009A;
        public const uint GET_NETWORKSTORAGE_BACKLOG = 0x0000009D;
        public const uint GET_DATABASE_DETAILS = 0x0000009E;
        public const uint SET_SILENCE_ALARM = 0x0000009F;

        /// <summary>
        /// The 0X prefix with a capital X is an ordinary C# hexadecimal literal, with the same
        /// value as 0x000000A0. GET_DP_CARD_CONFIGURATION below uses the same form.
        /// </summary>
        public const uint GET_PT_CARD_CONFIGURATION = 0X000000A0;
        public const uint SET_PT_CARD_CONFIGURATION = 0x000000A1;
        public const uint SET_CHANNEL_DEFAULTS = 0x000000A2;
        /// <summary>
        /// This number appears only in an external code, ENP_CALL_ARCHIVED = ENP | ARCHIVE | 0xA3 =
        /// 0x200100A3.
        /// </summary>
        public const uint CALL_ARCHIVED = 0x000000A3;

        public const uint GET_NETWORK_ADAPTERS = 0x000000A4;
        public const uint UPDATE_NETWORK_ADAPTER    = 0x000000A5;
        public const uint REMOVE_NIC                = 0x000000A6;

        /// <summary>
        /// DISCARD_CALL goes under ARCHIVE rather than REPLAY. The request CNP_DISCARD_CALL is
        /// 0x000100A7 and the reply RNP_CALL_DISCARDED is 0x100100A7.
        /// </summary>
        public const uint DISCARD_CALL = 0x000000A7;
        public const uint GET_DP_CARD_CONFIGURATION = 0X000000A8;
        public const uint SET_DP_CARD_CONFIGURATION = 0x000000A9;
        public const uint SET_NIC_INTERFACE = 0x000000AA;

        public const uint MEDIA_SECURITY = 0x000000AB;
        public const uint SET_MEDIA_SECURITY = 0x000000AC;

        public const uint ADD_RADAR_CARD = 0x000000AD;
        public const uint GET_RADAR_CARD_CONFIG = 0x000000AE;
        public const uint GET_RADAR_CHANNEL_CONFIG = 0x000000AF;
        public const uint SET_RADAR_CHANNEL_CONFIG = 0x000000B0;

        public const uint GET_ANNOTATION_CONFIG = 0x000000B1;
        public const uint SET_ANNOTATION_CONFIG = 0x000000B2;
        public const uint SET_DBRECORD = 0x000000B3;

        public const uint GET_RECORD_ON_DEMAND_ITEMS = 0x000000B4;
        public const uint SET_RECORD_ON_DEMAND_ITEMS = 0x000000B5;
        public const uint GET_RECORD_ON_DEMAND_STATE = 0x000000B6;
        public const uint SET_RECORD_ON_DEMAND_STATE = 0x000000B7;

        /// <summary>
        /// Unlike most pairs, this request and its reply carry different command numbers.
        /// CNP_SET_PERMISSIONS uses SET_PERMISSIONS for 0x000000B8, while RNP_PERMISSIONS_SET uses
        /// PERMISSIONS_SET for 0x100000B9. A reply code built by OR-ing RNP onto the request code
        /// would not match.
        /// </summary>
        public const uint SET_PERMISSIONS = 0x000000B8;
        public const uint PERMISSIONS_SET = 0x000000B9;
        public const uint ADD_GROUP_MEMBERS_FROM_CHANNEL_NAMES = 0x000000BA;

        public const uint ANALOGUE_REPLAY_CONTROL = 0x000000BB;

        public const uint GET_DEVICE_DETAILS_FROM_IP = 0x000000BC;
        public const uint GET_DEVICE_DETAILS_FROM_EXTENSION = 0x000000BD;

        public const uint GET_ACTIVITY_ALARM_SETTINGS = 0x000000BE;
        public const uint SET_ACTIVITY_ALARM_SETTINGS = 0x000000BF;
        public const uint GET_REARCHIVE_CONFIG = 0x000000C0;
        public const uint SET_REARCHIVE_CONFIG = 0x000000C1;
        public const uint GET_ROD_USAGE = 0x000000C2;
        public const uint GET_NGX_CARD_CONFIGURATION = 0x000000C3;
        public const uint SET_NGX_CARD_CONFIGURATION = 0x000000C4;
        public const uint NGX_FIRMWARE = 0x000000C5;

        public const uint SEND_CALL_BY_EMAIL = 0x000000C6;
        public const uint SET_ARCHIVE_STATE_CALL = 0x000000C7;
        public const uint SET_ARCHIVE_STATE_DEVICE = 0x000000C8;

        /// <summary>
        /// The two export numbers are combined with ENGINEER, section 5. CNP_EXPORT_DBRECS_CALLS is
        /// 0x000500C9 and CNP_EXPORT_DBRECS_FRAME is 0x000500CA.
        /// </summary>
        public const uint EXPORT_DBRECS_CALLS = 0x000000C9;
        public const uint EXPORT_DBRECS_FRAME = 0x000000CA;

        public const uint RECORDING_SNAPSHOT2 = 0x000000CB;

        public const uint GET_RI_STATISTICS = 0x000000CC;
        public const uint RESET_RI_STATISTICS = 0x000000CD;
        public const uint EXPORT_RI_STATS_CSV = 0x000000CE;
        public const uint GET_ALL_RI_STATISTICS = 0x000000CF;
        public const uint GET_RISTATS_EXPORT_STATUS = 0x000000D0;
        public const uint GET_PCM_CARD_CONFIGURATION = 0x000000D1;
        public const uint SET_PCM_CARD_CONFIGURATION = 0x000000D2;

        public const uint GET_SIP_IP_CONFIG = 0x000000D3;
        public const uint SET_SIP_IP_CONFIG = 0x000000D4;
        public const uint DELETE_SIP_ITEM = 0x000000D5;
        public const uint GET_SIP_MODE = 0x000000D6;
        public const uint SET_SIP_MODE = 0x000000D7;
        public const uint GET_SIP_DOMAINS = 0x000000D8;
        public const uint REMOVE_SIP_DOMAIN = 0x000000D9;
        public const uint SET_VOIP_CHANNEL_CONFIGURATION = 0x000000DA;
        public const uint GET_GROUP_MODE = 0x000000DB;
        public const uint GET_PCIT_DIAGNOSTIC_STATE = 0x000000DC;
        public const uint SET_PCIT_DIAGNOSTIC_STATE = 0x000000DD;

        public const uint GET_NAS_STATUS = 0x000000DE;
        public const uint GET_NAS_CONFIG = 0x000000DF;
        public const uint SET_NAS_CONFIG = 0x000000E0;
        public const uint ADD_NAS = 0x000000E1;
        public const uint DELETE_NAS = 0x000000E2;
        public const uint SET_NAS_ONLINE = 0x000000E3;
        /// <summary>
        /// ABORT_NAS_IMPORT is a command number, 0xE5, and gives CNP_ABORT_NAS_IMPORT = 0x000100E5
        /// under ARCHIVE. It is not the same thing as the NASACT_ABORT_IMPORT action flag, value 4,
        /// defined with the NAS flags near the end.
        /// </summary>
        public const uint ABORT_NAS_IMPORT = 0x000000E5;

        public const uint DUMP_CURRENT_PACKET = 0x000000E6;

        public const uint UPDATE_USER_CONFIG = 0x000000E7;
        public const uint GET_DT_CARD_CONFIGURATION = 0x000000E8;
        public const uint SET_DT_CARD_CONFIGURATION = 0x000000E9;

        public const uint GET_RAM_DISABLE_STATE = 0x000000EA;
        public const uint SET_RAM_DISABLE_STATE = 0x000000EB;

        public const uint GET_SYNWAY_CARD_DETAILS = 0x000000EC;
        public const uint CONFIGURE_SYNWAY_CARD = 0x000000ED;

        public const uint SYNWAY_CHANNEL_DETAILS = 0x000000EE;
        public const uint CONFIGURE_SYNWAY_CHANNEL = 0x000000EF;

        public const uint COPY_CONFIGURE_SYNWAY_CARD = 0x000000F0;
        public const uint COPY_CONFIGURE_SYNWAY_CHANNEL = 0x000000F1;

        public const uint SYNWAY_RESET_DEFAULTS = 0x000000F2;
        public const uint SYNWAY_ADD_CARD = 0x000000F3;

        public const uint GET_DETECT_NEW_RECORDABLE_ITEM_SETTING = 0x000000F4;
        public const uint SET_DETECT_NEW_RECORDABLE_ITEM_SETTING = 0x000000F5;

        public const uint GET_ROD_KEYPRESS_SEQUENCE     = 0x000000F6;
        public const uint SET_ROD_KEYPRESS_SEQUENCE     = 0x000000F7;

        /// <summary>
        /// This number appears only in an external code under REPLAY: ENP_NAS_CALL_IMPORTED =
        /// 0x200300F8.
        /// </summary>
        public const uint NAS_CALL_IMPORTED             = 0x000000F8;


        public const uint GET_MLS                       = 0x000000F9;
        public const uint SET_MLS                       = 0x000000FA;

        public const uint TOTAL_NA_DEVICES              = 0x000000FB;
        public const uint GET_NA_DEVICE                 = 0x000000FC;
        public const uint GET_ALL_NA_DEVICES            = 0x000000FD;
        public const uint ADD_NA_DEVICE                 = 0x000000FE;
        public const uint REMOVE_NA_DEVICE              = 0x000000FF;
        public const uint GET_NA_DEVICE_CONFIGURATION   = 0x00000100;
        public const uint UPDATE_NA_DEVICE_CONFIGURATION= 0x00000101;

        public const uint GET_ROD_KEYPRESS_SUPPORT_STATE= 0x00000102;

        public const uint DELETE_CALL                   = 0x00000103;

        public const uint GET_NAS_RULES             = 0x00000104;
        public const uint ADD_NAS_RULE              = 0x00000105;
        public const uint DELETE_NAS_RULE           = 0x00000106;
        public const uint UPDATE_NAS_RULE           = 0x00000107;

        public const uint GET_BLACKLIST_FIELDS      = 0x00000108;
        public const uint SET_BLACKLIST_FIELDS      = 0x00000109;
        public const uint GET_BLACKLIST_ITEMS       = 0x0000010A;
        public const uint SET_BLACKLIST_ITEMS       = 0x0000010B;

        public const uint GET_RECORDER_SERVICE_CONFIG   = 0x0000010C;
        public const uint SET_RECORDER_SERVICE_CONFIG   = 0x0000010D;

        /// <summary>
        /// The suppression numbers are spread out: 0x10E, 0x116, 0x118, the start/stop run 0x121 to
        /// 0x126, and 0x12A to 0x12E. All of their request codes go under REPLAY, so
        /// CNP_SUPPRESS_CALL is 0x0003010E. Each group must be looked up by name; its members are
        /// not reachable by counting from one another.
        /// </summary>
        public const uint SUPPRESS_CALL         = 0x0000010E;

        public const uint GET_CURRENT_CALL_FOR_DEVICE = 0x0000010F;

        public const uint REQUEST_RECALARM_SCHEDULE_LIST    = 0x00000112;
        public const uint REQUEST_RECALARM_DEVICE_LIST      = 0X00000113;
        public const uint SET_RECALARM_SCHEDULE             = 0X00000114;
        public const uint SET_RECALARM_DEVICES              = 0X00000115;

        public const uint SUPPRESS_CALL_DUMP_AUDIO          = 0x00000116;

        public const uint LIVE_ACQUIRE_MULTIITEM            = 0x00000117;

        public const uint SUPPRESS_DEVICE_CALL              = 0x00000118;

        public const uint GET_NAS_COMPRESSION               = 0x00000119;

        /// <summary>
        /// CALL_DATA_2, 0x11A, is not next to CALL_DATA, 0x0F. Under REPLAY it gives
        /// CNP_GET_CALL_DATA_2 = 0x0003011A and RNP_CALL_DATA_2 = 0x1003011A.
        /// </summary>
        public const uint CALL_DATA_2                       = 0x0000011A;

        public const uint GET_TIME_LIMITED_LICENSES         = 0x0000011B;
        public const uint DELETE_TIME_LIMITED_LICENSE       = 0x0000011C;

        public const uint GET_REMAINING_RECORD_POOL         = 0x0000011D;

        public const uint SET_RECORDABLE_LOGICAL_CHANNELS   = 0x0000011E;

        public const uint LICENSED_WORKSPACE_SESSIONS       = 0x0000011F;
        public const uint WORKSPACE_LICENSE                 = 0x00000120;    

        public const uint SUPPRESS_CALL_START               = 0x00000121;
        public const uint SUPPRESS_CALL_STOP                = 0x00000122;
        public const uint SUPPRESS_DEVICE_START             = 0x00000123;
        public const uint SUPPRESS_DEVICE_STOP              = 0x00000124;
        public const uint SUPPRESS_EXTN_START               = 0x00000125;
        public const uint SUPPRESS_EXTN_STOP                = 0x00000126;

        public const uint CALLSAFE_LOCK_CALLS               = 0x00000127;
        public const uint CALLSAFE_UNLOCK_CALLS             = 0x00000128;

        public const uint SET_CALLSAFE_DBRECORD             = 0x00000129;

        public const uint SUPPRESSION_STATUS_DEVICE         = 0x0000012A;
        public const uint SUPPRESSION_STATUS_CALL           = 0x0000012B;
        /// <summary>
        /// The two status requests, CNP_SUPPRESSION_STATUS_CALL (0x0003012B) and
        /// CNP_SUPPRESSION_STATUS_DEVICE (0x0003012A), have no RNP_ codes of their own here. The
        /// one suppression-status reply code, RNP_SUPPRESSION_STATUS, is built from this number to
        /// give 0x1003012C.
        /// </summary>
        public const uint SUPPRESSION_STATUS_RESULT         = 0x0000012C;

        public const uint SUPPRESS_CHANNEL_START            = 0x0000012D;
        public const uint SUPPRESS_CHANNEL_STOP             = 0x0000012E;

        public const uint SET_RECORDABLE_ITEMS_BY_EXT       = 0x0000012F;

        /// <summary>
        /// REGISTER_PHONE, 0x130, and the later REGISTER_DEVICE, 514 + 13 = 0x20F, are separate
        /// numbers. Their request codes under section 0 are 0x00000130 and 0x0000020F.
        /// </summary>
        public const uint REGISTER_PHONE                    = 0x00000130;

        public const uint QM_LICENSE                        = 0x00000131;
        public const uint LICENSED_QM_SESSIONS              = 0x00000132;

        public const uint FIELDS_ANNOTATED                  = 0x00000133;

        public const uint INCREMENT_EVALUATION              = 0x00000134;

        public const uint QM_USER_UPDATE                    = 0x00000135;
        public const uint QM_USER_DELETE                    = 0x00000136;

        /// <summary>
        /// The rejection numbers are combined with EVALUATION, section 6. CNP_REJECT_CALLS is
        /// 0x00060137 and CNP_REQUEST_REJECTED is 0x00060138. The later _2 variants use 0x1A2 and
        /// 0x1A3.
        /// </summary>
        public const uint REJECT_CALLS                      = 0x00000137;
        public const uint REQUEST_REJECTED                  = 0x00000138;

        public const uint RECORDABLE_ITEMS_EX               = 0x00000139;

        /// <summary>
        /// RECORD_ON_DEMAND appears only in the external code ENP_RECORD_ON_DEMAND. With no section
        /// OR-ed in, that code is 0x2000013A.
        /// </summary>
        public const uint RECORD_ON_DEMAND                  = 0x0000013A;

        public const uint SOFTWARE_LICENSE_STATE            = 0x0000013B;
        public const uint SOFTWARE_LICENSE_REQUEST          = 0x0000013C;
        public const uint SOFTWARE_LICENSE_INSTALL          = 0x0000013D;

        /// <summary>
        /// The audio search numbers go under SEARCH. CNP_SEARCHAUDIO is 0x0002013E,
        /// CNP_SEARCH_AUDIO_CRITERIA is 0x0002013F and CNP_GET_AUDIOSEARCH_HITS is 0x00020140.
        /// </summary>
        public const uint AUDIO_SEARCH                      = 0x0000013E;
        public const uint AUDIO_CRITERIA                    = 0x0000013F;
        public const uint AUDIO_HITS                        = 0x00000140;

        public const uint TAG_PFYRE_CALL                    = 0x00000141;

        public const uint GET_ORGANISATIONS                 = 0x00000142;
        public const uint SET_ORGANISATION                  = 0x00000143;       
        public const uint ADD_ORGANISATION                  = 0x00000144;
        public const uint REMOVE_ORGANISATION               = 0x00000145;        
        public const uint SET_ORG_ID_FOR_DEVICE             = 0x00000146;
        public const uint SET_CHANNEL_ALLOCATION_FOR_ORG    = 0x00000147;

        /// <summary>
        /// The filter write numbers, 0x148 to 0x152 except the GET ones, are placed in
        /// CS_CONFIGURATION further down. The GET numbers 0x14B, 0x14F and 0x153 stay in section 0.
        /// So the same run of numbers spreads across two section values.
        /// </summary>
        public const uint ADD_FILTER                        = 0x00000148;    
        public const uint REMOVE_FILTER                     = 0x00000149;    
        public const uint UPDATE_FILTER                     = 0x0000014A; 
        public const uint GET_FILTERS                       = 0x0000014B;
        public const uint ADD_FILTER_CRITERIA               = 0x0000014C;
        public const uint REMOVE_FILTER_CRITERIA            = 0x0000014D;		
        public const uint SET_FILTER_CRITERIA               = 0x0000014E;
        public const uint GET_FILTER_CRITERIA               = 0x0000014F;
        public const uint ADD_FILTER_TO_USER                = 0x00000150;	
        public const uint REMOVE_FILTER_FROM_USER           = 0x00000151;	
        public const uint SET_FILTERS_FOR_USER              = 0x00000152;
        public const uint GET_FILTERS_FOR_USER              = 0x00000153;

        public const uint GET_RECORD_INTERNAL_CALLS         = 0x00000154;
        public const uint SET_RECORD_INTERNAL_CALLS         = 0x00000155;

        public const uint SET_LOGGING_LEVEL                 = 0x00000156;
        public const uint GET_DELETED_ORGANISATIONS         = 0x00000157;
        public const uint GET_FILTERS_PER_USER              = 0x00000158;
        public const uint GET_ORGANISATIONS_BY_ORG_ID       = 0x00000159;
        public const uint QM_UNIT_UPDATE                    = 0x0000015A;
        public const uint QM_UNIT_DELETE                    = 0x0000015B;

        /// <summary>
        /// These three numbers appear only in external codes with section 0. ENP_UNIT_ADDED is
        /// 0x2000015C, ENP_UNIT_UPDATED 0x2000015D and ENP_UNIT_DELETED 0x2000015E.
        /// </summary>
        public const uint UNIT_ADDED                        = 0x0000015C;
        public const uint UNIT_UPDATED                      = 0x0000015D;
        public const uint UNIT_DELETED                      = 0x0000015E;

        public const uint GET_BLACKLIST_FILTERS             = 0x0000015F;
        public const uint ADD_BLACKLIST_FILTER              = 0x00000160;
        public const uint DELETE_BLACKLIST_FILTER           = 0x00000161;
        public const uint ADD_BLACKLIST_FILTER_ITEMS        = 0x00000162;
        public const uint GET_BLACKLIST_FILTER              = 0x00000163;

        /// <summary>
        /// Several email numbers are used in all three directions. SEND_MAIL_MESSAGE, 0x168, gives
        /// CNP_SEND_MAIL_MESSAGE 0x00000168, RNP_SEND_MAIL_MESSAGE 0x10000168 and
        /// ENP_SEND_MAIL_MESSAGE 0x20000168.
        /// </summary>
        public const uint GET_EMAIL_SERVER_SETTINGS         = 0x00000164;
        public const uint SET_EMAIL_SERVER_SETTINGS         = 0x00000165;
        public const uint START_EMAIL_SERVER_SETTINGS_TEST  = 0x00000166;
        public const uint GET_STATUS_EMAIL_SERVER_SETTINGS_TEST  = 0x00000167;
        public const uint SEND_MAIL_MESSAGE                 = 0x00000168;
        public const uint SENT_MAIL_MESSAGE                 = 0x00000169;
        
        public const uint GET_BILLING_EMAIL_FORMAT          = 0x0000016A;
        public const uint SET_BILLING_EMAIL_FORMAT          = 0x0000016B;
        public const uint MOTOROLA_KEY_DETAILS_UPDATE       = 0x0000016D;
        public const uint MOTOROLA_KEY_DETAILS_REQUEST      = 0x0000016E;

        public const uint TEST_RECORDER_SERVICE_CONFIG      = 0x0000016F;

        /// <summary>
        /// GET_SRTP_KEY goes under REPLAY, as CNP_GET_SRTP_KEY = 0x00030170. The three numbers
        /// after it stay in section 0, so CNP_SET_SRTP_KEK_KEY_EXCHANGE_PIN is 0x00000171.
        /// </summary>
        public const uint GET_SRTP_KEY                      = 0x00000170;
        public const uint SET_SRTP_KEK_KEY_EXCHANGE_PIN     = 0x00000171;
        public const uint GET_SRTP_RECORDING_KEK_INFO       = 0x00000172;
        public const uint GET_SRTP_REPLAY_KEK_INFO          = 0x00000173;

        public const uint ASSIGN_USER_TO_TEAM               = 0x00000174;
        public const uint UNASSIGN_USER_FROM_TEAM           = 0x00000175;
        public const uint GET_TEAMS                         = 0x00000176;
        public const uint GET_DEPARTMENTS                   = 0x00000177;

        public const uint CREATE_TEAM                       = 0x00000178;
        public const uint DELETE_TEAM                       = 0x00000179;

        public const uint CREATE_DEPARTMENT                 = 0x0000017A;
        public const uint DELETE_DEPARTMENT                 = 0x0000017B;

        public const uint UPDATE_DEPARTMENT                 = 0x0000017C;
        public const uint UPDATE_TEAM                       = 0x0000017D;

        public const uint ASSIGN_QM_MANAGER_TO_DEPARTMENT   = 0x0000017E;
        public const uint ASSIGN_MANAGER_TO_TEAM            = 0x0000017F;
        public const uint UNASSIGN_QM_MANAGER_FROM_DEPARTMENT = 0x00000180;
        public const uint UNASSIGN_MANAGER_FROM_TEAM        = 0x00000181;

        /// <summary>
        /// LATEST_CALL_ID is combined with STATISTICS. The request CNP_LATEST_CALL_ID is 0x00040182
        /// and the reply RNP_LATEST_CALL_ID is 0x10040182.
        /// </summary>
        public const uint LATEST_CALL_ID                    = 0x00000182;

        public const uint CALL_DATA_REPLAY                  = 0x00000183;
        public const uint CALL_DATA_EXPORT                  = 0x00000184;
        public const uint CALL_DATA_EXPORTED                = 0x00000185;

        public const uint GET_USER_TEAMS                    = 0x00000186;
        public const uint GET_MANAGED_TEAMS                 = 0x00000187;
        public const uint GET_MANAGED_DEPTS                 = 0x00000188;

        public const uint GET_UTC_DETAILS                   = 0x00000189;
        public const uint GET_LOGGED_IN_USERS               = 0x0000018A;
        /// <summary>
        /// LOG_ENTRIES_OLD, 0x18B, goes under STATISTICS alongside LOG_ENTRIES, 0x11, giving
        /// CNP_GET_LOG_ENTRIES_OLD = 0x0004018B.
        /// </summary>
        public const uint LOG_ENTRIES_OLD                   = 0x0000018B;

        public const uint TIMEZONE_LIST                     = 0x0000018C;
        public const uint RECORDER_LOCAL_TIMEZONE           = 0x0000018D;
        public const uint CONVERT_TIME                      = 0x0000018E;

        public const uint GET_LAST_LOGGED_IN_TIME           = 0x0000018F;
        public const uint SET_LAST_LOGGED_IN_TIME           = 0x00000190;
        public const uint GET_ALL_LAST_LOGGED_IN_TIME       = 0x00000191;

        public const uint GET_LAST_SCHEDULE_TIME            = 0x00000192;
        public const uint SET_LAST_SCHEDULE_TIME            = 0x00000193;
        public const uint GET_LAST_TEMPORARY_SCHEDULE_TIME  = 0x00000194;
        public const uint SET_LAST_TEMPORARY_SCHEDULE_TIME  = 0x00000195;

        public const uint GET_USER_CURRENT_TIME             = 0x00000196;

        public const uint GET_ALL_DEPTS_FOR_USER            = 0x00000197;
        public const uint GET_ALL_TEAMS_FOR_USER            = 0x00000198;

        public const uint GET_ALL_DEPTS_FOR_UNIT            = 0x00000199;
        public const uint GET_ALL_TEAMS_FOR_UNIT            = 0x0000019A;

        public const uint GET_ALL_DEPTS_FOR_MULTIPLE_UNITS  = 0x0000019B;
        public const uint GET_ALL_TEAMS_FOR_MULTIPLE_UNITS  = 0x0000019C;

        public const uint GET_ALL_AGENTS_FOR_DEPTS          = 0x0000019D;
        public const uint GET_ALL_AGENTS_FOR_TEAMS          = 0x0000019E;

        public const uint GET_ORGANISATION_BY_ORG_ID        = 0x0000019F;

        public const uint GET_RECORDABLE_ITEM_FOR_EXTN      = 0x000001A0;

        /// <summary>
        /// SET_DBRECORD_2, 0x1A1, is not next to SET_DBRECORD, 0xB3. Both go under SEARCH, as
        /// 0x000201A1 and 0x000200B3.
        /// </summary>
        public const uint SET_DBRECORD_2                    = 0x000001A1;

        public const uint REJECT_CALLS_2                    = 0x000001A2;
        public const uint REQUEST_REJECTED_2                = 0x000001A3;

        public const uint UPDATE_FILTER_TYPE                = 0x000001A4;

        /// <summary>
        /// The CS_ command numbers from 0x1A5 to 0x1B0 are combined with CONFIGURATION, which is
        /// zero, not with CS_CONFIGURATION. CNP_CS_GET_RECORDERS is therefore 0x000001A5 and keeps
        /// section 0.
        /// </summary>
        public const uint CS_GET_RECORDERS                  = 0x000001A5;
        public const uint CS_ADD_RECORDER                   = 0x000001A6;
        public const uint CS_CHANGE_HIERARCHY               = 0x000001A7;
        public const uint CS_REMOVE_RECORDER                = 0x000001A8;
        public const uint CS_EDIT_RECORDER                  = 0x000001A9;
        public const uint CS_GET_AUTO_DETECTED_RECORDERS    = 0x000001AA;
        public const uint CS_CALL_REPLAYED                  = 0x000001AB;
        public const uint CS_CHECK_CONNECTION               = 0x000001AC;
        public const uint CS_ADD_AD_USER                    = 0x000001AD;
        public const uint CS_UPDATE_AD_SETTINGS             = 0x000001AE;
        public const uint CS_UPDATE_BULK_EXPORT_SETTINGS    = 0x000001AF;
        public const uint CS_UPDATE_SCHEDULE_SETTINGS       = 0x000001B0;

        public const uint GET_FILTERS_TYPE_FOR_USER         = 0x000001B1;

        public const uint GET_CS_GROUPS                     = 0x000001B2;
        public const uint GET_CS_GROUP_MEMBERS              = 0x000001B3;

        public const uint CS_UPDATE_ENTERPRISE_COMMS_ACCOUNT = 0x000001B4;

        public const uint ACTIVE_ALARM_EVENTS               = 0x000001B5;

        public const uint CS_COMMAND_UNAVAILABLE            = 0x000001B6;	

        public const uint USER_MODIFICATION_ALLOWED         = 0x000001B7;
        public const uint GET_CAPACITY_ALERTING_SETTINGS    = 0x000001B8;
        public const uint SET_CAPACITY_ALERTING_SETTINGS    = 0x000001B9;

        public const uint GET_INTERNAL_USE_VALIDATOR        = 0x000001BA;

        /// <summary>
        /// EXTD_LIVE_ACQUIRE_ITEMS goes under REPLAY, giving CNP_GET_EXTD_LIVE_ACQUIRE_ITEMS =
        /// 0x000301BB. LIVE_ACQUIRE_ITEMS, 0x15, goes under the same section.
        /// </summary>
        public const uint EXTD_LIVE_ACQUIRE_ITEMS           = 0x000001BB;

        /// <summary>
        /// INVALIDATE_ALL_SESSIONS is combined with SEARCH, as is INVALIDATE_SESSION.
        /// CNP_INVALIDATE_ALL_SESSIONS is 0x000201BC and CNP_INVALIDATE_SESSION is 0x00020008.
        /// </summary>
        public const uint INVALIDATE_ALL_SESSIONS           = 0x000001BC;

        public const uint ADD_COMPLIANCE_GROUP              = 0x000001BD;	
        public const uint DELETE_COMPLIANCE_GROUP           = 0x000001BE;
        public const uint UPDATE_COMPLIANCE_GROUP           = 0x000001BF;
        public const uint GET_COMPLIANCE_GROUPS             = 0x000001C0;
        public const uint GET_COMPLIANCE_GROUP_MEMBERS      = 0x000001C1;
        public const uint SET_COMPLIANCE_GROUP_MEMBERS      = 0x000001C2;

        public const uint ADD_COMPLIANCE_REQUEST            = 0x000001C3;
        public const uint DELETE_COMPLIANCE_REQUEST         = 0x000001C4;
        public const uint UPDATE_COMPLIANCE_REQUEST         = 0x000001C5;
        public const uint FIND_COMPLIANCE_REQUEST           = 0x000001C6;
        public const uint GET_COMPLIANCE_USER_STATUS        = 0x000001C7;
        public const uint GET_COMPLIANCE_AUTH_STATUS        = 0x000001C8;

        public const uint GET_COMPLIANCE_USER_REQUESTS      = 0x000001C9;
        public const uint GET_COMPLIANCE_AUTH_REQUESTS      = 0x000001CA;

        public const uint ADD_BT_IPSI_CARD                  = 0x000001CB;
        public const uint GET_BT_IPSI_CARD                  = 0x000001CC;
        public const uint UPDATE_BT_IPSI_CARD               = 0x000001CD;

        public const uint SET_ENCRYPTION_CONFIG             = 0x000001CE;
        public const uint GET_ENCRYPTION_CONFIG             = 0x000001CF;
        public const uint EXPORT_MY_PRIVATE_KEY             = 0x000001D0;
        public const uint GET_PRIVATE_KEY_INFO              = 0x000001D1;
        public const uint IMPORT_PRIVATE_KEY                = 0x000001D2;
        public const uint RECORDING_SNAPSHOT3               = 0x000001D3;

        public const uint SET_VAD_CONFIG                    = 0x000001D4;
        public const uint GET_VAD_CONFIG                    = 0x000001D5;
        public const uint ONGOING_LOCK_UPDATED              = 0x000001D6;

        public const uint ADD_NAS_RULE2                     = 0x00000204; // 516

        /// <summary>
        /// From here the numbers are written as 514 plus an offset. SET_ENCRYPTION_STATE is 514 + 3
        /// = 517 (0x205), and the list ends at CALL_TAGS, 514 + 15 = 529 (0x211). They start just
        /// above ADD_NAS_RULE2, 0x204, and stay well inside the 16-bit command field. Any new
        /// offset here must keep clear of 0x204.
        /// </summary>
        public const uint SET_ENCRYPTION_STATE              = 514+3;
        public const uint GET_ENCRYPTION_STATE              = 514+4;

        /// <summary>
        /// The CONFIGMANAGER numbers run from 514 + 5 = 0x207 to 514 + 12 = 0x20E. All but
        /// CONFIGMANAGER_REQUEST_CONFIG (0x20C) get CNP_ and RNP_ codes. That one appears only as
        /// ENP_CONFIGMANAGER_REQUEST_CONFIG, 0x2000020C.
        /// </summary>
        public const uint CONFIGMANAGER_GET_DEVICES         = 514+5;
        public const uint CONFIGMANAGER_ADD_DEVICES         = 514+6;
        public const uint CONFIGMANAGER_UPDATE_DEVICES      = 514+7;
        public const uint CONFIGMANAGER_GET_INTEGRATIONS    = 514+8;
        public const uint CONFIGMANAGER_CONFIGURE_INTEGRATIONS = 514+9;
        public const uint CONFIGMANAGER_REQUEST_CONFIG      = 514+10;
        public const uint CONFIGMANAGER_VALIDATE_USER       = 514+11;
        public const uint CONFIGMANAGER_DELETE_DEVICES      = 514+12;

        /// <summary>
        /// REGISTER_DEVICE (0x20F) goes under section 0. SEARCH_TAGS (0x210) and CALL_TAGS (0x211)
        /// go under SEARCH, as CNP_GET_TAGS_FOR_SEARCH = 0x00020210 and CNP_GET_TAGS_FOR_CALL =
        /// 0x00020211.
        /// </summary>
        public const uint REGISTER_DEVICE                   = 514+13;
        public const uint SEARCH_TAGS                       = 514+14;
        public const uint CALL_TAGS                         = 514+15;

        #endregion
        #region ConfigurationProxy NP Command Codes
        /// <summary>
        /// CNP and CONFIGURATION are both zero, so every code in this region equals its bare
        /// command number. CNP_SHUTDOWN is 0x00000005 and CNP_GET_VERSION_INFO is 0x00000006. The
        /// OR with CONFIGURATION records the section but changes no bit.
        /// </summary>
        public const uint CNP_SHUTDOWN                          = (CONFIGURATION | SHUTDOWN);
        public const uint CNP_GET_VERSION_INFO                  = (CONFIGURATION | VERSION_INFO);
        public const uint CNP_ADD_VERSION_INFO                  = (CONFIGURATION | ADD_VERSION_INFO);

        public const uint CNP_CONFIGMANAGER_GET_DEVICES         = (CONFIGURATION | CONFIGMANAGER_GET_DEVICES);
        public const uint CNP_CONFIGMANAGER_ADD_DEVICES         = (CONFIGURATION | CONFIGMANAGER_ADD_DEVICES);
        public const uint CNP_CONFIGMANAGER_UPDATE_DEVICES      = (CONFIGURATION | CONFIGMANAGER_UPDATE_DEVICES);
        public const uint CNP_CONFIGMANAGER_GET_INTEGRATIONS    = (CONFIGURATION | CONFIGMANAGER_GET_INTEGRATIONS);
        public const uint CNP_CONFIGMANAGER_CONFIGURE_INTEGRATIONS = (CONFIGURATION | CONFIGMANAGER_CONFIGURE_INTEGRATIONS);
        public const uint CNP_CONFIGMANAGER_VALIDATE_USER       = (CONFIGURATION | CONFIGMANAGER_VALIDATE_USER);
        public const uint CNP_CONFIGMANAGER_DELETE_DEVICES      = (CONFIGURATION | CONFIGMANAGER_DELETE_DEVICES);

        /// <summary>
        /// The names in this region often add GET_ or SET_ where the base constant has none. For
        /// example, CNP_GET_RECORDABLE_ITEMS uses RECORDABLE_ITEMS, and CNP_GET_RAM_FROM_DEVICE
        /// uses RAM_IDENTIFIER. To find the matching RNP_ code, follow the command constant on the
        /// right-hand side, not the name.
        /// </summary>
        public const uint CNP_GET_RECORDABLE_ITEMS              = (CONFIGURATION | RECORDABLE_ITEMS);
        public const uint CNP_GET_RECORDABLE_ITEMS_EX           = (CONFIGURATION | RECORDABLE_ITEMS_EX);
        public const uint CNP_SET_RECORDABLE_ITEMS              = (CONFIGURATION | SET_RECORDABLE_ITEMS);
        public const uint CNP_SET_RECORDABLE_ITEMS_BY_EXT       = (CONFIGURATION | SET_RECORDABLE_ITEMS_BY_EXT);
        public const uint CNP_GET_LICENSED_FEATURES             = (CONFIGURATION | LICENSED_FEATURES);
        public const uint CNP_GET_CHANNEL_MODE                  = (CONFIGURATION | CHANNEL_MODE);
        public const uint CNP_SET_CHANNEL_MODE                  = (CONFIGURATION | SET_CHANNEL_MODE);
        public const uint CNP_SET_LICENSE_CODE                  = (CONFIGURATION | LICENSE_CODE);
        public const uint CNP_GET_SERIAL_NUMBER                 = (CONFIGURATION | SERIAL_NUMBER);
        public const uint CNP_GET_ITEM_TEXT                     = (CONFIGURATION | ITEM_TEXT);
        public const uint CNP_GET_RECORDABLE_ITEM_FOR_EXTN      = (CONFIGURATION | GET_RECORDABLE_ITEM_FOR_EXTN);        
        public const uint CNP_GET_GROUPS                        = (CONFIGURATION | GET_GROUPS);
        public const uint CNP_SET_GROUPS                        = (CONFIGURATION | SET_GROUPS);
        public const uint CNP_GET_CHANNEL_NAMES                 = (CONFIGURATION | CHANNEL_NAMES);
        public const uint CNP_SET_CHANNEL_NAMES                 = (CONFIGURATION | SET_CHANNEL_NAMES);
        public const uint CNP_GET_GROUP_MEMBERS                 = (CONFIGURATION | GET_GROUP_MEMBERS);
        public const uint CNP_SET_GROUP_MEMBERS                 = (CONFIGURATION | SET_GROUP_MEMBERS);
        public const uint CNP_GET_RAM_CONFIG                    = (CONFIGURATION | RAM_CONFIG);
        public const uint CNP_GET_CARD_ADDRESSES                = (CONFIGURATION | CARD_ADDRESSES);
        public const uint CNP_GET_PP_CONFIG                     = (CONFIGURATION | PP_CONFIG);
        public const uint CNP_SET_PP_CONFIG                     = (CONFIGURATION | SET_PP_CONFIG);
        public const uint CNP_GET_CARD_CONFIG                   = (CONFIGURATION | CARD_CONFIG);
        public const uint CNP_SET_CARD_CONFIG                   = (CONFIGURATION | SET_CARD_CONFIG);
        public const uint CNP_GET_CHANNEL_CONFIG                = (CONFIGURATION | CHANNEL_CONFIG);
        public const uint CNP_SET_CHANNEL_CONFIG                = (CONFIGURATION | SET_CHANNEL_CONFIG);
        public const uint CNP_TYPE_COPY_ALL                     = (CONFIGURATION | TYPE_COPY_ALL);
        public const uint CNP_WXP_GET_SUPPORTED_ALGS            = (CONFIGURATION | WXP_SUPPORTED_ALGORITHMS);
        public const uint CNP_WXP_ADD_CARD                      = (CONFIGURATION | WXP_ADD_CARD);
        public const uint CNP_WXP_DELETE_CARD                   = (CONFIGURATION | WXP_DELETE_CARD);
        public const uint CNP_WXP_RESET_DSPS                    = (CONFIGURATION | WXP_RESET_DSPS);
        public const uint CNP_GET_CALLSTORE_SETTINGS            = (CONFIGURATION | CALLSTORE_SETTINGS);
        public const uint CNP_SET_CALLSTORE_SETTINGS            = (CONFIGURATION | SET_CALLSTORE_SETTINGS);
        public const uint CNP_GET_UPS_MODE                      = (CONFIGURATION | GET_UPS_MODE);
        public const uint CNP_SET_UPS_MODE                      = (CONFIGURATION | SET_UPS_MODE);
        public const uint CNP_GET_WEM_CHANNEL_CONFIG            = (CONFIGURATION | WEM_CHANNEL_CONFIG);
        public const uint CNP_QUERY_ALL_CHANNELS                = (CONFIGURATION | QUERY_ALL_CHANNELS);
        public const uint CNP_WEM_SET_CHANNEL_NAME              = (CONFIGURATION | WEM_SET_CHANNEL_NAME);
        public const uint CNP_QUERY_CHANNEL_IDS                 = (CONFIGURATION | QUERY_CHANNEL_IDS);
        public const uint CNP_GET_LOGICAL_CHANNELS              = (CONFIGURATION | LOGICAL_CHANNELS);
        public const uint CNP_GET_TSM_CARD                      = (CONFIGURATION | TSM_CARD);
        public const uint CNP_GET_TIME_CODE                     = (CONFIGURATION | TIME_CODE);
        public const uint CNP_SET_TIME_CODE                     = (CONFIGURATION | SET_TIME_CODE);
        public const uint CNP_GET_DSP_PART_NUMBERS              = (CONFIGURATION | DSP_PART_NUMBERS);
        public const uint CNP_NOTIFICATION_CLIENT               = (CONFIGURATION | NOTIFICATION_CLIENT);
        public const uint CNP_EXPORT_EVENTS                     = (CONFIGURATION | EXPORT_EVENTS);
        public const uint CNP_EXPORT_PROGRESS                   = (CONFIGURATION | EXPORT_PROGRESS);
        public const uint CNP_EXPORT_COMPLETE                   = (CONFIGURATION | EXPORT_COMPLETE);
        public const uint CNP_RESUME_STANDBY                    = (CONFIGURATION | RESUME_STANDBY);
        public const uint CNP_GET_SYSTEM_CONFIGURATION          = (CONFIGURATION | SYSTEM_CONFIG);
        public const uint CNP_SET_SYSTEM_CONFIGURATION          = (CONFIGURATION | SET_SYSTEM_CONFIG);
        public const uint CNP_GET_SNTP_DETAILS                  = (CONFIGURATION | GET_SNTP);
        public const uint CNP_SET_SNTP_DETAILS                  = (CONFIGURATION | SET_SNTP);
        public const uint CNP_GET_MTVR                          = (CONFIGURATION | MTVR);
        public const uint CNP_GET_MTD_CARD_CONFIG               = (CONFIGURATION | MTD_CARD_CONFIG);
        public const uint CNP_SET_MTD_CARD_CONFIG               = (CONFIGURATION | SET_MTD_CARD_CONFIG);
        public const uint CNP_GET_AVAILABLE_FIRMWARE            = (CONFIGURATION | AVAILABLE_FIRMWARE);
        public const uint CNP_GET_MTD_CHANNEL_CONFIG            = (CONFIGURATION | MTD_CHANNEL_CONFIG);
        public const uint CNP_SET_MTD_CHANNEL_CONFIG            = (CONFIGURATION | SET_MTD_CHANNEL_CONFIG);
        public const uint CNP_DETS_ADD_CARD                     = (CONFIGURATION | ADD_DETS_CARD);
        public const uint CNP_GET_DETS_UNUSED_ADDRESSES         = (CONFIGURATION | DETS_UNUSED_ADDRESSES);
        public const uint CNP_DELETE_DETS_CARD                  = (CONFIGURATION | DELETE_DETS_CARD);
        public const uint CNP_GET_RAM_FROM_DEVICE               = (CONFIGURATION | RAM_IDENTIFIER);
        public const uint CNP_COPY_DETS_CHANNELS                = (CONFIGURATION | COPY_DETS_CHANNELS);
        public const uint CNP_SET_MTD_CHANNEL_LINE_ERROR        = (CONFIGURATION | SET_MTD_CHANNEL_LINE_ERROR);
        public const uint CNP_GET_LOGI_SERVER_DETAILS           = (CONFIGURATION | GET_LOGI_SERVER_DETAILS);
        public const uint CNP_DELETE_LOGI_SERVER                = (CONFIGURATION | DELETE_LOGI_SERVER);
        public const uint CNP_UPDATE_LOGI_SERVER                = (CONFIGURATION | UPDATE_LOGI_SERVER);
        public const uint CNP_CONFIGURE_LOGI_SERVER             = (CONFIGURATION | SET_LOGI_SERVER_DETAILS);
        public const uint CNP_NEW_LOGI_CONFIG_AVAILABLE         = (CONFIGURATION | SET_NEW_LOGI_CONFIG_AVAILABLE);
        public const uint CNP_USE_NEW_LOGI_CONFIGURATION        = (CONFIGURATION | USE_NEW_LOGI_CONFIG);
        public const uint CNP_SET_LOGI_STATUS                   = (CONFIGURATION | SET_LOGI_STATUS);
        public const uint CNP_GET_LOGI_RECORDER_DETAILS         = (CONFIGURATION | GET_LOGI_RECORDER_DETAILS);
        public const uint CNP_CONFIGURE_LOGI_RECORDER           = (CONFIGURATION | SET_LOGI_RECORDER_DETAILS);
        public const uint CNP_DELETE_LOGI_RECORDER              = (CONFIGURATION | DELETE_LOGI_RECORDER);
        public const uint CNP_GET_LOGI_RECORDER_ASSIGNMENTS     = (CONFIGURATION | GET_LOGI_RECORDER_ASSIGNMENTS);
        public const uint CNP_SET_LOGI_RECORDER_ASSIGNMENTS     = (CONFIGURATION | SET_LOGI_RECORDER_ASSIGNMENTS);
        public const uint CNP_DOWNLOAD_LOGI_RESOURCES           = (CONFIGURATION | DOWNLOAD_LOGI_RESOURCES);
        public const uint CNP_GET_LOGI_RESOURCES                = (CONFIGURATION | GET_LOGI_RESOURCE_DETAILS);
        public const uint CNP_SET_LOGI_RESOURCE_CONFIG          = (CONFIGURATION | SET_LOGI_RESOURCE_DETAILS);
        public const uint CNP_SET_LOGI_RESOURCE_ALLOCATION      = (CONFIGURATION | SET_LOGI_RESOURCE_ALLOCATION);
        public const uint CNP_GET_LOGI_RECORDERS                = (CONFIGURATION | GET_LOGI_RECORDERS);
        public const uint CNP_GET_CENTRAL_CONFIG_RECORDER_SETTING  = (CONFIGURATION | GET_CENTRAL_CONFIG_RECORDER_SETTING);
        public const uint CNP_SET_CENTRAL_CONFIG_RECORDER_SETTING  = (CONFIGURATION | SET_CENTRAL_CONFIG_RECORDER_SETTING);
        public const uint CNP_GET_CALL_DELETION_AGE             = (CONFIGURATION | GET_CALL_DELETION_AGE);
        public const uint CNP_SET_CALL_DELETION_AGE             = (CONFIGURATION | SET_CALL_DELETION_AGE);
        public const uint CNP_GET_CARD_LIST                     = (CONFIGURATION | CARD_LIST);
        public const uint CNP_GET_UNUSED_ADDRESSES              = (CONFIGURATION | UNASSIGNED_ADDRESSES);
        public const uint CNP_GET_EXTENSION_CARD_LIST           = (CONFIGURATION | EXTENSION_CARDS);
        public const uint CNP_GET_VOIP_COMPRESSION_TYPE         = (CONFIGURATION | VOIP_COMPRESSION_TYPE);
        public const uint CNP_SET_VOIP_COMPRESSION_TYPE         = (CONFIGURATION | SET_VOIP_COMPRESSION_TYPE);
        public const uint CNP_GET_VOIP_COMPRESSION_ITEMS         = (CONFIGURATION | VOIP_COMPRESSION_ITEMS);
        public const uint CNP_SET_VOIP_COMPRESSION_ITEMS         = (CONFIGURATION | SET_VOIP_COMPRESSION_ITEMS);
        public const uint CNP_GET_DATABASE_DETAILS              = (CONFIGURATION | GET_DATABASE_DETAILS);
        public const uint CNP_SET_SILENCE_ALARM                 = (CONFIGURATION | SET_SILENCE_ALARM);

        public const uint CNP_GET_PT_CARD_CONFIGURATION         = (CONFIGURATION | GET_PT_CARD_CONFIGURATION);
        public const uint CNP_SET_PT_CARD_CONFIG                = (CONFIGURATION | SET_PT_CARD_CONFIGURATION);
        public const uint CNP_RESET_CHANNEL_TO_DEFAULTS         = (CONFIGURATION | SET_CHANNEL_DEFAULTS);

        public const uint CNP_GET_NETWORK_ADAPTERS   = (CONFIGURATION | GET_NETWORK_ADAPTERS);
        public const uint CNP_UPDATE_NETWORK_ADAPTER = (CONFIGURATION | UPDATE_NETWORK_ADAPTER);
        public const uint CNP_REMOVE_NIC = (CONFIGURATION | REMOVE_NIC);

        public const uint CNP_GET_DP_CARD_CONFIGURATION = (CONFIGURATION | GET_DP_CARD_CONFIGURATION);
        public const uint CNP_SET_DP_CARD_CONFIGURATION = (CONFIGURATION | SET_DP_CARD_CONFIGURATION);

        public const uint CNP_ADD_RADAR_CARD            = (CONFIGURATION | ADD_RADAR_CARD);
        public const uint CNP_GET_RADAR_CARD_CONFIG     = (CONFIGURATION | GET_RADAR_CARD_CONFIG);
        public const uint CNP_GET_RADAR_CHANNEL_CONFIG  = (CONFIGURATION | GET_RADAR_CHANNEL_CONFIG);
        public const uint CNP_SET_RADAR_CHANNEL_CONFIG  = (CONFIGURATION | SET_RADAR_CHANNEL_CONFIG);

        public const uint CNP_GET_ANNOTATION_CONFIG     = (CONFIGURATION | GET_ANNOTATION_CONFIG);
        public const uint CNP_SET_ANNOTATION_CONFIG     = (CONFIGURATION | SET_ANNOTATION_CONFIG);

        public const uint CNP_GET_RECORD_ON_DEMAND_ITEMS   = (CONFIGURATION | GET_RECORD_ON_DEMAND_ITEMS);
        public const uint CNP_SET_RECORD_ON_DEMAND_ITEMS   = (CONFIGURATION | SET_RECORD_ON_DEMAND_ITEMS);
        public const uint CNP_GET_RECORD_ON_DEMAND_STATE   = (CONFIGURATION | GET_RECORD_ON_DEMAND_STATE);
        public const uint CNP_SET_RECORD_ON_DEMAND_STATE   = (CONFIGURATION | SET_RECORD_ON_DEMAND_STATE);

        public const uint CNP_SET_PERMISSIONS           = (CONFIGURATION | SET_PERMISSIONS);
        public const uint CNP_ADD_GROUP_MEMBERS_FROM_CHANNEL_NAMES = (CONFIGURATION | ADD_GROUP_MEMBERS_FROM_CHANNEL_NAMES);

        public const uint CNP_SET_ACTIVITY_ALARM_SETTINGS = (CONFIGURATION | SET_ACTIVITY_ALARM_SETTINGS);
        public const uint CNP_GET_ACTIVITY_ALARM_SETTINGS = (CONFIGURATION | GET_ACTIVITY_ALARM_SETTINGS);
        public const uint CNP_GET_REARCHIVE_CONFIG = (CONFIGURATION | GET_REARCHIVE_CONFIG);
        public const uint CNP_SET_REARCHIVE_CONFIG = (CONFIGURATION | SET_REARCHIVE_CONFIG);


        public const uint CNP_GET_NGX_CARD_CONFIGURATION = (CONFIGURATION | GET_NGX_CARD_CONFIGURATION);
        public const uint CNP_SET_NGX_CARD_CONFIGURATION = (CONFIGURATION | SET_NGX_CARD_CONFIGURATION);
        public const uint CNP_GET_NGX_FIRMWARE           = (CONFIGURATION | NGX_FIRMWARE);

        public const uint CNP_GET_PCM_CARD_CONFIGURATION = (CONFIGURATION | GET_PCM_CARD_CONFIGURATION);
        public const uint CNP_SET_PCM_CARD_CONFIGURATION = (CONFIGURATION | SET_PCM_CARD_CONFIGURATION);

        public const uint CNP_GET_SIP_IP_CONFIG = (CONFIGURATION | GET_SIP_IP_CONFIG);
        public const uint CNP_SET_SIP_IP_CONFIG = (CONFIGURATION | SET_SIP_IP_CONFIG);
        public const uint CNP_DELETE_SIP_ITEMS = (CONFIGURATION | DELETE_SIP_ITEM);
        public const uint CNP_GET_SIP_MODE = (CONFIGURATION | GET_SIP_MODE);
        public const uint CNP_SET_SIP_MODE = (CONFIGURATION | SET_SIP_MODE);
        public const uint CNP_GET_SIP_DOMAINS = (CONFIGURATION | GET_SIP_DOMAINS);
        public const uint CNP_REMOVE_SIP_DOMAIN = (CONFIGURATION | REMOVE_SIP_DOMAIN);

        public const uint CNP_SET_VOIP_CHANNEL_CONFIG = (CONFIGURATION | SET_VOIP_CHANNEL_CONFIGURATION);

        public const uint CNP_GET_GROUP_MODE = (CONFIGURATION | GET_GROUP_MODE);

        public const uint CNP_GET_PCIT_DIAGNOSTIC_STATE = (CONFIGURATION | GET_PCIT_DIAGNOSTIC_STATE);
        public const uint CNP_SET_PCIT_DIAGNOSTIC_STATE = (CONFIGURATION | SET_PCIT_DIAGNOSTIC_STATE);

        public const uint CNP_UPDATE_USER_CONFIG    = (CONFIGURATION | UPDATE_USER_CONFIG);

        public const uint CNP_GET_DT_CARD_CONFIGURATION = (CONFIGURATION | GET_DT_CARD_CONFIGURATION);
        public const uint CNP_SET_DT_CARD_CONFIGURATION = (CONFIGURATION | SET_DT_CARD_CONFIGURATION);

        public const uint CNP_GET_RAM_DISABLE_STATE  = (CONFIGURATION | GET_RAM_DISABLE_STATE);
        public const uint CNP_SET_RAM_DISABLE_STATE  = (CONFIGURATION | SET_RAM_DISABLE_STATE);

        public const uint CNP_GET_SYNWAY_CARD_DETAILS    = (CONFIGURATION | GET_SYNWAY_CARD_DETAILS);
        public const uint CNP_CONFIGURE_SYNWAY_CARD      = (CONFIGURATION | CONFIGURE_SYNWAY_CARD);
        public const uint CNP_COPY_CONFIGURE_SYNWAY_CARD    = (CONFIGURATION | COPY_CONFIGURE_SYNWAY_CARD);

        public const uint CNP_GET_SYNWAY_CHANNEL_DETAILS    = (CONFIGURATION | SYNWAY_CHANNEL_DETAILS);
        public const uint CNP_CONFIGURE_SYNWAY_CHANNEL      = (CONFIGURATION | CONFIGURE_SYNWAY_CHANNEL);
        public const uint CNP_COPY_CONFIGURE_SYNWAY_CHANNEL = (CONFIGURATION | COPY_CONFIGURE_SYNWAY_CHANNEL);
        public const uint CNP_SYNWAY_RESET_DEFAULTS         = (CONFIGURATION | SYNWAY_RESET_DEFAULTS);
        public const uint CNP_SYNWAY_ADD_CARD               = (CONFIGURATION | SYNWAY_ADD_CARD);

        public const uint CNP_GET_DETECT_NEW_RECORDABLE_ITEM_SETTING    = (CONFIGURATION | GET_DETECT_NEW_RECORDABLE_ITEM_SETTING);
        public const uint CNP_SET_DETECT_NEW_RECORDABLE_ITEM_SETTING    = (CONFIGURATION | SET_DETECT_NEW_RECORDABLE_ITEM_SETTING);

        public const uint CNP_GET_ROD_KEYPRESS_SEQUENCE                 = (CONFIGURATION | GET_ROD_KEYPRESS_SEQUENCE);
        public const uint CNP_SET_ROD_KEYPRESS_SEQUENCE                 = (CONFIGURATION | SET_ROD_KEYPRESS_SEQUENCE);
     
        public const uint CNP_GET_ROD_KEYPRESS_SUPPORT_STATE            = (CONFIGURATION | GET_ROD_KEYPRESS_SUPPORT_STATE);


        public const uint CNP_GET_MLS                                   = (CONFIGURATION | GET_MLS);
        public const uint CNP_CONFIGURE_MLS                             = (CONFIGURATION | SET_MLS);

        public const uint CNP_GET_TOTAL_NA_DEVICES                      = (CONFIGURATION | TOTAL_NA_DEVICES);
        public const uint CNP_GET_NA_DEVICE                             = (CONFIGURATION | GET_NA_DEVICE);
        public const uint CNP_GET_ALL_NA_DEVICES                        = (CONFIGURATION | GET_ALL_NA_DEVICES);
        public const uint CNP_ADD_NA_DEVICE                             = (CONFIGURATION | ADD_NA_DEVICE);
        public const uint CNP_REMOVE_NA_DEVICE                          = (CONFIGURATION | REMOVE_NA_DEVICE);
        public const uint CNP_GET_NA_DEVICE_CONFIGURATION               = (CONFIGURATION | GET_NA_DEVICE_CONFIGURATION);
        public const uint CNP_CONFIGURE_NA_DEVICE                       = (CONFIGURATION | UPDATE_NA_DEVICE_CONFIGURATION);

        public const uint CNP_GET_BLACKLIST_FIELDS                      = (CONFIGURATION | GET_BLACKLIST_FIELDS);
        public const uint CNP_SET_BLACKLIST_FIELDS                      = (CONFIGURATION | SET_BLACKLIST_FIELDS);
        public const uint CNP_GET_BLACKLIST_ITEMS                       = (CONFIGURATION | GET_BLACKLIST_ITEMS);
        public const uint CNP_SET_BLACKLIST_ITEMS                       = (CONFIGURATION | SET_BLACKLIST_ITEMS);

        public const uint CNP_GET_RECORDER_SERVICE_CONFIG               = (CONFIGURATION | GET_RECORDER_SERVICE_CONFIG);
        public const uint CNP_SET_RECORDER_SERVICE_CONFIG               = (CONFIGURATION | SET_RECORDER_SERVICE_CONFIG);

        public const uint CNP_GET_RECALARM_SCHEDULE_LIST                = (CONFIGURATION | REQUEST_RECALARM_SCHEDULE_LIST);
        public const uint CNP_GET_RECALARM_DEVICE_LIST                  = (CONFIGURATION | REQUEST_RECALARM_DEVICE_LIST);
        public const uint CNP_SET_RECALARM_SCHEDULE                     = (CONFIGURATION | SET_RECALARM_SCHEDULE);
        public const uint CNP_SET_RECALARM_DEVICES                      = (CONFIGURATION | SET_RECALARM_DEVICES);

        public const uint CNP_GET_TIME_LIMITED_LICENSES                 = (CONFIGURATION | GET_TIME_LIMITED_LICENSES);
        public const uint CNP_DELETE_TIME_LIMITED_LICENSE               = (CONFIGURATION | DELETE_TIME_LIMITED_LICENSE);

        public const uint CNP_REGISTER_PHONE                            = (CONFIGURATION | REGISTER_PHONE);

        public const uint CNP_UPDATE_QM_USER                            = (CONFIGURATION | QM_USER_UPDATE);
        public const uint CNP_DELETE_QM_USER                            = (CONFIGURATION | QM_USER_DELETE);

        public const uint CNP_SOFTWARE_LICENSE_STATE                    = (CONFIGURATION | SOFTWARE_LICENSE_STATE);
        public const uint CNP_SOFTWARE_LICENSE_REQUEST                  = (CONFIGURATION | SOFTWARE_LICENSE_REQUEST);
        public const uint CNP_SOFTWARE_LICENSE_INSTALL                  = (CONFIGURATION | SOFTWARE_LICENSE_INSTALL);

        public const uint CNP_GET_ORGANISATIONS                         = (CONFIGURATION | GET_ORGANISATIONS);
        /// <summary>
        /// Unlike its neighbours, this code uses CS_CONFIGURATION and so equals 0x00080143.
        /// CNP_ADD_ORGANISATION (0x00080144) and CNP_REMOVE_ORGANISATION (0x00080145) do the same.
        /// The organisation reads and CNP_SET_ORG_ID_FOR_DEVICE, 0x00000146, stay in section 0.
        /// </summary>
        public const uint CNP_SET_ORGANISATION                          = (CS_CONFIGURATION | SET_ORGANISATION);
        public const uint CNP_SET_ORG_ID_FOR_DEVICE                     = (CONFIGURATION | SET_ORG_ID_FOR_DEVICE);
        public const uint CNP_SET_CHANNEL_ALLOCATION_FOR_ORG            = (CONFIGURATION | SET_CHANNEL_ALLOCATION_FOR_ORG);
        public const uint CNP_GET_ORGANISATIONS_BY_ORG_ID               = (CONFIGURATION | GET_ORGANISATIONS_BY_ORG_ID);
        public const uint CNP_GET_ORGANISATION_BY_ORG_ID                = (CONFIGURATION | GET_ORGANISATION_BY_ORG_ID);

        public const uint CNP_ADD_ORGANISATION                          = (CS_CONFIGURATION | ADD_ORGANISATION);
        public const uint CNP_REMOVE_ORGANISATION                       = (CS_CONFIGURATION | REMOVE_ORGANISATION);

        public const uint CNP_UPDATE_FILTER_TYPE                        = (CONFIGURATION | UPDATE_FILTER_TYPE);
        public const uint CNP_GET_FILTERS                               = (CONFIGURATION | GET_FILTERS);        
        public const uint CNP_GET_FILTER_CRITERIA                       = (CONFIGURATION | GET_FILTER_CRITERIA);        
        public const uint CNP_GET_FILTERS_FOR_USER                      = (CONFIGURATION | GET_FILTERS_FOR_USER);

        /// <summary>
        /// Filter changes use CS_CONFIGURATION, while the filter reads just above and
        /// CNP_UPDATE_FILTER_TYPE use CONFIGURATION. For example, CNP_ADD_FILTER is 0x00080148 and
        /// CNP_GET_FILTERS is 0x0000014B. A new filter code has to choose its section to match this
        /// split, because the section field is what separates the two groups.
        /// </summary>
        public const uint CNP_ADD_FILTER                                = (CS_CONFIGURATION | ADD_FILTER);        
        public const uint CNP_REMOVE_FILTER                             = (CS_CONFIGURATION | REMOVE_FILTER);        
        public const uint CNP_UPDATE_FILTER                             = (CS_CONFIGURATION | UPDATE_FILTER);
        public const uint CNP_ADD_FILTER_CRITERIA                       = (CS_CONFIGURATION | ADD_FILTER_CRITERIA);
        public const uint CNP_REMOVE_FILTER_CRITERIA                    = (CS_CONFIGURATION | REMOVE_FILTER_CRITERIA);
        public const uint CNP_SET_FILTER_CRITERIA                       = (CS_CONFIGURATION | SET_FILTER_CRITERIA);
        public const uint CNP_ADD_FILTER_TO_USER                        = (CS_CONFIGURATION | ADD_FILTER_TO_USER);
        public const uint CNP_REMOVE_FILTER_FROM_USER                   = (CS_CONFIGURATION | REMOVE_FILTER_FROM_USER);
        public const uint CNP_SET_FILTERS_FOR_USER                      = (CS_CONFIGURATION | SET_FILTERS_FOR_USER);        

        public const uint CNP_GET_RECORD_INTERNAL_CALLS                 = (CONFIGURATION | GET_RECORD_INTERNAL_CALLS);        
        public const uint CNP_SET_RECORD_INTERNAL_CALLS                 = (CONFIGURATION | SET_RECORD_INTERNAL_CALLS);        
        public const uint CNP_SET_LOGGING_LEVEL                         = (CONFIGURATION | SET_LOGGING_LEVEL);

        public const uint CNP_GET_DELETED_ORGANISATIONS                 = (CONFIGURATION | GET_DELETED_ORGANISATIONS);
        public const uint CNP_GET_FILTERS_PER_USER                      = (CONFIGURATION | GET_FILTERS_PER_USER);

        public const uint CNP_UPDATE_QM_UNIT                            = (CONFIGURATION | QM_UNIT_UPDATE);
        public const uint CNP_DELETE_QM_UNIT                            = (CONFIGURATION | QM_UNIT_DELETE);

        public const uint CNP_GET_BLACKLIST_FILTERS                     = (CONFIGURATION | GET_BLACKLIST_FILTERS);
        public const uint CNP_ADD_BLACKLIST_FILTER                      = (CONFIGURATION | ADD_BLACKLIST_FILTER);
        public const uint CNP_DELETE_BLACKLIST_FILTER                   = (CONFIGURATION | DELETE_BLACKLIST_FILTER);
        public const uint CNP_ADD_BLACKLIST_FILTER_ITEMS                = (CONFIGURATION | ADD_BLACKLIST_FILTER_ITEMS);
        public const uint CNP_GET_BLACKLIST_FILTER                      = (CONFIGURATION | GET_BLACKLIST_FILTER);

        public const uint CNP_GET_EMAIL_SERVER_SETTINGS                 = (CONFIGURATION | GET_EMAIL_SERVER_SETTINGS);
        public const uint CNP_SET_EMAIL_SERVER_SETTINGS                 = (CONFIGURATION | SET_EMAIL_SERVER_SETTINGS);
        public const uint CNP_START_EMAIL_SERVER_SETTINGS_TEST          = (CONFIGURATION | START_EMAIL_SERVER_SETTINGS_TEST);
        public const uint CNP_GET_STATUS_EMAIL_SERVER_SETTINGS_TEST     = (CONFIGURATION | GET_STATUS_EMAIL_SERVER_SETTINGS_TEST);
        public const uint CNP_SEND_MAIL_MESSAGE                         = (CONFIGURATION | SEND_MAIL_MESSAGE);
        public const uint CNP_SENT_MAIL_MESSAGE                         = (CONFIGURATION | SENT_MAIL_MESSAGE);
        public const uint CNP_GET_BILLING_EMAIL_FORMAT                  = (CONFIGURATION | GET_BILLING_EMAIL_FORMAT);
        public const uint CNP_SET_BILLING_EMAIL_FORMAT                  = (CONFIGURATION | SET_BILLING_EMAIL_FORMAT);        

        public const uint CNP_TEST_RECORDER_SERVICE_CONFIG              = (CONFIGURATION | TEST_RECORDER_SERVICE_CONFIG); 

        public const uint CNP_SET_SRTP_KEK_KEY_EXCHANGE_PIN             = (CONFIGURATION | SET_SRTP_KEK_KEY_EXCHANGE_PIN);
        public const uint CNP_GET_SRTP_RECORDING_KEK_INFO               = (CONFIGURATION | GET_SRTP_RECORDING_KEK_INFO);
        public const uint CNP_GET_SRTP_REPLAY_KEK_INFO                  = (CONFIGURATION | GET_SRTP_REPLAY_KEK_INFO);

        public const uint CNP_ASSIGN_USER_TO_TEAM                       = (CONFIGURATION | ASSIGN_USER_TO_TEAM);
        public const uint CNP_UNASSIGN_USER_FROM_TEAM                   = (CONFIGURATION | UNASSIGN_USER_FROM_TEAM);
        public const uint CNP_GET_TEAMS                                 = (CONFIGURATION | GET_TEAMS);
        public const uint CNP_GET_DEPARTMENTS                           = (CONFIGURATION | GET_DEPARTMENTS);

        public const uint CNP_CREATE_TEAM                               = (CONFIGURATION | CREATE_TEAM);
        public const uint CNP_DELETE_TEAM                               = (CONFIGURATION | DELETE_TEAM);

        public const uint CNP_CREATE_DEPARTMENT                         = (CONFIGURATION | CREATE_DEPARTMENT);
        public const uint CNP_DELETE_DEPARTMENT                         = (CONFIGURATION | DELETE_DEPARTMENT);

        public const uint CNP_UPDATE_DEPARTMENT                         = (CONFIGURATION | UPDATE_DEPARTMENT);
        public const uint CNP_UPDATE_TEAM                               = (CONFIGURATION | UPDATE_TEAM);

        public const uint CNP_ASSIGN_MANAGER_TO_TEAM                    = (CONFIGURATION | ASSIGN_MANAGER_TO_TEAM);
        public const uint CNP_UNASSIGN_MANAGER_FROM_TEAM                = (CONFIGURATION | UNASSIGN_MANAGER_FROM_TEAM);
        public const uint CNP_ASSIGN_QM_MANAGER_TO_DEPARTMENT           = (CONFIGURATION | ASSIGN_QM_MANAGER_TO_DEPARTMENT);
        public const uint CNP_UNASSIGN_QM_MANAGER_FROM_DEPARTMENT       = (CONFIGURATION | UNASSIGN_QM_MANAGER_FROM_DEPARTMENT);
        public const uint CNP_GET_USER_TEAMS                            = (CONFIGURATION | GET_USER_TEAMS);
        public const uint CNP_GET_MANAGED_TEAMS                         = (CONFIGURATION | GET_MANAGED_TEAMS);
        public const uint CNP_GET_MANAGED_DEPTS                         = (CONFIGURATION | GET_MANAGED_DEPTS);

        public const uint CNP_GET_ALL_DEPTS_FOR_USER                    = (CONFIGURATION | GET_ALL_DEPTS_FOR_USER);
        public const uint CNP_GET_ALL_TEAMS_FOR_USER                    = (CONFIGURATION | GET_ALL_TEAMS_FOR_USER);

        public const uint CNP_GET_ALL_DEPTS_FOR_UNIT                    = (CONFIGURATION | GET_ALL_DEPTS_FOR_UNIT);
        public const uint CNP_GET_ALL_TEAMS_FOR_UNIT                    = (CONFIGURATION | GET_ALL_TEAMS_FOR_UNIT);

        public const uint CNP_GET_ALL_DEPTS_FOR_MULTIPLE_UNITS          = (CONFIGURATION | GET_ALL_DEPTS_FOR_MULTIPLE_UNITS);
        public const uint CNP_GET_ALL_TEAMS_FOR_MULTIPLE_UNITS          = (CONFIGURATION | GET_ALL_TEAMS_FOR_MULTIPLE_UNITS); 
        
        public const uint CNP_CS_GET_RECORDERS                          = (CONFIGURATION | CS_GET_RECORDERS);
        public const uint CNP_CS_ADD_RECORDER                           = (CONFIGURATION | CS_ADD_RECORDER);
        public const uint CNP_CS_CHANGE_HIERARCHY                       = (CONFIGURATION | CS_CHANGE_HIERARCHY);
        public const uint CNP_CS_REMOVE_RECORDER                        = (CONFIGURATION | CS_REMOVE_RECORDER);
        public const uint CNP_CS_EDIT_RECORDER                          = (CONFIGURATION | CS_EDIT_RECORDER);
        public const uint CNP_CS_GET_AUTO_DETECTED_RECORDERS            = (CONFIGURATION | CS_GET_AUTO_DETECTED_RECORDERS);
        public const uint CNP_CS_CALL_REPLAYED                          = (CONFIGURATION | CS_CALL_REPLAYED);
        public const uint CNP_CS_CHECK_CONNECTION                       = (CONFIGURATION | CS_CHECK_CONNECTION);
        public const uint CNP_CS_ADD_AD_USER                            = (CONFIGURATION | CS_ADD_AD_USER);
        public const uint CNP_CS_UPDATE_AD_SETTINGS                     = (CONFIGURATION | CS_UPDATE_AD_SETTINGS);
        public const uint CNP_CS_UPDATE_BULK_EXPORT_SETTINGS            = (CONFIGURATION | CS_UPDATE_BULK_EXPORT_SETTINGS);
        public const uint CNP_CS_UPDATE_SCHEDULE_SETTINGS               = (CONFIGURATION | CS_UPDATE_SCHEDULE_SETTINGS);
        
        public const uint CNP_GET_FILTERS_TYPE_FOR_USER                 = (CONFIGURATION | GET_FILTERS_TYPE_FOR_USER);
        
        public const uint CNP_GET_CS_GROUPS                             = (CONFIGURATION | GET_CS_GROUPS);
        public const uint CNP_GET_CS_GROUP_MEMBERS                      = (CONFIGURATION | GET_CS_GROUP_MEMBERS);

        public const uint CNP_CS_UPDATE_ENTERPRISE_COMMS_ACCOUNT        = (CONFIGURATION | CS_UPDATE_ENTERPRISE_COMMS_ACCOUNT); 
        
        public const uint CNP_USER_MODIFICATION_ALLOWED                 = (CONFIGURATION | USER_MODIFICATION_ALLOWED);
        public const uint CNP_GET_CAPACITY_ALERTING_SETTINGS            = (CONFIGURATION | GET_CAPACITY_ALERTING_SETTINGS);
        public const uint CNP_SET_CAPACITY_ALERTING_SETTINGS            = (CONFIGURATION | SET_CAPACITY_ALERTING_SETTINGS);

        /// <summary>
        /// This code is built by addition, not OR. CONFIGURATION | GET_INTERNAL_USE_VALIDATOR is
        /// 0x000001BA, and adding 0x30000 puts 3 into the section field, giving 0x000301BA.
        /// Addition gives the same result as OR here only because 0x1BA has no bits in the section
        /// field.
        /// </summary>
        public const uint CNP_GET_INTERNAL_VALIDATION                   = 0x30000+((CONFIGURATION | GET_INTERNAL_USE_VALIDATOR));

        public const uint CNP_ADD_COMPLIANCE_GROUP                      = (CONFIGURATION | ADD_COMPLIANCE_GROUP);
        public const uint CNP_DELETE_COMPLIANCE_GROUP                   = (CONFIGURATION | DELETE_COMPLIANCE_GROUP);
        public const uint CNP_UPDATE_COMPLIANCE_GROUP                   = (CONFIGURATION | UPDATE_COMPLIANCE_GROUP);
        public const uint CNP_GET_COMPLIANCE_GROUPS                     = (CONFIGURATION | GET_COMPLIANCE_GROUPS);
        public const uint CNP_GET_COMPLIANCE_GROUP_MEMBERS              = (CONFIGURATION | GET_COMPLIANCE_GROUP_MEMBERS);
        public const uint CNP_SET_COMPLIANCE_GROUP_MEMBERS              = (CONFIGURATION | SET_COMPLIANCE_GROUP_MEMBERS);

        public const uint CNP_ADD_BT_IPSI_CARD                          = (CONFIGURATION | ADD_BT_IPSI_CARD);
        public const uint CNP_GET_BT_IPSI_CARD                          = (CONFIGURATION | GET_BT_IPSI_CARD);
        public const uint CNP_UPDATE_BT_IPSI_CARD                       = (CONFIGURATION | UPDATE_BT_IPSI_CARD);

        public const uint CNP_SET_ENCRYPTION_CONFIG                     = (CONFIGURATION | SET_ENCRYPTION_CONFIG);
        public const uint CNP_GET_ENCRYPTION_CONFIG                     = (CONFIGURATION | GET_ENCRYPTION_CONFIG);
        public const uint CNP_EXPORT_MY_PRIVATE_KEY                     = (CONFIGURATION | EXPORT_MY_PRIVATE_KEY);
        public const uint CNP_GET_PRIVATE_KEY_INFO                      = (CONFIGURATION | GET_PRIVATE_KEY_INFO);
        public const uint CNP_IMPORT_PRIVATE_KEY                        = (CONFIGURATION | IMPORT_PRIVATE_KEY);

        public const uint CNP_SET_VAD_CONFIG                            = (CONFIGURATION | SET_VAD_CONFIG);
        public const uint CNP_GET_VAD_CONFIG                            = (CONFIGURATION | GET_VAD_CONFIG);

        public const uint CNP_ONGOING_LOCK_UPDATED                      = (CONFIGURATION | ONGOING_LOCK_UPDATED);

        public const uint CNP_REGISTER_DEVICE                           = (CONFIGURATION | REGISTER_DEVICE);

    #endregion
        #region RecorderProxy NP Command Codes

        /// <summary>
        /// Replies mirror requests with RNP set in the top nibble. Because CONFIGURATION is zero,
        /// RNP_SHUTDOWN, 0x10000005, differs from CNP_SHUTDOWN only in that nibble. Reply names
        /// often change verb form (GROUPS and VALIDATED_GROUPS, CONFIG and CONFIGURED) while the
        /// command number stays the same as the request's.
        /// </summary>
        public const uint RNP_SHUTDOWN = (RNP | SHUTDOWN);
        public const uint RNP_VERSION_INFO = (RNP | VERSION_INFO);
        public const uint RNP_VERSION_INFO_ADDED = (RNP | ADD_VERSION_INFO);

        public const uint RNP_CONFIGMANAGER_GET_DEVICES = (RNP | CONFIGMANAGER_GET_DEVICES);
        public const uint RNP_CONFIGMANAGER_ADD_DEVICES = (RNP | CONFIGMANAGER_ADD_DEVICES);
        public const uint RNP_CONFIGMANAGER_UPDATE_DEVICES = (RNP | CONFIGMANAGER_UPDATE_DEVICES);
        public const uint RNP_CONFIGMANAGER_GET_INTEGRATIONS = (RNP | CONFIGMANAGER_GET_INTEGRATIONS);
        public const uint RNP_CONFIGMANAGER_CONFIGURE_INTEGRATIONS = (RNP | CONFIGMANAGER_CONFIGURE_INTEGRATIONS);
        public const uint RNP_CONFIGMANAGER_VALIDATE_USER = (RNP | CONFIGMANAGER_VALIDATE_USER);
        public const uint RNP_CONFIGMANAGER_DELETE_DEVICES = (RNP | CONFIGMANAGER_DELETE_DEVICES);

        public const uint RNP_RECORDABLE_ITEMS = (RNP | RECORDABLE_ITEMS);
        public const uint RNP_RECORDABLE_ITEMS_EX = (RNP | RECORDABLE_ITEMS_EX);
        public const uint RNP_VALIDATED_RECORDABLE_ITEMS = (RNP | SET_RECORDABLE_ITEMS);
        public const uint RNP_LICENSED_FEATURES = (RNP | LICENSED_FEATURES);
        public const uint RNP_CHANNEL_MODE = (RNP | CHANNEL_MODE);
        public const uint RNP_VALIDATED_CHANNEL_MODE = (RNP | SET_CHANNEL_MODE);
        public const uint RNP_LICENSE_CODE = (RNP | LICENSE_CODE);
        public const uint RNP_SERIAL_NUMBER = (RNP | SERIAL_NUMBER);
        public const uint RNP_ITEM_TEXT = (RNP | ITEM_TEXT);
        public const uint RNP_GET_RECORDABLE_ITEM_FOR_EXTN = (RNP | GET_RECORDABLE_ITEM_FOR_EXTN);
        public const uint RNP_GROUPS = (RNP | GET_GROUPS);
        public const uint RNP_VALIDATED_GROUPS = (RNP | SET_GROUPS);
        public const uint RNP_CHANNEL_NAMES = (RNP | CHANNEL_NAMES);
        public const uint RNP_VALIDATED_CHANNEL_NAMES = (RNP | SET_CHANNEL_NAMES);
        public const uint RNP_GROUP_MEMBERS = (RNP | GET_GROUP_MEMBERS);
        public const uint RNP_VALIDATED_GROUP_MEMBERS = (RNP | SET_GROUP_MEMBERS);
        public const uint RNP_RAM_CONFIG = (RNP | RAM_CONFIG);
        public const uint RNP_CARD_ADDRESSES = (RNP | CARD_ADDRESSES);
        public const uint RNP_PP_CONFIG = (RNP | PP_CONFIG);
        public const uint RNP_PP_CONFIGURED = (RNP | SET_PP_CONFIG);
        public const uint RNP_CARD_CONFIG = (RNP | CARD_CONFIG);
        public const uint RNP_CARD_CONFIGURED = (RNP | SET_CARD_CONFIG);
        public const uint RNP_CHANNEL_CONFIG = (RNP | CHANNEL_CONFIG);
        public const uint RNP_CHANNEL_CONFIGURED = (RNP | SET_CHANNEL_CONFIG);
        public const uint RNP_TYPE_COPIED_ALL = (RNP | TYPE_COPY_ALL);
        public const uint RNP_WXP_SUPPORTED_ALGORITHMS = (RNP | WXP_SUPPORTED_ALGORITHMS);
        public const uint RNP_WXP_CARD_ADDED = (RNP | WXP_ADD_CARD);
        public const uint RNP_WXP_CARD_DELETED = (RNP | WXP_DELETE_CARD);
        public const uint RNP_WXP_DSPS_RESET = (RNP | WXP_RESET_DSPS);
        public const uint RNP_CALLSTORE_SETTINGS = (RNP | CALLSTORE_SETTINGS);
        public const uint RNP_VALIDATED_CALLSTORE_SETTINGS = (RNP | SET_CALLSTORE_SETTINGS);
        public const uint RNP_GET_UPS_MODE = (RNP | GET_UPS_MODE);
        public const uint RNP_SET_UPS_MODE = (RNP | SET_UPS_MODE);
        public const uint RNP_WEM_CHANNEL_CONFIG = (RNP | WEM_CHANNEL_CONFIG);
        public const uint RNP_QUERY_ALL_CHANNELS = (RNP | QUERY_ALL_CHANNELS);
        public const uint RNP_WEM_VALIDATED_CHANNEL_NAME = (RNP | WEM_SET_CHANNEL_NAME);
        public const uint RNP_CHANNEL_IDS = (RNP | QUERY_CHANNEL_IDS);
        public const uint RNP_LOGICAL_CHANNELS = (RNP | LOGICAL_CHANNELS);
        public const uint RNP_TSM_CARD = (RNP | TSM_CARD);
        public const uint RNP_TIME_CODE = (RNP | TIME_CODE);
        public const uint RNP_TIME_CODE_SET = (RNP | SET_TIME_CODE);
        public const uint RNP_DSP_PART_NUMBERS = (RNP | DSP_PART_NUMBERS);
        public const uint RNP_NOTIFICATION_CLIENT = (RNP | NOTIFICATION_CLIENT);
        public const uint RNP_EXPORT_EVENTS = (RNP | EXPORT_EVENTS);
        public const uint RNP_EXPORT_PROGRESS = (RNP | EXPORT_PROGRESS);
        public const uint RNP_EXPORT_COMPLETE = (RNP | EXPORT_COMPLETE);
        public const uint RNP_STANDBY_RESUMING = (RNP | RESUME_STANDBY);
        public const uint RNP_SYSTEM_CONFIGURATION = (RNP | SYSTEM_CONFIG);
        public const uint RNP_SYSTEM_CONFIGURED = (RNP | SET_SYSTEM_CONFIG);
        public const uint RNP_SNTP_DETAILS = (RNP | GET_SNTP);
        public const uint RNP_SNTP_DETAILS_SET = (RNP | SET_SNTP);
        public const uint RNP_MTVR = (RNP | MTVR);
        public const uint RNP_MTD_CARD_CONFIG = (RNP | MTD_CARD_CONFIG);
        public const uint RNP_MTD_CARD_CONFIGURED = (RNP | SET_MTD_CARD_CONFIG);
        public const uint RNP_AVAILABLE_FIRMWARE = (RNP | AVAILABLE_FIRMWARE);
        public const uint RNP_MTD_CHANNEL_CONFIG = (RNP | MTD_CHANNEL_CONFIG);
        public const uint RNP_MTD_CHANNEL_CONFIGURED = (RNP | SET_MTD_CHANNEL_CONFIG);
        public const uint RNP_DETS_CARD_ADDED = (RNP | ADD_DETS_CARD);
        public const uint RNP_DETS_UNUSED_ADDRESSES = (RNP | DETS_UNUSED_ADDRESSES);
        public const uint RNP_DETS_CARD_DELETED = (RNP | DELETE_DETS_CARD);
        public const uint RNP_RAM_DETAILS = (RNP | RAM_IDENTIFIER);
        public const uint RNP_DETS_CHANNELS_COPIED = (RNP | COPY_DETS_CHANNELS);

        public const uint RNP_LOGI_SERVER_DETAILS           = (RNP | GET_LOGI_SERVER_DETAILS);
        public const uint RNP_LOGI_SERVER_DELETED           = (RNP | DELETE_LOGI_SERVER);
        public const uint RNP_LOGI_SERVER_UPDATE_REQUESTED  = (RNP | UPDATE_LOGI_SERVER);
        public const uint RNP_LOGI_SERVER_CONFIGURED        = (RNP | SET_LOGI_SERVER_DETAILS);
        public const uint RNP_VALIDATED_NEW_LOGI_CONFIG     = (RNP | SET_NEW_LOGI_CONFIG_AVAILABLE);
        public const uint RNP_USE_NEW_LOGI_CONFIGURATION_REQUESTED = (RNP | USE_NEW_LOGI_CONFIG);
        public const uint RNP_VALIDATED_LOGI_STATUS = (RNP | SET_LOGI_STATUS);
        public const uint RNP_LOGI_RECORDER_DETAILS = (RNP | GET_LOGI_RECORDER_DETAILS);
        public const uint RNP_VALIDATED_LOGI_RECORDER_CONFIG = (RNP | SET_LOGI_RECORDER_DETAILS);
        public const uint RNP_LOGI_RECORDER_DELETED = (RNP | DELETE_LOGI_RECORDER);
        public const uint RNP_LOGI_RECORDER_ASSIGNMENTS = (RNP | GET_LOGI_RECORDER_ASSIGNMENTS);
        public const uint RNP_VALIDATED_LOGI_RECORDER_ASSIGNMENTS = (RNP | SET_LOGI_RECORDER_ASSIGNMENTS);
        public const uint RNP_VALIDATED_LOGI_RESOURCES = (RNP | DOWNLOAD_LOGI_RESOURCES);
        public const uint RNP_LOGI_RESOURCES            = (RNP | GET_LOGI_RESOURCE_DETAILS);
        public const uint RNP_VALIDATED_LOGI_RESOURCE_CONFIG  = (RNP | SET_LOGI_RESOURCE_DETAILS);
        public const uint RNP_VALIDATED_LOGI_RESOURCE_ALLOCATION = (RNP | SET_LOGI_RESOURCE_ALLOCATION);
        public const uint RNP_LOGI_RECORDERS = (RNP |  GET_LOGI_RECORDERS);
        public const uint RNP_CENTRAL_CONFIG_RECORDER_SETTING = (RNP | GET_CENTRAL_CONFIG_RECORDER_SETTING);
        public const uint RNP_VALIDATED_CENTRAL_CONFIG_RECORDER_SETTING = (RNP | SET_CENTRAL_CONFIG_RECORDER_SETTING);
        public const uint RNP_CALL_DELETION_AGE = (RNP | GET_CALL_DELETION_AGE);
        public const uint RNP_CALL_DELETION_AGE_SET = (RNP | SET_CALL_DELETION_AGE);
        public const uint RNP_CARD_LIST = (RNP | CARD_LIST);
        public const uint RNP_UNUSED_ADDRESSES = (RNP | UNASSIGNED_ADDRESSES);
        public const uint RNP_EXTENSION_CARD_LIST = (RNP | EXTENSION_CARDS);
        public const uint RNP_VOIP_COMPRESSION_TYPE = (RNP | VOIP_COMPRESSION_TYPE);
        public const uint RNP_VALIDATED_VOIP_COMPRESSION_TYPE = (RNP | SET_VOIP_COMPRESSION_TYPE);
        public const uint RNP_VOIP_COMPRESSION_ITEMS  = (RNP | VOIP_COMPRESSION_ITEMS);
        public const uint RNP_VALIDATED_VOIP_COMPRESSION_ITEMS  = (RNP | SET_VOIP_COMPRESSION_ITEMS);
        public const uint RNP_DATABASE_DETAILS = (RNP | GET_DATABASE_DETAILS);

        public const uint RNP_ALARM_SILENCED = (RNP | SET_SILENCE_ALARM);

        public const uint RNP_PT_CARD_CONFIGURATION  = (RNP | GET_PT_CARD_CONFIGURATION);
        public const uint RNP_PT_CARD_CONFIGURED = (RNP | SET_PT_CARD_CONFIGURATION);

        public const uint RNP_CHANNEL_RESET = (RNP | SET_CHANNEL_DEFAULTS);

        public const uint RNP_NETWORK_ADAPTERS   = (RNP | GET_NETWORK_ADAPTERS);
        public const uint RNP_NETWORK_ADAPTER_UPDATED   = (RNP | UPDATE_NETWORK_ADAPTER);
        public const uint RNP_NIC_REMOVED = (RNP | REMOVE_NIC);

        public const uint RNP_DP_CARD_CONFIGURATION  = (RNP | GET_DP_CARD_CONFIGURATION);
        public const uint RNP_DP_CARD_CONFIGURED     = (RNP | SET_DP_CARD_CONFIGURATION);

        public const uint RNP_RADAR_CARD_ADDED      = (RNP | ADD_RADAR_CARD);
        public const uint RNP_RADAR_CARD_CONFIG     = (RNP | GET_RADAR_CARD_CONFIG);
        public const uint RNP_RADAR_CHANNEL_CONFIG  = (RNP | GET_RADAR_CHANNEL_CONFIG);
        public const uint RNP_RADAR_CHANNEL_CONFIGURED  = (RNP | SET_RADAR_CHANNEL_CONFIG);

        public const uint RNP_ANNOTATION_CONFIG     = (RNP | GET_ANNOTATION_CONFIG);
        public const uint RNP_VALIDATED_ANNOTATION_CONFIG = (RNP | SET_ANNOTATION_CONFIG);

        public const uint RNP_RECORD_ON_DEMAND_ITEMS   = (RNP | GET_RECORD_ON_DEMAND_ITEMS);
        public const uint RNP_VALIDATED_RECORD_ON_DEMAND_ITEMS   = (RNP | SET_RECORD_ON_DEMAND_ITEMS);
        public const uint RNP_RECORD_ON_DEMAND_STATE   = (RNP | GET_RECORD_ON_DEMAND_STATE);
        public const uint RNP_VALIDATED_RECORD_ON_DEMAND_STATE   = (RNP | SET_RECORD_ON_DEMAND_STATE); 

        public const uint RNP_PERMISSIONS_SET       = (RNP | PERMISSIONS_SET);
        public const uint RNP_GROUP_MEMBERS_ADDED   = (RNP | ADD_GROUP_MEMBERS_FROM_CHANNEL_NAMES);

        public const uint RNP_ACTIVITY_ALARM_SETTINGS = (RNP | GET_ACTIVITY_ALARM_SETTINGS);
        public const uint RNP_VALIDATED_ACTIVITY_ALARM_SETTINGS = (RNP | SET_ACTIVITY_ALARM_SETTINGS );

        public const uint RNP_REARCHIVE_CONFIG = (RNP | GET_REARCHIVE_CONFIG);
        public const uint RNP_VALIDATED_REARCHIVE_CONFIG = (RNP | SET_REARCHIVE_CONFIG);

        public const uint RNP_NGX_CARD_CONFIGURATION    = (RNP | GET_NGX_CARD_CONFIGURATION);
        public const uint RNP_NGX_CARD_CONFIGURED       = (RNP | SET_NGX_CARD_CONFIGURATION);
        public const uint RNP_NGX_FIRMWARE              = (RNP | NGX_FIRMWARE);

        public const uint RNP_PCM_CARD_CONFIGURATION = (RNP | GET_PCM_CARD_CONFIGURATION);
        public const uint RNP_PCM_CARD_CONFIGURED = (RNP | SET_PCM_CARD_CONFIGURATION);

        public const uint RNP_SIP_IP_CONFIG = (RNP | SET_SIP_IP_CONFIG);
        public const uint RNP_SIP_DEVICE_ITEMS = (RNP | GET_SIP_IP_CONFIG);
        public const uint RNP_DELETED_SIP_ITEMS = (RNP | DELETE_SIP_ITEM);
        public const uint RNP_SIP_MODE = (RNP | GET_SIP_MODE);
        public const uint RNP_SIP_MODE_SET = (RNP | SET_SIP_MODE);
        public const uint RNP_SIP_DOMAINS = (RNP | GET_SIP_DOMAINS);
        public const uint RNP_SIP_DOMAIN_REMOVED = (RNP | REMOVE_SIP_DOMAIN);

        public const uint RNP_VOIP_CHANNEL_CONFIGURED = (RNP | SET_VOIP_CHANNEL_CONFIGURATION);

        public const uint RNP_GROUP_MODE = (RNP | GET_GROUP_MODE);

        public const uint RNP_PCIT_DIAGNOSTIC_STATE = (RNP | GET_PCIT_DIAGNOSTIC_STATE);  
        public const uint RNP_PCIT_DIAGNOSTIC_STATE_SET = (RNP | SET_PCIT_DIAGNOSTIC_STATE);

        public const uint RNP_USER_CONFIG_UPDATED   = (RNP | UPDATE_USER_CONFIG);

        public const uint RNP_DT_CARD_CONFIGURATION = (RNP | GET_DT_CARD_CONFIGURATION);
        public const uint RNP_DT_CARD_CONFIGURED    = (RNP | SET_DT_CARD_CONFIGURATION);

        public const uint RNP_RAM_DISABLE_STATE     = (RNP | GET_RAM_DISABLE_STATE);
        public const uint RNP_SET_RAM_DISABLE_STATE = (RNP | SET_RAM_DISABLE_STATE);

        public const uint RNP_SYNWAY_CARD_DETAILS       = (RNP | GET_SYNWAY_CARD_DETAILS);
        public const uint RNP_SYNWAY_CARD_CONFIGURED    = (RNP | CONFIGURE_SYNWAY_CARD);
        public const uint RNP_SYNWAY_CHANNEL_DETAILS    = (RNP | SYNWAY_CHANNEL_DETAILS);
        public const uint RNP_SYNWAY_CHANNEL_CONFIGURED = (RNP | CONFIGURE_SYNWAY_CHANNEL);
        public const uint RNP_SYNWAY_RESET_DEFAULTS     = (RNP | SYNWAY_RESET_DEFAULTS);
        public const uint RNP_SYNWAY_CARD_ADDED         = (RNP | SYNWAY_ADD_CARD);

        public const uint RNP_DETECT_NEW_RECORDABLE_ITEM_SETTING     = (RNP | GET_DETECT_NEW_RECORDABLE_ITEM_SETTING);
        public const uint RNP_DETECT_NEW_RECORDABLE_ITEM_SETTING_SET = (RNP | SET_DETECT_NEW_RECORDABLE_ITEM_SETTING);

        public const uint RNP_ROD_KEYPRESS_SEQUENCE                  = (RNP | GET_ROD_KEYPRESS_SEQUENCE);
        public const uint RNP_ROD_KEYPRESS_SEQUENCE_SET              = (RNP | SET_ROD_KEYPRESS_SEQUENCE);

        public const uint RNP_ROD_KEYPRESS_SUPPORT_STATE             = (RNP | GET_ROD_KEYPRESS_SUPPORT_STATE);
 
        public const uint RNP_MLS_INFORMATION                        = (RNP | GET_MLS);
        public const uint RNP_MLS_CONFIGURED                         = (RNP | SET_MLS);

        public const uint RNP_TOTAL_NA_DEVICES                       = (RNP | TOTAL_NA_DEVICES);
        public const uint RNP_NA_DEVICE                              = (RNP | GET_NA_DEVICE);
        public const uint RNP_ALL_NA_DEVICES                         = (RNP | GET_ALL_NA_DEVICES);
        public const uint RNP_NA_DEVICE_ADDED                        = (RNP | ADD_NA_DEVICE);
        public const uint RNP_NA_DEVICE_REMOVED                      = (RNP | REMOVE_NA_DEVICE);
        public const uint RNP_NA_DEVICE_CONFIGURATION                = (RNP | GET_NA_DEVICE_CONFIGURATION);
        public const uint RNP_NA_DEVICE_CONFIGURED                   = (RNP | UPDATE_NA_DEVICE_CONFIGURATION);

        public const uint RNP_BLACKLIST_FIELDS                       = (RNP | GET_BLACKLIST_FIELDS);
        public const uint RNP_SET_BLACKLIST_FIELDS                   = (RNP | SET_BLACKLIST_FIELDS);
        public const uint RNP_BLACKLIST_ITEMS                        = (RNP | GET_BLACKLIST_ITEMS);
        public const uint RNP_SET_BLACKLIST_ITEMS                    = (RNP | SET_BLACKLIST_ITEMS);

        public const uint RNP_GET_RECORDER_SERVICE_CONFIG            = (RNP | GET_RECORDER_SERVICE_CONFIG);
        public const uint RNP_SET_RECORDER_SERVICE_CONFIG            = (RNP | SET_RECORDER_SERVICE_CONFIG);

        public const uint RNP_RECALARM_SCHEDULE_LIST                 = (RNP |REQUEST_RECALARM_SCHEDULE_LIST );
        public const uint RNP_RECALARM_DEVICE_LIST                   = (RNP | REQUEST_RECALARM_DEVICE_LIST);
        public const uint RNP_SET_RECALARM_SCHEDULE                  = (RNP | SET_RECALARM_SCHEDULE);
        public const uint RNP_SET_RECALARM_DEVICES                   = (RNP | SET_RECALARM_DEVICES);

        public const uint RNP_TIME_LIMITED_LICENSES                  = (RNP | GET_TIME_LIMITED_LICENSES);
        public const uint RNP_TIME_LIMITED_LICENSE_DELETED             = (RNP | DELETE_TIME_LIMITED_LICENSE);


        public const uint RNP_REGISTER_PHONE                         = (RNP | REGISTER_PHONE);

        public const uint RNP_UPDATE_QM_USER                         = (RNP | QM_USER_UPDATE);
        public const uint RNP_DELETE_QM_USER                         = (RNP | QM_USER_DELETE);

        public const uint RNP_SOFTWARE_LICENSE_STATE                 = (RNP | SOFTWARE_LICENSE_STATE);
        public const uint RNP_SOFTWARE_LICENSE_REQUEST               = (RNP | SOFTWARE_LICENSE_REQUEST);
        public const uint RNP_SOFTWARE_LICENSE_INSTALL               = (RNP | SOFTWARE_LICENSE_INSTALL);

        public const uint RNP_GET_ORGANISATIONS                      = (RNP | GET_ORGANISATIONS);
        public const uint RNP_SET_ORG_ID_FOR_DEVICE                  = (RNP | SET_ORG_ID_FOR_DEVICE);
        public const uint RNP_SET_CHANNEL_ALLOCATION_FOR_ORG         = (RNP | SET_CHANNEL_ALLOCATION_FOR_ORG);
        public const uint RNP_GET_ORGANISATIONS_BY_ORG_ID            = (RNP | GET_ORGANISATIONS_BY_ORG_ID);
        public const uint RNP_GET_ORGANISATION_BY_ORG_ID            = (RNP | GET_ORGANISATION_BY_ORG_ID);

       //Here CS on this value are for the netcore namedpipe service to identify the
        //messages meant for CNP not going into the database readwrite group
        public const uint RNP_SET_ORGANISATION                       = (RNP | (CS_CONFIGURATION | SET_ORGANISATION));
        /// <summary>
        /// The section field survives into these replies. RNP | CS_CONFIGURATION | ADD_ORGANISATION
        /// is 0x10000000 | 0x00080000 | 0x144 = 0x10080144, which is the request code 0x00080144
        /// with the reply nibble added.
        /// </summary>
        public const uint RNP_ADD_ORGANISATION                       = (RNP | (CS_CONFIGURATION | ADD_ORGANISATION));
        public const uint RNP_REMOVE_ORGANISATION                    = (RNP | (CS_CONFIGURATION | REMOVE_ORGANISATION));

        public const uint RNP_UPDATE_FILTER_TYPE                     = (RNP | UPDATE_FILTER_TYPE);
        public const uint RNP_GET_FILTERS                            = (RNP | GET_FILTERS);        
        public const uint RNP_GET_FILTER_CRITERIA                    = (RNP | GET_FILTER_CRITERIA);        
        public const uint RNP_GET_FILTERS_FOR_USER                   = (RNP | GET_FILTERS_FOR_USER);

        //Here CS on this value are for the netcore namedpipe service to identify the
        //messages meant for CNP not going into the database readwrite group
        public const uint RNP_ADD_FILTER                             = (RNP | (CS_CONFIGURATION | ADD_FILTER));        
        /// <summary>
        /// Worked value: RNP_REMOVE_FILTER is 0x10000000 | 0x00080000 | 0x149 = 0x10080149. The
        /// filter reads listed just above have no section bits, for example RNP_GET_FILTERS =
        /// 0x1000014B.
        /// </summary>
        public const uint RNP_REMOVE_FILTER                          = (RNP | (CS_CONFIGURATION | REMOVE_FILTER));        
        public const uint RNP_UPDATE_FILTER                          = (RNP | (CS_CONFIGURATION | UPDATE_FILTER));
        public const uint RNP_ADD_FILTER_CRITERIA                    = (RNP | (CS_CONFIGURATION | ADD_FILTER_CRITERIA));
        public const uint RNP_REMOVE_FILTER_CRITERIA                 = (RNP | (CS_CONFIGURATION | REMOVE_FILTER_CRITERIA));
        public const uint RNP_SET_FILTER_CRITERIA                    = (RNP | (CS_CONFIGURATION | SET_FILTER_CRITERIA));
        public const uint RNP_ADD_FILTER_TO_USER                     = (RNP | (CS_CONFIGURATION | ADD_FILTER_TO_USER));        
        public const uint RNP_SET_FILTERS_FOR_USER                   = (RNP | (CS_CONFIGURATION | SET_FILTERS_FOR_USER));
        public const uint RNP_REMOVE_FILTER_FROM_USER                = (RNP | (CS_CONFIGURATION | REMOVE_FILTER_FROM_USER));

        public const uint RNP_GET_RECORD_INTERNAL_CALLS              = (RNP | GET_RECORD_INTERNAL_CALLS);     
        public const uint RNP_SET_RECORD_INTERNAL_CALLS              = (RNP | SET_RECORD_INTERNAL_CALLS);      
        public const uint RNP_SET_LOGGING_LEVEL                      = (RNP | SET_LOGGING_LEVEL);

        public const uint RNP_GET_DELETED_ORGANISATIONS              = (RNP | GET_DELETED_ORGANISATIONS);
        public const uint RNP_GET_FILTERS_PER_USER                   = (RNP | GET_FILTERS_PER_USER);  

        public const uint RNP_UPDATE_QM_UNIT                         = (RNP | QM_UNIT_UPDATE);
        public const uint RNP_DELETE_QM_UNIT                         = (RNP | QM_UNIT_DELETE);

        public const uint RNP_BLACKLIST_FILTERS                      = (RNP | GET_BLACKLIST_FILTERS);
        public const uint RNP_ADD_BLACKLIST_FILTER                   = (RNP | ADD_BLACKLIST_FILTER);
        public const uint RNP_DELETE_BLACKLIST_FILTER                = (RNP | DELETE_BLACKLIST_FILTER);
        public const uint RNP_ADD_BLACKLIST_FILTER_ITEMS             = (RNP | ADD_BLACKLIST_FILTER_ITEMS);
        public const uint RNP_BLACKLIST_FILTER                       = (RNP | GET_BLACKLIST_FILTER);

        public const uint RNP_GET_EMAIL_SERVER_SETTINGS              = (RNP | GET_EMAIL_SERVER_SETTINGS);
        public const uint RNP_SET_EMAIL_SERVER_SETTINGS              = (RNP | SET_EMAIL_SERVER_SETTINGS);
        public const uint RNP_START_EMAIL_SERVER_SETTINGS_TEST       = (RNP | START_EMAIL_SERVER_SETTINGS_TEST);
        public const uint RNP_GET_STATUS_EMAIL_SERVER_SETTINGS_TEST  = (RNP | GET_STATUS_EMAIL_SERVER_SETTINGS_TEST);
        public const uint RNP_SEND_MAIL_MESSAGE                      = (RNP | SEND_MAIL_MESSAGE);
        public const uint RNP_SENT_MAIL_MESSAGE                      = (RNP | SENT_MAIL_MESSAGE);
        public const uint RNP_GET_BILLING_EMAIL_FORMAT               = (RNP | GET_BILLING_EMAIL_FORMAT);
        public const uint RNP_SET_BILLING_EMAIL_FORMAT               = (RNP | SET_BILLING_EMAIL_FORMAT);

        public const uint RNP_TEST_RECORDER_SERVICE_CONFIG           = (RNP | TEST_RECORDER_SERVICE_CONFIG); 

        /// <summary>
        /// The inner (CONFIGURATION | x) equals x because CONFIGURATION is zero, so these codes are
        /// simply RNP | x. RNP_CS_GET_RECORDERS is 0x100001A5. The CS_ in these names does not mean
        /// CS_CONFIGURATION; their section field stays 0.
        /// </summary>
        public const uint RNP_CS_GET_RECORDERS                      = (RNP | (CONFIGURATION | CS_GET_RECORDERS));
        public const uint RNP_CS_ADD_RECORDER                       = (RNP | (CONFIGURATION | CS_ADD_RECORDER));
        public const uint RNP_CS_CHANGE_HIERARCHY                   = (RNP | (CONFIGURATION | CS_CHANGE_HIERARCHY));
        public const uint RNP_CS_REMOVE_RECORDER                    = (RNP | (CONFIGURATION | CS_REMOVE_RECORDER));
        public const uint RNP_CS_EDIT_RECORDER                      = (RNP | (CONFIGURATION | CS_EDIT_RECORDER));
        public const uint RNP_CS_GET_AUTO_DETECTED_RECORDERS        = (RNP | (CONFIGURATION | CS_GET_AUTO_DETECTED_RECORDERS));
        public const uint RNP_CS_CALL_REPLAYED                      = (RNP | (CONFIGURATION | CS_CALL_REPLAYED));
        public const uint RNP_CS_CHECK_CONNECTION                   = (RNP | (CONFIGURATION | CS_CHECK_CONNECTION));
        public const uint RNP_CS_ADD_AD_USER                        = (RNP | (CONFIGURATION | CS_ADD_AD_USER));
        public const uint RNP_CS_UPDATE_AD_SETTINGS                 = (RNP | (CONFIGURATION | CS_UPDATE_AD_SETTINGS));
        public const uint RNP_CS_BULK_EXPORT_SETTINGS_UPDATED       = (RNP | (CONFIGURATION | CS_UPDATE_BULK_EXPORT_SETTINGS));
        public const uint RNP_CS_SCHEDULE_SETTINGS_UPDATED          = (RNP | (CONFIGURATION | CS_UPDATE_SCHEDULE_SETTINGS));
        public const uint RNP_GET_FILTERS_TYPE_FOR_USER             = (RNP | GET_FILTERS_TYPE_FOR_USER);
        
        
        public const uint RNP_GET_CS_GROUPS                         = (RNP | GET_CS_GROUPS);
        public const uint RNP_GET_CS_GROUP_MEMBERS                  = (RNP | GET_CS_GROUP_MEMBERS);

        public const uint RNP_CS_UPDATE_ENTERPRISE_COMMS_ACCOUNT    = (RNP | (CONFIGURATION | CS_UPDATE_ENTERPRISE_COMMS_ACCOUNT));
        public const uint RNP_USER_MODIFICATION_ALLOWED             = (RNP | (CONFIGURATION | USER_MODIFICATION_ALLOWED));
        public const uint RNP_SET_SRTP_KEK_KEY_EXCHANGE_PIN         = (RNP | (CONFIGURATION | SET_SRTP_KEK_KEY_EXCHANGE_PIN));

        public const uint RNP_GET_SRTP_RECORDING_KEK_INFO           = (RNP | (CONFIGURATION | GET_SRTP_RECORDING_KEK_INFO));
        public const uint RNP_GET_SRTP_REPLAY_KEK_INFO              = (RNP | (CONFIGURATION | GET_SRTP_REPLAY_KEK_INFO));

        public const uint RNP_GET_CAPACITY_ALERTING_SETTINGS        = (RNP | (CONFIGURATION | GET_CAPACITY_ALERTING_SETTINGS));
        public const uint RNP_SET_CAPACITY_ALERTING_SETTINGS        = (RNP | (CONFIGURATION | SET_CAPACITY_ALERTING_SETTINGS));

        /// <summary>
        /// RNP is OR-ed onto the whole request code, so the section value 3 that
        /// CNP_GET_INTERNAL_VALIDATION carries comes along too, giving 0x100301BA.
        /// </summary>
        public const uint RNP_INTERNAL_VALIDATION                   = (RNP | CNP_GET_INTERNAL_VALIDATION);

        public const uint RNP_ADD_COMPLIANCE_GROUP                  = (RNP | (CONFIGURATION | ADD_COMPLIANCE_GROUP));	
        public const uint RNP_DELETE_COMPLIANCE_GROUP               = (RNP | (CONFIGURATION | DELETE_COMPLIANCE_GROUP));
        public const uint RNP_UPDATE_COMPLIANCE_GROUP               = (RNP | (CONFIGURATION | UPDATE_COMPLIANCE_GROUP));
        public const uint RNP_GET_COMPLIANCE_GROUPS                 = (RNP | (CONFIGURATION | GET_COMPLIANCE_GROUPS));
        public const uint RNP_GET_COMPLIANCE_GROUP_MEMBERS          = (RNP | (CONFIGURATION | GET_COMPLIANCE_GROUP_MEMBERS));
        public const uint RNP_SET_COMPLIANCE_GROUP_MEMBERS          = (RNP | (CONFIGURATION | SET_COMPLIANCE_GROUP_MEMBERS));

        public const uint RNP_BT_IPSI_CARD_ADDED                    = (RNP | (CONFIGURATION | ADD_BT_IPSI_CARD));
        public const uint RNP_BT_IPSI_CARD                          = (RNP | (CONFIGURATION | GET_BT_IPSI_CARD));
        public const uint RNP_BT_IPSI_CARD_UPDATED                  = (RNP | (CONFIGURATION | UPDATE_BT_IPSI_CARD));

        public const uint RNP_SET_ENCRYPTION_CONFIG                 = (RNP | (CONFIGURATION | SET_ENCRYPTION_CONFIG));
        public const uint RNP_GET_ENCRYPTION_CONFIG                 = (RNP | (CONFIGURATION | GET_ENCRYPTION_CONFIG));
        public const uint RNP_EXPORT_MY_PRIVATE_KEY                 = (RNP | (CONFIGURATION | EXPORT_MY_PRIVATE_KEY));
        public const uint RNP_GET_PRIVATE_KEY_INFO                  = (RNP | (CONFIGURATION | GET_PRIVATE_KEY_INFO));
        public const uint RNP_IMPORT_PRIVATE_KEY                    = (RNP | (CONFIGURATION | IMPORT_PRIVATE_KEY));

        public const uint RNP_SET_VAD_CONFIG                        = (RNP | (CONFIGURATION | SET_VAD_CONFIG));
        public const uint RNP_GET_VAD_CONFIG                        = (RNP | (CONFIGURATION | GET_VAD_CONFIG));

        public const uint RNP_ONGOING_LOCK_UPDATED                  = (RNP | (CONFIGURATION | ONGOING_LOCK_UPDATED));

        public const uint RNP_REGISTER_DEVICE = (RNP | REGISTER_DEVICE);

    #endregion
        #region Archive NP Command Codes
        /// <summary>
        /// Archive codes put 1 into the section field. STATUS, SETTINGS, UNLOAD and LOAD are the
        /// general numbers 0x02, 0x03, 0x04 and 0x17, so CNP_GET_ARCHIVE_STATUS is 0x00010002 and
        /// CNP_LOAD_DRIVE is 0x00010017.
        /// </summary>
        public const uint CNP_GET_ARCHIVE_STATUS = (ARCHIVE | STATUS);
        public const uint CNP_GET_ARCHIVE_SETTINGS = (ARCHIVE | SETTINGS);
        public const uint CNP_UNLOAD_DRIVE = (ARCHIVE | UNLOAD);
        public const uint CNP_LOAD_DRIVE = (ARCHIVE | LOAD);
        public const uint CNP_SET_ARCHIVE_SETTINGS = (ARCHIVE | SET_SETTINGS);
        public const uint CNP_ARCHIVE_GET_MEDIA_LIST = (ARCHIVE | MEDIA_LIST);
        public const uint CNP_SET_JUDGING = (ARCHIVE | SET_JUDGING);
        public const uint CNP_QUERY_JUDGING = (ARCHIVE | QUERY_JUDGING);
        public const uint CNP_SET_JUDGING_POINT = (ARCHIVE | SET_JUDGING_POINT);
        public const uint CNP_DISCARD_CALL = (ARCHIVE | DISCARD_CALL);
        public const uint CNP_GET_MEDIA_SECURITY = (ARCHIVE | MEDIA_SECURITY);
        public const uint CNP_SET_MEDIA_SECURITY = (ARCHIVE | SET_MEDIA_SECURITY);
        public const uint CNP_SET_ARCHIVE_STATE_CALL = (ARCHIVE | SET_ARCHIVE_STATE_CALL);
        public const uint CNP_SET_ARCHIVE_STATE_DEVICE = (ARCHIVE | SET_ARCHIVE_STATE_DEVICE);

        public const uint CNP_GET_NAS_STATUS         = (ARCHIVE | GET_NAS_STATUS);
        public const uint CNP_GET_NAS_CONFIG         = (ARCHIVE | GET_NAS_CONFIG);
        public const uint CNP_SET_NAS_CONFIG         = (ARCHIVE | SET_NAS_CONFIG);
        public const uint CNP_ADD_NAS                = (ARCHIVE | ADD_NAS);
        public const uint CNP_DELETE_NAS             = (ARCHIVE | DELETE_NAS);
        public const uint CNP_SET_NAS_ONLINE         = (ARCHIVE | SET_NAS_ONLINE);
        public const uint CNP_ABORT_NAS_IMPORT       = (ARCHIVE | ABORT_NAS_IMPORT); 
        public const uint CNP_GET_NAS_RULES          = (ARCHIVE | GET_NAS_RULES);
        public const uint CNP_ADD_NAS_RULE           = (ARCHIVE | ADD_NAS_RULE);
        /// <summary>
        /// ADD_NAS_RULE2 is 0x204, so CNP_ADD_NAS_RULE2 is 0x00010204. Its reply RNP_ADD_NAS_RULE2
        /// is 0x10010204.
        /// </summary>
        public const uint CNP_ADD_NAS_RULE2          = (ARCHIVE | ADD_NAS_RULE2);
        public const uint CNP_DELETE_NAS_RULE        = (ARCHIVE | DELETE_NAS_RULE);
        public const uint CNP_UPDATE_NAS_RULE        = (ARCHIVE | UPDATE_NAS_RULE);
        public const uint CNP_GET_NAS_COMPRESSION    = (ARCHIVE | GET_NAS_COMPRESSION);

        public const uint CNP_CALLSAFE_LOCK_CALLS    = (ARCHIVE | CALLSAFE_LOCK_CALLS);
        public const uint CNP_CALLSAFE_UNLOCK_CALLS  = (ARCHIVE | CALLSAFE_UNLOCK_CALLS);

        /// <summary>
        /// These two sit in the archive region but use CONFIGURATION, so their section field is 0.
        /// CNP_SET_ENCRYPTION_STATE is 0x00000205, and its reply RNP_ENCRYPTION_STATE_SET is
        /// 0x10000205.
        /// </summary>
        public const uint CNP_SET_ENCRYPTION_STATE  = (CONFIGURATION | SET_ENCRYPTION_STATE);
        public const uint CNP_GET_ENCRYPTION_STATE  = (CONFIGURATION | GET_ENCRYPTION_STATE);

        /// <summary>
        /// Archive replies OR three parts directly, RNP | ARCHIVE | command. That gives the same
        /// bits as OR-ing RNP onto the CNP_ code: RNP_ARCHIVE_STATUS is 0x10010002.
        /// </summary>
        public const uint RNP_ARCHIVE_STATUS = (RNP | ARCHIVE | STATUS);
        public const uint RNP_ARCHIVE_SETTINGS = (RNP | ARCHIVE | SETTINGS);
        public const uint RNP_UNLOAD_DRIVE = (RNP | ARCHIVE | UNLOAD);
        public const uint RNP_LOAD_DRIVE = (RNP | ARCHIVE | LOAD);
        public const uint RNP_VALIDATED_ARCHIVE_SETTINGS = (RNP | ARCHIVE | SET_SETTINGS);
        public const uint RNP_ARCHIVE_MEDIA_LIST = (RNP | ARCHIVE | MEDIA_LIST);
        public const uint RNP_JUDGING_SET = (RNP | ARCHIVE | SET_JUDGING);
        public const uint RNP_JUDGING_STATUS = (RNP | ARCHIVE | QUERY_JUDGING);
        public const uint RNP_JUDGING_POINT = (RNP | ARCHIVE | SET_JUDGING_POINT);
        public const uint RNP_CALL_DISCARDED = (RNP | ARCHIVE | DISCARD_CALL);
        public const uint RNP_MEDIA_SECURITY = (RNP | ARCHIVE | MEDIA_SECURITY);
        public const uint RNP_VALIDATED_MEDIA_SECURITY = (RNP | ARCHIVE | SET_MEDIA_SECURITY);
        public const uint RNP_VALIDATED_ARCHIVE_STATE_CALL = (RNP | ARCHIVE | SET_ARCHIVE_STATE_CALL);
        public const uint RNP_VALIDATED_ARCHIVE_STATE_DEVICE = (RNP | ARCHIVE | SET_ARCHIVE_STATE_DEVICE);


        public const uint RNP_NAS_STATUS             = (RNP | ARCHIVE | GET_NAS_STATUS);
        public const uint RNP_NAS_CONFIG             = (RNP | ARCHIVE | GET_NAS_CONFIG);
        public const uint RNP_NAS_CONFIG_SET         = (RNP | ARCHIVE | SET_NAS_CONFIG);
        public const uint RNP_ADD_NAS                = (RNP | ARCHIVE | ADD_NAS);
        public const uint RNP_DELETE_NAS             = (RNP | ARCHIVE | DELETE_NAS);
        public const uint RNP_ABORT_NAS_IMPORT       = (RNP | ARCHIVE | ABORT_NAS_IMPORT);
        public const uint RNP_NAS_RULES              = (RNP | ARCHIVE | GET_NAS_RULES);
        public const uint RNP_ADD_NAS_RULE           = (RNP | ARCHIVE | ADD_NAS_RULE);
        public const uint RNP_ADD_NAS_RULE2          = (RNP | ARCHIVE | ADD_NAS_RULE2);
        public const uint RNP_DELETE_NAS_RULE        = (RNP | ARCHIVE | DELETE_NAS_RULE);
        public const uint RNP_UPDATE_NAS_RULE        = (RNP | ARCHIVE | UPDATE_NAS_RULE);
        public const uint RNP_NAS_COMPRESSION        = (RNP | ARCHIVE | GET_NAS_COMPRESSION);

        public const uint RNP_CALLSAFE_CALLS_LOCKED   = (RNP | ARCHIVE | CALLSAFE_LOCK_CALLS);
        public const uint RNP_CALLSAFE_CALLS_UNLOCKED = (RNP | ARCHIVE | CALLSAFE_UNLOCK_CALLS);

        public const uint RNP_ENCRYPTION_STATE_SET  = (RNP | SET_ENCRYPTION_STATE);
        public const uint RNP_ENCRYPTION_STATE      = (RNP | GET_ENCRYPTION_STATE);
    #endregion
        #region Teams NP Command Codes

        /// <summary>
        /// Team and department replies are RNP | command with section 0. RNP_GET_TEAMS is
        /// 0x10000176, and the matching request CNP_GET_TEAMS, in the configuration region, is
        /// 0x00000176.
        /// </summary>
        public const uint RNP_ASSIGN_USER_TO_TEAM                 = (RNP | ASSIGN_USER_TO_TEAM);
        public const uint RNP_UNASSIGN_USER_FROM_TEAM             = (RNP | UNASSIGN_USER_FROM_TEAM);
        public const uint RNP_GET_TEAMS                           = (RNP | GET_TEAMS);
        public const uint RNP_GET_DEPARTMENTS                     = (RNP | GET_DEPARTMENTS);

        public const uint RNP_CREATE_TEAM                         = (RNP | CREATE_TEAM);
        public const uint RNP_DELETE_TEAM                         = (RNP | DELETE_TEAM);

        public const uint RNP_CREATE_DEPARTMENT                   = (RNP | CREATE_DEPARTMENT);
        public const uint RNP_DELETE_DEPARTMENT                   = (RNP | DELETE_DEPARTMENT);

        public const uint RNP_UPDATE_DEPARTMENT                   = (RNP | UPDATE_DEPARTMENT);
        public const uint RNP_UPDATE_TEAM                         = (RNP | UPDATE_TEAM);

        public const uint RNP_ASSIGN_QM_MANAGER_TO_DEPARTMENT     = (RNP | ASSIGN_QM_MANAGER_TO_DEPARTMENT);
        public const uint RNP_ASSIGN_MANAGER_TO_TEAM              = (RNP | ASSIGN_MANAGER_TO_TEAM);
        public const uint RNP_UNASSIGN_QM_MANAGER_FROM_DEPARTMENT = (RNP | UNASSIGN_QM_MANAGER_FROM_DEPARTMENT);
        public const uint RNP_UNASSIGN_MANAGER_FROM_TEAM          = (RNP | UNASSIGN_MANAGER_FROM_TEAM);

        public const uint RNP_GET_USER_TEAMS                      = (RNP | GET_USER_TEAMS);
        public const uint RNP_GET_MANAGED_TEAMS                   = (RNP | GET_MANAGED_TEAMS);
        public const uint RNP_GET_MANAGED_DEPTS                   = (RNP | GET_MANAGED_DEPTS);
  
        public const uint RNP_ALL_DEPTS_FOR_USER                  = (RNP | GET_ALL_DEPTS_FOR_USER);
        public const uint RNP_ALL_TEAMS_FOR_USER                  = (RNP | GET_ALL_TEAMS_FOR_USER);

        public const uint RNP_ALL_DEPTS_FOR_UNIT                  = (RNP | GET_ALL_DEPTS_FOR_UNIT);
        public const uint RNP_ALL_TEAMS_FOR_UNIT                  = (RNP | GET_ALL_TEAMS_FOR_UNIT);

        public const uint RNP_ALL_DEPTS_FOR_MULTIPLE_UNITS        = (RNP | GET_ALL_DEPTS_FOR_MULTIPLE_UNITS);
        public const uint RNP_ALL_TEAMS_FOR_MULTIPLE_UNITS        = (RNP |GET_ALL_TEAMS_FOR_MULTIPLE_UNITS);

        public const uint RNP_ALL_AGENTS_FOR_DEPTS                = (RNP | GET_ALL_AGENTS_FOR_DEPTS);
        public const uint RNP_ALL_AGENTS_FOR_TEAMS                = (RNP | GET_ALL_AGENTS_FOR_TEAMS);

    #endregion
        #region Search Rec NP Command Codes
        /// <summary>
        /// Search requests put 2 into the section field. CNP_SEARCH is SEARCH | DO = 0x0002000B,
        /// CNP_GET_SEARCH_RESULTS is 0x00020007 and CNP_STOP_SEARCH is 0x00020009.
        /// </summary>
        public const uint CNP_GET_SEARCH_RESULTS = (SEARCH | RESULTS);
        public const uint CNP_GET_AUDIOSEARCH_HITS = (SEARCH | AUDIO_HITS);
        public const uint CNP_INVALIDATE_SESSION = (SEARCH | INVALIDATE_SESSION);
        public const uint CNP_INVALIDATE_ALL_SESSIONS = (SEARCH | INVALIDATE_ALL_SESSIONS);
        public const uint CNP_STOP_SEARCH = (SEARCH | STOP);
        public const uint CNP_GET_DB_DESCRIPTOR = (SEARCH | DB_DESCRIPTOR);
        public const uint CNP_SEARCH = (SEARCH | DO);
        public const uint CNP_SEARCHAUDIO = (SEARCH | AUDIO_SEARCH);
        public const uint CNP_SEARCH_RESULTS_DEFINITION = (SEARCH | RESULTS_DEFINITION);
        public const uint CNP_SEARCH_CRITERIA = (SEARCH | CRITERIA);
        public const uint CNP_SEARCH_AUDIO_CRITERIA = (SEARCH | AUDIO_CRITERIA);
        public const uint CNP_GET_SEARCH_STATUS = (SEARCH | STATUS);
        public const uint CNP_CONTINUE_SEARCH = (SEARCH | CONTINUE);
        public const uint CNP_GET_CALL_DETAILS = (SEARCH | CALL_DATA);
        public const uint CNP_DELETE_SEARCH = (SEARCH | DELETE_SEARCH);
        public const uint CNP_SET_TRANS_REF = (SEARCH | SET_TRANS_REF);
        public const uint CNP_SET_DESCRIPTION = (SEARCH | SET_DESCRIPTION);
        public const uint CNP_SET_USER_FLAGS = (SEARCH | SET_USER_FLAGS);
        public const uint CNP_SET_DBRECORD = (SEARCH | SET_DBRECORD);
        public const uint CNP_SET_CALLSAFE_DBRECORD = (SEARCH | SET_CALLSAFE_DBRECORD);
        public const uint CNP_TAG_PFYRE_CALL = (SEARCH | TAG_PFYRE_CALL);
        public const uint CNP_SET_DBRECORD_2 = (SEARCH | SET_DBRECORD_2);
        /// <summary>
        /// SEARCH_TAGS is 514 + 14 = 0x210, so this code is 0x00020210. CNP_GET_TAGS_FOR_CALL just
        /// below uses 0x211 and gives 0x00020211.
        /// </summary>
        public const uint CNP_GET_TAGS_FOR_SEARCH = (SEARCH | SEARCH_TAGS);
        public const uint CNP_GET_TAGS_FOR_CALL = (SEARCH | CALL_TAGS);


        /// <summary>
        /// Search replies OR RNP onto the finished CNP_ code rather than onto the section and
        /// command separately, which produces the same bits. Renumbering a CNP_ search code
        /// therefore moves its reply with it. RNP_SEARCH_RESULTS is 0x10000000 | 0x00020007 =
        /// 0x10020007.
        /// </summary>
        public const uint RNP_SEARCH_RESULTS = (RNP | CNP_GET_SEARCH_RESULTS);
        public const uint RNP_GET_AUDIOSEARCH_HITS = (RNP | CNP_GET_AUDIOSEARCH_HITS);
        public const uint RNP_SESSION_INVALIDATED = (RNP | CNP_INVALIDATE_SESSION);
        public const uint RNP_ALL_SESSIONS_INVALIDATED = (RNP | CNP_INVALIDATE_ALL_SESSIONS);
        public const uint RNP_SEARCH_STOPPED = (RNP | CNP_STOP_SEARCH);
        public const uint RNP_DB_DESCRIPTOR = (RNP | CNP_GET_DB_DESCRIPTOR);
        public const uint RNP_SEARCH = (RNP | CNP_SEARCH);
        public const uint RNP_SEARCHAUDIO = (RNP | CNP_SEARCHAUDIO);
        public const uint RNP_SEARCH_RESULTS_DEFINITION = (RNP | CNP_SEARCH_RESULTS_DEFINITION);
        public const uint RNP_SEARCH_CRITERIA = (RNP | CNP_SEARCH_CRITERIA);
        public const uint RNP_SEARCH_AUDIO_CRITERIA = (RNP | CNP_SEARCH_AUDIO_CRITERIA);
        public const uint RNP_SEARCH_STATUS = (RNP | CNP_GET_SEARCH_STATUS);
        public const uint RNP_SEARCH_CONTINUED = (RNP | CNP_CONTINUE_SEARCH);
        public const uint RNP_CALL_DETAILS = (RNP | CNP_GET_CALL_DETAILS);
        public const uint RNP_DELETE_SEARCH = (RNP | CNP_DELETE_SEARCH);
        public const uint RNP_TRANS_REF_SET = (RNP | CNP_SET_TRANS_REF);
        public const uint RNP_DESCRIPTION_SET = (RNP | CNP_SET_DESCRIPTION);
        public const uint RNP_USER_FLAGS_SET = (RNP | CNP_SET_USER_FLAGS);
        public const uint RNP_DBRECORD = (RNP | CNP_SET_DBRECORD);
        public const uint RNP_CALLSAFE_DBRECORD = (RNP | CNP_SET_CALLSAFE_DBRECORD);
        public const uint RNP_PFYRE_CALL_TAGGED = (RNP | CNP_TAG_PFYRE_CALL);
        public const uint RNP_DBRECORD_2 = (RNP | CNP_SET_DBRECORD_2);
        public const uint RNP_TAGS_FOR_SEARCH = (RNP | CNP_GET_TAGS_FOR_SEARCH);
        public const uint RNP_TAGS_FOR_CALL = (RNP | CNP_GET_TAGS_FOR_CALL);

        #endregion
        #region Replay NP Command Codes
        /// <summary>
        /// Replay requests put 3 into the section field. CNP_GET_CALL_DATA is 0x0003000F and
        /// CNP_LIVE_ACQUIRE is 0x00030016.
        /// </summary>
        public const uint CNP_GET_CALL_DATA = (REPLAY | CALL_DATA);
        public const uint CNP_GET_LIVE_ACQUIRE_ITEMS = (REPLAY | LIVE_ACQUIRE_ITEMS);
        public const uint CNP_LIVE_ACQUIRE = (REPLAY | LIVE_ACQUIRE);
        public const uint CNP_GET_LICENSED_SESSIONS = (REPLAY | LICENSED_SESSIONS);
        public const uint CNP_GET_REPLAY_LICENSE = (REPLAY | REPLAY_LICENSE);
        public const uint CNP_GET_EXTD_LIVE_ACQUIRE_ITEMS = (REPLAY | EXTD_LIVE_ACQUIRE_ITEMS);       
        public const uint CNP_REQUEST_ANALOGUE_REPLAY = (REPLAY | ANALOGUE_REPLAY_START);
        public const uint CNP_REQUEST_ANALOGUE_REPLAY_STATUS = (REPLAY | ANALOGUE_REPLAY_QUERY);
        public const uint CNP_TERMINATE_ANALOGUE_REPLAY = (REPLAY | ANALOGUE_REPLAY_STOP);
        public const uint CNP_REQUEST_ANALOGUE_LA = (REPLAY | ANALOGUE_LA_START);
        public const uint CNP_REQUEST_ANALOGUE_LA_STATUS = (REPLAY | ANALOGUE_LA_QUERY);
        public const uint CNP_TERMINATE_ANALOGUE_LA = (REPLAY | ANALOGUE_LA_STOP);
        public const uint CNP_UPDATE_ANALOGUE_REPLAY_STATUS = (REPLAY | ANALOGUE_REPLAY_UPDATE);
        public const uint CNP_UPDATE_ANALOGUE_LA_STATUS = (REPLAY | ANALOGUE_LA_UPDATE);
        public const uint CNP_GET_ANALOGUE_CALL_DATA = (REPLAY | ANALOGUE_CALL_DATA);
        public const uint CNP_ANALOGUE_LIVE_ACQUIRE = (REPLAY | ANALOGUE_LIVE_ACQUIRE);
        /// <summary>
        /// These two reuse command numbers 0x16D and 0x16E under REPLAY, giving 0x0003016D and
        /// 0x0003016E. Of the two, only the status code has an RNP_ code in this class,
        /// RNP_KEY_FAILURE_DETAILS_STATUS = 0x1003016D.
        /// </summary>
        public const uint CNP_KEY_FAILURE_DETAILS_STATUS = (REPLAY | MOTOROLA_KEY_DETAILS_UPDATE);
        public const uint CNP_KEY_FAILURE_DETAILS_REQUEST = (REPLAY | MOTOROLA_KEY_DETAILS_REQUEST);        
        public const uint CNP_ANALOGUE_REPLAY_CONTROL = (REPLAY | ANALOGUE_REPLAY_CONTROL);
        public const uint CNP_GET_DEVICE_DETAILS_FROM_IP = (REPLAY | GET_DEVICE_DETAILS_FROM_IP);
        public const uint CNP_GET_DEVICE_DETAILS_FROM_EXTENSION = (REPLAY | GET_DEVICE_DETAILS_FROM_EXTENSION);
        public const uint CNP_GET_CURRENT_CALL_FOR_DEVICE = (REPLAY | GET_CURRENT_CALL_FOR_DEVICE);
        public const uint CNP_SEND_CALL_BY_EMAIL = (REPLAY | SEND_CALL_BY_EMAIL);
        public const uint CNP_DELETE_CALL = (REPLAY | DELETE_CALL);
        public const uint CNP_SUPPRESS_CALL = (REPLAY | SUPPRESS_CALL);
        public const uint CNP_SUPPRESS_CALL_DUMP_AUDIO = (REPLAY | SUPPRESS_CALL_DUMP_AUDIO);
        public const uint CNP_SUPPRESS_CALL_START = (REPLAY | SUPPRESS_CALL_START);
        public const uint CNP_SUPPRESS_CALL_STOP = (REPLAY | SUPPRESS_CALL_STOP);
        public const uint CNP_SUPPRESS_DEVICE_START = (REPLAY | SUPPRESS_DEVICE_START);
        public const uint CNP_SUPPRESS_DEVICE_STOP = (REPLAY | SUPPRESS_DEVICE_STOP);
        public const uint CNP_SUPPRESS_EXTN_START = (REPLAY | SUPPRESS_EXTN_START);
        public const uint CNP_SUPPRESS_EXTN_STOP = (REPLAY | SUPPRESS_EXTN_STOP);
        public const uint CNP_SUPPRESSION_STATUS_CALL = (REPLAY | SUPPRESSION_STATUS_CALL);
        public const uint CNP_SUPPRESSION_STATUS_DEVICE = (REPLAY | SUPPRESSION_STATUS_DEVICE);
        public const uint CNP_SUPPRESS_CHANNEL_START = (REPLAY | SUPPRESS_CHANNEL_START);
        public const uint CNP_SUPPRESS_CHANNEL_STOP = (REPLAY | SUPPRESS_CHANNEL_STOP);
        public const uint CNP_LIVE_ACQUIRE_MULTIITEM = (REPLAY | LIVE_ACQUIRE_MULTIITEM);
        public const uint CNP_SUPPRESS_DEVICE_CALL = (REPLAY | SUPPRESS_DEVICE_CALL); 
        public const uint CNP_GET_CALL_DATA_2 = (REPLAY | CALL_DATA_2);
        public const uint CNP_GET_LICENSED_WORKSPACE_SESSIONS = (REPLAY | LICENSED_WORKSPACE_SESSIONS);
        public const uint CNP_GET_WORKSPACE_LICENSE = (REPLAY | WORKSPACE_LICENSE);
        public const uint CNP_GET_QM_LICENSE = (REPLAY | QM_LICENSE);
        public const uint CNP_GET_LICENSED_QM_SESSIONS = (REPLAY | LICENSED_QM_SESSIONS);
        public const uint CNP_GET_SRTP_KEY = (REPLAY | GET_SRTP_KEY);
        public const uint CNP_CALL_DATA_REPLAY = (REPLAY | CALL_DATA_REPLAY);
        public const uint CNP_CALL_DATA_EXPORT = (REPLAY | CALL_DATA_EXPORT);
        public const uint CNP_CALL_DATA_EXPORTED = (REPLAY | CALL_DATA_EXPORTED);
        public const uint CNP_ADD_COMPLIANCE_REQUEST = (REPLAY | ADD_COMPLIANCE_REQUEST);
        public const uint CNP_DELETE_COMPLIANCE_REQUEST = (REPLAY | DELETE_COMPLIANCE_REQUEST);
        public const uint CNP_UPDATE_COMPLIANCE_REQUEST = (REPLAY | UPDATE_COMPLIANCE_REQUEST);
        public const uint CNP_FIND_COMPLIANCE_REQUEST = (REPLAY | FIND_COMPLIANCE_REQUEST);
        public const uint CNP_GET_COMPLIANCE_USER_STATUS = (REPLAY | GET_COMPLIANCE_USER_STATUS);
        public const uint CNP_GET_COMPLIANCE_AUTH_STATUS = (REPLAY | GET_COMPLIANCE_AUTH_STATUS);
        public const uint CNP_GET_COMPLIANCE_USER_REQUESTS = (REPLAY | GET_COMPLIANCE_USER_REQUESTS);
        public const uint CNP_GET_COMPLIANCE_AUTH_REQUESTS = (REPLAY | GET_COMPLIANCE_AUTH_REQUESTS);
        
        /// <summary>
        /// As in the search region, each reply is RNP | CNP_ code. RNP_CALL_DATA is 0x1003000F and
        /// RNP_LIVE_ACQUIRE is 0x10030016.
        /// </summary>
        public const uint RNP_CALL_DATA = (RNP | CNP_GET_CALL_DATA);
        public const uint RNP_LIVE_ACQUIRE_ITEMS = (RNP | CNP_GET_LIVE_ACQUIRE_ITEMS);
        public const uint RNP_LIVE_ACQUIRE = (RNP | CNP_LIVE_ACQUIRE);
        public const uint RNP_LICENSED_SESSIONS = (RNP | CNP_GET_LICENSED_SESSIONS);
        public const uint RNP_REPLAY_LICENSE = (RNP | CNP_GET_REPLAY_LICENSE);
        public const uint RNP_EXTD_LIVE_ACQUIRE_ITEMS = (RNP | CNP_GET_EXTD_LIVE_ACQUIRE_ITEMS);       
        public const uint RNP_ANALOGUE_REPLAY_REQUESTED = (RNP | CNP_REQUEST_ANALOGUE_REPLAY);
        public const uint RNP_ANALOGUE_REPLAY_STATUS = (RNP | CNP_REQUEST_ANALOGUE_REPLAY_STATUS);
        public const uint RNP_ANALOGUE_REPLAY_TERMINATE = (RNP | CNP_TERMINATE_ANALOGUE_REPLAY);
        public const uint RNP_ANALOGUE_LA_REQUESTED = (RNP | CNP_REQUEST_ANALOGUE_LA);
        public const uint RNP_ANALOGUE_LA_STATUS = (RNP | CNP_REQUEST_ANALOGUE_LA_STATUS);
        public const uint RNP_ANALOGUE_LA_TERMINATE = (RNP | CNP_TERMINATE_ANALOGUE_LA);
        public const uint RNP_UPDATE_ANALOGUE_REPLAY_STATUS = (RNP | CNP_UPDATE_ANALOGUE_REPLAY_STATUS);
        public const uint RNP_UPDATE_ANALOGUE_LA_STATUS = (RNP | CNP_UPDATE_ANALOGUE_LA_STATUS);
        public const uint RNP_ANALOGUE_CALL_DATA = (RNP | CNP_GET_ANALOGUE_CALL_DATA);
        public const uint RNP_ANALOGUE_LIVE_ACQUIRE = (RNP | CNP_ANALOGUE_LIVE_ACQUIRE);     
        public const uint RNP_KEY_FAILURE_DETAILS_STATUS = (RNP | CNP_KEY_FAILURE_DETAILS_STATUS);
        public const uint RNP_ANALOGUE_REPLAY_CONTROL = (RNP | CNP_ANALOGUE_REPLAY_CONTROL);
        public const uint RNP_DEVICE_DETAILS_FROM_IP = (RNP | CNP_GET_DEVICE_DETAILS_FROM_IP);
        public const uint RNP_DEVICE_DETAILS_FROM_EXTENSION = (RNP | CNP_GET_DEVICE_DETAILS_FROM_EXTENSION);
        public const uint RNP_CURRENT_CALL_FOR_DEVICE = (RNP | CNP_GET_CURRENT_CALL_FOR_DEVICE);
        public const uint RNP_CALL_SENT_BY_EMAIL = (RNP | CNP_SEND_CALL_BY_EMAIL);
        public const uint RNP_DELETE_CALL = (RNP | CNP_DELETE_CALL);
        public const uint RNP_CALL_SUPPRESSED = (RNP | CNP_SUPPRESS_CALL);
        public const uint RNP_CALL_SUPPRESSED_DUMP_AUDIO = (RNP | CNP_SUPPRESS_CALL_DUMP_AUDIO);
        public const uint RNP_CALL_SUPPRESSED_START = (RNP | CNP_SUPPRESS_CALL_START);
        public const uint RNP_CALL_SUPPRESSED_STOP = (RNP | CNP_SUPPRESS_CALL_STOP);
        public const uint RNP_DEVICE_SUPPRESSED_START = (RNP | CNP_SUPPRESS_DEVICE_START);
        public const uint RNP_DEVICE_SUPPRESSED_STOP = (RNP | CNP_SUPPRESS_DEVICE_STOP);
        public const uint RNP_EXTN_SUPPRESSED_START = (RNP | CNP_SUPPRESS_EXTN_START);
        public const uint RNP_EXTN_SUPPRESSED_STOP = (RNP | CNP_SUPPRESS_EXTN_STOP);
        /// <summary>
        /// This is the one reply that is not built from a CNP_ code. It uses
        /// SUPPRESSION_STATUS_RESULT, 0x12C, under REPLAY to give 0x1003012C. That value differs
        /// from both status requests, 0x0003012B and 0x0003012A, in its command field as well as
        /// its direction.
        /// </summary>
        public const uint RNP_SUPPRESSION_STATUS = (RNP | REPLAY | SUPPRESSION_STATUS_RESULT);
        public const uint RNP_CHANNEL_SUPPRESSED_START = (RNP | CNP_SUPPRESS_CHANNEL_START);
        public const uint RNP_CHANNEL_SUPPRESSED_STOP = (RNP | CNP_SUPPRESS_CHANNEL_STOP);
        public const uint RNP_LIVE_ACQUIRE_MULTIITEM = (RNP | CNP_LIVE_ACQUIRE_MULTIITEM);
        public const uint RNP_DEVICE_CALL_SUPPRESSED = (RNP | CNP_SUPPRESS_DEVICE_CALL); 
        public const uint RNP_CALL_DATA_2 = (RNP | CNP_GET_CALL_DATA_2);
        public const uint RNP_LICENSED_WORKSPACE_SESSIONS = (RNP | CNP_GET_LICENSED_WORKSPACE_SESSIONS);
        public const uint RNP_WORKSPACE_LICENSE = (RNP | CNP_GET_WORKSPACE_LICENSE);
        public const uint RNP_QM_LICENSE = (RNP | CNP_GET_QM_LICENSE);
        public const uint RNP_LICENSED_QM_SESSIONS = (RNP | CNP_GET_LICENSED_QM_SESSIONS);
        public const uint RNP_GET_SRTP_KEY = (RNP | CNP_GET_SRTP_KEY);
        public const uint RNP_CALL_DATA_REPLAY = (RNP | CNP_CALL_DATA_REPLAY);
        public const uint RNP_CALL_DATA_EXPORT = (RNP | CNP_CALL_DATA_EXPORT);
        public const uint RNP_CALL_DATA_EXPORTED = (RNP | CNP_CALL_DATA_EXPORTED);
        public const uint RNP_ADD_COMPLIANCE_REQUEST = (RNP | CNP_ADD_COMPLIANCE_REQUEST);
        public const uint RNP_DELETE_COMPLIANCE_REQUEST = (RNP | CNP_DELETE_COMPLIANCE_REQUEST);
        public const uint RNP_UPDATE_COMPLIANCE_REQUEST = (RNP | CNP_UPDATE_COMPLIANCE_REQUEST);
        public const uint RNP_FIND_COMPLIANCE_REQUEST = (RNP | CNP_FIND_COMPLIANCE_REQUEST);
        public const uint RNP_GET_COMPLIANCE_USER_STATUS = (RNP | CNP_GET_COMPLIANCE_USER_STATUS);
        public const uint RNP_GET_COMPLIANCE_AUTH_STATUS = (RNP | CNP_GET_COMPLIANCE_AUTH_STATUS);
        public const uint RNP_GET_COMPLIANCE_USER_REQUESTS = (RNP | CNP_GET_COMPLIANCE_USER_REQUESTS);
        public const uint RNP_GET_COMPLIANCE_AUTH_REQUESTS = (RNP | CNP_GET_COMPLIANCE_AUTH_REQUESTS);
        #endregion
        #region Statistics NP Command Codes

        /// <summary>
        /// Statistics codes put 4 into the section field. CNP_ADD_LOG_ENTRY is 0x00040010,
        /// CNP_GET_LOG_ENTRIES 0x00040011 and CNP_GET_RECORDER_STATUS 0x00040002.
        /// </summary>
        public const uint CNP_ADD_LOG_ENTRY = (STATISTICS | LOG_ENTRY);
        public const uint CNP_GET_LOG_ENTRIES = (STATISTICS | LOG_ENTRIES);
        public const uint CNP_GET_LOG_ENTRIES_OLD = (STATISTICS | LOG_ENTRIES_OLD);
        public const uint CNP_GET_AVAILABLE_STATS = (STATISTICS | AVAILABLE);
        public const uint CNP_GET_STATISTIC = (STATISTICS | DO);
        public const uint CNP_GET_RECORDER_STATUS = (STATISTICS | STATUS);
        public const uint CNP_GET_ACTIVE_ALARMS = (STATISTICS | ACTIVE_ALARMS);
        public const uint CNP_ADD_ALARM = (STATISTICS | ADD_ALARM);
        public const uint CNP_CLEAR_ALARM = (STATISTICS | CLEAR_ALARM);
        public const uint CNP_GET_RECORDING_SNAPSHOT = (STATISTICS | RECORDING_SNAPSHOT);
        public const uint CNP_GET_RECORDING_SNAPSHOT2 = (STATISTICS | RECORDING_SNAPSHOT2);
        public const uint CNP_GET_RECORDING_SNAPSHOT3 = (STATISTICS | RECORDING_SNAPSHOT3);
        public const uint CNP_GET_CALLSTORE_STATUS = (STATISTICS | CALLSTORE_STATUS);
        public const uint CNP_GET_NETWORKSTORAGE_BACKLOG = (STATISTICS | GET_NETWORKSTORAGE_BACKLOG);
        public const uint CNP_GET_ROD_USAGE = (STATISTICS | GET_ROD_USAGE);

        public const uint CNP_GET_RI_STATISTICS = (STATISTICS | GET_RI_STATISTICS);
        public const uint CNP_RESET_RI_STATISTICS = (STATISTICS | RESET_RI_STATISTICS);
        public const uint CNP_EXPORT_RI_STATS_CSV = (STATISTICS | EXPORT_RI_STATS_CSV);
        public const uint CNP_GET_ALL_RI_STATISTICS = (STATISTICS | GET_ALL_RI_STATISTICS);
        public const uint CNP_GET_RISTATS_EXPORT_STATUS = (STATISTICS | GET_RISTATS_EXPORT_STATUS);
        public const uint CNP_GET_REMAINING_RECORD_POOL = (STATISTICS | GET_REMAINING_RECORD_POOL);
        public const uint CNP_LATEST_CALL_ID = (STATISTICS | LATEST_CALL_ID);
        public const uint CNP_GET_UTC_DETAILS = (STATISTICS | GET_UTC_DETAILS);
        public const uint CNP_GET_ACTIVE_ALARM_EVENTS = (STATISTICS | ACTIVE_ALARM_EVENTS);

        /// <summary>
        /// Statistics replies OR RNP, STATISTICS and the command together. RNP_LOG_ENTRY_ADDED is
        /// 0x10040010, the request CNP_ADD_LOG_ENTRY with the reply nibble set.
        /// </summary>
        public const uint RNP_LOG_ENTRY_ADDED = (RNP | STATISTICS | LOG_ENTRY);
        public const uint RNP_LOG_ENTRIES = (RNP | STATISTICS | LOG_ENTRIES);
        public const uint RNP_LOG_ENTRIES_OLD = (RNP | STATISTICS | LOG_ENTRIES_OLD);
        public const uint RNP_AVAILABLE_STATS = (RNP | STATISTICS | AVAILABLE);
        public const uint RNP_STATISTIC = (RNP | STATISTICS | DO);
        public const uint RNP_RECORDER_STATUS = (RNP | STATISTICS | STATUS);
        public const uint RNP_ACTIVE_ALARMS = (RNP | STATISTICS | ACTIVE_ALARMS);
        public const uint RNP_ALARM_ADDED = (RNP | STATISTICS | ADD_ALARM);
        public const uint RNP_ALARM_CLEARED = (RNP | STATISTICS | CLEAR_ALARM);
        public const uint RNP_RECORDING_SNAPSHOT = (RNP | STATISTICS | RECORDING_SNAPSHOT);
        public const uint RNP_RECORDING_SNAPSHOT2 = (RNP | STATISTICS | RECORDING_SNAPSHOT2);
        public const uint RNP_RECORDING_SNAPSHOT3 = (RNP | STATISTICS | RECORDING_SNAPSHOT3);
        public const uint RNP_CALLSTORE_STATUS = (RNP | STATISTICS | CALLSTORE_STATUS);
        public const uint RNP_NETWORKSTORAGE_BACKLOG = (RNP | STATISTICS | GET_NETWORKSTORAGE_BACKLOG);
        public const uint RNP_ROD_USAGE = (RNP | STATISTICS | GET_ROD_USAGE);

        public const uint RNP_RI_STATISTICS = (RNP | STATISTICS | GET_RI_STATISTICS);
        public const uint RNP_RI_STATISTICS_RESET = (RNP | STATISTICS | RESET_RI_STATISTICS);
        public const uint RNP_RI_STATS_CSV_EXPORTED = (RNP | STATISTICS | EXPORT_RI_STATS_CSV);
        public const uint RNP_ALL_RI_STATISTICS = (RNP | STATISTICS | GET_ALL_RI_STATISTICS);
        public const uint RNP_RISTATS_EXPORT_STATUS = (RNP | STATISTICS | GET_RISTATS_EXPORT_STATUS);
        public const uint RNP_REMAINING_RECORD_POOL = (RNP | STATISTICS | GET_REMAINING_RECORD_POOL);
        public const uint RNP_LATEST_CALL_ID = (RNP | STATISTICS | LATEST_CALL_ID);
        public const uint RNP_GET_UTC_DETAILS = (RNP | STATISTICS | GET_UTC_DETAILS);
        public const uint RNP_GET_ACTIVE_ALARM_EVENTS = (RNP | STATISTICS | ACTIVE_ALARM_EVENTS);

        #endregion
        #region Evaluation NP Command Codes
        /// <summary>
        /// Evaluation codes put 6 into the section field. CNP_REJECT_CALLS is 0x00060137 and
        /// CNP_REJECT_CALLS_2 is 0x000601A2. The replies add 0x10000000 to each.
        /// </summary>
        public const uint CNP_REJECT_CALLS = (EVALUATION | REJECT_CALLS);
        public const uint CNP_REQUEST_REJECTED = (EVALUATION | REQUEST_REJECTED);

        public const uint CNP_REJECT_CALLS_2 = (EVALUATION | REJECT_CALLS_2);
        public const uint CNP_REQUEST_REJECTED_2 = (EVALUATION | REQUEST_REJECTED_2);

        public const uint RNP_REJECT_CALLS = (RNP | EVALUATION | REJECT_CALLS);
        public const uint RNP_REQUEST_REJECTED = (RNP | EVALUATION | REQUEST_REJECTED);

        public const uint RNP_REJECT_CALLS_2 = (RNP | EVALUATION | REJECT_CALLS_2);
        public const uint RNP_REQUEST_REJECTED_2 = (RNP | EVALUATION | REQUEST_REJECTED_2);

        #endregion
        #region Proxy Only NP Command Codes

        /// <summary>
        /// Although the region is labelled proxy only, these codes use ENGINEER, section 5.
        /// CNP_GET_DATABASES is 0x0005002A and CNP_DUMP_CURRENT_PACKET is 0x000500E6.
        /// </summary>
        public const uint CNP_GET_DATABASES = (ENGINEER | GET_DATABASES);
        public const uint CNP_DATABASES_STATUS = (ENGINEER | DATABASES_STATUS);
        public const uint CNP_EXPORT_DBRECS_CALLS = (ENGINEER | EXPORT_DBRECS_CALLS);
        public const uint CNP_EXPORT_DBRECS_FRAME = (ENGINEER | EXPORT_DBRECS_FRAME);
        public const uint CNP_DUMP_CURRENT_PACKET = (ENGINEER | DUMP_CURRENT_PACKET);

        public const uint RNP_GET_DATABASES = (RNP | ENGINEER | GET_DATABASES);
        public const uint RNP_DATABASES_STATUS = (RNP | ENGINEER | DATABASES_STATUS);
        public const uint RNP_EXPORT_DBRECS_CALLS = (RNP | ENGINEER | EXPORT_DBRECS_CALLS);
        public const uint RNP_EXPORT_DBRECS_FRAME = (RNP | ENGINEER | EXPORT_DBRECS_FRAME);
        public const uint RNP_CURRENT_PACKET_DUMPED = (RNP | ENGINEER | DUMP_CURRENT_PACKET);

        /// <summary>
        /// This request uses PROXY_ONLY, section 7, so CNP_GET_LOGGED_IN_USERS is 0x0007018A.
        /// </summary>
        public const uint CNP_GET_LOGGED_IN_USERS = (PROXY_ONLY|GET_LOGGED_IN_USERS);

        public const uint CNP_TIMEZONE_LIST = (PROXY_ONLY | TIMEZONE_LIST);
        public const uint CNP_RECORDER_LOCAL_TIMEZONE = (PROXY_ONLY | RECORDER_LOCAL_TIMEZONE);
        public const uint CNP_CONVERT_TIME = (PROXY_ONLY | CONVERT_TIME);
        public const uint CNP_GET_LAST_LOGGED_IN_TIME = (PROXY_ONLY | GET_LAST_LOGGED_IN_TIME);
        public const uint CNP_SET_LAST_LOGGED_IN_TIME = (PROXY_ONLY | SET_LAST_LOGGED_IN_TIME);
        public const uint CNP_GET_ALL_LAST_LOGGED_IN_TIME = (PROXY_ONLY | GET_ALL_LAST_LOGGED_IN_TIME);
        public const uint CNP_GET_LAST_SCHEDULE_TIME = (PROXY_ONLY | GET_LAST_SCHEDULE_TIME);
        public const uint CNP_SET_LAST_SCHEDULE_TIME = (PROXY_ONLY | SET_LAST_SCHEDULE_TIME);
        public const uint CNP_GET_LAST_TEMPORARY_SCHEDULE_TIME = (PROXY_ONLY | GET_LAST_TEMPORARY_SCHEDULE_TIME);
        public const uint CNP_SET_LAST_TEMPORARY_SCHEDULE_TIME = (PROXY_ONLY | SET_LAST_TEMPORARY_SCHEDULE_TIME);
        public const uint CNP_GET_USER_CURRENT_TIME = (PROXY_ONLY | GET_USER_CURRENT_TIME); 

        /// <summary>
        /// Several replies in this region use STATISTICS, section 4, while their requests use
        /// PROXY_ONLY, section 7. Request and reply then differ in the section field as well as the
        /// direction: CNP_GET_LOGGED_IN_USERS is 0x0007018A and RNP_GET_LOGGED_IN_USERS is
        /// 0x1004018A. The GET_ replies below follow the same pattern. The SET_ and time-zone
        /// replies keep PROXY_ONLY.
        /// </summary>
        public const uint RNP_GET_LOGGED_IN_USERS = (RNP | STATISTICS | GET_LOGGED_IN_USERS);


        public const uint RNP_TIMEZONE_LIST = (RNP | PROXY_ONLY | TIMEZONE_LIST);
        public const uint RNP_RECORDER_LOCAL_TIMEZONE = (RNP | PROXY_ONLY | RECORDER_LOCAL_TIMEZONE);
        public const uint RNP_CONVERT_TIME = (RNP | PROXY_ONLY | CONVERT_TIME);
        public const uint RNP_GET_LAST_LOGGED_IN_TIME = (RNP | STATISTICS | GET_LAST_LOGGED_IN_TIME);
        public const uint RNP_SET_LAST_LOGGED_IN_TIME = (RNP | PROXY_ONLY | SET_LAST_LOGGED_IN_TIME);
        public const uint RNP_GET_ALL_LAST_LOGGED_IN_TIME = (RNP | STATISTICS | GET_ALL_LAST_LOGGED_IN_TIME);
        public const uint RNP_GET_LAST_SCHEDULE_TIME = (RNP | STATISTICS | GET_LAST_SCHEDULE_TIME);
        public const uint RNP_SET_LAST_SCHEDULE_TIME = (RNP | PROXY_ONLY | SET_LAST_SCHEDULE_TIME);
        public const uint RNP_GET_LAST_TEMPORARY_SCHEDULE_TIME = (RNP | STATISTICS | GET_LAST_TEMPORARY_SCHEDULE_TIME);
        public const uint RNP_SET_LAST_TEMPORARY_SCHEDULE_TIME = (RNP | PROXY_ONLY | SET_LAST_TEMPORARY_SCHEDULE_TIME);
        public const uint RNP_GET_USER_CURRENT_TIME = (RNP | STATISTICS | GET_USER_CURRENT_TIME);
        #endregion
        #region External NP Command Codes

        /// <summary>
        /// This is written with raw numbers rather than named constants. It equals ENP |
        /// CHANNEL_NAMES with section 0, 0x20000028, but it does not follow CHANNEL_NAMES if that
        /// number is changed.
        /// </summary>
        public const uint ENP_CHANNEL_NAME = ((uint)(0x20000000 | 0x00000028));
        /// <summary>
        /// This notification has the same low 28 bits as the request CNP_LOAD_DRIVE: 0x20010017
        /// against 0x00010017. Only the direction nibble tells them apart.
        /// </summary>
        public const uint ENP_MEDIA_LOADED = (ENP | ARCHIVE | LOAD);
        public const uint ENP_MEDIA_UNLOADED = (ENP | ARCHIVE | UNLOAD);
        public const uint ENP_ANALOGUE_REPLAY_START = (ENP | REPLAY | ANALOGUE_REPLAY_START);
        public const uint ENP_ANALOGUE_REPLAY_STOP = (ENP | REPLAY | ANALOGUE_REPLAY_STOP);
        public const uint ENP_ANALOGUE_LA_START = (ENP | REPLAY | ANALOGUE_LA_START);
        public const uint ENP_ANALOGUE_LA_STOP = (ENP | REPLAY | ANALOGUE_LA_STOP);
        public const uint ENP_CALL_START_RECORDING = (ENP | REPLAY | CALL_START_RECORDING);
        public const uint ENP_CALL_STOP_RECORDING = (ENP | REPLAY | CALL_STOP_RECORDING);
        public const uint ENP_LOGI_DETAILS = (ENP | SET_LOGI_SERVER_DETAILS);
        public const uint ENP_LOGI_DELETED = (ENP | DELETE_LOGI_SERVER);
        public const uint ENP_USE_NEW_LOGI_CONFIG = (ENP | USE_NEW_LOGI_CONFIG);
        public const uint ENP_LOGI_RECORDER_DETAILS = (ENP | SET_LOGI_RECORDER_DETAILS);
        public const uint ENP_LOGI_RECORDER_DELETED = (ENP | DELETE_LOGI_RECORDER);
        public const uint ENP_LOGI_RESOURCE_DETAILS = (ENP | SET_LOGI_RESOURCE_DETAILS);
        public const uint ENP_REQUEST_LOGI_RESOURCES = (ENP | GET_LOGI_RESOURCE_DETAILS);
        /// <summary>
        /// ENP_LOGGED_OUT is 0x20020008. It has the same section and command as
        /// CNP_INVALIDATE_SESSION (0x00020008) and RNP_SESSION_INVALIDATED (0x10020008).
        /// </summary>
        public const uint ENP_LOGGED_OUT = (ENP | SEARCH | INVALIDATE_SESSION);
        public const uint ENP_CALL_ARCHIVED = (ENP | ARCHIVE | CALL_ARCHIVED);
        public const uint ENP_ANALOGUE_REPLAY_CONTROL = (ENP | REPLAY | ANALOGUE_REPLAY_CONTROL);
        public const uint ENP_SEND_CALL_BY_EMAIL = (ENP | REPLAY | SEND_CALL_BY_EMAIL);
        public const uint ENP_NAS_CALL_IMPORTED = (ENP | REPLAY | NAS_CALL_IMPORTED);
        public const uint ENP_CALL_SUPPRESSION_START = (ENP | REPLAY | SUPPRESS_CALL_START);
        public const uint ENP_CALL_SUPPRESSION_STOP = (ENP | REPLAY | SUPPRESS_CALL_STOP);
        public const uint ENP_FIELDS_ANNOTATED = (ENP | REPLAY | FIELDS_ANNOTATED);
        /// <summary>
        /// With no section OR-ed in, these external codes have section 0. ENP_RECORD_ON_DEMAND is
        /// 0x2000013A and ENP_SET_LOGGING_LEVEL is 0x20000156.
        /// </summary>
        public const uint ENP_RECORD_ON_DEMAND = (ENP | RECORD_ON_DEMAND);
        public const uint ENP_UNIT_ADDED = (ENP | UNIT_ADDED);
        public const uint ENP_UNIT_UPDATED = (ENP | UNIT_UPDATED);
        public const uint ENP_UNIT_DELETED = (ENP | UNIT_DELETED);
        public const uint ENP_SET_LOGGING_LEVEL = (ENP | SET_LOGGING_LEVEL);
        public const uint ENP_SEND_MAIL_MESSAGE = (ENP | SEND_MAIL_MESSAGE);
        public const uint ENP_SENT_MAIL_MESSAGE = (ENP | SENT_MAIL_MESSAGE);
        public const uint ENP_SET_EMAIL_SERVER_SETTINGS = (ENP | SET_EMAIL_SERVER_SETTINGS);
        public const uint ENP_SEND_TEST_MAIL_MESSAGE = (ENP | START_EMAIL_SERVER_SETTINGS_TEST);
        public const uint ENP_SET_BILLING_EMAIL_FORMAT = (ENP | SET_BILLING_EMAIL_FORMAT);

        /// <summary>
        /// The alarm notifications share section and command with the statistics requests.
        /// ENP_ALARM_ADDED is 0x20040045 against CNP_ADD_ALARM at 0x00040045, and ENP_ALARM_CLEARED
        /// is 0x20040046.
        /// </summary>
        public const uint ENP_ALARM_ADDED = (ENP | STATISTICS | ADD_ALARM);
        public const uint ENP_ALARM_CLEARED = (ENP | STATISTICS | CLEAR_ALARM);

        /// <summary>
        /// This code uses the GET_UTC_DETAILS number under STATISTICS, giving 0x20040189. That
        /// matches CNP_GET_UTC_DETAILS, 0x00040189, apart from the direction.
        /// </summary>
        public const uint ENP_UTC_DETAILS_UPDATED = (ENP | STATISTICS | GET_UTC_DETAILS);

        public const uint ENP_CONFIGMANAGER_REQUEST_CONFIG = (ENP | CONFIGMANAGER_REQUEST_CONFIG);

        #endregion



        /// <summary>
        /// The header and data sizes add up to 6 + 8186 = 8192 bytes, so a header and a full data
        /// area fill an 8 KiB buffer exactly. Growing one size without shrinking the other changes
        /// that total.
        /// </summary>
        public const uint SIZE_MSG_HEADER = 6;
        public const uint SIZE_MSG_DATA = 8186;

        /// <summary>
        /// Both sizes are 17 but are defined separately, so a layout that uses one of them does not
        /// follow a change made to the other.
        /// </summary>
        public const uint EDANDTSIZE = 17;
        public const uint EDANDT_NO_TIMEZONE_SZ = 17;
        public const uint MAX_LOG_ENTRY_SIZE = 300;
        public const uint MAX_NA_ITEM = 128;
        public const uint NUMBEROFDRIVES = 2;
        public const uint MEDIAPERMAG = 6;
        public const uint VENDORINFOSIZE = 32;
        public const uint FIRMWAREREVSIZE = 5;

        public const uint RECITEMTEXTSIZE = 40;

        public const uint CONFIGMANAGER_COLLECTION_SIZE = 1024;
        public const uint CONFIGMANAGER_STRING_SIZE = 128;
        public const uint CONFIGMANAGER_ERROR_SIZE = 128;
        public const uint AD_FIELD_SIZE = 128;

        // Valid Users
        public const uint SIZE_USERNAME = 257;
        public const uint SIZE_SESSION_ID = 23;
        public const uint EXTRALOGINFOSIZE = 150;
        public const uint MAX_IP_ADDRESS_SIZE = 6;
        public const uint MAX_IP_ADDRESS_BUFFER_LEN = 16; 


        // For licensing the system
        public const uint SIZE_LICENSE_CODE = 17;
        /// <summary>
        /// 17 is 16 + 1 and 33 is 32 + 1. Each is one more than a power of two, and
        /// SIZE_LICENSE_CODE_EX is not simply twice SIZE_LICENSE_CODE.
        /// </summary>
        public const uint SIZE_LICENSE_CODE_EX = 33;
        // Support Code to extend trial for 30 days
        public const uint SIZE_SUPPORT_LICENSE_CODE = 0;

        public const uint CHANNEL_NAME_SZ = 40;
        public const uint AGENT_GROUP_SZ = 20;
        public const uint GROUP_MEMBER_NAME_SZ = 40;
        public const uint CALLSAFE_TAG_SZ = 21;


        // Call identification
        public const uint VOXSMART_NETWORK_SZ = 20;
        public const uint VOXSMART_NETWORK_ID_SZ = 20;
        public const uint VOXSMART_BBID_SZ = 20;
        public const uint VOXSMART_OTHER_PARTY_SZ = 50;

        // Screen Recording
        public const uint SCREEN_RECORDING_ID_SZ = 20;
        public const uint SCREEN_RECORDING_EXTRA_SZ = 10;

        /// <summary>
        /// Worked value: 18 + 10 + 20 + 20 + 256 = 324. SCREEN_RECORDING_ID_SZ is counted twice, so
        /// raising it by one raises this length by two.
        /// </summary>
        public const uint SCREEN_RECORDING_CONTENT_LOCATION_LENGTH  = (18 + SCREEN_RECORDING_EXTRA_SZ + SCREEN_RECORDING_ID_SZ + SCREEN_RECORDING_ID_SZ + 256);

        // Search Specific
        public const uint SIZE_ALGORITHM_NAME = 40;
        public const uint SIZE_VERSIONITEM = 20;
        public const uint SEARCH_RESULTS_MAX = 1000;
        public const uint LOG_ENTRIES_MAX = 500;
        public const uint ANNOTATIONFIELDS = 89;
        public const uint ANNOTATION_REF_MAX = 21;
        public const uint ANNOTATION_TEXT_MIN = 2;
        /// <summary>
        /// Annotation text has a lower bound as well as an upper one. A length check using these
        /// constants has to reject values below 2 as well as values above 261.
        /// </summary>
        public const uint ANNOTATION_TEXT_MAX = 261;
        public const uint LONGNAMELENGTH = 81;
        public const uint CIPHERKEYLENGTH = 257;

        // Return codes
        public const uint LICENSE_ERROR = 0;        // Code has caused an error processing request
        /// <summary>
        /// The license results are plain sequential values from 0 to 10, not bit flags. A result
        /// holds exactly one of them and must be compared with ==. For example,
        /// LICENSE_OK_PPS_LOST, 3, equals LICENSE_OK | LICENSE_OK_RESTART numerically, so a test
        /// with &amp; would misread it.
        /// </summary>
        public const uint LICENSE_OK = 1;               // Code accepted without problems
        public const uint LICENSE_OK_RESTART = 2;   // Code accepted - Restart recorder to continue
        public const uint LICENSE_OK_PPS_LOST = 3; //Code accepted - PPS Lost - recording must pause                  
        public const uint LICENSE_OK_NO_SPARE_PP = 4; //Code accepted - system does not have a spare PP
        public const uint LICENSE_SERIAL_INVALID = 5; //Code accepted - serial number is invalid
        public const uint LICENSE_TLL_OK = 6; //Code accepted - Time limited license is OK so recording can carry on .Restart required when the timelimited licence expires

        public const uint LICENSE_QUANTIFY_OK = 7; //Recalarming licenses are added
        public const uint LICENSE_SC_OK = 8; //Screen Capture licenses are added

        public const uint LICENSE_QUANTIFY_OK_RESTART = 9; //Restart required after quantified license was added
        public const uint LICENSE_ATTEMPT_TO_DISABLE_UTC = 10; //Adding a NON-UTC license code on a system that already has UTC enabled

        /// <summary>
        /// Unlike the license results, these are powers of two, so one result can report several
        /// problems at once. A name that is both a duplicate and blank gives GRP_ERROR_DUPLICATION
        /// | GRP_ERROR_BLANK = 1 | 16 = 17, and each condition is then tested with &amp;.
        /// </summary>
        public const uint GRP_ERROR_DUPLICATION = 1;
        public const uint GRP_ERROR_DOES_NOT_EXIST = 2;
        public const uint GRP_ERROR_UNKNOWN = 4;
        public const uint GRP_ERROR_CHAR_RESERVED = 8;
        public const uint GRP_ERROR_BLANK = 16;
        public const uint GRP_ERROR_MAXIMUM_GROUPS = 32;
        public const uint GRP_ERROR_CHANNEL_LINK_BROKEN = 128;
        public const uint GRP_ERROR_COMMS = 256;
        public const uint GRP_ERROR_MODE_UNSUPPORTED = 512;

        /// <summary>
        /// These modes are sequential values from 0 to 3, compared with ==. GRP_MODE_UNDEFINED is
        /// 0, so a uint field left at its default value reads as undefined rather than as any real
        /// mode.
        /// </summary>
        public const uint GRP_MODE_UNDEFINED = 0;
        public const uint GRP_MODE_CHANNEL_NAMES = 1;
        public const uint GRP_MODE_LOGICAL_CHANNELS = 2;
        public const uint GRP_MODE_DEVICES = 3;

        /// <summary>
        /// These error codes are sequential values starting at 1, so each result is one code and is
        /// compared with equality. Code 0 is outside this list.
        /// </summary>
        public const uint ERROR_RAM_CONFIG_FAILED = 1;
        public const uint ERROR_TYPE_NOT_SUPPORTED = 2;
        public const uint ERROR_RAM_COMMS_PROBLEM = 3;
        public const uint ERROR_NO_CONNECTED_RAM = 4;
        public const uint ERROR_IXVIRA_COMMS_PROBLEM = 5;
        public const uint ERROR_NO_PHYSICAL_CHANNEL_FOUND = 6;
        public const uint ERROR_ACTIVITY_THRESHOLD_INVALID = 7;
        public const uint ERROR_HOOK_THRESHOLD_INVALID = 8;
        public const uint ERROR_ACTIVITY_ALARM_INVALID = 9;
        public const uint ERROR_NO_ACTIVITY_ALARM_INVALID = 10;
        public const uint ERROR_SET_RING_HANG = 11;
        public const uint ERROR_SET_ACTIVITY_HANG = 12;
        public const uint ERROR_SET_CLOCK_SELECT = 13;
        public const uint ERROR_CARD_ADDR_IN_USE = 14;
        public const uint ERROR_DSP1_ALGO = 15;
        public const uint ERROR_DSP2_ALGO = 16;
        public const uint ERROR_SIG_ALGO = 17;
        public const uint ERROR_SET_CARD = 18;
        public const uint ERROR_WRONG_CARD_TYPE = 19;
        public const uint ERROR_BAD_FRAME_FORMAT = 20;
        public const uint ERROR_BAD_CHANNEL_NAME = 21;
        public const uint ERROR_INVALID_WARN_TONE = 22;
        public const uint ERROR_INVALID_BASE_CHANNEL = 23;
        public const uint ERROR_CARD_NOT_AVAILABLE = 24;
        public const uint ERROR_BAD_SECONDARY_ADDRESS = 25;
        public const uint ERROR_MTD_ACTIVITY_THRESHOLD = 26;
        public const uint ERROR_MTD_NOACTIVITY_THRESHOLD = 27;
        public const uint ERROR_MTD_AMPLITUDE = 28;
        public const uint ERROR_MTD_AGC_RATE = 29;
        public const uint ERROR_MTD_DGC_RATE = 30;
        public const uint ERROR_MTD_SILENCE_ACTIVITY_THRESHOLD = 31;
        public const uint ERROR_INSUFFICIENT_RADAR_LICENSES = 32;
        public const uint ERROR_OK_RESTART_RADAR = 33;
        public const uint ERROR_UNCOMPRESSED_CHANNEL_COUNT_ERROR = 34;
        public const uint ERROR_MIN_SILENCE = 35;
        public const uint ERROR_MIN_ACTIVITY = 36;
        public const uint ERROR_INVALID_TONE_VOLUME = 37;
        public const uint ERROR_START_EVENT = 38;
        public const uint ERROR_STOP_EVENT = 39;
        public const uint ERROR_RING_HANG_NOT_VALID = 40;

        /// <summary>
        /// From here the list continues the same numbering. Several values, such as
        /// ERROR_CONFIG_OK_RESTART_RECORDER at 41, carry OK in their names. They share this one
        /// number space with the failures, so a check that treats every nonzero value the same way
        /// cannot tell them apart.
        /// </summary>
        public const uint ERROR_CONFIG_OK_RESTART_RECORDER = 41;
        public const uint ERROR_CONFIG_OK_CARD_NEEDS_RESTART = 42;
        public const uint ERROR_STOP_START_EVENT = 43;
        public const uint ERROR_CHANNEL_NOT_FOUND = 44;
        public const uint ERROR_CONFIG_OK_FIRMWARE_RESTART = 45;
        public const uint ERROR_INVALID_CISCO_USER_DETAILS = 46;
        public const uint ERROR_CLID_INVALID_PARAM1_NUMBER = 47;
        public const uint ERROR_CLID_INVALID_PARAM2_NUMBER = 48;
        public const uint ERROR_CLID_INVALID_PARAM1_CHARACTER = 49;
        public const uint ERROR_CLID_INVALID_PARAM2_CHARACTER = 50;
        public const uint ERROR_CLID_MIN_LENGTH_INVALID = 51;
        public const uint ERROR_CONFIG_OK_RAM_RESTART = 52;
        public const uint ERROR_SYNWAY_ACTIVITY_PERIOD = 53;
        public const uint ERROR_SYNWAY_SILENCE_PERIOD = 54;
        public const uint ERROR_SYNWAY_DTRM_LEVEL = 55;
        public const uint ERROR_INVALID_MAX_GAIN = 56;
        public const uint ERROR_INVALID_MIN_GAIN = 57;
        public const uint ERROR_INVALID_START_GAIN = 58;
        public const uint ERROR_INVALID_START_GAIN_POSITIONING = 59;
        public const uint ERROR_INVALID_MAX_LEVEL = 60;
        public const uint ERROR_INVALID_MIN_LEVEL = 61;
        public const uint ERROR_INVALID_MAXMIN_LEVELS = 62;
        public const uint ERROR_INVALID_UP_RATE = 63;
        public const uint ERROR_INVALID_DOWN_RATE = 64;
        public const uint ERROR_INVALID_MAXMIN_GAIN = 65;
        public const uint ERROR_MTD_LINE_ERROR_THRESHOLD = 66;
        public const uint ERROR_CONFIG_OK_T1E1_RESTART_NEEDED = 67;
        public const uint ERROR_INVALID_NORTEL_ACTIVE_DETAILS = 68;
        public const uint ERROR_INVALID_FIELD_LENGTH =  70;
        public const uint ERROR_NOT_ENOUGH_FIELDS =  71;
        public const uint ERROR_GROUP_DOES_NOT_EXIST =  72;
        public const uint ERRPR_UNABLE_TO_ALTER_GROUP =  73;
        public const uint ERROR_BT_IPSI_INVALID_RECORDER_CLUSTER =  74;
        public const uint ERROR_BT_IPSI_INVALID_TRUNK_INDEX =  75;

        // Replay Specific

        public const uint REPLAY_DATA_TYPE = 1;
        /// <summary>
        /// The _EX types sit exactly 3 above their base types. REPLAY_DATA_TYPE 1 pairs with
        /// REPLAY_DATA_TYPE_EX 4, CTI 2 with CTI_EX 5, and TIME 3 with TIME_EX 6, so a base type
        /// plus 3 gives its extended form.
        /// </summary>
        public const uint REPLAY_DATA_TYPE_CTI = 2;
        public const uint REPLAY_DATA_TYPE_TIME = 3;
        public const uint REPLAY_DATA_TYPE_EX = 4;
        public const uint REPLAY_DATA_TYPE_CTI_EX = 5;
        public const uint REPLAY_DATA_TYPE_TIME_EX = 6;
        /// <summary>
        /// The multi-item live acquire type continues the same sequence at 7. Any new type has to
        /// take 8 or higher to avoid colliding with the replay types.
        /// </summary>
        public const uint LIVE_ACQUIRE_TYPE_MULTI_ITEM = 7;
        public const uint MAX_REPLAY_PKT_LEN = 32000;
        public const uint MAX_REPLAY_TIME_RANGE = 4;
        public const uint MAX_REPLAY_TIME_CALLS = 50;

        public const uint TRANS_REF_SIZE = 21;

        public const uint DESCRIPTION_SIZE = 31;

        public const uint MAX_PART_NUM_LEN = 25;

        // Export/Import states
        public const uint NO_EXPORT_IN_PROGRESS = 0;
        /// <summary>
        /// These states are sequential, with 0 meaning no export, so a zero-initialised state field
        /// starts as NO_EXPORT_IN_PROGRESS. They are compared for equality, not tested as flags.
        /// </summary>
        public const uint RECORDER_EXPORTING = 1;
        public const uint RECORDER_DONE = 2;


        //SNTP  
        public const uint MAX_SNTP_SERVERS = 4;
        public const uint SNTP_SYSTEM_SYNC_INTERVAL = 2;

        //Phone

        public const uint SIZE_PHONE_NUMBER = 32;

        public const uint UNLICENSED_RECORDER_ID = 0xffffffff;

        // FW versions 
        public const uint MTD_FW_SIZE = 40;
        // LOGI

        public const uint SIZE_LOGI_USERNAME = 20;
        public const uint SIZE_LOGI_PASSWORD = 42;
        public const uint SIZE_LOGI_RESOURCE_ALIAS = 34;


        public const uint RTP_CHANNEL_SIZE = 21;
        // Central Storage
        public const uint MAX_TOTAL_CARDS = 16;

        //addr ok alg  
        public const uint SALG_UNCOMPRESSED = 0x00000001;
        /// <summary>
        /// Each algorithm has its own bit, so a set of supported algorithms fits in one uint.
        /// Uncompressed plus G729A is 0x1 | 0x4 = 0x5, and membership is tested with &amp;.
        /// </summary>
        public const uint SALG_MS_GSM = 0x00000002;
        public const uint SALG_G729A = 0x00000004;
        public const uint SALG_ADPCM = 0x00000008;
        public const uint SALG_STEREO_UNCOMPRESSED = 0x00000010;

        /// <summary>
        /// The on events use bits 0 to 10 (0x1 to 0x400) and the off events use bits 16 to 25, so
        /// one uint can carry starts and stops together. The pairing is not one uniform shift. ACT,
        /// HOOK, LOOP and RING move up by 16 bits; for example, SEVT_RING_ON 0x8 pairs with
        /// SEVT_RING_STOP 0x80000. SEVT_CONT_ON has no off partner. From CTI on, the off bit is the
        /// on bit shifted by 15: SEVT_CTI_ON 0x20 pairs with SEVT_CTI_OFF 0x100000.
        /// </summary>
        public const uint SEVT_ACT_ON = 0x00000001;
        public const uint SEVT_OFF_HOOK = 0x00000002;
        public const uint SEVT_LOOP_ON = 0x00000004;
        public const uint SEVT_RING_ON = 0x00000008;
        public const uint SEVT_CONT_ON = 0x00000010;
        public const uint SEVT_CTI_ON = 0x00000020;
        public const uint SEVT_ISDN_ON = 0x00000040;
        public const uint SEVT_PBX_ON = 0x00000080;
        public const uint SEVT_LIGHT_ON = 0x00000100;
        public const uint SEVT_LOGIN_ON = 0x00000200;
        public const uint SEVT_ABCD_ON = 0x00000400;
        public const uint SEVT_ACT_OFF = 0x00010000;
        public const uint SEVT_ON_HOOK = 0x00020000;
        public const uint SEVT_LOOP_OFF = 0x00040000;
        public const uint SEVT_RING_STOP = 0x00080000;
        public const uint SEVT_CTI_OFF = 0x00100000;
        public const uint SEVT_ISDN_OFF = 0x00200000;
        public const uint SEVT_PBX_OFF = 0x00400000;
        public const uint SEVT_LIGHT_OFF = 0x00800000;
        public const uint SEVT_LOGIN_OFF = 0x01000000;
        public const uint SEVT_ABCD_OFF = 0x02000000;

        //VLic Stuff
        public const uint LIGHT_OFF = 0x00000000;
        /// <summary>
        /// The light states are bits 1, 2, 4 and 8 in the low nibble, plus QUICKFLASH at 0x400.
        /// LIGHT_OFF is 0, so it cannot be tested with &amp;. An unlit state shows only as a value
        /// whose light bits are all clear.
        /// </summary>
        public const uint STEADY_ON = 0x00000001;
        public const uint FLASHING = 0x00000002;
        public const uint FAST_FLASHING = 0x00000004;
        public const uint VERY_FAST_FLASHING = 0x00000008;
        /// <summary>
        /// QUICKFLASH sits at bit 10, outside the nibble the other states use. That is why
        /// LIGHT_MASK is 0x40F rather than 0xF. A value such as FLASHING | QUICKFLASH = 0x402 keeps
        /// both bits through that mask.
        /// </summary>
        public const uint QUICKFLASH = 0x00000400;

        // A mask to get just the light stuff
        public const uint LIGHT_MASK = 0x0000040F;
        /// <summary>
        /// LIGHT_INVERSE_MASK is the bitwise complement of LIGHT_MASK: ~0x0000040F = 0xFFFFFBF0. So
        /// value &amp; LIGHT_INVERSE_MASK clears exactly the light bits and keeps every other bit.
        /// The two masks must change together. A new state at 0x10, for example, would need 0x41F
        /// and 0xFFFFFBE0.
        /// </summary>
        public const uint LIGHT_INVERSE_MASK = 0xFFFFFBF0;

        // A Max length for the data
        public const uint MAX_DTMF_SIZE = 65;

        /// <summary>
        /// ROD States telling the CNP that the ROD button has been pressed if Available and valid state
        /// </summary>
        public const uint ROD_NOT_AVAILABLE = 0x00000001;   // ROD is not available, or not valid state
        public const uint ROD_STATE_DISCARD = 0x00000002;   // Discard has been requested
        public const uint ROD_STATE_RECORD = 0x00000004;    // Record has been requested


        /// <summary>
        /// 3600 is 60 × 60, which is one hour when counted in seconds, as the trailing note states.
        /// </summary>
        public const uint DEFAULT_EXPIRY = 3600;            /// <summary> Default value of 1hour for maximum time to consider it to be a "live acquire.

        // Group stuff
        public const uint MAX_GROUPS_PER_MEMBER = 3;
        /// <summary>
        /// Both values are derived from AGENT_GROUP_SZ: 20 - 1 = 19 and 20 + 1 = 21. Changing that
        /// one base size moves both of them, and GROUP_TOTAL_SIZE below as well.
        /// </summary>
        public const uint GROUP_SZ_NONULL = (AGENT_GROUP_SZ - 1);
        public const uint GROUP_PADDED = AGENT_GROUP_SZ + 1;
        /// <summary>
        /// Operator precedence makes this 3 * 20 + 1 = 61. The extra 1 is added once for the whole
        /// field, not once per group, so the buffer holds three groups of AGENT_GROUP_SZ plus one
        /// spare position.
        /// </summary>
        public const uint GROUP_TOTAL_SIZE = (MAX_GROUPS_PER_MEMBER * AGENT_GROUP_SZ + 1);

        /// <summary>
        /// SIZE_PASSWORD is 128 + 1 and SIZE_ENCRYPTED_PASSWORD is a separate 544, so the plain and
        /// encrypted forms need buffers of different lengths. SIZE_DOMAIN is a round 256.
        /// </summary>
        public const uint SIZE_PASSWORD = 129;
        public const uint SIZE_ENCRYPTED_PASSWORD = 544;
        public const uint SIZE_DOMAIN = 256;

        public const uint REPLAY_SPECIFIC_LEN = 55;

        public const uint MAX_EXTENDED_ITEMS_XFER = 100;

        /// <summary>
        /// Max size for date codes that are part of the serial numbers.
        /// </summary>
        public const uint PCIT_DATE_CODE_SZ = 5;

        /// <summary>
        /// Max size of a 32 bit unsigned integer when represented as chars.
        /// requried for 4294,967,295
        /// </summary>
        public const uint SIZE_MAX_ULONG_CHARS = 11;
        /// <summary>
        /// 21 fits the longest 64-bit integer in decimal text, either -9223372036854775808 or
        /// 18446744073709551615, both 20 characters, with one slot left over. This is the same
        /// pattern as the ten digits plus one that give SIZE_MAX_ULONG_CHARS its 11.
        /// </summary>
        public const uint MAX_I64_STR_SZ = 21;

        public const uint FW_PBX_SIZE = 40;
        public const uint FW_VERSION_SIZE = 13;
        public const uint DIGITAL_SIGNATURE_LENGTH = 32;

        public const uint SIP_DOMAIN_LENGTH = 128;

        /// <summary>
        /// Special metadata tokens for calling line identification
        /// </summary>
        public const byte MT_CALLER_INFO_PRIVATE = 0xFF;
        /// <summary>
        /// Both tokens sit at the top of the byte range, 0xFF and 0xFE. Any ordinary byte value in
        /// the same position has to stay below 0xFE to avoid being read as one of them.
        /// </summary>
        public const byte MT_CALLER_INFO_AREAOUT = 0xFE;

        public const uint SIZE_ROD_KEYSEQUENCE = 5;

        /// <summary>
        /// There are two modes, 0 and 1. STANDARD_LIGHT_MODE is 0, so a zero-initialised mode field
        /// reads as standard.
        /// </summary>
        public const uint STANDARD_LIGHT_MODE = 0;
        public const uint SINGLE_LIGHT_MODE = 1;

        /// <summary>
        /// the replayed.dat file is used to store information about 
        /// the last 10 replayed/exported/hearback calls
        /// </summary>
        public const uint USER_INI_FILE_VERSION = 1;
        /// <summary>
        /// The replayed-file versions are plain integers, 1 and 2, while the ini version is also 1.
        /// They are separate constants, so raising one version number leaves the others unchanged.
        /// </summary>
        public const uint USER_REPLAYED_FILE_VERSION_1 = 1;
        public const uint USER_REPLAYED_FILE_VERSION_2 = 2;

        /// <summary>
        /// Blacklist max number of item length
        /// </summary>
        public const uint MAX_BLACKLIST_ITEM_COUNT = 100;
        /// <summary>
        /// Worked bound: at most 100 items of at most 260 characters each, so a full list of
        /// strings spans at most 100 × 260 = 26000 characters.
        /// </summary>
        public const uint MAX_BLACKLIST_STRING = 260;

        /// <summary>
        /// Max size of the RAM buffer for a message exchange for old versions-20K MAX MSG SIZE 
        /// but we still have CNPs with previous versions. We should upgrade all CNPs in 
        /// NETCore environment to fit the EXT_BUFFER and only keep EXT_BUFFER, RAM_BUFFER can be removed 
        /// 
        /// MAX_EXT_BUFFER is the maximum buffer size for sending a message of the AD Config
        /// In concat bytes for each AD Config LDAP attribute specified by the administrator
        /// </summary>
        public const uint MAX_RAM_BUFFER = 20480;
        /// <summary>
        /// MAX_RAM_BUFFER is 20 × 1024 = 20480. MAX_EXT_BUFFER, 40000, is a round decimal figure a
        /// little under twice that (40960), so a size taken from one does not convert to the other
        /// by doubling.
        /// </summary>
        public const uint MAX_EXT_BUFFER = 40000;

        public const uint MAX_SCHEDULE_NAME_SZ = 20;
        /// <summary>
        /// The day bits run from Monday at bit 0 to Sunday at bit 6, and a schedule mask is any OR
        /// of them. Monday to Friday is 0x1F, Saturday and Sunday together are 0x60, and every day
        /// is 0x7F.
        /// </summary>
        public const uint BITMASK_MONDAY = 0x0001;
        public const uint BITMASK_TUESDAY = 0x0002;
        public const uint BITMASK_WEDNESDAY = 0x0004;
        public const uint BITMASK_THURSDAY = 0x0008;
        public const uint BITMASK_FRIDAY = 0x0010;
        public const uint BITMASK_SATURDAY = 0x0020;
        public const uint BITMASK_SUNDAY = 0x0040;
        public const uint DEFAULT_SCHEDULE = 0;

        /// <summary>
        /// The maximum value that a user can set for the maximum call age.
        /// </summary>
        public const uint ACD_MAX_AGE_MAX = 999;
        /// <summary>
        /// The value that usrset_s will be set to if automatic call deletion has been disabled.
        /// </summary>
        public const uint ACD_MAX_AGE_DISABLED = 0xFFFFFFFF;

        /// <summary>
        /// These are sequential values, not flags. UM_REPLAY_EXTENDED, 3, equals UM_REPLAY_SPECIFIC
        /// | UM_REPLAY_ANY numerically, so a test with &amp; would misread it; compare with ==. A
        /// zero-initialised field reads as UM_NOT_SPECIFIED.
        /// </summary>
        public const uint UM_NOT_SPECIFIED = 0;
        public const uint UM_REPLAY_SPECIFIC = 1;
        public const uint UM_REPLAY_ANY = 2;
        public const uint UM_REPLAY_EXTENDED = 3;

        public const uint QM_EVALUATOR_NAME_LENGTH = 102;

        /// <summary>
        /// Max Username+1 is configured to be xx
        /// SPEC: 257
        /// </summary>
        public const uint QM_MAX_PASSWORD_FIELD_LEN = 49;

        /// <summary>
        /// Max Username+1 is configured to be xx
        /// SPEC: 257
        /// </summary>
        public const uint QM_MAX_USERNAME_FIELD_LEN = 100;

        /// <summary>
        /// Max Reason+1 is configured to be xx
        /// SPEC: 52
        /// </summary>
        public const uint QM_MAX_REASON_FIELD_LEN = 250;

        /// <summary>
        /// The team and department name limits are both 49, while the department description allows
        /// 255 against 49 for a team description. Each limit is its own constant, so changing one
        /// leaves the others alone.
        /// </summary>
        public const uint QM_MAX_TEAM_NAME_LENGTH = 49;

        public const uint QM_MAX_DEPT_NAME_LENGTH = 49;

        public const uint QM_MAX_UNIT_NAME_LENGTH = 75;

        public const uint QM_MAX_TEAM_DESC_LENGTH = 49;

        public const uint QM_MAX_DEPT_DESC_LENGTH = 255;

        /// <summary>
        /// The item counts come in basic and EXTENDED_ forms. Where both exist, the extended count
        /// is exactly one higher: assigning a user to a team takes 2 against 3, and creating a team
        /// 5 against 6.
        /// </summary>
        public const uint ASSIGN_USER_TO_TEAM_MSG_ITEMS = 2;
        public const uint UNASSIGN_USER_FROM_TEAM_MSG_ITEMS = 2;

        public const uint CREATE_TEAM_MSG_ITEMS = 5;
        public const uint GET_TEAMS_MSG_ITEMS = 2;
        public const uint GET_DEPARTMENTS_MSG_ITEMS = 2;

        public const uint EXTENDED_ASSIGN_USER_TO_TEAM_MSG_ITEMS = 3;
        public const uint EXTENDED_CREATE_TEAM_MSG_ITEMS = 6;
        public const uint EXTENDED_DELETE_TEAM_MSG_ITEMS = 2;
        public const uint EXTENDED_DELETE_DEPARTMENT_MSG_ITEMS = 2;
        public const uint EXTENDED_MIN_UPDATE_DEPARTMENT_MSG_ITEMS = 3;
        public const uint EXTENDED_UPDATE_TEAM_MIN_MSG_ITEMS = 3;
        public const uint EXTENDED_ASSIGN_MANAGER_TO_TEAM_MSG_ITEMS = 3;


        /// <summary>
        /// see max length of user Id. 50 will allow a bit more over the spec
        /// SPEC: 30
        /// </summary>
        public const uint QM_SIZE_AGENT_ID = 50;

        /// <summary>
        /// AudioSearch 
        /// </summary>
        public const uint AUDIOSEARCH_MAX_PHRASE_LEN = 200;

        /// <summary>
        /// Nexidia
        /// </summary>
        public const uint NEXIDIA_MAX_URL = 200;
        public const uint NEXIDIA_MAX_ID_LENGTH = 6;
        /// <summary>
        /// 36 is exactly the length of a GUID in its hyphenated text form: 32 hex digits plus 4
        /// hyphens. That leaves no room for braces or an extra character.
        /// </summary>
        public const uint NEXIDIA_MAX_GUID_LENGTH = 36;
        public const uint NEXIDIA_MAX_USERNAME = 100;
        public const uint NEXIDIA_MAX_PASSWORD = 100;
        public const string NEXIDIA_INI_SECTION = "AudioSearch";

        public const uint USER_ID_LENGTH = 6;
        public const uint LOGGING_LEVEL_MAX_STR_SIZE = 16;

        /// <summary>
        /// SPEC: timeZone is a 25 character string
        /// Using 40 for fulll spec compatibility
        /// </summary>
        public const uint TIMEZONE_ID_LEN = 40;

        /// <summary>
        /// This is a verbatim string, so the single backslash is literal. On Windows, a named
        /// kernel object whose name starts with Global\ lives in the global namespace shared by all
        /// sessions. A service and a process in a user session can therefore open the same object
        /// by this name. Without the prefix, each session would get its own object.
        /// </summary>
        public const string LTR_SHUTDOWN_EVENT_NAME = @"Global\LTRShutdown";

        public const uint HOUR_MIN_STRING_LENGTH = 9;
        public const uint FORMATTED_TIME_STRING_LENGTH = 23;

        /// <summary>
        /// Notification Service - BitFlags For Notification Types
        /// </summary>
        public const ulong NC_MEDIA = (ulong)1;
        /// <summary>
        /// Each flag is the previous one shifted left by one: NC_MEDIA is bit 0, NC_CALL bit 1, and
        /// so on. Inserting a flag in the middle of the chain would renumber every flag after it,
        /// so new flags belong at the end. The values are ulong, giving 64 bits, of which this list
        /// uses 17.
        /// </summary>
        public const ulong NC_CALL = (NC_MEDIA << 1);
        public const ulong NC_CHANNEL_NAME_CHANGE = (NC_CALL << 1);
        public const ulong NC_CALL_ARCHIVED = (NC_CHANNEL_NAME_CHANGE << 1);
        public const ulong NC_NAS_CALL_IMPORTED = (NC_CALL_ARCHIVED << 1);
        public const ulong NC_CALL_SUPPRESSION = (NC_NAS_CALL_IMPORTED << 1);
        public const ulong NC_FIELDS_ANNOTATED = (NC_CALL_SUPPRESSION << 1);
        public const ulong NC_RECORD_ON_DEMAND = (NC_FIELDS_ANNOTATED << 1);
        public const ulong NC_UNIT_EVENTS = (NC_RECORD_ON_DEMAND << 1);
        public const ulong NC_ALARMS = (NC_UNIT_EVENTS << 1);
        public const ulong NC_UTC_SWITCHOVER = (NC_ALARMS << 1);
        public const ulong NC_ANALOGUE_REPLAY = (NC_UTC_SWITCHOVER << 1);
        public const ulong NC_LOGI = (NC_ANALOGUE_REPLAY << 1);
        public const ulong NC_CALL_BY_EMAIL = (NC_LOGI << 1);
        public const ulong NC_LOGGING = (NC_CALL_BY_EMAIL << 1);
        public const ulong NC_EMAIL = (NC_LOGGING << 1);
        /// <summary>
        /// NC_CONFIGMANAGER is 1 &lt;&lt; 16 = 0x10000 = 65536, the first flag beyond 16 bits, so a
        /// mask stored in a ushort would lose it. All seventeen flags OR-ed together make 0x1FFFF.
        /// </summary>
        public const ulong NC_CONFIGMANAGER = (NC_EMAIL << 1);

        public const uint MAXIMUM_RECORD_CHANNELS = 1000;

        /// <summary>
        /// The state flags use the low bits 1, 2 and 4, and the two protection flags below use the
        /// top bits 0x40000000 and 0x80000000. So value &amp; 0x7 isolates the state flags and
        /// value &amp; 0xC0000000 isolates the protection flags.
        /// </summary>
        public const uint MEDIA_FLAG_RECOVERED = 0x00000001;
        public const uint MEDIA_FLAG_DUPLICATE = 0x00000002;
        public const uint MEDIA_FLAG_PARTDUP = 0x00000004;
        public const uint MEDIA_FLAG_WRITE_PROTECTED = 0x40000000; ///< Media is Write Protected and therefore can not be overwritten, or default values can be changed.
        public const uint MEDIA_FLAG_SECURED_MEDIA = 0x80000000; ///< Secured bit is stored Lower 4 bits of the coded time, data that is all zeroes will be encrypted.

        /// <summary>
        /// 0xFFFFFFFF is uint.MaxValue, the same bit pattern as UNLICENSED_RECORDER_ID,
        /// ACD_MAX_AGE_DISABLED and UNDEFINED_RULE_ID. The value alone does not say which meaning
        /// applies; the field it is compared against does. A field that accepts this sentinel
        /// cannot also hold uint.MaxValue as a real value.
        /// </summary>
        public const uint LEAVE_UNCHANGED = 0xFFFFFFFF;

        /// <summary>
        /// Max size of a drive info string
        /// </summary>
        public const uint DRIVEINFOSTR = 128;

        /// <summary>
        /// Max number of items per group that are allowed when using extended live acquire
        /// </summary>
        public const uint EXTD_LA_ITEMS_GROUPS_SZ = 63;

        public const uint MAX_LIVE_ACQUIRE_ITEMS = 500;

        public const uint NAS_COUNT_MAX = 100;
        public const uint NAS_NAME_SZ = 40;

        public const uint NAS_RULE_FILTER_SZ  = 20;

        /// <summary>
        /// The status of the live import is a bit map (1,2,4,8,16,32,64). Bits 1 and 2 indicate
        /// - a full NAS scan is in progress (a context operation)
        /// - the import process is acting on a new eve file (a context operation)
        /// - we are currently processing blocks from a new item, move import/export context
        /// - we are currently processing blocks from an existing item - item import/export context
        /// </summary>
        public const uint NASACT_DELETE = 1;
        /// <summary>
        /// These actions are powers of two, so one request can combine them: delete plus
        /// abort-import is 1 | 4 = 5. NASACT_ABORT_IMPORT is a flag and is not the same as the
        /// ABORT_NAS_IMPORT command number, 0xE5.
        /// </summary>
        public const uint NASACT_CONFIGURE = 2;
        public const uint NASACT_ABORT_IMPORT = 4;


        /// <summary>
        /// The mode flags are powers of two from 1 to 64. Each _BACK variant sits four bits above
        /// its partner: NASMOD_NET_ARCH 2 against NASMOD_NET_ARCH_BACK 32, and NASMOD_CALL_EXTN 4
        /// against NASMOD_CALL_EXTN_BACK 64. So value &gt;&gt; 4 maps a _BACK bit onto its partner.
        /// </summary>
        public const uint NASMOD_REPLAY_ONLY = 1;
        public const uint NASMOD_NET_ARCH = 2;
        public const uint NASMOD_CALL_EXTN = 4; //we archive this call
        public const uint NASMOD_REPLAY_UPDATE = 8;
        public const uint NASMOD_INFO_ONLY = 16;
        public const uint NASMOD_NET_ARCH_BACK = 32;
        public const uint NASMOD_CALL_EXTN_BACK = 64;


        /// <summary>
        /// The special rule IDs take the three largest uint values, 0xFFFFFFFD, 0xFFFFFFFE and
        /// 0xFFFFFFFF, plus 0 for the catch-all. Ordinary rule IDs therefore have to stay between 1
        /// and 0xFFFFFFFC to avoid colliding with them.
        /// </summary>
        public const uint MATCHALWAYS_RULE_ID = 0xfffffffd;
        public const uint CALLSAFE_RULE_ID = 0xfffffffe;
        public const uint UNDEFINED_RULE_ID = 0xffffffff;
        /// <summary>
        /// The catch-all ID is 0, the default value of a uint, so a rule ID field that is never set
        /// reads as the catch-all rather than as UNDEFINED_RULE_ID.
        /// </summary>
        public const uint CATCHALL_RULE_ID = 0;

        /// <summary>
        /// 501 is 500 + 1 and 51 is 50 + 1, so each size gives a round length with one extra
        /// position.
        /// </summary>
        public const uint MAX_EMAILTEXT_SIZE = 501;
        public const uint MAX_EMAILADDR_SIZE = 51;

        /// <summary>
        /// This one is an int rather than a uint. It mixes with int lengths and indexes without a
        /// cast, but C# widens arithmetic that mixes it with the uint constants around it to long.
        /// </summary>
        public const int CISCO_HOST_NAME_BUFFER_LEN = 16; 

        public const uint MAX_MULTIPLE_ORGS_SIZE = 2200;

        public const uint FILTER_ID_NAME_LENGTH = 50;

        /// <summary>
        /// RtpPayloadMap_FullSdpType
        ///         When sending there is an option to specify how each item in the map should be parsed.
        ///         Each entry, in the map, has 2 bytes given to it for adding this data. Specifying the FullSdp type
        ///         defines that both bytes relate to that particular type of NetType. In the system there are currently
        ///         only 67 net types, and the 68th is reserved to define this. (255)
        ///         This then allows for defining entries that need specific Fmtp definitions
        /// </summary>
        public const uint RtpPayloadMap_FullSdpType = 0xFF;
        /// <summary>
        /// Both markers fit in one byte: the full-type marker is 255, the top of that range, and
        /// the separator is 0, the bottom. RtpPayloadMap_DataHeaderLength is 1.
        /// </summary>
        public const uint RtpPayloadMap_FullSdpType_ContentSeparator = 0;
        public const uint RtpPayloadMap_DataHeaderLength = 1;

        /// <summary>
        /// Both sizes are 40, the same as CHANNEL_NAME_SZ and NAS_NAME_SZ. They are separate
        /// constants, so changing one does not resize the others.
        /// </summary>
        public const uint COMPLIANCE_GROUP_NAME_SZ = 40;
        public const uint COMPLIANCE_REQUEST_REASON_SZ = 40;

    }
}
