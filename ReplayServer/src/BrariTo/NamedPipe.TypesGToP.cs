using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Net;

namespace BrariTo
{
    public partial class NamedPipe
    {

        /// <summary>
        /// Every struct here uses Pack = 1, so fields sit back to back with no padding and the byte
        /// layout follows declaration order exactly. Reordering, retyping or resizing any field
        /// moves every later field on the pipe, and the peer would then read the wrong bytes. This
        /// record is 4 + 40 + 3 × 4 = 56 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct GROUPMEMBER
        {
            public UInt32 MemberID;
            /// <summary>
            /// ByValTStr with the default ANSI character set reserves SizeConst bytes, and the last
            /// one carries the terminating Nul. A name longer than 39 characters is cut short when
            /// the struct is marshalled.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string MemberName;
            /// <summary>
            /// This array must be allocated with exactly 3 elements before marshalling. A shorter
            /// array fails to marshal, and null is not a valid value for a fixed-size inline array.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public UInt32[] GroupList;
        }

        /// <summary>
        /// The values are implicit and start at 0, so each member's wire value is its position in
        /// the list. New members go at the end; inserting or reordering renumbers every member
        /// after the change.
        /// </summary>
        public enum GROUP_ERROR_CONTEXT : uint
        {
            GEC_CHANNEL_NAMES,
            GEC_GROUP_MEMBERS_ADDED,
            GEC_GROUP_MEMBER_ADDED,
            GEC_GROUP_MEMBERS_DELETED,
            GEC_GROUP_MEMBERS_ASSIGNED,
            GEC_GROUP_MEMBERS_REMOVED,
            GEC_GROUP_NAMES
        };

        /// <summary>
        /// This record is 4 + 3 × 1024 = 3076 bytes, which is well under the 8186-byte Data area of
        /// NPMESSAGE.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct INTEGRATIONCONFIG
        {
            public UInt32 PP;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
            public string ConfigurationDefinition;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
            public string ConfigurationValues;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
            public string DeviceConfigurationDefinition;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct KEY_FAILURE_DETAILS_STATUS
        {
            /// <summary>
            /// At 23 bytes this is wider than the 20 characters plus Nul described in the note, and
            /// the spare bytes still count toward the layout.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 23)]
            public string SessionID;           //Max 20 chars + Nul
            public UInt32 CallID;
            public UInt32 DatabaseID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string NumberToDial;        //Max 30 chars + Nul
            /// <summary>
            /// The 2-byte field leaves KeyIdentifier unaligned. That is only correct because the
            /// struct uses Pack = 1.
            /// </summary>
            public UInt16 Algoritm;
            public UInt32 KeyIdentifier;
        }





        /// <summary>
        /// Both fields are 4-byte ints, so this record is exactly 8 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct LANGANDCODEPAGE
        {
            public int Language;
            public int CodePage;
        }






        public enum LED_RESULT_CODE : uint
        {
            LED_NO_ERROR,
            LED_CANT_WRITE,
            LED_COMMS_ERROR
        };




        /// <summary>
        /// Each bool is forced to one byte by I1; without it the marshaller would use a 4-byte BOOL
        /// and shift every later field. The flags and counters are interleaved, so their order must
        /// match the peer field for field.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct LICENSEDFEATURES
        {
            [MarshalAs(UnmanagedType.I1)]
            public bool SNTP;                  /* Can use an SNTP server */
            [MarshalAs(UnmanagedType.I1)]
            public bool InternalCalls;         /* Keep calls where both parties are on a PP managed by this recorder */
            public UInt32 NumArchiveDevices;   /* Number of archive devices supported (NAS or fixed drive) */
            /// <summary>
            /// Zero disables replay, so any check against this count must treat 0 as "not licensed"
            /// rather than "unlimited".
            /// </summary>
            public UInt32 NumReplayClients;    /* How many replay clients can we have? 0= no replay, else actual number that can logon */
            public UInt32 NumRecordChannels;   /* How many record channels are we licensed for */
            public UInt32 NumScreenChannels;   /* How many screen events can we send? 0=none */
            public UInt32 NumberOfPPs;         /* How many protocol processors can we manage? */
            [MarshalAs(UnmanagedType.I1)]
            public bool LabelPrinting;         /* This needs to be enabled for labels to function properly */
            public UInt32 RecorderType;        /* What type of recorder are we, i.e. base, lite */
            [MarshalAs(UnmanagedType.I1)]
            public bool NetworkStorage;        /* Have we got network storage? */
            [MarshalAs(UnmanagedType.I1)]
            public bool ReplayToPhone;         /* Can we use replay to phone? */
            [MarshalAs(UnmanagedType.I1)]
            public bool RecordOnDemand;        /* Does the recorder support record on demand */
            [MarshalAs(UnmanagedType.I1)]
            public bool CallAuthentication;    /* Can we use call authentication */
            [MarshalAs(UnmanagedType.I1)]
            public bool CallDeletion;          /* Is call deletion licensed */
            [MarshalAs(UnmanagedType.I1)]
            public bool NASCompression;        /* Allow NAS media to be compressed */
            [MarshalAs(UnmanagedType.I1)]
            public bool CallSafe;              /* CallSafe(tm) */
            [MarshalAs(UnmanagedType.I1)]
            public bool TimelineView;          /* Expose timeline view in infoserver APIs*/
            public UInt32 NumWorkspaceLicenses; /* How many workspace licenses access  */
            public UInt32 NumConcurrentReplay;  /* How many workspace licenses that view calls eg replay, timeline  */
            [MarshalAs(UnmanagedType.I1)]
            public bool VoxRecord;
            [MarshalAs(UnmanagedType.I1)]
            public bool LinkedCalls;           /* Linked calls licenses */
            public UInt32 NumQMLicenses;       /* How many QM licences does the recorder have */
            [MarshalAs(UnmanagedType.I1)]
            public bool IQPage;                /* Does the recorder have support for IQ pages */
            [MarshalAs(UnmanagedType.I1)]
            public bool AudioSearch;           /* Audio search allowed */
            [MarshalAs(UnmanagedType.I1)]
            public bool Hosted;                /* RBM Hosted By Brarito */
            [MarshalAs(UnmanagedType.I1)]
            public bool Centralisation;        /* Call support */
            [MarshalAs(UnmanagedType.I1)]
            public bool SupportLicensed;
            /// <summary>
            /// This 8-byte double follows one-byte bools with no padding, because Pack = 1 packs
            /// the fields.
            /// </summary>
            public double Support;
            [MarshalAs(UnmanagedType.I1)]
            public bool UTC;                   /* Recorder has UTC core license */
            [MarshalAs(UnmanagedType.I1)]
            public bool ContactCentreMonitoring; /* CCM Allowed (Might be redundent) */
            [MarshalAs(UnmanagedType.I1)]
            public bool Analytics;             /* Analytics Allowed */
            [MarshalAs(UnmanagedType.I1)]
            public bool ComplianceAuthorisation; /* Require external authorisation for media deletion */
            [MarshalAs(UnmanagedType.I1)]
            public bool Encryption;            /* Recording encyption allowed */
        };














        public enum LIGHT_TRIGGER_MODE : uint
        {
            LTM_NORMAL,
            LTM_ALCATEL_ICONS,
        };

        public enum LINE_ENCODING : uint
        {
            LE_AMI,
            LE_HDB3,
            /// <summary>
            /// This is an upper bound for range checks, not a real encoding, so valid values are
            /// those below it.
            /// </summary>
            LINE_ENCODING_MAX
        };



        /// <summary>
        /// This record is 4 + 2 + 2 + 2 = 10 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct LISTCARD
        {
            public UInt32 RamID;
            public UInt16 CardID;
            public UInt16 CardType;
            public UInt16 NumberOfChannels;
        }



        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct LIVEACQUIRE
        {
            public UInt32 ItemID;
            public UInt32 Status;
            /// <summary>
            /// This gives the number of bytes that follow this record in the stream.
            /// </summary>
            public UInt32 DataLength;
        }


        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct LIVEACQUIREITEM
        {
            public UInt32 ItemID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string ItemText;
            public UInt32 OrgID;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct LIVEACQUIREREQUEST
        {
            public UInt32 ItemID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 23)]
            public string SessionID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
            public string Username;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct LIVEACQUIREREQUEST_MULTIITEM
        {
            /// <summary>
            /// NumItems tells the receiver how many item records follow. The receiver has to rely
            /// on this count to split the data that comes after.
            /// </summary>
            public UInt32 NumItems;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 23)]
            public string SessionID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
            public string Username;
        }

        /// <summary>
        /// This record is 4 + 1 + 1 + 4 = 10 bytes, with DataLength straddling no padding.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct LIVE_ACQUIRE_FRAME_HDR
        {
            public UInt32 CallID;
            public byte Flags;
            /* DataType is a bit field:
                [0-6] - data type 
                     0 : Unknown 
                     1 : Trunk 1 audio 
                     2 : Trunk 2 audio 
                     3 : Data
                [7]   - synthesised frame
                NOTE: Synthesised frames are used to fill any gaps in the data stream,
                      they have already been sent during the initial call replication.
             */
            public byte DataType;
            /// <summary>
            /// DataType must be masked with 0x7F to read the type, and bit 0x80 marks a synthesised
            /// frame. For example, 0x81 is synthesised trunk 1 audio and 0x03 is real data.
            /// Comparing the whole byte against a type number misses synthesised frames.
            /// </summary>
            public UInt32 DataLength;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct LIVE_ACQUIRE_HEADER
        {
            public byte MaxParties;
        }

        public enum LIVE_ACQUIRE_STATUS : uint
        {
            LAS_IN_PROGRESS,
            LAS_COMPLETE,
            LAS_ITEM_NOT_AVAILABLE,
            LAS_NOT_LICENSED,
            LAS_LOGIN_EXPIRED,
            LAS_NO_PERMISSION,
            LAS_RECORDER_NOT_LICENSED,
            /// <summary>
            /// This status presumably answers the multi-item request when NumItems exceeds what the
            /// server accepts.
            /// </summary>
            LAS_TOO_MANY_ITEMS
        };



        public enum LOAD_DRIVE_RESULT : uint
        {
            LOAD_NO_ERROR,
            LOAD_UNLICENSED,
            LOAD_INVALID_STATE,
            LOAD_BAD_VERSION,
            LOAD_INVALID_ARCHIVE_MODE,
            LOAD_LOCK_FAILED
        };



        /// <summary>
        /// This record is 17 + 257 + 4 + 4 + 4 + 150 = 436 bytes. LOGENTRY_BASE differs only in a
        /// 64-bit Parameter, which makes it 440 bytes, so the two are not interchangeable when
        /// reading a buffer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct LOGENTRY
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string DateAndTime;         // Extended to include MS and time zone offset.
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
            public string Account;
            public UInt32 Type;
            public UInt32 Event;
            public UInt32 Parameter;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 150)]
            public string ExtraInfo;
        }




        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct LOGENTRYRESPONSE
        {
            public UInt32 Type;                // Set to NPM_GETLOGENTRIES_RESPONSE
            /// <summary>
            /// The difference between Total and Skipped plus EntriesThisMessage tells the client
            /// whether more pages remain.
            /// </summary>
            public UInt32 Total;               // Yhe total number of matching log entries
            public UInt32 EntriesThisMessage;  // The number of log entries in this message
            public UInt32 Skipped;             // The number of entries skipped by the query
        }




        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct LOGENTRY_BASE
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string DateAndTime;         // Extended to include MS and time zone offset.
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
            public string Account;
            public UInt32 Type;
            public UInt32 Event;
            /// <summary>
            /// This field is 8 bytes wide here, against 4 in LOGENTRY, and everything after it
            /// shifts by 4.
            /// </summary>
            public UInt64 Parameter;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 150)]
            public string ExtraInfo;
        }




        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct LOGGING_LEVEL_UPDATE
        {
            /* All driver modules share the same logging severity level, so for the driver only, setting the 
               level for any module will change the level for all modules. */

            public LOGGING_MODULE_TYPE ModuleType;    // Set to CTI Server
            /// <summary>
            /// This field still occupies 4 bytes on the wire even though it is ignored.
            /// </summary>
            public UInt32 ModuleID;                   // not used
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string LogLevel;
        }

        public enum LOGGING_MODULE_TYPE : uint
        {
            LMT_NONE,
            LMT_RECORDER,
            LMT_PP,
            LMT_RAM,
            LMT_CTI_SERVER,
            LMT_RECORDING_METER,
            LMT_SMTP_MAILER,
            /// <summary>
            /// This is an upper bound for range checks, not a module type.
            /// </summary>
            LMT_MAX_TYPE
        };




        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct LOGI_LOGIN_STATUS
        {
            public UInt32 ServerID;
            /// <summary>
            /// This must be exactly 4 bytes, which fits only an IPv4 address. A null or shorter
            /// array fails to marshal.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public Byte[] IPaddress;
            public UInt32 LoginStatus;
        }




        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct LOGI_RECORDER_ASSIGNMENT
        {
            public UInt32 RecorderID;
            [MarshalAs(UnmanagedType.I1)]
            public bool Assigned;
        }




        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct LOGI_RECORDER_DETAILS
        {
            public UInt32 RecorderID;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public Byte[] IPaddress;
            public UInt32 NumServerAssigned;
        }




        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct LOGI_RESOURCE
        {
            public UInt32 ResourceID;
            public UInt32 ResourceType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 34)]
            public string ResourceAlias;
        }




        public enum LOGI_RESOURCE_ACTION : uint
        {
            /// <summary>
            /// Numbering starts at 1, so a zero value is not a valid action and can reveal an
            /// uninitialised field.
            /// </summary>
            LOGI_RESOURCE_ADD = 1,             /* Add a new resource to the system (requires forced update)*/
            LOGI_RESOURCE_DELETE,              /* Remove a resource from the system  (requires forced update)*/
            LOGI_RESOURCE_UPDATE,              /* Update a resource (eg update user settings)*/
            LOGI_RESOURCE_RELOAD               /* Force a complete reload of a resource */
        }
        
        
        
        
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct LOGI_RESOURCE_ALLOCATION
        {
            public UInt32 ResourceID;              
            public UInt32 RecorderID;
        }       
        
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct LOGI_RESOURCE_DETAILS
        {
            public UInt32 ResourceID;
            public UInt32 ResourceType;
            public UInt32 ServerID;
            public UInt32 RecorderID;              
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 34)]
            public string Alias;
            [MarshalAs(UnmanagedType.I1)]
            public bool Critical;
            [MarshalAs(UnmanagedType.I1)]
            public bool Decrypt;
        }           
        
        public enum LOGI_RESOURCE_TYPE : uint
        {
            /// <summary>
            /// Numbering starts at 1, which makes MAX_RESOURCETYPE equal to 2, so the only valid
            /// type is 1.
            /// </summary>
            GROUPCALL = 1,
            MAX_RESOURCETYPE
        }           
        
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct LOGI_RESOURCE_UPDATE_SETTINGS
        {
            public UInt32 ResourceID;
            [MarshalAs(UnmanagedType.I1)]
            public bool Critical;
            [MarshalAs(UnmanagedType.I1)]
            public bool Decrypt;
        }
        
        /// <summary>
        /// The numbers are positional from 0, and LOGI_NO_ERROR being 0 makes a zeroed reply read
        /// as success.
        /// </summary>
        public enum LOGI_RESULT_CODE : uint
        {
            LOGI_NO_ERROR,
            LOGI_SERVER_NOT_FOUND,
            LOGI_SERVER_NOT_LOGGED_IN,
            LOGI_NO_NEW_SERVER_CONFIG_AVAILABLE,
            LOGI_SERVER_ALREADY_EXISTS,
            LOGI_NO_SERVER_ID_OR_ADDRESS,
            LOGI_INVALID_STATUS,
            LOGI_RESOURCE_DOWNLOAD_FAILED,
            LOGI_RESYNC_FAILED_NEW_CONFIG_AVAILABLE,
            LOGI_WAITING_FOR_MORE_DATA,
            LOGI_OPERATION_FAILED,
            LOGI_RECORDER_NOT_FOUND,
            LOGI_RECORDER_ALREADY_EXISTS
        }           
        
        
        
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct LOGI_SERVER_DETAILS
        {
            public UInt32 ServerID;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public Byte[] IPaddress;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string Username;
            /// <summary>
            /// This fixed 42-byte field silently truncates longer values to 41 characters.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 42)]
            public string Password;
            public UInt32 LoginStatus;
            [MarshalAs(UnmanagedType.I1)]
            public bool NewConfigAvailable;
        }           
        
        public enum LOGI_STATUS : uint
        {
            LOGI_LOGIN_ERROR,
            LOGI_LOGIN_OK,
            LOGI_LOGIN_INVALIDACCOUNT,
            LOGI_NEW_SERVER,
            LOGI_DISCONNECTED
        }           
        
        
        
        
        
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct LOG_ENTRY_FORMATTED
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string DateAndTime;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
            public string Account;
            public UInt32 Type;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 300)]
            public string EventLogMessage;
        }           
        
        public enum MANAGER_ASSIGNMENT_IN_TEAM_RESULT : uint
        {
            MAT_SUCCESS = 0,                 //Operation executed successfully.
            MAT_NO_PERMISSION = 1,           //Current user doesn't have the permissions to do the operation.
            MAT_USER_DOES_NOT_EXIST = 2,     //Specified user doesn't exist.
            MAT_TEAM_DOES_NOT_EXIST = 3,     //Specified team doesn't exist.
            MAT_USER_ALREADY_MANAGER_OF_TEAM = 4,  //The user is already the manager of the team.
            MAT_USER_IS_NOT_A_MANAGER = 5,   //The user is not a manager.
            MAT_DATABASE_CONNECTION_ERROR = 6,  //Issues communicating with the Database.
            MAT_USER_IS_NOT_A_MANAGER_OF_TEAM = 7   //The user is not a manager of the team.
        }















        /// <summary>
        /// Because Month is 1-based, 0 is not a valid month, and a .NET DateTime month maps across
        /// directly.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct MEDIALISTREQUEST
        {
            public UInt16 Month;                /* 1-based (i.e. January is 1) */
            public UInt16 Year;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct MEDIALISTRESPONSE
        {
            public UInt16 Month;
            public UInt16 Year;
            /// <summary>
            /// When this is 0, no entries follow, so the receiver must not wait for further
            /// records.
            /// </summary>
            public UInt32 NumEntries;               /* Number following this message on this medialist, 0=none */
            public UInt32 TotalOfMediaList;         /* Total of entire medialist */
        }

        /// <summary>
        /// Values 1 to 14 equal the number of months named, and MS_NEVER_OVERWRITE is 15. Inserting
        /// a member would change the month count every stored value means.
        /// </summary>
        public enum MEDIASECURITY : uint
        {
            MS_ALWAYS_ASK,
            MS_ONE_MONTH,
            MS_TWO_MONTHS,
            MS_THREE_MONTHS,
            MS_FOUR_MONTHS,
            MS_FIVE_MONTHS,
            MS_SIX_MONTHS,
            MS_SEVEN_MONTHS,
            MS_EIGHT_MONTHS,
            MS_NINE_MONTHS,
            MS_TEN_MONTHS,
            MS_ELEVEN_MONTHS,
            MS_TWELVE_MONTHS,
            MS_THIRTEEN_MONTHS,
            MS_FOURTEEN_MONTHS,
            MS_NEVER_OVERWRITE
        };

        public enum MEMBER_ACTION : uint
        {
            MA_ADD,
            MA_DELETE,
            MA_ADD_TO_GROUP,
            MA_REMOVE_FROM_GROUP
        };

        public enum MS_CONFIG_UPDATE_MODE : uint
        {
            /// <summary>
            /// Numbering starts at 1, so 0 is not a valid mode.
            /// </summary>
            MSM_UPDATE_MASTER = 1,
            MSM_UPDATE_SLAVE
        };

        public enum MTD_TRIGGER_TYPE : uint
        {
            VOICE_ACTIVITY,
            VOICE_LOOP
        };

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct MTD_VRCARD
        {
            public UInt16 VRCardNo;
            public UInt16 VoiceChannels;
            /// <summary>
            /// Both version arrays must hold exactly 3 elements for the record to marshal.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public UInt32[] DriverVersion;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public UInt32[] FirmwareVersion;
            public UInt32 RegKey;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct MULTIITEMRESPONSE
        {
            public UInt32 ItemsThisMessage;
        }



        /// <summary>
        /// NCR_SUCCESS is 0, and the order of members fixes each code's value. New codes belong at
        /// the end.
        /// </summary>
        public enum NASCONFIGRESULT : uint
        {
            NCR_SUCCESS,                       /* Everything worked */
            NCR_NOT_LICENCED,                  /* Access to NAS isn't licenced */
            NCR_INVALID_PATH,                  /* The path name is badly formed */
            NCR_INVALID_ACCOUNT,               /* The account name is badly formed */
            NCR_INVALID_SIZE,                  /* The configured media size isn't sensible */
            NCR_NO_NAS_FOUND,                  /* The NAS doesn't exist (at the specified path) */
            NCR_NAS_ALREADY_PRESENT,           /* Internal error, old config is still around */
            NCR_RECORDER_COMMS_ERROR,          /* Setup messages to recording cards failed */
            NCR_INVALID_ADD_MODE,              /* The requested NAS operation isn't a valid mode */
            NCR_DEL_IMPT_ALREADY_ACTIVE,       /* Trying to delete ImportTo mode while a configuration import is in progress */
            NCR_PATH_NOT_FOUND,                /* The directory specified doesn't exist and we cannot create it */
            NCR_NAS_ALREADY_IN_USE,            /* The specified NAS directory already exists in another recorder and is not empty */
            NCR_WRONG_NAS_FOUND,               /* The NAS ID number in the directory doesn't match the requested NAS device */
            NCR_UNSUPPORTED_VERSION,           /* The file format NAS ID file is invalid or from a future recorder version */
            NCR_INVALID_UPDATE_MODE,           /* Rule updates are only valid for rule based devices */
            NCR_INVALID_RULE,                  /* Rule ID number is greater than the maximum configured number of rules */
            NCR_RULE_ALREADY_ACTIVE,           /* Rule already has file writing enabled so it cannot be re-enabled */
            NCR_RULE_FIXED_WRITE_STARTED,      /* Rule has been started as a fixed write drive by the BrariToConfig tool */
            NCR_CREATE_RULES_DISABLED,         /* Rule creation has been disabled for this NAS */
            NCR_NO_RULE_FOUND,                 /* NAS rule not found. */
            NCR_RULE_ALREADY_EXISTS,           /* NAS rule already exists. */
            NCR_INVALID_RULE_FILTER,           /* NAS rule filter that was received is invalid. */
            NCR_CALLSAFE_NOT_LICENSED,         /* CallSafe has not been enabled on the recorder */
            NCR_NAS_COUNT_ALREADY_MAX          /* Failed because the maximum number of NASs have already been created */
        }


        public enum NAS_ACTION : uint
        {
            NA_NONE,
            NA_CREATE,
            NA_INSPECT
        }




        public enum NAS_MODE : uint
        {
            NM_REPLAY_ONLY,                /* NAS is only used for replay */
            NM_NETWORK_ARCHIVE,            /* This is an archive, that is online, even if not used for record */
            NM_CALLSTORE_EXTN,             /* This is a call store archive extension */
            NM_REPLAY_UPDATE,              /* Set up replay and then import call store DB */
            NM_INFO_ONLY,                  /* Archive for tagged calls only */
            NM_NETWORK_ARCH_BACKUP,        /* Redundant network archive */
            NM_CALLSTORE_EXTN_BACKUP,      /* Redundant call store archive extension */
            /// <summary>
            /// This is a bound for validation only and must never be sent as a mode.
            /// </summary>
            NM_MAX_MODE                    /* Not a valid mode */
        }




        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct NAS_ONLINE
        {
            public UInt32 NASID;               /* The ID of the NAS device */
            [MarshalAs(UnmanagedType.I1)]
            public bool Online;                /* Is it online or not (NAS device or primary disk if local drive configuration */
        }




        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct NAS_RULE_SETTINGS
        {
            public UInt32 RuleID;              /* Rule number */
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string Filter;              /* May contain '*' characters as described in the UG3540 manual */
            [MarshalAs(UnmanagedType.I1)]
            public bool Retain;                /* Retain old data in this rule if cycling/overflowing */
            [MarshalAs(UnmanagedType.I1)]
            public bool StartFromEarliest;     /* Import data only */
            /// <summary>
            /// This value is only meaningful when StartFromEarliest is true, so it is ignored
            /// otherwise.
            /// </summary>
            public UInt32 MinAge;              /* Minimum age in days, only used if StartFromEarliest */
        }




        public enum NAS_STATE : uint
        {
            NS_OK,                              /* OK */
            NS_CANT_CONNECT,                    /* Can't find NAS device in the specified location */
            NS_OFFLINE,                         /* Can't connect to the NAS device */
            NS_STANDBY,                         /* NAS in standby mode */
            NS_OUTSIDE_SCHEDULE,                /* NAS system is out of schedule window */
            NS_IMPORTING,                       /* NAS device is available and in import mode */
            NS_DELETING,                        /* NAS device is available and in delete mode */
            NS_BROKEN,                          /* The .NAS File is broken */
            NS_NO_FREESPACE,                    /* NAS device has no free space */
            NS_STARTING,                        /* NAS device is available and in start mode */
            NS_INSPECTING,                      /* NAS device is available and in inspect mode*/
            NS_IMPORT_BLOCKED,                  /* NAS device is available but waiting for local recordings to catch up */
            NS_PARALLEL_STANDBY                 /* NAS device is in parallel (not primary or backup) */
        }                                    




        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct NA_DEVICE
        {
            public UInt32 DeviceID;                /* Service Access Group number */
            public UInt32 DeviceType;              /* The type of device (school office etc) */
            public UInt32 DirectoryNumber;         /* If DN, non-zero is the actual DN, 0=unknown DN */
            public UInt32 TNNumber;                /* Used for Ascom BCMA, zero otherwise */
        }




        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct NA_DEVICE_CONFIGURATION
        {
            public UInt32 DeviceID;            /* Device (TN or DN number) for the configuration settings */
            [MarshalAs(UnmanagedType.I1)]
            public bool AlarmEvents;           /* Alarm events on or off for the device */
            /// <summary>
            /// Zero is not allowed here, and a sender must supply a positive number of seconds.
            /// </summary>
            public UInt32 AlarmTimeSecs;       /* the time in seconds that need to elapse before an alarm is triggered (must be non-zero) */
        }




        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct NA_DEVICE_STATUS
        {
            [MarshalAs(UnmanagedType.I1)]
            public bool RegisteredOk;
            [MarshalAs(UnmanagedType.I1)]
            public bool EventsDetected;
            [MarshalAs(UnmanagedType.I1)]
            public bool AudioDetected;
        }




        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct NA_MLS_SERVER
        {
            /// <summary>
            /// The address is packed into 4 bytes as an unsigned integer. Both ends must agree on
            /// byte order, because the struct itself does not fix it.
            /// </summary>
            public UInt32 IPAddress;               /* IP address of the server */
            public UInt16 Port;                    /* The port number on the server */
        }




        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct NGX_FIRMWARE_DETAILS
        {
            public UInt32 FirmwareID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string PBXType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string Version;
        }




        public enum NORTEL_ACTIVE_PHONE_STATUS : uint
        {
            NA_NOT_MATCHED,
            NA_MATCHED
        };




        /// <summary>
        /// This is the envelope for every pipe message and is 4 + 2 + 8186 = 8192 bytes in total.
        /// Length says how much of Data is meaningful. Data is marshalled as an ANSI string, so
        /// content stops at the first Nul byte and is cut off past 8185 characters.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct NPMESSAGE
        {
            public UInt32 Command;         // Used to indicate the type of request
            /// <summary>
            /// Length is an unsigned 16-bit value, so it cannot exceed 65535. In practice it is
            /// bounded by the 8186-byte Data area.
            /// </summary>
            public UInt16 Length;          // Length of valid Message data
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8186)]
            public string Data;            // The data to be sent between client and server
        }




        public enum NPRAWDATA_FORMAT : uint
        {
            unknown
        };




        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct NPRAWDATA_MESSAGE
        {
            /// <summary>
            /// TotalBytes covers the whole transfer and BytesThisMessage only this piece. The
            /// receiver is done once the running sum reaches TotalBytes.
            /// </summary>
            public UInt32 TotalBytes;
            public UInt32 BytesThisMessage;
            /// <summary>
            /// The enum is marshalled as a 4-byte unsigned value.
            /// </summary>
            public NPRAWDATA_FORMAT RawDataFormat;
        }



        public enum OPERATION_FAILED_REASONS : uint
        {
            OPERATION_NO_ERROR,
            NOT_LOGI_RECORDER,
            NOT_LOGI_MASTER_RECORDER
        }




        public enum OPTIMIZATIONMODE : uint
        {
            OM_STANDARD,
            OM_MAXIMUM_RESILIENCE,
            OM_BUFFERING,
            /// <summary>
            /// This is an upper bound for range checks, not a selectable mode.
            /// </summary>
            MAX_OPTIMIZATION_MODE
        };





        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct OrganisationUserDetails
        {
            //Max characters of 520 bytes in username + 1 for Nul char 
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
            public string Username;
            //Max characters of 512 bytes for Password (as Hashed) + 1 for Nul char here and 31 unused + 1 Nul char
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 544)]
            public string Password;      //We allow 512 chars exactly (+1), 512 already used and another 31 for possible future expansion + 1
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string ProfileLocation;      //Max 259 chars + Nul
            public UInt32 OrganisationID;
            /// <summary>
            /// These two bytes keep UserPermissions at its expected offset. The array must contain
            /// exactly 2 elements, even though the bytes are unused.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public Byte[] BitsUnused;
            public USER_PERMISSIONS UserPermissions;
        }                                       


        public enum OTHER_EX_TYPE : uint
        {
            OTHER_QMRA,
            OTHER_PPEX,
            OTHER_SUPPORT
        }                                       

        public enum PARALLEL_ARCHIVE_TYPES : uint
        {
            PAT_NONE,
            PAT_NAS,
            PAT_LOCAL_DRIVE
        }                                       

    }                                       
}                                       
