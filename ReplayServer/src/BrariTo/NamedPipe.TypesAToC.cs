/*
 * Declares fixed binary layouts and numeric codes nested in NamedPipe, shaped for marshaling
 * between managed values and raw memory. Every struct is sequential with Pack = 1, so fields sit
 * back to back with no padding and a struct's size is the plain sum of its field sizes. Strings
 * are fixed-width ByValTStr buffers whose SizeConst counts bytes under the default ANSI character
 * set and includes the terminating null, and bool fields are forced to one byte. Some structs
 * embed others by value, so resizing an inner struct shifts every later offset in the outer one.
 */
using System;
using System.Runtime.InteropServices;

namespace BrariTo
{
    public partial class NamedPipe
    {
        /// <summary>
        /// 2-byte AlgID followed by a 40-byte Name buffer, 42 bytes in all; a Name longer than 39
        /// characters is cut short to leave room for the null.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ALGDETAILS
        {
            public ushort AlgID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string Name;
        }

        /// <summary>
        /// 23 + 4 + 32 = 59 bytes: SessionID at offset 0, DeviceID at offset 23 (an unaligned
        /// position that Pack = 1 allows), NumberToDial at offset 27.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ANALOGUE_LA_IDENTIFIER
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 23)]
            public string SessionID;
            public UInt32 DeviceID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string NumberToDial;
        }

        /// <summary>
        /// DeviceID comes first here but after SessionID in ANALOGUE_LA_IDENTIFIER, so the two
        /// layouts share no common prefix and neither can be read as the other. Size is 4 + 23 + 32
        /// + 4 + 257 = 320 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ANALOGUE_LA_REQUEST
        {
            public UInt32 DeviceID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 23)]
            public string SessionID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string NumberToDial;

            public UInt32 RedialAttempts;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
            public string Username;
        }
        /// <summary>
        /// 23 + 4 + 40 + 4 + 32 + 4 = 107 bytes. Status is a raw UInt32 rather than an enum type,
        /// so any number received is kept as it is, even one no enum member names.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ANALOGUE_LA_STATUS
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 23)]
            public string SessionID;
            public UInt32 DeviceID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string ExtensionText;
            public UInt32 Status;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string NumberToDial;
            public UInt32 DialAttempts;
        }

        /// <summary>
        /// Values run without gaps from 0 to 42, and the uint base matches the 4-byte Status
        /// fields, so a cast either way keeps the number. A zeroed value reads as
        /// ARS_INITIATING_REPLAY. Casting a number outside 0 to 42 to this enum does not throw; it
        /// gives an unnamed value, which Enum.IsDefined can detect.
        /// </summary>
        public enum ANALOGUE_REPLAY_ACTIVITY_STATUS : uint
        {
            ARS_INITIATING_REPLAY=0,
            ARS_CONNECTING=1,
            ARS_RINGING=2,
            ARS_INVALID_NUMBER=3,
            ARS_ENGAGED=4,
            ARS_UNREACHABLE=5,
            ARS_NO_ANSWER=6,
            ARS_ALL_PORTS_BUSY=7,
            ARS_SEACHING_FOR_CALL_DATA=8,
            ARS_RETRIEVING_CALL_DATA=9,
            ARS_MEDIA_EJECTED=10,
            ARS_MEDIA_NEEDS_UNLOADING=11,
            ARS_REQUEST_REJECTED=12,
            ARS_NO_REPLAY_SERVER=13,
            ARS_NO_FREE_LICENSE=14,
            ARS_REPLAY_COMPLETE=15,
            ARS_REPLAY_TERMINATED=16,
            ARS_INTERNAL_ERROR=17,
            ARS_REPLAYING_CALL=18,
            ARS_INITIATING_LA=19,
            ARS_LA_TERMINATED=20,
            ARS_LA_CALL=21,
            ARS_UNLICENSED=22,
            ARS_NO_AUDIO=23,
            ARS_NO_DIALTONE=24,
            ARS_NO_DATA=25,
            ARS_LOGIN_FAILED=26,
            ARS_RECORDER_NOT_LICENSED=27,
            ARS_BAD_DATATYPE=28,
            ARS_NO_REPLAY_PERMISSION=29,
            ARS_NO_REPLAY_LA_PERMISSION=30,
            ARS_PAUSED=31,
            ARS_AT_END_OF_CALL=32,
            ARS_CISCO_REPLAY_PARSING_STRING_ERROR=33,
            ARS_CISCO_REPLAY_FRAMING_ERROR=34,
            ARS_CISCO_REPLAY_AUTHENTICATION_ERROR=35,
            ARS_CISCO_REPLAY_INTERNAL_ERROR=36,
            ARS_CISCO_LA_PARSING_STRING_ERROR=37,
            ARS_CISCO_LA_FRAMING_ERROR=38,
            ARS_CISCO_LA_AUTHENTICATION_ERROR=39,
            ARS_CISCO_LA_INTERNAL_ERROR=40,
            ARS_CHANGING_CALL=41,
            ARS_KEY_FAILURE=42
        }

        /// <summary>
        /// Embeds ANALOGUE_REPLAY_IDENTIFIER by value (63 bytes), so ReplayAction sits at offset
        /// 63, TimeOffsetSeconds at offset 67, and the whole struct is 71 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ANALOGUE_REPLAY_CONTROL_DATA
        {
            public ANALOGUE_REPLAY_IDENTIFIER AnalogueReplayIdentifier;
            public UInt32 ReplayAction;
            public UInt32 TimeOffsetSeconds;
        }

        /// <summary>
        /// 23 + 4 + 4 + 32 = 63 bytes; any change here also moves the fields of
        /// ANALOGUE_REPLAY_CONTROL_DATA that follow the embedded copy.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ANALOGUE_REPLAY_IDENTIFIER
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 23)]
            public string SessionID;
            public UInt32 CallID;
            public UInt32 DatabaseID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string NumberToDial;
        }

        /// <summary>
        /// CallID and DatabaseID lead this struct but follow SessionID in the identifier and status
        /// structs, so the field order of one cannot be reused for another. Size is 4 + 4 + 23 + 32
        /// + 4 + 257 = 324 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ANALOGUE_REPLAY_REQUEST
        {
            public UInt32 CallID;
            public UInt32 DatabaseID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 23)]
            public string SessionID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string NumberToDial;

            public UInt32 RedialAttempts;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
            public string Username;
        }

        /// <summary>
        /// 23 + 4 + 4 + 4 + 32 + 4 + 4 = 75 bytes, with PlayPositionSeconds last at offset 71.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ANALOGUE_REPLAY_STATUS
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 23)]
            public string SessionID;
            public UInt32 CallID;
            public UInt32 DatabaseID;
            public UInt32 Status;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string NumberToDial;

            public UInt32 DialAttempts;
            public UInt32 PlayPositionSeconds;
         }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ANNOTATED_FIELD_HEADER
        {
            public UInt32 RecEnum;
            public UInt32 Length;
        }

        /// <summary>
        /// A ByValArray of exactly 89 inline elements; allocate Fields with 89 entries before
        /// marshaling, because a shorter array makes marshaling throw. At 91 bytes per element the
        /// struct is 89 × 91 = 8099 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ANNOTATION_CONFIG
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 89)]
            public ANNOTATION_CONFIG_FIELD[] Fields;
        }

        /// <summary>
        /// 4 + 1 + 1 + 4 + 81 = 91 bytes. Because both bools are single bytes, Length starts at
        /// offset 6 and LongName at offset 10; LongName keeps at most 80 characters.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ANNOTATION_CONFIG_FIELD
        {
            public UInt32 RecEnum;
            [MarshalAs(UnmanagedType.I1)]
            public bool Enabled;
            [MarshalAs(UnmanagedType.I1)]
            public bool Manual;
            public UInt32 Length;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 81)]
            public string LongName;
        }

        /// <summary>
        /// 4 + 261 = 265 bytes; Data keeps at most 260 characters before the null.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ANNOTATION_DATA
        {
            public UInt32 RecEnum;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 261)]
            public string Data;
        }

        /// <summary>
        /// ANNOTCONF_OK is zero, so a result field that was never set reads as ANNOTCONF_OK.
        /// </summary>
        public enum ANNOTCONF_RESULTCODE : uint
        {
            ANNOTCONF_OK=0,
            ANNOTCONF_INVALID_FIELD=1,
            ANNOTCONF_INVALID_FIELD_SIZE=2,
            ANNOTCONF_INVALID_FIELD_NAME=3,
            ANNOTCONF_INVALID_FIELD_DISABLING=4,
            ANNOTCONF_NOT_ALLOWED=5,
            ANNOTCONF_COMMS_FAILED=6
        }

        /// <summary>
        /// MAX_ARCHIVE_MODE equals the number of members before it, so a check of value &lt;
        /// MAX_ARCHIVE_MODE accepts exactly AM_NONE through AM_AUTOLOADER_AUTO (0 to 7).
        /// </summary>
        public enum ARCHIVEMODE : uint
        {
            AM_NONE=0, 
            AM_D1_ONLY=1, 
            AM_D2_ONLY=2, 
            AM_AUTOCYCLE=3, 
            AM_SEQUENTIAL=4, 
            AM_PARALLEL=5, 
            AM_AUTOLOADER_SEQ=6, 
            AM_AUTOLOADER_AUTO=7, 
            MAX_ARCHIVE_MODE=8 
        }

        /// <summary>
        /// 4 + 4 + 1 + 4 = 13 bytes: the one-byte AutoEject sits at offset 8, which puts
        /// OptimizationMode at the unaligned offset 9.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ARCHIVESETTINGS
        {
            public UInt32 Mode;
            public UInt32 Watermark;
            [MarshalAs(UnmanagedType.I1)]
            public bool AutoEject;
            public UInt32 OptimizationMode;
        }

        public enum ARCHIVE_ACTION : uint
        {
            AA_OVERWRITE=0,
            AA_REPLAY=1,
            AA_RECOVER=2,
            AA_DUPLICATE=3,
            AA_AUTOLOADER_START=4,
            AA_AUTOLOADER_STOP=5
        }

        /// <summary>
        /// Five UInt32 fields, 20 bytes per entry.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct AUDIOSEARCHHIT
        {
            public UInt32 CallID;
            public UInt32 StartMS;
            public UInt32 EndMS;
            public UInt32 Score;
            public UInt32 SearchTermID;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct AUDIOSEARCHHITS_HEADER
        {
            public UInt32 SearchID;
            public UInt32 TotalHits;
            public UInt32 NumHits;
        }

        /// <summary>
        /// 4 + 4 + 2 + 2 = 12 bytes. TimeOperator is a 2-byte ushort, so a uint-based enum value
        /// needs an explicit narrowing cast to be stored here; AUDIOSEARCH_TIME_OPERATORS values 0
        /// to 6 fit unchanged.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct AUDIOSEARCH_CRITERIA
        {
            public UInt32 SearchID;
            public UInt32 TimeBasis;
            public ushort TimeOperator;
            public ushort NumQueries;
        }

        /// <summary>
        /// 1 + 201 = 202 bytes. Threshold is a single byte, so it ranges from 0 to 255; Phrase
        /// keeps at most 200 characters.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct AUDIOSEARCH_QUERY
        {
            public byte Threshold;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 201)]
            public string Phrase;
        }

        public enum AUDIOSEARCH_TIME_OPERATORS : uint
        {
            AUDIOSEARCH_OPERATOR_ANYWHERE=0,
            AUDIOSEARCH_OPERATOR_FIRST=1,
            AUDIOSEARCH_OPERATOR_LAST=2,
            AUDIOSEARCH_OPERATOR_NOWHERE=3,
            AUDIOSEARCH_OPERATOR_NOT_IN_FIRST=4,
            AUDIOSEARCH_OPERATOR_NOT_IN_LAST=5,
            AUDIOSEARCH_OPERATOR_WITHIN=6
        }

        /// <summary>
        /// 4 + 2 = 6 bytes; ElementIndex is a ushort, so it cannot exceed 65535.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BAD_DATA_RESPONSE
        {
            public UInt32 CommandId;
            public ushort ElementIndex;
        }

        /// <summary>
        /// BLE_NO_ERROR is zero, so a zeroed error field reads as no error.
        /// </summary>
        public enum BLACKLIST_ERROR_CODE : uint
        {
            BLE_NO_ERROR=0,
            BLE_INVALID_FIELD=1,
            BLE_UNKNOWN_ITEM=2,
            BLE_INVALID_TEXT=3,
            BLE_NOTHING_DELETED=4,
            BLE_COMMS_ERROR=5,
            BLE_ADD_FAILED=6,
            BLE_ITEM_ALREADY_EXISTS=7,
            BLE_MAX_ITEMS_EXCEEDED=8,
            BLE_MAX_FIELDS_EXCEEDED=9,
            BLE_BLANK_TEXT=10,
            BLE_NOTHING_SELECTED=11
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BLACKLIST_FIELD
        {
            public UInt32 ID;
            public UInt32 Field;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BLACKLIST_FILTER
        {
            public UInt32 ID;
            public UInt32 BlacklistFilterType;
            public UInt32 NumBlacklistFields;
            public UInt32 NumBlacklistItems;
        }

        /// <summary>
        /// 4 + 261 = 265 bytes, the same shape as ANNOTATION_DATA: a 4-byte number followed by text
        /// of at most 260 characters.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BLACKLIST_ITEM
        {
            public UInt32 ItemID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 261)]
            public string ItemText;
        }
     
        /// <summary>
        /// BUS_COMMS_FAILED is zero and BUS_OK is 1, so a status that was never set reads as a
        /// comms failure, not as BUS_OK.
        /// </summary>
        public enum BUS_STATUS : uint
        {
            BUS_COMMS_FAILED=0, 
            BUS_OK=1, 
            BUS_FAILED=2   
        }

        /// <summary>
        /// Four UInt32 fields, 16 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CALLDETAILS
        {
            public UInt32 DatabaseID;
            public UInt32 CallID;
            public UInt32 TotalFields;
            public UInt32 FieldsThisMessage;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CALLID_RANGE
        {
            public UInt32 FirstCall;
            public UInt32 LastCall;
        }

        /// <summary>
        /// 257 + 21 + 4 = 282 bytes; CallSafeTag keeps at most 20 characters.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CALLSAFE_OPERATION_DATA
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
            public string Username;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
            public string CallSafeTag;
            public UInt32 NumCalls;
        }
        
        /// <summary>
        /// MAX_CALLSAFE_STATE (3) bounds the three states 0 to 2. CSS_ANY (100) and
        /// CSS_ANY_LOCKED_STATE (101) sit well above it, so a check of value &lt;
        /// MAX_CALLSAFE_STATE rejects them.
        /// </summary>
        public enum CALLSAFE_STATE : uint
        {
            CSS_UNLOCKED=0,
            CSS_LOCK_PENDING=1,
            CSS_LOCKED=2,
            MAX_CALLSAFE_STATE=3,
            CSS_ANY=100,
            CSS_ANY_LOCKED_STATE=101
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CALLSTORESETTINGS
        {
            public UInt32 Location;
        }

        public enum CALLSTORE_LOCATION : uint
        {
            CL_NONE=0, 
            CL_RAID=1  
        }

        /// <summary>
        /// 4 + 1 = 5 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CALL_ARCHIVE_CONFIG
        {
            public UInt32 CallID;
            [MarshalAs(UnmanagedType.I1)]
            public bool ArchiveCall;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CALL_DELETION_CONFIG
        {
            public UInt32 Status;
            [MarshalAs(UnmanagedType.I1)]
            public bool CallDeletionAllowed;
        }
        /// <summary>
        /// CALL_NONE is zero, so a zeroed state reads as CALL_NONE.
        /// </summary>
        public enum CALL_STATE : uint
        {
            CALL_NONE=0,
            CALL_ACTIVE=1,
            CALL_ENDED_KEEP=2,
            CALL_DELETED_INVALID=3,
            CALL_DELETED_ROD=4,
            CALL_DELETED_BLACKLIST=5
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CAPACITY_ALERTING_SETTINGS
        {
            public UInt32 Threshold;
            public UInt32 ClearTimeout;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CARDADDRESS
        {
            public ushort Address;
            public ushort CardType;
        }

        /// <summary>
        /// Seven ushort fields, 14 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CARDCONFIG_WXP
        {
            public ushort RecordAlgorithm;
            public ushort SignallingAlgorithm;
            public ushort FrameAlgorithm;
            public ushort RingHangTime;
            public ushort ActivityHangTime;
            public ushort NumberOfUncompressedChannels;
            public ushort ClockSelect;
        }

        /// <summary>
        /// The first four fields take 4 + 40 + 2 + 2 = 48 bytes. RamCardID is embedded by value, so
        /// its size decides the offset of PhysicalChannelNumber and the total size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CHANNELCONFIG
        {
            public UInt32 LogicalChannelNumber;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string ChannelName;
            public ushort ChannelType;
            public ushort RecordState;
            public RAMCARDID RamCardID;
            public ushort PhysicalChannelNumber;
        }

        /// <summary>
        /// Eight ushort fields, 16 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CHANNELCONFIG_WXP
        {
            public ushort ActivityThreshold;
            public ushort HookThreshold;
            public ushort ActivityAlarmPeriod;
            public ushort NoActivityAlarmPeriod;
            public ushort WarnToneEnabled;
            public ushort MinimumMessageLength;
            public ushort StartEvents;
            public ushort StopEvents;
        }

        public enum CHANNELMODE : uint
        {
            CM_SPECIFIED=0,
            CM_ROVING=1,
            CM_BILLED=2,
            CM_ROVING_PER_UNIT=3
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CHANNELNAME
        {
            public UInt32 LogicalChannel;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string ChannelName;
            public UInt32 DeviceID;
            public UInt32 OrgID;
        }

        public enum CHANNELNAME_UPDATE_MODE : uint
        {
            UPDATE_MODE_ANY=0,
            UPDATE_MODE_MANUAL=1,
            UPDATE_MODE_NOCHANGE=2,
            UPDATE_MODE_RESET=3,
            UPDATE_MODE_RESET_USE_OVERRIDE=4,
            MAX_UPDATE_MODE=5
        }

        /// <summary>
        /// 4 + 4 + 1 + 2 = 11 bytes. Pack = 1 puts PhysicalChannel at offset 9 right after the
        /// one-byte CardID; default packing would add a padding byte, moving it to offset 10 and
        /// making the struct 12 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CHANNEL_ID
        {
            public UInt32 DeviceID;
            public UInt32 LogicalChannel;
            public byte CardID;
            public ushort PhysicalChannel;
        }

        public enum CHANNEL_NAME_RESULT : uint
        {
            CNR_OK=0,
            CNR_NO_PERMISSION=1,
            CNR_INVALID_DEVICE_ID=2,
            CNR_GROUP_LINK_BROKEN=3,
            CNR_INVALID_UPDATE_MODE=4,
            CNR_WAITING_FOR_MORE_ITEMS=5,
            CNR_ONE_OR_MORE_ERRORED=6
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CISCO_DEVICE_DETAILS
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string IPAddress;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string HostName;
        }

        /// <summary>
        /// MAX_CLID_ALGORITHM (9) equals the number of members before it, so value &lt;
        /// MAX_CLID_ALGORITHM accepts exactly 0 to 8.
        /// </summary>
        public enum CLID_ALGORITHM : uint
        {
            CLID_SCAN_ENTIRE_SCREEN=0,
            CLID_SCAN_BETWEEN_POINTS=1,
            CLID_SCAN_TO_POINT=2,
            CLID_SCAN_BETWEEN_CHARS=3,
            CLID_SCAN_TO_CHARACTER=4,
            CLID_SCAN_FROM_NEWLINE=5,
            CLID_SCAN_LINES=6,
            CLID_SCAN_FIRST_MESSAGE_POINTS=7,
            CLID_SCAN_LONGEST_NUMBER=8,
            MAX_CLID_ALGORITHM=9
        }

        /// <summary>
        /// Under the default ANSI character set each char field is one byte, giving 4 + 2 + 2 + 1 +
        /// 1 + 4 + 4 + 4 = 22 bytes. AlgorithmID, CLIDReadEvent and CharStoreMode are 4 bytes wide,
        /// the same width as the uint-based enums in this class.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CLID_DETECT_ALG
        {
            public UInt32 AlgorithmID;
            public ushort AlgParam1Ushort;
            public ushort AlgParam2Ushort;
            public char AlgParam1Char;
            public char AlgParam2Char;
            public UInt32 MinimumCLIDLength;
            public UInt32 CLIDReadEvent;
            public UInt32 CharStoreMode;
        }

        public enum CLID_READ_TRIGGER : uint
        {
            CLID_READ_EVENT_RINGING=0,
            CLID_READ_EVENT_CALL_INACTIVE=1,
            CLID_READ_EVENT_IN_CALL=2,
            CLID_READ_EVENT_ALWAYS=3,
            CLID_READ_EVENT_FIRST_UPDATE=4
        }
        public enum CLID_STORAGE_MODE : uint
        {
            CSM_NUMERIC=0,
            CSM_ALPHA=1,
            CSM_ALPHANUM=2
         }

         /// <summary>
         /// CES_COMMS_ERROR is zero, so a zeroed value reads as a comms error. CES_MAX_STATUS_VALUE
         /// (17) lies one above the last member, so value &lt; CES_MAX_STATUS_VALUE accepts exactly
         /// 0 to 16.
         /// </summary>
         public enum COMMS_ERROR_STATUS : uint
         {
            CES_COMMS_ERROR=0,
            CES_MAIN_DB_REBUILD=1,
            CES_LOGS_DB_REBUILD=2,
            CES_ARCHIVE_D1_DB_REBUILD=3,
            CES_ARCHIVE_D2_DB_REBUILD=4,
            CES_MAIN_DB_UPDATE=5,
            CES_MAIN_DB_CONVERT=6,
            CES_SOFTWARE_UPDATE=7,
            CES_CALLSTORE_REBUILD=8,
            CES_FIRMWARE_UPGRADE=9,
            CES_LOADING_LOGI_CONFIGURATION=10,
            CES_CALLSTORE_REARCHIVE=11,
            CES_CALLSTORE_CREATION=12,
            CES_SERVICE_LOGIN=13,
            CES_MAIN_DB_FAILED=14,
            CES_LOGS_DB_FAILED=15,
            CES_UPDATE_DAT_FAILED=16,
            CES_MAX_STATUS_VALUE=17
        }

        /// <summary>
        /// 40 + 4 + 4 + 4 + 1 = 53 bytes; GroupName keeps at most 39 characters.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct COMPLIANCE_GROUP
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string GroupName;
            public UInt32 GroupID;
            public UInt32 AvailabilityDays;
            public UInt32 PreviewSeconds;
            [MarshalAs(UnmanagedType.I1)]
            public bool AuthorisationRequired;
        }

        /// <summary>
        /// 257 + 4 + 4 + 4 = 269 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct COMPLIANCE_GROUP_MEMBER
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
            public string MemberName;
            public UInt32 MemberID;
            public UInt32 MemberType;
            public UInt32 GroupID;
        }

        /// <summary>
        /// Embeds the member by value, so MemberAction sits at offset 269 and the struct is 273
        /// bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct COMPLIANCE_GROUP_MEMBER_UPDATE
        {
            public COMPLIANCE_GROUP_MEMBER ComplianceGroupMember;
            public UInt32 MemberAction;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct COMPLIANCE_GROUP_REQUEST
        {
            public UInt32 GroupID;
        }

        /// <summary>
        /// 8 + 4 + 4 + 4 + 257 = 277 bytes; the 8-byte RequestID is at offset 0, so its alignment
        /// is unaffected by Pack = 1.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct COMPLIANCE_REQUESTS_REQUEST
        {
            public UInt64 RequestID;
            public UInt32 RequestType;
            public UInt32 RequestState;
            public UInt32 MaxRequestsToReturn;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
            public string UserName;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct COMPLIANCE_REQUESTS_STATUS
        {
            public UInt32 GroupID;
            public UInt32 TotalRequests;
            public UInt32 RequestsPending;
            public UInt32 RequestsAvailable;
            public UInt32 RequestsRejected;
            public UInt32 RequestsExpired;
        }

        /// <summary>
        /// Embeds COMPLIANCE_REQUEST_ID (265 bytes) by value, so RequestReason starts at offset 265
        /// and the struct is 305 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct COMPLIANCE_REQUEST_ADD
        {
            public NamedPipe.COMPLIANCE_REQUEST_ID ComplianceRequestId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string RequestReason;
        }

        /// <summary>
        /// 8 + 257 = 265 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct COMPLIANCE_REQUEST_DELETE
        {
            public UInt64 RequestID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
            public string UserName;
        }

        /// <summary>
        /// 4 + 4 + 257 = 265 bytes; changing it also resizes COMPLIANCE_REQUEST_ADD.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct COMPLIANCE_REQUEST_ID
        {
            public UInt32 DatabaseID;
            public UInt32 CallID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
            public string UserName;
        }

        /// <summary>
        /// 8 + 4 + 4 + 257 + 40 = 313 bytes, with UserName at offset 16 and UpdateReason at offset
        /// 273.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct COMPLIANCE_REQUEST_UPDATE
        {
            public UInt64 RequestID;
            public UInt32 RequestState;
            public UInt32 AvailabilityDays;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
            public string UserName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string UpdateReason;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct COMPLIANCE_STATUS_REQUEST
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
            public string UserName;
        }

        public enum COMPRESSION_ITEM_STATE : uint
        {
            CI_NOT_COMPRESSED=0,
            CI_COMPRESSED=1
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CONFIGMANAGER_CONFIG_REQUEST
        {
            public UInt32 RecorderId;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CONTINUESEARCHCONFIRM
        {
            public UInt32 OldSearchID;
            public UInt32 NewSearchID;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CONTINUESEARCHREQUEST
        {
            public UInt32 SearchID;
            public UInt32 MaxResults;
            public UInt32 ResultsToSkip;
        }

        /// <summary>
        /// Three ushorts and two one-byte flags, 8 bytes; PreviousDay is at offset 6 and NextDay at
        /// offset 7.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CONVERTED_TIME
        {
            public ushort Hours;
            public ushort Minutes;
            public ushort Seconds;
            [MarshalAs(UnmanagedType.I1)]
            public bool PreviousDay;
            [MarshalAs(UnmanagedType.I1)]
            public bool NextDay;
        }

        /// <summary>
        /// CDR_SUCCESS is zero, so a zeroed result reads as CDR_SUCCESS.
        /// </summary>
        public enum CREATE_DEPARTMENT_RESULT : uint
        {
            CDR_SUCCESS=0,
            CDR_UNIT_DOES_NOT_EXIST=1,
            CDR_INVALID_DEPT_NAME=2,
            CDR_NO_PERMISSION=3,
            CDR_PARENT_DEPT_DOES_NOT_EXIST=4,
            CDR_DATABASE_CONNECTION_ERROR=5
        }

        /// <summary>
        /// 49 + 255 + 4 + 4 + 1 + 4 = 317 bytes. DeptName keeps at most 48 characters and
        /// Description at most 254; the one-byte IsActive at offset 312 leaves OrgId at offset 313.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CREATE_DEPT
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 49)]
            public string DeptName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
            public string Description;
            public UInt32 UnitID;
            public UInt32 ParentDeptID;
            [MarshalAs(UnmanagedType.I1)]
            public bool IsActive;
            public UInt32 OrgId;
        }
    }
}
