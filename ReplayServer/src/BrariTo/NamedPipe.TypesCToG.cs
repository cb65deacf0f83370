/*
 * Declares the byte-exact layouts of records that are exchanged as raw memory, together with the
 * enums whose numeric values travel inside them. Every struct uses sequential layout with Pack =
 * 1, so fields sit back to back in declaration order with no padding. Text fields are fixed inline
 * character buffers, booleans are forced to one byte and byte arrays are fixed inline runs, so
 * each struct has a constant marshalled size. Several structs nest others, so a change to an inner
 * layout moves every later offset in the outer record. The types carry no behaviour; correctness
 * depends entirely on field order, field width and enum numbering.
 */
using System.Runtime.InteropServices;

namespace BrariTo
{
    public partial class NamedPipe
    {
        /// <summary>
        /// Marshals to 8 bytes, with Status at offset 0 and DeptId at offset 4; reordering or
        /// widening either field changes the byte image.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CREATE_DEPT_RESPONSE
        {
            public uint Status;
            public uint DeptId;
        }

        /// <summary>
        /// Same 8-byte shape as CREATE_DEPT_RESPONSE, with TeamId at offset 4.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CREATE_TEAM_RESPONSE
        {
            public uint Status;
            public uint TeamId;
        }

        /// <summary>
        /// The uint base fixes the width at 4 bytes, so a raw uint can be cast straight to this
        /// type. A value outside 0 to 4 still casts without error but matches no member, so a
        /// switch on it needs a default branch.
        /// </summary>
        public enum CREATE_TEAM_RESULT : uint
        {
            CRT_SUCCESS = 0,
            CRT_DEPT_DOES_NOT_EXIST = 1,
            CRT_INVALID_TEAM_NAME = 2,
            CRT_NO_PERMISSION = 3,
            CRT_DATABASE_CONNECTION_ERROR = 4
        }

        /// <summary>
        /// MULTIMESSAGE is laid inline first, so TotalRecorders and RecorderID start at offsets
        /// that depend on its marshalled size; together they add 8 bytes after it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CS_MULTIMESSAGE
        {
            public MULTIMESSAGE Multimessage;
            public uint TotalRecorders;
            public uint RecorderID;
        }

        /// <summary>
        /// Marshals to 8 bytes, with DataType at offset 0 and DataLength at offset 4.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CTI_REPLAY_FIELD
        {
            public uint DataType;
            public uint DataLength;
        }

        /// <summary>
        /// As a uint enum it occupies 4 bytes wherever it is embedded; user is 0 and authoriser is
        /// 1.
        /// </summary>
        public enum ComplianceGroupMemberType : uint
        {
            ComplianceGroupUser = 0,
            ComplianceGroupAuthoriser = 1
        }

        /// <summary>
        /// Values start at 1, so a zero-initialised field of this type matches neither action.
        /// </summary>
        public enum ComplianceGroupMemberUpdateAction : uint
        {
            ComplianceMemberActionAdd = 1,
            ComplianceMemberActionDelete = 2
        }

        /// <summary>
        /// Explicit values pin the meaning of each number. Code that treats every value other than
        /// 0 as a failure would misclassify 5.
        /// </summary>
        public enum ComplianceGroupResult : uint
        {
            CompGrpRes_OK = 0,                          // All requested administration has been executed
            CompGrpRes_UnknownGroupID = 1,              // One or more if the group IDs in the requested operation are invalid
            CompGrpRes_UnknownGroupName = 2,            // One or more of the group names in the requested operation are invalid
            CompGrpRes_InvalidGroupID = 3,              // One or more of the group types is invalid
            CompGrpRes_InvalidGroupName = 4,            // One or more of the group names is invalid (e.g. it's too long)
            CompGrpRes_WaitingForMoreItems = 5,         // BPv7 - Waiting for more items to come (not an error)
            CompGrpRes_BadCommandData = 6               // BPv8 - The request contained some bad command data (command not carried out)
        }

        /// <summary>
        /// Explicit values run from 0 to 10. Only 0 signals acceptance, and every other member
        /// names a distinct reason for refusal.
        /// </summary>
        public enum ComplianceRequestResult : uint
        {
            CompReqRes_OK = 0,                          // The compliance request was accepted
            CompReqRes_UnknownRequestID = 1,            // The request ID is invalid
            CompReqRes_UserNotInRequestGroup = 2,       // The user is not a member of a requested group
            CompReqRes_UserNotRequestOwner = 3,         // The user is not the owner of the request ID.
            CompReqRes_UserNotGroupUser = 4,            // The user is not a member of the "Users" group and is unable to make a compliance request
            CompReqRes_UserNotGroupAuthoriser = 5,      // The user is not a member of the "Authorisers" group and is unable to make a compliance request
            CompReqRes_ClientNoPermission = 6,          // The user does not have permission for this administrative task.
            CompReqRes_RequestAlreadyExists = 7,        // A request item with the same user and request state already exists.
            CompReqRes_RequestAlreadyCompleted = 8,     // A request for this compliance record is already completed.
            CompReqRes_InvalidRequestState = 9,         // The request contains and invalid state. See values in ComplianceRequestState (below)
            CompReqRes_InvalidRequestData = 10          // One or more data items in the request is invalid
        }

        /// <summary>
        /// Zero is the unknown state, and it is also the value a default-initialised field holds,
        /// so a fresh record reads as Unknown rather than Pending.
        /// </summary>
        public enum ComplianceRequestState : uint
        {
            ComplianceStateUnknown = 0,	                // Unknown state for compliance request (can be used when request is suspended pending user feedback)
            ComplianceStatePending = 1,	                // Request is pending authorisation
            ComplianceStateAvailable = 2,               // Request is available - authorised.
            ComplianceStateRejected = 3,                // Request is rejected
            ComplianceStateExpired = 4                  // Request is expired
        }

        /// <summary>
        /// Zero again means unknown; Replay is the only concrete type defined.
        /// </summary>
        public enum ComplianceRequestType : uint
        {
            ComplianceTypeUnknown = 0,                  // Unknown request type
            ComplianceTypeReplay = 1                    // Replay request type
        }

        /// <summary>
        /// Marshals to a single byte. I1 overrides the default 4-byte Win32 BOOL mapping for bool,
        /// so any nonzero byte reads back as true.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Config
        {
            [MarshalAs(UnmanagedType.I1)]
            public bool Enabled;
        }

        /// <summary>
        /// 12 bytes made of three uints, each capped at 4,294,967,295.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DATABASE_DETAILS
        {
            public uint DBVersion;
            public uint DBSize;
            public uint DBNoOfRecords;
        }
        
        /// <summary>
        /// Explicit values run from 0 to 6, with 0 reserved for invalid, so a zeroed field never
        /// looks like a real channel type.
        /// </summary>
        public enum DATA_CHANNEL_TYPE : uint
        {
            DCT_INVALID_TYPE = 0,
            DCT_DDAC_TYPE = 1,
            DCT_PT_TYPE = 2,
            DCT_DP_TYPE = 3,
            DCT_NGX_TYPE = 4,
            DCT_PCM_TYPE = 5,
            DCT_DT_TYPE = 6
        }

        /// <summary>
        /// Only the first member is explicit; the rest count up from it. Archive drive 0 is 1,
        /// archive drive 1 is 2, and MAX_DBTS is 3, one past the last searchable database.
        /// Inserting a member earlier renumbers everything after it.
        /// </summary>
        public enum DBTOSEARCH : uint
        {
            DBTS_MAIN_DB = 0,
            DBTS_ARCHIVE_DRIVE_0,
            DBTS_ARCHIVE_DRIVE_1,
            MAX_DBTS
        }

        /// <summary>
        /// 0 is the error code, so a zeroed status reads as an error rather than as in progress.
        /// </summary>
        public enum DB_COPY_STATUS : uint
        {
            GDB_ERROR = 0,
            GDB_IN_PROGRESS = 1,
            GDB_COMPLETED = 2,
            GDB_CANNOT_COMPLETE_REQUEST = 3
        }

        /// <summary>
        /// 27 bytes: SearchID at offset 0, then SessionID as a 23-byte inline buffer at offset 4.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DELETESEARCH
        {
            public uint SearchID;

            /// <summary>
            /// ByValTStr reserves SizeConst characters including the terminating null, so at most
            /// 22 characters survive marshalling and a longer string is cut short. With the default
            /// ANSI character set each character takes one byte.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 23)]
            public string SessionID;
        }

        /// <summary>
        /// Shares its numbering with DELETE_TEAM_RESULT but not with CREATE_TEAM_RESULT, where 2
        /// means an invalid name rather than no permission. A result must therefore be read with
        /// the enum of the operation that produced it.
        /// </summary>
        public enum DELETE_DEPARTMENT_RESULT : uint
        {
            DLD_SUCCESS = 0,
            DLD_DEPT_DOES_NOT_EXIST = 1,
            DLD_NO_PERMISSION = 2,
            DLD_DATABASE_CONNECTION_ERROR = 3
        }

        public enum DELETE_TEAM_RESULT : uint
        {
            DLT_SUCCESS = 0,
            DLT_TEAM_DOES_NOT_EXIST = 1,
            DLT_NO_PERMISSION = 2,
            DLT_DATABASE_CONNECTION_ERROR = 3
        }

        /// <summary>
        /// 441 bytes, at these offsets: ID 0, Name 4, ParentID 53, ParentName 57, UnitID 106,
        /// UnitName 110, IsActive 185, Description 186.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DEPARTMENT
        {
            public uint ID;

            /// <summary>
            /// 49-byte buffer holding up to 48 characters. The same width recurs for ParentName and
            /// for the name fields of DEPARTMENT_NAME, GET_TEAM_COMMAND and GET_TEAM_RESPONSE.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 49)]
            public string Name;

            public uint ParentID;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 49)]
            public string ParentName;

            public uint UnitID;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 75)]
            public string UnitName;

            /// <summary>
            /// One byte. Without I1 the marshaller would write a 4-byte BOOL, which would push
            /// Description and the total size along by 3 bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.I1)]
            public bool IsActive;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
            public string Description;
        }

        /// <summary>
        /// 53 bytes; unlike DEPARTMENT, the string comes first and UnitID sits at offset 49.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DEPARTMENT_NAME
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 49)]
            public string Name;
            public uint UnitID;
        }

        /// <summary>
        /// 54 bytes; AgentID is a 50-byte buffer holding up to 49 characters, at offset 4.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DEPT_TEAM_AGENTS
        {
            public uint DeptTeamID;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string AgentID;
        }

        /// <summary>
        /// Explicit values run from 0 to 8; the trailing comma after the last member has no effect.
        /// </summary>
        public enum DETAILED_CONFIGURATION : uint
        {
            RI_NO_EXTRA_CONFIGURATION = 0,
            RI_CAN_BE_CONFIGURED = 1,
            RI_AVAYA_ACTIVE_SSC = 2,
            RI_AVAYA_ACTIVE_MR = 3,
            RI_AASTRA_ACTIVE = 4,
            RI_BT_UNIFIED_TRADING = 5,
            RI_AVAYA_TSAPI_TRUNK = 6,
            RI_AVAYA_ACTIVE_SSC_WARNING = 7,
            RI_AVAYA_ACTIVE_MR_WARNING = 8,
        }

        /// <summary>
        /// With no base type this is a 4-byte int enum. Only the first member is explicit, so
        /// Disabled is 0 and Enabled is 1, and a zero-initialised field reads as Disabled, not
        /// NotSupported.
        /// </summary>
        public enum DETECT_NEW_RECORDABLE_ITEM_SETTING
        {
            DNRI_NotSupported = -1,
            DNRI_Disabled,
            DNRI_Enabled
        }

        /// <summary>
        /// 14 bytes: DeviceID 0, LogicalChannel 4, CardID 8, PhysicalChannel 10. Natural alignment
        /// would instead put PhysicalChannel at 12 and make the struct 16 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DETS_CHANNEL
        {
            public uint DeviceID;
            public uint LogicalChannel;
            public ushort CardID;
            public uint PhysicalChannel;
        }

        /// <summary>
        /// Every bool is a single byte and CardID is two bytes, so many offsets fall on odd
        /// boundaries. For example, CardType is at 14, CompressionAlgorithm at 20, StartStopEvents
        /// at 25 and LightTriggerMode at 251. Fields after LightTriggerMode shift by whatever size
        /// LIGHT_TRIGGER_MODE marshals to.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DETS_CHANNELCONFIG
        {
            public uint RamID;
            public ushort CardID;
            public uint PhysicalChannel;
            public uint LogicalChannel;
            public uint CardType;
            [MarshalAs(UnmanagedType.I1)]
            public bool ChannelEnabled;
            [MarshalAs(UnmanagedType.I1)]
            public bool Failover;
            public uint CompressionAlgorithm;
            [MarshalAs(UnmanagedType.I1)]
            public bool CompressionEnabled;
            public uint StartStopEvents;
            public uint AlertToneStatus;
            /// <summary>
            /// Signed, unlike the neighbouring uint timings, so negative thresholds can be
            /// represented; MaxAGC is signed too.
            /// </summary>
            public int ActivityThreshold;
            public int NonActivityThreshold;
            public uint MinActivity;
            public uint MinNonActivity;
            public uint HookHangTime;
            public uint RingHangTime;
            public uint ISDNHangTime;
            public uint LightHangTime;
            public uint ABCDHangTime;
            public uint CTIHangTime;
            public uint LightOnEvents;
            public uint LightOffEvents;
            /// <summary>
            /// 32 separate uints, a green and red on/off quartet for each of Ex0 to Ex7, spanning
            /// offsets 81 to 208. Because they are individual fields, adding or removing one shifts
            /// LightOnModes and every later field by 4 bytes.
            /// </summary>
            public uint GreenLightOnEx0;
            public uint RedLightOnEx0;
            public uint GreenLightOffEx0;
            public uint RedLightOffEx0;
            public uint GreenLightOnEx1;
            public uint RedLightOnEx1;
            public uint GreenLightOffEx1;
            public uint RedLightOffEx1;
            public uint GreenLightOnEx2;
            public uint RedLightOnEx2;
            public uint GreenLightOffEx2;
            public uint RedLightOffEx2;
            public uint GreenLightOnEx3;
            public uint RedLightOnEx3;
            public uint GreenLightOffEx3;
            public uint RedLightOffEx3;
            public uint GreenLightOnEx4;
            public uint RedLightOnEx4;
            public uint GreenLightOffEx4;
            public uint RedLightOffEx4;
            public uint GreenLightOnEx5;
            public uint RedLightOnEx5;
            public uint GreenLightOffEx5;
            public uint RedLightOffEx5;
            public uint GreenLightOnEx6;
            public uint RedLightOnEx6;
            public uint GreenLightOffEx6;
            public uint RedLightOffEx6;
            public uint GreenLightOnEx7;
            public uint RedLightOnEx7;
            public uint GreenLightOffEx7;
            public uint RedLightOffEx7;
            public uint LightOnModes;	    	// light modes for on event 0x20-0x80 (7 bits)
            public uint LightOffModes;			// light modes for off event 0x20-0x80 (7bits)
            [MarshalAs(UnmanagedType.I1)]
            public bool AGCOn;
            public int MaxAGC;
            public uint AttackGCR;
            public uint DecayGCR;
            public uint MaxAmplification;
            public uint Recorded;
            [MarshalAs(UnmanagedType.I1)]
            public bool DetectInbandDTMF;
            [MarshalAs(UnmanagedType.I1)]
            public bool DecodeAllDTMFChars;
            [MarshalAs(UnmanagedType.I1)]
            public bool DigitsInCallOnly;
            public uint LineErrorThreshold;
            public uint LineErrorThresholdPeriod;
            [MarshalAs(UnmanagedType.I1)]
            public bool LineErrorEnabled;
            [MarshalAs(UnmanagedType.I1)]
            public bool LineErrorActive;
            public LIGHT_TRIGGER_MODE LightTriggerMode;
            [MarshalAs(UnmanagedType.I1)]
            public bool StreamErrorRaised;
            /// <summary>
            /// 40-byte buffer holding up to 39 characters. DEVICECONFIG.ChannelName is 128 bytes,
            /// so a name copied from there can be truncated here.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string ChannelName;
            [MarshalAs(UnmanagedType.I1)]
            public bool OverideLightTriggerMode;
            public uint LightTriggerType;
            [MarshalAs(UnmanagedType.I1)]
            public bool AdvancedHookMode;
        }

        /// <summary>
        /// 9 bytes: two uints, then a one-byte flag at offset 8.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DETS_LINEERROR
        {
            public uint RamID;
            public uint PhysicalChannel;
            [MarshalAs(UnmanagedType.I1)]
            public bool LineErrorActive;
        }

        /// <summary>
        /// 42 bytes; CardAddress here is text of up to 19 characters at offset 14.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DETS_RECORDCARDCONFIG
        {
            public uint RamID;
            public ushort CardID;
            public uint ChannelCount;
            public uint FirmwareRunning;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string CardAddress;

            public uint TriggerType;
            public uint CardType;
        }

        /// <summary>
        /// 19 bytes. Here CardAddress is a 2-byte ushort at offset 8, unlike the 20-byte text
        /// CardAddress in DETS_RECORDCARDCONFIG. The serial appears as a uint at offset 10 and as
        /// text of up to 4 characters at offset 14.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DETS_UNUSEDADDRESS
        {
            public uint InternalId;
            public uint CardType;
            public ushort CardAddress;
            public uint CardSerialUint;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string CardSerialString;
        }
        
        /// <summary>
        /// 1415 bytes: ID 0, PP 4, Recorded 6, then DeviceText, ChannelName and Group as 128-byte
        /// buffers at 7, 135 and 263, and Config as a 1024-byte buffer at 391 that keeps at most
        /// 1023 characters.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DEVICECONFIG
        {
            public uint ID;
            public ushort PP;

            [MarshalAs(UnmanagedType.I1)]
            public bool Recorded;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string DeviceText;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string ChannelName;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string Group;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
            public string Config;
        }

        /// <summary>
        /// 0 is an error and OK is 1, so a success test must compare with DCS_OK, not with 0.
        /// </summary>
        public enum DEVICECONFIG_STATUS : uint
        {
            DCS_UNDEFINED_ERROR = 0,
            DCS_OK = 1,
            DCS_WAITING_FOR_MORE_ITEMS = 2,
            DCS_RECORDER_COMMS_ERROR = 3
        }

        /// <summary>
        /// 1543 bytes: a 128-byte RequestId holding up to 127 characters, followed by the whole
        /// DEVICECONFIG inline from offset 128.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DEVICECONFIG_UPDATE_REQUEST
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string RequestId;
            public DEVICECONFIG Device;
        }

        /// <summary>
        /// 1672 bytes: RequestId 0, Success as one byte at 128, Error as a 128-byte buffer at 129,
        /// and DEVICECONFIG from offset 257.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DEVICECONFIG_UPDATE_RESULT
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string RequestId;

            [MarshalAs(UnmanagedType.I1)]
            public bool Success;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string Error;
            public DEVICECONFIG Device;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DEVICEDELETE_ITEM
        {
            public uint DeviceId;
        }

        /// <summary>
        /// 5 bytes: a uint, then a one-byte flag.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DEVICE_ARCHIVE_CONFIG
        {
            public uint DeviceID;

            [MarshalAs(UnmanagedType.I1)]
            public bool ArchiveCall;
        }

        /// <summary>
        /// 48 bytes. Extension at offset 4 is 40 bytes wide, the same as EXTENSION.Extension and
        /// EXTDLIVEACQUIREITEM.Extension, and IPAddress follows at offset 44 as a raw uint.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DEVICE_DETAILS
        {
            public uint DeviceID;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string Extension;

            public uint IPAddress;
        }

        public enum DISCARD_CALL_RESULT : uint
        {
            DCR_OK = 0,
            DCR_ARCHIVED = 1,
            DCR_OPEN = 2,
            DCR_NOT_FOUND = 3,
            DCR_COULD_NOT_DELETE = 4
        }

        /// <summary>
        /// D1 is 0 and D2 counts on to 1, so MAX_DRIVE_NUMBER is 2, equal to the number of members
        /// before it.
        /// </summary>
        public enum DRIVES : uint
        {
            D1 = 0,
            D2,
            MAX_DRIVE_NUMBER
        }

        /// <summary>
        /// Only DS_NO_DRIVE is explicit; the rest number on in order. DS_LOADED is 4, DS_REPLAYING
        /// is 9, DS_COMMS_FAILED is 23 and MAX_DRIVE_STATE is 27. Inserting a state anywhere before
        /// MAX_DRIVE_STATE renumbers every later state and changes the meaning of stored or
        /// exchanged values.
        /// </summary>
        public enum DRIVESTATE : uint
        {
            DS_NO_DRIVE = 0,
            DS_NO_MEDIA,
            DS_LOADING,
            DS_UNLOADING,
            DS_LOADED,
            DS_LOADED_UNKNOWN,
            DS_LOADED_FOR_REPLAY,
            DS_ARCHIVING,
            DS_STANDBY,
            DS_REPLAYING,
            DS_NEEDS_UNLOAD,
            DS_NEEDS_EJECT,
            DS_SHUTDOWN,
            DS_CLEANING,
            DS_LOADED_RECOVER,
            DS_LOADED_NO_DB,
            DS_LOADED_REPLAY_RECOVER,
            DS_LOADED_RECOVER_ONLY,
            DS_RECOVERING,
            DS_DUPLICATION_SOURCE,
            DS_DUPLICATION_DEST,
            DS_LOADED_DUPLICATE,
            DS_LOADED_REPLAY_ONLY,
            DS_COMMS_FAILED,
            DS_BAD_FIRMWARE,
            DS_FORMAT_RECOVERY,
            DS_ARCHIVE_BUFFERING,
            MAX_DRIVE_STATE
        }

        /// <summary>
        /// Implicit numbering again: DT_DVD_RAM is 2, DT_DDS_DAT320_TAPE is 16, DT_DVD_RAM_BLURAY
        /// is 20 and MAX_DRIVE_TYPE is 21. The DT_ names in FIELD_DATA_TYPE belong to a separate
        /// enum, and their values are unrelated.
        /// </summary>
        public enum DRIVE_TYPE : uint
        {
            DT_NO_TYPE = 0,
            DT_DDS_TAPE,
            DT_DVD_RAM,
            DT_VXA_TAPE,
            DT_VXA_AUTOLOADER,
            DT_VXA_2_TAPE,
            DT_DVD_RW,
            DT_DVD_RAM_RW,
            DT_VXA_172_TAPE,
            DT_VXA_320_TAPE,
            DT_DDS_DAT72_TAPE,
            DT_DDS_DAT160_TAPE,
            DT_AIT_TAPE,
            DT_AIT_2_TAPE,
            DT_AIT_2TURBO_TAPE,
            DT_AIT_3_TAPE,
            DT_DDS_DAT320_TAPE,
            DT_REMOVABLE_DISK,
            DT_RDX_DISK,
            DT_DVD_BLURAY,
            DT_DVD_RAM_BLURAY,
            MAX_DRIVE_TYPE
        }

        /// <summary>
        /// Seventeen 25-byte arrays, 425 bytes in all, come before WarnToneParam, which therefore
        /// starts at offset 425. When marshalling to native memory each array must hold exactly 25
        /// elements, or the marshaller throws ArgumentException.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DSP_PARTS
        {
            /// <summary>
            /// Declared as byte arrays rather than ByValTStr strings, so the bytes pass through
            /// unchanged, with no terminator reserved and no character conversion.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 25)]
            public byte[] DevicePartNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 25)]
            public byte[] RecordDSPPartNoA;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 25)]
            public byte[] RecordDSPPartNoB;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 25)]
            public byte[] RecordDSPPartNoC;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 25)]
            public byte[] RecordDSPPartNoD;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 25)]
            public byte[] RecordDSPPartNoE;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 25)]
            public byte[] RecordDSPPartNoF;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 25)]
            public byte[] RecordDSPPartNoG;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 25)]
            public byte[] RecordDSPPartNoH;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 25)]
            public byte[] SignalDSPPartNoA;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 25)]
            public byte[] SignalDSPPartNoB;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 25)]
            public byte[] SignalDSPPartNoC;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 25)]
            public byte[] SignalDSPPartNoD;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 25)]
            public byte[] SignalDSPPartNoE;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 25)]
            public byte[] SignalDSPPartNoF;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 25)]
            public byte[] SignalDSPPartNoG;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 25)]
            public byte[] SignalDSPPartNoH;

            public WARN_TONE_SIG_PARAM WarnToneParam;
        }

        /// <summary>
        /// Non-encrypt is 0 and CM_ENCRYPT counts on to 1, so a zeroed field means no encryption.
        /// </summary>
        public enum ENCRYPTMODE : uint
        {
            CM_NONENCRYPT = 0,
            CM_ENCRYPT
        }

        /// <summary>
        /// 113 bytes; EvaluatedBy at offset 12 holds up to 100 characters.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct EVALUATION_DETAILS
        {
            public uint CallID;
            public uint EvaluationScore;
            public uint EvaluationCount;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 101)]
            public string EvaluatedBy;
        }

        /// <summary>
        /// Explicit values run from 0 to 2, so a zeroed field reads as no access.
        /// </summary>
        public enum EVENT_LOG_ACCESS : uint
        {
            LOGS_NO_ACCESS = 0,
            LOGS_OWN_ACCESS = 1,
            LOGS_FULL_ACCESS = 2
        }

        /// <summary>
        /// 6 bytes; ExportStatus is a 2-byte ushort, so NumberOfLogEntries starts at offset 2
        /// rather than 4.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct EXPORTPROGRESS
        {
            public ushort ExportStatus;
            public uint NumberOfLogEntries;
        }

        /// <summary>
        /// LaItem comes first at its own marshalled size. GroupAllocations, a 63-byte GroupNames
        /// holding up to 62 characters and a 40-byte Extension follow it, adding 107 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct EXTDLIVEACQUIREITEM
        {
            public LIVEACQUIREITEM LaItem;
            public uint GroupAllocations;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 63)]
            public string GroupNames;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string Extension;
        }

        /// <summary>
        /// A single 40-byte text buffer holding up to 39 characters, so the struct marshals to
        /// exactly 40 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct EXTENSION
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string Extension;
        }

        /// <summary>
        /// 10 bytes; CardCount is a 2-byte ushort at offset 8.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct EXTENSION_CARD
        {
            public uint RamID; // internal ID of card
            public uint Type;
            public ushort CardCount; // number of cards
        }

        /// <summary>
        /// ECT_TSM_CARD is 0 and ECT_VR_CARD counts on to 1.
        /// </summary>
        public enum EXTENSION_CARD_TYPE : uint
        {
            ECT_TSM_CARD = 0,
            ECT_VR_CARD
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct FIELDS_ANNOTATED_HEADER
        {
            public uint CallID;
            public uint NumFields;
        }

        /// <summary>
        /// Numbered implicitly from 0 to 4, starting at DT_CUSTOM.
        /// </summary>
        public enum FIELD_DATA_TYPE : uint
        {
            DT_CUSTOM = 0,
            DT_FIELD_LIST,
            DT_STRING,
            DT_BOOL,
            DT_ULONG
        }

        /// <summary>
        /// 6 bytes of three ushorts, so each member is capped at 65,535 and a larger DataSize
        /// cannot be expressed.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct FIELD_ITEM
        {
            public ushort Field;
            public ushort DataType;
            public ushort DataSize;
        }

        /// <summary>
        /// 4 bytes; both counts are ushort and are capped at 65,535.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct FIELD_LIST
        {
            public ushort NumberOfItems;
            public ushort NumberOfBytes;
        }

        /// <summary>
        /// 58 bytes: the 54-byte FILTER_ID inline, then Type as a 4-byte enum at offset 54.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct FILTER
        {
            public FILTER_ID FilterID;
            public FILTER_TYPE_ENUM Type;
        }

        /// <summary>
        /// 54 bytes; Name holds up to 49 characters, and OrgID is at offset 50.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct FILTER_ID
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string Name;
            public uint OrgID;
        }

        /// <summary>
        /// Show is 0 and hide counts on to 1, so a zeroed filter type means show.
        /// </summary>
        public enum FILTER_TYPE_ENUM : uint
        {
            FILTER_TYPE_SHOW = 0,
            FILTER_TYPE_HIDE
        }

        /// <summary>
        /// 65 bytes: FILTER_ID (54 bytes), then FILTER_USER_ID (11 bytes) at offset 54.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct FILTER_USER
        {
            public FILTER_ID FilterID;
            public FILTER_USER_ID UserID;
        }

        /// <summary>
        /// 11 bytes; Id is a 7-byte buffer, so it keeps at most 6 characters, and OrgID is at
        /// offset 7.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct FILTER_USER_ID
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
            public string Id;
            public uint OrgID;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct FRAME_FILE_RANGE
        {
            public uint FirstFrame;
            public uint LastFrame;
        }

        /// <summary>
        /// FM_G704 is 0, FM_CRC4 is 1, and FRAMING_MODE_MAX is 2, the count of members before it.
        /// </summary>
        public enum FRAMING_MODE : uint
        {
            FM_G704 = 0,
            FM_CRC4,
            FRAMING_MODE_MAX
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct GET_SRTP_KEY_REQUEST
        {
            public uint DatabaseId;
            public uint ItemId;
        }

        /// <summary>
        /// 82 bytes: Status 0, SrtpScheme 4, SrtpKey 8, SrtpSalt 40, CertificateId 54.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct GET_SRTP_KEY_RESPONSE
        {
            public uint Status;
            public uint SrtpScheme;

            #region "Fixed sized buffers"
            /// <summary>
            /// As in DSP_PARTS, each array must hold exactly SizeConst bytes when marshalled to
            /// native memory, or an ArgumentException is thrown.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] SrtpKey;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 14)]
            public byte[] SrtpSalt;
            /// <summary>
            /// Declared as ByValArray rather than ByValTStr, so zero bytes inside the value are
            /// copied like any other byte instead of ending the field.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 28)]
            public byte[] CertificateId;	// not a NULL-terminated string - contains raw data representing a fingerprint

            #endregion "Fixed sized buffers"
        }

        /// <summary>
        /// 53 bytes; TeamName at offset 4 holds up to 48 characters.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct GET_TEAM_COMMAND
        {
            public uint OrgId;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 49)]
            public string TeamName;
        }

        /// <summary>
        /// 161 bytes: TeamID 0, TeamName 4, TeamDesc 53, DeptID 102, DeptName 106, IsActive 155,
        /// ShowScore 156, UnitID 157. TeamDesc is capped at 48 characters, far shorter than the 254
        /// allowed by DEPARTMENT.Description.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct GET_TEAM_RESPONSE
        {
            public uint TeamID;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 49)]
            public string TeamName;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 49)]
            public string TeamDesc;

            public uint DeptID;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 49)]
            public string DeptName;

            [MarshalAs(UnmanagedType.I1)]
            public bool IsActive;

            [MarshalAs(UnmanagedType.I1)]
            public bool ShowScore;

            public uint UnitID;
        }
    }
}
