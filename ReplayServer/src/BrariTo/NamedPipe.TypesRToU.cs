/*
 * Defines the fixed binary layouts and numeric codes exchanged as messages, nested in the partial
 * NamedPipe class. Every struct uses sequential layout with one-byte packing, so Marshal
 * conversions place fields back to back in declaration order with no alignment gaps, and a
 * struct's byte size is just the sum of its field sizes. Strings are fixed inline character
 * buffers, booleans are single bytes, and every enum is backed by uint, so a plain cast puts its
 * values into the four-byte status and type fields. Several headers are followed by variable data
 * whose counts or lengths they carry.
 */
using System;

namespace BrariTo
{
    public partial class NamedPipe
    {
        /// <summary>
        /// Packs to 41 bytes: two 18-byte time strings, the four-byte Duration at offset 36 and the
        /// one-byte MaxParties at offset 40, with no padding between them.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct REPLAY_HEADER_EX
        {
            /// <summary>
            /// ByValTStr with SizeConst 18 reserves 18 bytes inline, and the marshaler writes at
            /// most 17 characters plus a terminator, so a longer StartTime is cut off rather than
            /// running into EndTime.
            /// </summary>
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 18)]
            public string StartTime;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 18)]
            public string EndTime;
            /// <summary>
            /// As a uint count of milliseconds this tops out at 4,294,967,295 ms, roughly 49.7
            /// days.
            /// </summary>
            public uint Duration; // in msec
            /// <summary>
            /// One byte, so the largest value it can carry is 255.
            /// </summary>
            public byte MaxParties;
        }

        /// <summary>
        /// The only member starts at 1, so a zero value matches no named member.
        /// </summary>
        public enum REPLAY_INFO_TYPE : uint
        {
            RIT_MICROPHONE = 1,
        };

        /// <summary>
        /// Values after RS_IN_PROGRESS are numbered implicitly, so RS_REPLAY_COMPLETE is 1 and
        /// RS_NAS_NOT_CONNECTED is 9. RS_NUM_REPLAY_STATUS lands on 10, the count of real statuses,
        /// and inserting a member anywhere above it shifts every later number.
        /// </summary>
        public enum REPLAY_STATUS : uint
        {
            RS_IN_PROGRESS = 0,
            RS_REPLAY_COMPLETE,
            RS_CALL_NOT_AVAILABLE,
            RS_NOT_LICENSED,
            RS_LOGIN_EXPIRED,
            RS_NO_PERMISSION, /* like license expired, but cannot be changed without re-login */
            RS_REPLAY_QUEUED,
            RS_TOO_MANY_REQUESTS,
            RS_RECORDER_NOT_LICENSED, /* current recorder licence is preventing replay usage */
            RS_NAS_NOT_CONNECTED, /* replay monitor is not connected to NAS*/
            RS_NUM_REPLAY_STATUS
        };

        /// <summary>
        /// With Pack = 1 this struct is 6 bytes and DatabaseID starts at offset 2. Default packing
        /// would put two pad bytes after Language and make it 8.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct REQUESTDBDESCRIPTOR
        {
            public ushort Language;
            public uint DatabaseID;
        }

        /// <summary>
        /// Six bytes: FieldID and then a 16-bit FieldLength, so a length described here can be at
        /// most 65535.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct RESULTFIELD
        {		// Returned with results
            public uint FieldID;
            public ushort FieldLength;
        }

        /// <summary>
        /// Eight bytes of two uints, the same shape as ROD_CONFIG_UPDATE_STATUS, so the same eight
        /// bytes read correctly as either.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct RICONFIGUPDATESTATUS
        {
            public uint Status;
            public uint ExtraInfo;
        }

        /// <summary>
        /// The seven uint counters take 28 bytes and DateLastReset follows at offset 28, giving 45
        /// bytes in all. This whole block also forms the first 45 bytes of RISTATISTICS_EX.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct RISTATISTICS
        {
            public uint ItemID;				/* ID of the item */
            public uint CallsRecorded;	/* How many calls recorded */
            public uint CallsDiscarded;	/* How many calls Discarded */
            public uint AvCallDuration;	/* Average Duration of call in seconds */
            public uint TotalCallDuration;	/* Total Length of all calls in seconds */
            public uint LongestCall;		/* Length in seconds of the longest call */
            public uint ShortestCall;		/* Length in seconds of the shortest call */
            /// <summary>
            /// 17 bytes inline, which leaves room for at most 16 characters plus the terminator.
            /// </summary>
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 17)]
            public string DateLastReset;	/* When the stats were last reset */
        }

        /// <summary>
        /// RISTATISTICS is embedded by value, so its fields come first. ItemText starts at offset
        /// 45 and ChannelName at 85, for 125 bytes in total.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct RISTATISTICS_EX
        {
            public RISTATISTICS Ristatistics;

            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 40)]
            public string ItemText;

            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 40)]
            public string ChannelName;
        }

        /// <summary>
        /// Eight bytes, with MaxStats at offset 0 and StatsToSkip at offset 4.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct RISTATS_REQUEST
        {
            public uint MaxStats;
            public uint StatsToSkip;
        }

        /// <summary>
        /// default(RI_STAT_EXPORT_STATUS) is 0, so an unset field reads as RI_EXPORT_CSV_PROGRESS
        /// rather than as an error or done state.
        /// </summary>
        public enum RI_STAT_EXPORT_STATUS : uint
        {
            RI_EXPORT_CSV_PROGRESS = 0,
            RI_EXPORT_CSV_ERROR = 1,
            RI_EXPORT_CSV_DONE = 2,
            RI_EXPORT_CSV_BUSY = 3,
        };

        /// <summary>
        /// 49 bytes: DeviceID at 0, the 40-byte ItemText at 4, the one-byte Temporary at 44 and
        /// State at 45.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct RODEVENT
        {
            public uint DeviceID;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 40)]
            public string ItemText;
            /// <summary>
            /// I1 makes the bool a single byte. Without it the marshaler would use a four-byte
            /// Win32 BOOL and move State three bytes further on.
            /// </summary>
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
            public bool Temporary;	/* if true this item was temporarily recording/discarding until next call end */
            public uint State;		/* ROD state */
        }

        /// <summary>
        /// Same eight-byte shape as RICONFIGUPDATESTATUS.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct ROD_CONFIG_UPDATE_STATUS
        {
            public uint Status;
            public uint ExtraInfo;
        }

        /// <summary>
        /// Nine bytes with InUse first, so Recording sits at the unaligned offset 1 and Discarding
        /// at offset 5.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct ROD_USAGE
        {
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
            public bool InUse;
            public uint Recording;
            public uint Discarding;
        }

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct SCHEDULE_IDENTIFICATION
        {
            public uint ScheduleId;
        }

        /// <summary>
        /// Four bytes holding one CommandId, the same shape as UNKNOWN_COMMAND_RESPONSE.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct SCS_COMMAND_UNAVAILABLE
        {
            public uint CommandId;
        }

        /// <summary>
        /// The fixed part is 18 bytes: two uints, the CriteriaType byte, the one-byte Wildcard, and
        /// the two lengths. With Value1Length 4 and Value2Length 8, the whole criterion spans 18 +
        /// 4 + 8 = 30 bytes.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct SEARCHCRITERIA
        {		// Followed by actual search value 1 and actual search value 2
            public uint SearchID;			// ID of the search
            public uint RecEnum;			// Record enum (Which record you want it from)
            /// <summary>
            /// Stored as one byte, while the SEARCH_CRITERIA_TYPE members are uint values from 0 to
            /// 10, which still fit when cast down.
            /// </summary>
            public byte CriteriaType;		// i.e. range, specific etc... Use CRITERIA_TYPES enum.
            /// <summary>
            /// Under the struct's default ANSI character set this char marshals as one byte, not as
            /// the two bytes of a .NET char.
            /// </summary>
            public char Wildcard;			// For this criteria type - obsolete now
            public uint Value1Length;		// Length of the first value (at least 1)
            public uint Value2Length;		// Second value length (only if CriteriaType is RANGE)
        }

        /// <summary>
        /// 63 bytes: SessionID occupies offsets 4 to 26, ReverseSearch is a single byte at offset
        /// 43, and UserID's 7-byte buffer closes the struct at offset 56.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct SEARCHDETAILS
        {		// Followed by SEARCHRESULTDEF
            public uint DatabaseID;
            /// <summary>
            /// A 23-byte buffer, so a session ID longer than 22 characters is truncated. SESSION
            /// uses the same width, so an ID copied between them fits.
            /// </summary>
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 23)]
            public string SessionID;
            public uint MaxResults;
            public uint ResultsToSkip;
            public uint NumOutputFields;
            public uint NumCriteria;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
            public bool ReverseSearch;
            public uint ResultsPercent;
            public uint SearchOwner; /* Was PersonID, no longer used */
            public uint OrganisationID;
            /// <summary>
            /// Seven bytes inline, which allows six characters plus the terminator.
            /// </summary>
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 7)]
            public string UserID;
        }

        /// <summary>
        /// 12 bytes. By these counts the total number of returned field values is NumResults times
        /// NumFields, so 5 results of 3 fields give 15.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct SEARCHRESULTS
        {
            public uint SearchID;
            public uint NumResults;	/* the number of results found */
            public uint NumFields;		/* number of fields returned per result */
        }

        /// <summary>
        /// The 8-byte header is followed by NumOutputFields four-byte entries, so three output
        /// fields make an 8 + 3 × 4 = 20-byte block.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct SEARCHRESULTSDEFINITION
        {		// Followed by out fields (4 bytes each)
            public uint SearchID; // ID of the search
            public uint NumOutputFields; // Number of output fields
        }

        /// <summary>
        /// Nine uints, 36 bytes. Status is a raw uint, so reading it back as an enum needs a cast,
        /// and any number outside 0 to 6 becomes an unnamed value.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct SEARCHSTATUSDETAILS
        {
            public uint SearchID;		/* ID of the search */
            public uint Status;			/* Status of search - Use SEARCH_STATUS enum below */
            public uint Skipped;		/* Because exceeded max results it has skipped !!!*/
            public uint MatchesFound;	/* This is actually the number of results - so not necessarily the number of criteria matched.*/
            public uint MaxResults;		/* Maximum results that the user wants */
            public uint RecordsProcessed; /* The number of records actually processed */
            public uint TotalRecords;	/* The number of records there are to be processed */
            public uint ResultsPercent; /* Percentage of processing done on results */
            public uint SearchHits;
        }

        /// <summary>
        /// SCT_UNKNOWN is 0, so a zeroed value reads as unknown. SCT_SPECIFIC is pinned to 1 and
        /// the rest count on from it, making SCT_RANGE 2, SCT_RANGE_NOT 7, SCT_SPECIFIC_OR_3 9 and
        /// MAX_SEARCH_CRITERIA_TYPE 10.
        /// </summary>
        public enum SEARCH_CRITERIA_TYPE : uint
        {
            SCT_UNKNOWN = 0,
            SCT_SPECIFIC = 1,
            SCT_RANGE,
            SCT_ANY_OF,
            SCT_ALL_OF,
            SCT_SPECIFIC_OR,
            SCT_SPECIFIC_NOT,
            SCT_RANGE_NOT,
            SCT_SPECIFIC_OR_2,
            SCT_SPECIFIC_OR_3,
            MAX_SEARCH_CRITERIA_TYPE
        }

        /// <summary>
        /// Numbered implicitly from 0, so SS_SEARCH_STARTING is 4 and SS_DATABASE_FAILED is 6.
        /// There is no trailing count member, so SS_DATABASE_FAILED is the highest named value.
        /// </summary>
        public enum SEARCH_STATUS : uint
        {
            SS_IN_PROGRESS = 0,
            SS_SEARCH_COMPLETE,
            SS_WAITING_CRITERIA,
            SS_WAITING_RESULT_DEF,
            SS_SEARCH_STARTING,
            SS_CRITERIA_FAILED,
            SS_DATABASE_FAILED
        }

        /// <summary>
        /// 42 bytes per entry: CallID, two 17-byte time strings at offsets 4 and 21, and Duration
        /// at offset 38.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct SEGMENT_LIST_DATA
        {
            public uint CallID;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 17)]
            public string StartTime;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 17)]
            public string EndTime;
            public uint Duration;
        }

        /// <summary>
        /// Eight bytes, with NumSegments at offset 0 and DataLength at offset 4.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct SEGMENT_LIST_HEADER
        {
            public uint NumSegments;
            public uint DataLength;
        }

        /// <summary>
        /// ArID comes first, so its marshaled size sets where the text fields begin. After it, the
        /// four buffers take 51 + 51 + 51 + 501 = 654 bytes.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct SEND_BY_EMAIL_MSG
        {
            public ANALOGUE_REPLAY_IDENTIFIER ArID;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 51)]
            public string FromAddr;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 51)]
            public string ToAddr;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 51)]
            public string Subject;
            /// <summary>
            /// 501 bytes inline, so message text beyond 500 characters is cut off by the marshaler.
            /// </summary>
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 501)]
            public string MsgText;

        }

        /// <summary>
        /// 23 bytes, the same session ID width as SEARCHDETAILS.SessionID.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct SESSION
        {
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 23)]
            public string SessionID;
        }

        /// <summary>
        /// 12 bytes. UPDATED_RECORDABLE_ITEM keeps ItemID and its item state in the same offsets, 0
        /// and 8.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct SETRECORDABLEITEM
        {
            public uint ItemID;
            public uint ItemState;
            public uint OrgID;
        }

        /// <summary>
        /// ARCH_OK is 0, so a zero-filled result reads as success, and the other codes follow
        /// implicitly as 1 to 3.
        /// </summary>
        public enum SET_ARCHIVE_RESULTCODE : uint
        {
            ARCH_OK = 0, /* operation successful */
            ARCH_ROD_NOT_LICENSED, /* specifically ROD archiving not licensed */
            ARCH_NO_PERMISSION,
            ARCH_FAILED, /* internal error */
        };

        /// <summary>
        /// Only two explicit codes, so any other uint received maps to no named member.
        /// </summary>
        public enum SET_CALLSTORE_RESULT : uint
        {
            CRES_NO_ERROR = 0,
            CRES_NO_CHANGE = 1, /* no change made */
        }

        /// <summary>
        /// Eight bytes. Result is a plain uint rather than one of the enums in this class, so it
        /// arrives as a bare number.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct SET_CHANNELNAME_RESULT
        {
            public uint DeviceID;
            public uint Result;
        }

        /// <summary>
        /// 48 bytes: a 40-byte name, then RoDState and RoDMode. These match the last eight bytes of
        /// SET_RECORD_ON_DEMAND_ITEM, which names its target by ItemID instead.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct SET_RECORD_ON_DEMAND_CHANNEL_NAME
        {
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 40)]
            public string ChannelName;
            public uint RoDState;
            public uint RoDMode;
        }

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct SET_RECORD_ON_DEMAND_ITEM
        {
            public uint ItemID;
            public uint RoDState;
            public uint RoDMode;
        }

        /// <summary>
        /// Success is ROD_OK = 1, not 0. Zero is ROD_UNDEFINED_ERROR, so a zero-filled status reads
        /// as an error, and implicit numbering runs up to ROD_RECORDER_COMMS_ERROR = 12.
        /// </summary>
        public enum SET_RECORD_ON_DEMAND_STATUS : uint
        {
            ROD_UNDEFINED_ERROR = 0,
            ROD_OK,
            ROD_NO_ROD_RECORD_ITEMS_SELECTED,
            ROD_NO_ROD_DISCARD_ITEMS_SELECTED,
            ROD_NO_AVAILABLE_ITEMS_SELECTED,
            ROD_UNEXPECTED_ACTION,
            ROD_WAITING_FOR_MORE_ITEMS,
            ROD_UNAVAILABLE, /* Either ItemID=0  or ROD not free (besically wrong ItemID ) */
            ROD_NOT_LICENSED,
            ROD_NO_PERMISSION,
            ROD_INVALID_KEYPRESS_SEQUENCE,
            ROD_KEYPRESS_SEQ_LEN_TOO_SHORT,
            ROD_RECORDER_COMMS_ERROR
        }

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct SHD_CARD_EXTRAS
        {
            public uint ISDNCallHangTime;
        }

        /// <summary>
        /// The three uints take 12 bytes, and CLIDSettings is embedded by value after them at
        /// offset 12.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct SHR_CARD_EXTRAS
        {
            public uint RingHangTime;
            public uint HookHangTime;
            public uint LightHangTime;
            public CLID_DETECT_ALG CLIDSettings;
        }

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct SHT_CARD_EXTRAS
        {
            public uint HookHangTime;
        }

        /// <summary>
        /// SM_NONE is 0 and SM_QSIG is 7. SIGNALLING_MODE_MAX is 8, one past the last real mode.
        /// </summary>
        public enum SIGNALLING_MODE : uint
        {
            SM_NONE = 0,
            SM_ETS300,
            SM_NAT2,
            SM_ATT,
            SM_DMS,
            SM_NTT,
            SM_AUSTEL,
            SM_QSIG,
            SIGNALLING_MODE_MAX
        };




        /// <summary>
        /// 17 bytes. The 16-byte IPAddress buffer holds 15 characters, exactly the length of the
        /// longest dotted IPv4 text, 255.255.255.255.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct SIP_DEVICE_ITEM
        {
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 16)]
            public string IPAddress;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
            public bool ExcludedItem;
        }

        /// <summary>
        /// Zero is SIP_MODE_UNDEFINED, so a default value names no mode, and
        /// MAX_SIP_REGISTRATION_MODE is 3.
        /// </summary>
        public enum SIP_REGISTRATION_MODE : uint
        {
            SIP_MODE_UNDEFINED = 0,
            SIP_MODE_COMPLETE,
            SIP_MODE_STANDARD,
            MAX_SIP_REGISTRATION_MODE
        };

        /// <summary>
        /// Numbered 0 to 3 by position, so reordering the members would change what each number on
        /// the wire means.
        /// </summary>
        public enum SOFTWARE_LICENSE_STATE_ENUM : uint
        {
            SOFTWARE_LICENSE_NOTUSED = 0,
            SOFTWARE_LICENSE_LICENSED,
            SOFTWARE_LICENSE_GRACE,
            SOFTWARE_LICENSE_EXPIRED
        }

        /// <summary>
        /// 308 bytes: CertificateId 29, DisplayName 256 and NotAfter 21, then the two one-byte
        /// flags at offsets 306 and 307.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct SRTP_KEK_CERTIFICATE_INFO
        {
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 29)]
            public string CertificateId;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 256)] // X509NAME_MAXLENGTH
            public string DisplayName;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 21)]
            public string NotAfter;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
            public bool PinRequired;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
            public bool PinEntered;
        }

        /// <summary>
        /// 256 bytes: the same 29-byte CertificateId as SRTP_KEK_CERTIFICATE_INFO, then a Pin
        /// buffer of 226 + 1 = 227 bytes, room for 226 characters and the terminator.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct SRTP_KEK_KEY_EXCHANGE_PIN
        {
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 29)]
            public string CertificateId;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = (int)(226 + 1))]
            public string Pin;
        }

        /// <summary>
        /// default(STANDBY_RESULT) is 0, which is STANDBY_NO_ERROR.
        /// </summary>
        public enum STANDBY_RESULT : uint
        {
            STANDBY_NO_ERROR = 0,
            STANDBY_NOT_AVAILABLE
        }

        /// <summary>
        /// 12 bytes of three uints, each a raw number with no enum typing.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct STATISTICDETAILS
        {
            public uint Type;			/* Type of statistic */
            public uint Total;			/* Total so far */
            public uint ThisMessage;	/* Number of this statistic in this message */
        }

        /// <summary>
        /// The 12-byte fixed header. The request IDs appended after it are not part of the struct,
        /// so Marshal.SizeOf returns 12 however many follow.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct STATISTICREQUEST
        {		// followed by request ID of each statistic to be returned
            public uint Type;
            public uint UnitType;
            public uint Extent;		/* how far back in time to go - depends on UnitType */
        }

        /// <summary>
        /// Numbered implicitly from 0, so ST_PACKETS_DROPPED is 15 and ST_INVALID_DISCARDED is 22.
        /// NUMBER_OF_STATS is 23, the count of real types, and inserting a member shifts every
        /// later number.
        /// </summary>
        public enum STATISTIC_TYPE : uint
        {
            ST_CALLS_RECORDED = 0,
            ST_PACKETS_CAPTURED,
            ST_PACKETS_PROCESSED,
            ST_UNARCHIVED_DATA, /* in seconds */
            ST_CALLS_DELETED,
            ST_REJECTED_REPLAYS,
            ST_REJECTED_CALLS,
            ST_DATA_ARCHIVED,
            ST_NO_ACCESS_CALLS,
            ST_OLD_CALLS_DELETED,
            ST_CALLS_COMPRESSED,
            ST_NO_DSP_TO_COMPRESS,
            ST_ROD_DISCARDED,
            ST_PREVENT_ARCHIVE_CALLS,
            ST_RECORDABLE_ITEM_STAT,
            ST_PACKETS_DROPPED,
            ST_NAS_BACKLOG,
            ST_DATA_TO_NAS,
            ST_BLACKLISTED_CALLS,
            ST_MAX_CALLS_IN_PROGRESS,
            ST_MAX_BUFFERS_IN_USE,
            ST_MAX_REC_BUFFERS_IN_USE,
            ST_INVALID_DISCARDED,
            NUMBER_OF_STATS
        };

        /// <summary>
        /// Starts at 2, not 0, so a zero value matches no member, and MAX_STATS_VERSION is 4, one
        /// past R3C_STATS_VERSION.
        /// </summary>
        public enum STATS_VERSION : uint
        {
            R2C_STATS_VERSION = 2,
            R3C_STATS_VERSION = 3,
            MAX_STATS_VERSION = 4
        }

        /// <summary>
        /// 53 bytes: ID, then a 49-byte name of up to 48 characters. STRIPPED_TEAM has the
        /// identical layout.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct STRIPPED_DEPARTMENT
        {
            public uint ID;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 49)]
            public string Name;
        };

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct STRIPPED_TEAM
        {
            public uint ID;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 49)]
            public string Name;
        };

        /// <summary>
        /// 12 bytes: RAMID, then four 16-bit fields. The three 16-bit counts of following
        /// algorithms each top out at 65535.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct SUPPORTEDALGORITHMS_WXP
        {
            public uint RAMID;
            public ushort CardType;
            public ushort NumberOfRecordAlgorithms;		// number of record algos to follow
            public ushort NumberOfSignallingAlgorithms;	// number of signalling algos to follow
            public ushort NumberOfFrameAlgorithms;		// number of frame algos to follow
        }

        /// <summary>
        /// NUM_SUPPORT_VERSIONS is 1, the count of the single real member.
        /// </summary>
        public enum SUPPORT_CODE_TYPE : uint
        {
            QUANTIFY_3C = 0,
            NUM_SUPPORT_VERSIONS
        }

        /// <summary>
        /// SC_OK is 0, and SC_KEY_INVALID lands on 3 by implicit numbering.
        /// </summary>
        public enum SUPPORT_CONTRACT : uint
        {
            SC_OK = 0,
            SC_EXPIRING, /* support contract is valid but expires in a month */
            SC_EXPIRED, /* support expired (very likely next step is invalid) */
            SC_KEY_INVALID
        }


        /// <summary>
        /// Toggle is 0, so an unset action reads as SA_Toggle_Suppression. MAX_SUPPRESSION_ACTION
        /// is 3.
        /// </summary>
        public enum SUPPRESSION_ACTIONS : uint
        {
            SA_Toggle_Suppression = 0,
            SA_Start_Suppression,
            SA_End_Suppression,
            MAX_SUPPRESSION_ACTION
        };

        /// <summary>
        /// Success is SUR_OK = 1. Zero is SUR_NO_CALL_FOUND, so a zero-filled result does not read
        /// as success, and SUR_INVALID_DEVICE is 6.
        /// </summary>
        public enum SUPPRESSION_RESULT : uint
        {
            SUR_NO_CALL_FOUND = 0,
            SUR_OK,
            SUR_MAX_SUPPRESS_COUNT,
            SUR_INVALID_ACTION,
            SUR_TOO_MANY_CALLS,
            SUR_MEMORY_ERROR,
            SUR_INVALID_DEVICE
        };

        /// <summary>
        /// 41 bytes: the 40-byte name, then DeleteAudio. The stop message is the same name buffer
        /// alone, 40 bytes.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct SUPPRESS_CHANNEL_NAME_START
        {
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 40)]
            public string ChannelName;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
            public bool DeleteAudio;
        }

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct SUPPRESS_CHANNEL_NAME_STOP
        {
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 40)]
            public string ChannelName;
        }

        /// <summary>
        /// 89 bytes with no padding: five uints at 0 to 19, Enabled at 20, ChannelName at 21 to 60,
        /// five flags at 61 to 65, and StartStopTriggers at 66. After those come the three ushorts
        /// at 70, 72 and 74, PhoneType at 76, the light event words at 80 and 84, and
        /// UsingAlternateCLID at 88.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct SYNWAY_CHANNELCONFIG
        {
            public uint CardID;
            public uint PhysicalChannel;
            public uint LogicalChannel;
            public uint CardType;
            public uint GenericCardType;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
            public bool Enabled;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 40)]
            public string ChannelName;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
            public bool Failover;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
            public bool CompressionAvailable;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
            public bool CompressionSet;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
            public bool LOSAlarmEnabled;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
            public bool AGCEnabled;
            /* PWR / R3 only */
            public uint StartStopTriggers;
            /// <summary>
            /// These three are 16-bit, so values above 65535 cannot be stored.
            /// </summary>
            public ushort BargeInLevel;
            public ushort BargeInTime;
            public ushort SilenceTime;
            /* PWR / R3C only */
            public uint PhoneType; /* can be set to 0 = tele, 1 = booth-mic, 2 = fax       */
            public uint LightOnEvents;
            public uint LightOffEvents;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
            public bool UsingAlternateCLID;
        }

        /// <summary>
        /// 12 bytes of three uints.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct SYNWAY_UNUSEDADDRESS
        {
            public uint APICardID;
            public uint CardSerial;
            public uint CardType;
        }

        /// <summary>
        /// 12 bytes: two uints, then a four-byte inline array at offset 8.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct SYSTEMCONFIG
        {
            public uint SystemType;
            public uint RecorderType;
            /// <summary>
            /// Occupies four bytes inline. A default-constructed struct holds null here until an
            /// array is assigned.
            /// </summary>
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] ParallelSlave;
        }

        /// <summary>
        /// Zero is SCR_RECORDER_COMMS_ERROR, and no member is named for success. The codes run from
        /// 0 to 11 by implicit numbering.
        /// </summary>
        public enum SYSTEM_CONFIG_RESULT : uint
        {
            SCR_RECORDER_COMMS_ERROR = 0,
            SCR_SLAVE_COULD_NOT_BE_REACHED,
            SCR_RECORDER_NOT_PARALLEL_SLAVE,
            SCR_SLAVE_IN_ERROR,
            SCR_SLAVE_NOT_AVAILABLE,
            SCR_INVALID_SYSTEM_TYPE,
            SCR_INVALID_BUS_GROUP,
            SCR_INVALID_RECORDER_TYPE,
            SCR_INVALID_SLAVE_IP_ADDRESS,
            SCR_UNUSEABLE_SLAVE_IP_ADDRESS,
            SCR_NOT_A_FAILOVER_SYSTEM,
            SCR_RESILIENT_PARTNER_READ_TIMEOUT
        }

        /// <summary>
        /// 15 bytes: two uints, then a 7-byte UserID, the same width as SEARCHDETAILS.UserID.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct TAGSFORCALLDETAILS
        {
            public uint DatabaseID;
            public uint CallID;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 7)]
            public string UserID;
        }

        /// <summary>
        /// TM_TE is 0 and TM_NT is 1, so TERMINATION_MODE_MAX is 2, one past the last mode.
        /// </summary>
        public enum TERMINATION_MODE : uint
        {
            TM_TE = 0,
            TM_NT = 1,
            TERMINATION_MODE_MAX
        }

        /// <summary>
        /// ServiceInfo is embedded by value, so UseStoredPassword is the single byte right after
        /// its marshaled size.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct TEST_SET_RECORDER_SERVICE_INFO
        {
            public RECORDER_SERVICE_INFO ServiceInfo;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
            public bool UseStoredPassword;
        }

        /// <summary>
        /// 44 bytes: a 40-byte TimeZoneID, whose 39-character limit matches
        /// TIME_TO_CONVERT.TimeZoneIdToConvertTo, then DisplayStringLength at offset 40.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct TIMEZONE_ITEM
        {
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 40)]
            public string TimeZoneID;
            public uint DisplayStringLength;
        }

        /// <summary>
        /// All values are explicit, so reordering members in source keeps their numbers, and
        /// TC_NONE = 0 is the default.
        /// </summary>
        public enum TIME_CODE_TYPE : uint
        {
            TC_NONE = 0,
            TC_SNTP = 1,
            TC_OFF_AIR_MSF = 2,        /* off air timecode: MSF time signal */
            TC_OFF_AIR_DCF77 = 3,       /* off air timecode: DCF77 */
            TC_IRIG_B = 4,             /* 100Hz */
            TC_IRIG_B_FRENCH = 5,       /* 100Hz - French */
            TC_IRIG_E_100HZ = 6,         /* 100Hz - recorder IRIG-E */
            TC_IRIG_E_1KHZ = 7         /* 1000Hz - recorder IRIG-E */
        }

        public enum TIME_LIMITED_STATUS : uint
        {
            TLS_OK = 0,
            TLS_NEARLY_EXPIRED = 1,
            TLS_EXPIRED = 2,
            TLS_WRONG_RECORDER_ID = 3
        }

        /// <summary>
        /// Only two explicit values with a wide gap between them, so 1 to 9998 name no member.
        /// </summary>
        public enum TIME_LIMITED_TYPE : uint
        {
            TLT_RECORD_CHANNELS = 0,
            TLT_INVALID_TYPE = 9999
        }

        /// <summary>
        /// 46 bytes. Hours, Minutes and Seconds are separate 16-bit fields starting at offset 40,
        /// so 13:05:30 is sent as 13, 5 and 30 rather than as one count.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct TIME_TO_CONVERT
        {
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 40)]
            public string TimeZoneIdToConvertTo;
            public ushort Hours;
            public ushort Minutes;
            public ushort Seconds;
        }

        /// <summary>
        /// Nine bytes: TLID at 0, NumChannels at 2, Day at 4, Month at 5, Year at 6 as a full
        /// 16-bit number, and Status at 8.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct TL_RECORD_CHANNEL_INFO
        {
            public ushort TLID;
            public ushort NumChannels;
            public byte Day;
            public byte Month;
            public ushort Year;
            public byte Status;
        }

        /// <summary>
        /// Six bytes of three ushorts.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct TSMCARDCONFIG_WXP
        {
            public ushort CardVersion;
            public ushort CardAddress;
            public ushort TimeCode;
        }

        /// <summary>
        /// UT_MINUTES is 0 through UT_WEEKS at 3, with UT_MAX_TYPE at 4 one past them.
        /// </summary>
        public enum UNIT_TYPE : uint
        {
            UT_MINUTES = 0,
            UT_HOURS,
            UT_DAYS,
            UT_WEEKS,
            UT_MAX_TYPE
        }

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct UNKNOWN_COMMAND_RESPONSE
        {
            public uint CommandId;
        }

        /// <summary>
        /// 66 bytes: three uints, the 50-byte ExtraInfoString at offset 12, then InternalId at 62.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct UNUSED_ADDRESS
        {
            public uint ExtraInfoUint;
            public uint RamID;
            public uint CardType;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 50)]
            public string ExtraInfoString;
            public uint InternalId;
        }

        /// <summary>
        /// 52 bytes: MemberID, a 40-byte MemberName, then ActionToTake at offset 44 and
        /// GroupForAction at 48.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct UPDATEDGROUPMEMBER
        {
            public uint MemberID; /* The ID of the extn,team or department being added or removed. */
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 40)]
            public string MemberName;
            public uint ActionToTake; /* TAKE_ACTION_ENUM defined in api.h. */
            public uint GroupForAction;
        }

        /// <summary>
        /// 12 bytes, with SetResult sitting between ItemID and CurrentItemState.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct UPDATED_RECORDABLE_ITEM
        {
            public uint ItemID;
            public uint SetResult;
            public uint CurrentItemState; /* State after the call (maybe unchanged if there was a problem with set command ( not enough licences or not permission or what ever )) */
        }

        /// <summary>
        /// Each code is explicit, and URIR_NO_CHANGE (3) is kept apart from the failure codes 1, 2,
        /// 4 and 5.
        /// </summary>
        public enum UPDATED_RECORDABLE_ITEM_RESULT : uint
        {
            URIR_UPDATED = 0, /* the new item state has been set for the device */
            URIR_UNKNOWN_DEVICE = 1, /* the device number in the request does not exist on the recorder */
            URIR_NO_PERMISSION = 2, /* the user does not have permission to edit device settings */
            URIR_NO_CHANGE = 3, /* Nothing changed ( request had same as already exists ) */
            URIR_LICENSE_LIMIT = 4, /* device change failed because of license limits */
            URIR_UPDATE_FAILED = 5 /* unknown database failure; device change failed */
        }

        /// <summary>
        /// UDR_SUCCESS is 0, and the failures count up implicitly to UDR_DATABASE_CONNECTION_ERROR
        /// = 6.
        /// </summary>
        public enum UPDATE_DEPARTMENT_RESULT : uint
        {
            UDR_SUCCESS = 0,
            UDR_DEPT_DOES_NOT_EXIST,
            UDR_NO_PERMISSION,
            UDR_PARENT_DEPT_DOES_NOT_EXIST,
            UDR_UNIT_DOES_NOT_EXIST,
            UDR_INVALID_DEPT_NAME,
            UDR_DATABASE_CONNECTION_ERROR
        }

        /// <summary>
        /// UPDATE_OK is 0, and the implicit codes run to UPDATE_ALREADY_DELETED = 8, making
        /// UPDATE_BAD_DATA_LENGTH 6.
        /// </summary>
        public enum UPDATE_RESULTCODE : uint
        {
            UPDATE_OK = 0,
            UPDATE_FIELDNOTFOUND,
            UPDATE_CALLNOTFOUND,
            UPDATE_DBNOTFOUND,
            UPDATE_NOT_ALLOWED,
            UPDATE_READ_ONLY,
            UPDATE_BAD_DATA_LENGTH,
            UPDATE_FAILED,
            UPDATE_ALREADY_DELETED
        }

    }
}
