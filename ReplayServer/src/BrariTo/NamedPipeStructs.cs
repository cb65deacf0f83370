using System;
using System.Runtime.InteropServices;

namespace BrariTo
{
	public partial class NamedPipe
	{
		#region MIDDLEWARE AND DATA CLIENT

		/// <summary>
		/// Request structure for playback of a recorded call
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi) ]
		public struct REPLAYREQUEST
		{
			/// <summary>
			/// Pack = 1 with no padding gives 4 + 4 + 23 + 257 = 288 bytes. Native code reads by
			/// offset, so field order and every SizeConst must stay exactly as they are.
			/// </summary>
			public uint      DatabaseID;			// Identifier of database the call header is in
			public uint      CallID;				// The database entry ID of the call to search for

			/// <summary>
			/// ByValTStr keeps one byte of SizeConst for the terminating null, so at most 22 ANSI
			/// characters are sent and longer strings are cut short.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=23)] 
			public string			SessionID;		// specifies single-user replay - setting to null implies multi-user replay
			/// <summary>
			/// Holds at most 256 characters plus the terminator.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=257)] 
			public string			Username;		// Username if available
		}

		/// <summary>
		/// Numbering starts at 1, so 0 is not a valid action. Each later member takes the next
		/// value: CHANGE_CALL is 6.
		/// </summary>
		public enum REPLAY_ACTION : uint
		{
			PAUSE = 1,
			PLAY,
			SKIP_FORWARDS,
			SKIP_BACKWARDS,
			RESTART,
			CHANGE_CALL
		}

		/// <summary>
		/// Structure for registering a phone on the middleware
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1) ]
		public struct PP_REGISTER_PHONE
		{
			/// <summary>
			/// Because the enum's underlying type is uint, this field marshals as 4 bytes, and the
			/// struct is 8 bytes in all.
			/// </summary>
			public REGISTER_PHONE_REC_TYPE			RprtType;			// Type of register phone request
			/// <summary>
			/// Going by the field comments, NumFields PP_REGISTER_PHONE_FIELD headers follow this
			/// struct, each with its own string value.
			/// </summary>
			public uint			NumFields;			// Number of fields specified
		}

		public enum REGISTER_PHONE_REC_TYPE : uint
		{
			/// <summary>
			/// Values start at 1 and run on in order, so RPRT_MICROSOFT_TEAMS is 16. Insert new
			/// members only at the end, or every later value shifts.
			/// </summary>
			RPRT_CISCO_ACTIVE = 1,
			RPRT_NORTEL_ACTIVE,
			RPRT_RTP_ACTIVE,			// Short duration phones - e.g. Major Incident Response lines
			RPRT_AVAYA_ACTIVE,
			RPRT_ERICSSON_PASSIVE,
			RPRT_CISCO_PASSIVE,
			RPRT_SIP_ACTIVE,
			RPRT_CTI,
			RPRT_IAX2_PASSIVE,
			RPRT_UCS_ACTIVE,
			RPRT_TELEWARE_ACTIVE,
			RPRT_BT_ONEPHONE_PASSIVE,
			RPRT_VODAFONE_RAWS,
			RPRT_CISCO_IM,
			RPRT_IMPORTRAM,
			RPRT_MICROSOFT_TEAMS,
		}
		/// <summary>
		/// Structure for registering each field of the phone
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1) ]
		public struct PP_REGISTER_PHONE_FIELD
		{
			public REGISTER_PHONE_FIELD_TYPE	RpftFieldType;		// Type of this field
			/// <summary>
			/// This is the byte count of the string that follows the field header. The header
			/// itself is 8 bytes.
			/// </summary>
			public uint             FieldSize;			// Length of the string value for this field
		}

		public enum REGISTER_PHONE_FIELD_TYPE : uint
		{
			/// <summary>
			/// Values start at 1. Add new members only at the end, because the receiver reads them
			/// as numbers.
			/// </summary>
			RPFT_EXTENSION = 1,
			RPFT_IP_ADDRESS,
			RPFT_USER_NAME,
			RPFT_SEP_CODE,
			RPFT_PORT,
			RPFT_LINE_ID,
			RPFT_RTP_CHANNEL_TYPE,
			RPFT_PHONE_NUMBER,
			RPFT_CONFIGURATION,				// parameters used for driver configuration
			RPFT_PRIMARY_MSISDN,			// Voice Line MSISD (Mobile phone number)
			RPFT_ADDITIONAL_NUMBER,			// Additional phone number of the voice device - May not be the same as RPFT_PRIMARY_MSISDN
			RPFT_ACCOUNT_NUMBER
		}

		/// <summary>
		/// Structure for providing recorded call data to the replay service 
		/// for client playback
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1) ]
		public struct REPLAYCALLDATA
		{
			/// <summary>
			/// This is a 12-byte header. DataLength bytes of payload follow it directly.
			/// </summary>
			public uint		CallID;				// Identifier of call
			public uint		Status;				// succes/failure indicator
			public uint		DataLength;			// number of bytes after structure and transmitted
		}

		/// <summary>
		/// Structure indicating general Replay Service header information
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1) ]
		public struct REPLAY_HEADER
		{
			/// <summary>
			/// 17 + 17 + 4 + 1 = 39 bytes. Because of Pack = 1, Duration starts at offset 34 with
			/// no alignment.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=17)] 
			public string	StartTime;			// Date/time call started
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=17)] 
			public string	EndTime;			// Date/time call ended
			public uint		Duration;			// Number of millis run
			public byte	MaxParties;			// Maximum number of conversation parties

		}

		/// <summary>
		/// New Replay Service structure
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1) ]
		public struct REPLAY_HEADER_2
		{
			/// <summary>
			/// The embedded 39-byte header comes first, so NumExtraFields is at offset 39 and the
			/// struct is 47 bytes.
			/// </summary>
			public REPLAY_HEADER ReplayHeader;	// Standard Replay Header []
			public uint NumExtraFields;			// Number of Extra Data Fields
			public uint DataLength;				// Number of bytes after this structure
		}

		/// <summary>
		/// New Replay Service structure
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1) ]
		public struct REPLAY_HEADER_2_EX
		{
			public REPLAY_HEADER_EX ReplayHeader;	// Standard Replay Header []
			public uint NumExtraFields;			// Number of Extra Data Fields
			public uint DataLength;				// Number of bytes after this structure
		}

		/// <summary>
		/// Extra Data Structure (following extra data header)
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1) ]
		public struct REPLAY_FIELD_DATA
		{
			/// <summary>
			/// This holds a REPLAY_EXT_DATA_TYPES value as a raw uint. DataLength bytes of field
			/// data follow this 8-byte header.
			/// </summary>
			public uint DataType;				// Type of this field
			public uint DataLength;				// Number of bytes of data that follows this structure
		}
		/// <summary>
		/// Extra Data Types.  These are just the next number in line from data types used for recording, to prevent any confusion
		/// </summary>
		public enum REPLAY_EXT_DATA_TYPES : uint
		{
			RDT_AUTHENTICATION	= 1,
			RDT_AUTHENTICATION_2 = 2,
		}

		/// <summary>
		/// Command to request a client-specific recording is deleted
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1) ]
		public struct REPLAY_CALL_DELETE_REQUEST
		{
			public uint		CallId;			// Call to delete
			/// <summary>
			/// 4 + 257 = 261 bytes in all. The username holds at most 256 characters.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=257)] 
			public string	Username;		// Name of user deleting.
		}

		/// <summary>
		/// Authentication full header.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1) ]
		public struct REPLAY_AUTHENTICATION_DATA
		{
			/// <summary>
			/// 4 + 4 + 17 + 33 + 1 = 59 bytes.
			/// </summary>
			public uint		CallID;				// ID of Call
			public uint		DeviceID;			// Recorded item ID
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=17)] 
			public string	StartTime;			// Date/time call started
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=33)] 
			public string	Signature;			// Encrypted signature field
			/// <summary>
			/// This is a single byte, while REPLAY_AUTH_SIG_TYPE is uint-based, so values need a
			/// cast both ways.
			/// </summary>
			public byte	 	SigType;			// Signature algorithm used
		}
		/// <summary>
		/// Signature type defines
		/// </summary>
		public enum REPLAY_AUTH_SIG_TYPE : uint
		{
			SIG_STANDARD = 0,
			SIG_NAS_COMPRESS = 1
		}
		#endregion

		#region RADAR

		/// <summary>
		/// Used to specify unused channel addresses
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1) ]
		public struct RADAR_UNUSEDADDRESS
		{
			/// <summary>
			/// 4 + 2 = 6 bytes with no padding.
			/// </summary>
			public uint			CardType;		// PPID of the card type
			public ushort		CardAddress;	// Address of the card
		}

		/// <summary>
		/// Used to provide configuration of a card
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1) ]
		public struct RADAR_CARDCONFIG
		{
			/// <summary>
			/// 2 + 4 + 2 + 4 + 8 + 2 = 22 bytes. CardType is unaligned at offset 2 because of Pack
			/// = 1.
			/// </summary>
			public ushort		CardID;				// Card ID
			public uint			CardType;			// PPID of the card type
			public ushort		CardAddress;		// Address of the card
			public uint			IRQ;				// Interrupt of the card
			/// <summary>
			/// When marshalled to native memory, the array must hold exactly 4 elements. Any other
			/// length makes the marshaller throw.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
			public ushort []	DriverVersion;		// Version of the card driver
			public ushort		NumberOfChannels;	// Number of channels on the card
		}

		/// <summary>
		/// Used to provide information of specified channel
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct RADAR_CHANNELCONFIG
		{
			public uint 		CardType;					// PPID of the card type

			public uint			RamID;						// RAM within cluster to which this Card belongs
			public ushort		CardID;						// Card ID connected to the RAM
			public uint			PhysicalChannel;			// Incremental items configured
			public uint			LogicalChannel;				// Logical channel number
			
			/// <summary>
			/// Used to Hold name assigned to Channel
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=40)]
			public string	 	ChannelName;				// Name assigned to channel - []
			/// <summary>
			/// The marshaller fixes ChannelName at 40 bytes, so BaudRate starts at offset 58.
			/// </summary>
			public uint			BaudRate;					// Baud rate of channel - []
			/// <summary>
			/// I1 makes each bool one byte rather than the default 4-byte Win32 BOOL. Without it
			/// the size and offsets would change.
			/// </summary>
			[MarshalAs(UnmanagedType.I1)]
			public bool		 	BaudAlarm;					// Is Baud Rate Check enabled?
			[MarshalAs(UnmanagedType.I1)]
			public  bool		NoActivityAlarm;			// Is No Activity Check enabled?
			[MarshalAs(UnmanagedType.I1)]
			public  bool		ChannelEnabled;				// Is Channel  Enabled
		}

		/// <summary>
		/// Cluster descriptor
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1) ]
		public struct RAMCARD
		{
			public ushort	CardID;					// Unique ID for Card
			/// <summary>
			/// This is a 2-byte ushort here, while CardType is a 4-byte uint in the RADAR structs.
			/// The two cannot be copied across unchanged.
			/// </summary>
			public ushort  CardType;				// Type of Card
			public ushort	NumberOfChannels;		// Number of channels on the Card

		}

		[StructLayout(LayoutKind.Sequential, Pack = 1) ]
		public struct RAMCARDID
		{
			/// <summary>
			/// 4 + 2 = 6 bytes.
			/// </summary>
			public uint		RAMID;					// Unique ID for much card is connected to
			public ushort	CardID;					// Card ID connected to the RAM
		}

		/// <summary>
		/// RAM descriptor
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1) ]
		public struct RAMCONFIG
		{
			/// <summary>
			/// 4 + 2 + 2 = 8 bytes.
			/// </summary>
			public uint		RAMID;					// Unique ID for RAM
			public ushort  RAMType;				// Type of RAM
			public ushort	NumberOfCards;			// Number of Cards on the RAM
		}

		/// <summary>
		/// RAM address pair for WXP systems
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1) ]
		public struct RAMCARDADDRESS_WXP
		{
			public ushort PriAddress;
			public ushort SecAddress;
		}
		#endregion

		#region QUANTIFY MANAGER

		public enum QM_FIELD : uint
		{
			QM_USER_NAME = 0,
			QM_TEAM_ID,
			QM_TEAM_NAME,
			QM_DEPT_ID,
			QM_TEAM_DESCRIPTION,
			QM_IS_ACTIVE,
			QM_SHOW_SCORE,
			QM_DEPT_NAME,
			QM_DEPT_DESC,
			QM_PARENT_DEPT_ID,
			QM_UNIT_ID,
			/// <summary>
			/// Values run 0 to 10 in order, and then jump to 22. Values 11 to 21 belong to no
			/// member.
			/// </summary>
			QM_TENANT_ID = 22
		}

		/// <summary>
		/// Structure to represent a Quantify Manager User
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1 ) ]
		public struct QM_USER
		{
			/// <summary>
			/// Each name holds at most 99 characters, and the struct is 200 bytes.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 100)]
			public string	Username;			// username of the Quantify Manager User
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 100)]
			public string OldUsername;
		}

		/// <summary>
		/// For rejected recordings
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct QM_REJECTED_RECORDING
		{
			public uint CallID;
			public uint RecorderID;
		}

		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct QM_REJECTED_RECORDINGS
		{
			/// <summary>
			/// 2 + 101 + 251 + 24 = 378 bytes. Each string holds one character less than its
			/// SizeConst.
			/// </summary>
			public ushort CallCount;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst =(101))]
			public string 							RejectedBy;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = (251))]
			public string 							Reason;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst =(24))]
			public string 							RejectedTime;
		}

		[StructLayout( LayoutKind.Sequential, Pack = 1 )]
		public struct QM_REQUEST_REJECTED
		{
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst =(101))]
			public string Username;
			/// <summary>
			/// 101 + 2 = 103 bytes. MaxResults is unaligned at offset 101.
			/// </summary>
			public ushort MaxResults;
		}

		/// <summary>
		/// Manager Assignment in Department functions
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct QM_MANAGER_ASSIGNMENT_IN_DEPT_COMMAND
		{
			/// <summary>
			/// 100 + 4 + 4 = 108 bytes.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = (100))]
			public string	Username;		// username of the Quantify Manager User
			public uint		DeptId;
			public uint		OrgId;
		}

		public enum QM_MANAGER_ASSIGNMENT_IN_DEPT_RESULT : uint
		{
			/// <summary>
			/// Numbering starts at 0, so a zeroed result reads as success.
			/// </summary>
			MID_SUCCESS,						// User successfully added
			MID_USER_DOES_NOT_EXIST,			// User does not exist
			MID_DEPT_DOES_NOT_EXIST,			// Department does not exist
			MID_USER_EXISTS_IN_DEPT,			// This user exists already in the department
			MID_USER_NOT_A_MANAGER,				// This user cannot manage this department
			MID_DATABASE_CONNECTION_ERROR,		// User couldnt be identified in the DB
			MID_NO_PERMISSION_TO_ASSIGN_QM_MANAGER, // User doesnt have selected org assigned
			MID_USER_DOES_NOT_EXIST_IN_DEPT,	// Can't remove user from department, not available
			MID_INVALID_USERNAME				// User is not allowed
		}
		#endregion

		#region RECORDER SERVICE

		/// <summary>
		/// Recorder info structure
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1) ]
		public struct RECORDER_INFO
		{
			/// <summary>
			/// 4 * 4 + 4 = 20 bytes.
			/// </summary>
			public uint		ID;					// Numeric identifier of recorder
			public uint		Type;				// Recorder's type
			public uint		SubType;			// Recorder's sub-type
			public uint		BusStatus;			// Current status of recorder's BusNode
			/// <summary>
			/// The marshaller requires exactly 4 bytes here. Any other array length throws when
			/// marshalling to native memory.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=4)] 
			public byte []	IpAddress;			// Recorder's IP Address
		}

		/// <summary>
		/// Recorder service account info structure
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1) ]
		public struct RECORDER_SERVICE_INFO
		{
			/// <summary>
			/// The I1 bool is one byte, so Username starts at offset 1. The total is 1 + 257 + 129
			/// + 256 = 643 bytes.
			/// </summary>
			[MarshalAs(UnmanagedType.I1)]
			public bool		RunningAsService;	// Is the recorder running as a service
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=257)] 
			public string	Username;			// Account user name
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=129)] 
			public string	Password;			// Account password
			/// <summary>
			/// This is 256 rather than 257, so the domain holds at most 255 characters.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=256)] 
			public string	Domain;				// Account domain
		}

		public enum RECORDER_LICENSE_TYPE : uint
		{
			RLT_GENERIC_RECORDER = 0,
			RLT_GENERIC_REPRODUCER,
		}

		/// <summary>
		/// Recorder states
		/// </summary>
		public enum RECORDER_STATE : uint
		{
			/// <summary>
			/// Zero-based: a zeroed RECORDERSTATUS.State reads as RS_STARTUP.
			/// </summary>
			RS_STARTUP = 0,
			RS_RECORDING,
			RS_PANIC,
			RS_BROKEN,
			RS_REC_NOT_LICENSED,
			RS_REPLAY_ONLY,
			RS_NO_CALLSTORE,
			RS_STANDBY,
			RS_RESUME_AVAILABLE,
			RS_SLAVE_RESUMING_STANDBY,
			RS_BACKUP,
		}

		/// <summary>
		/// Resume recorder Service function result structure
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1) ]
		public struct RECORDERSTATUS
		{
			/// <summary>
			/// State is a raw uint. Cast it to RECORDER_STATE to interpret it.
			/// </summary>
			public uint		State;				// Overall recorder state
			public uint		CallsRecording;		// Number of calls currently being recorded
			public uint		ActiveAlarms;		// Number of alarms active on the system
			/// <summary>
			/// This 8-byte value sits unaligned at offset 12. The struct is 32 bytes.
			/// </summary>
			public ulong	UnarchivedData;		// Amount of data yet to be archived
			public uint		PercentageFull;		// How full the call store is
			public uint		UPSStatus;			// UPS status information
		}
		
		public enum RECORDER_TYPES : uint
		{
			RT_MASTER = 1,
			RT_SLAVE,
			/// <summary>
			/// MAX_RECORDER_TYPE_VALUE is 3, one past the last real type. It serves as an upper
			/// bound, not as a type.
			/// </summary>
			MAX_RECORDER_TYPE_VALUE
		}

		public enum RECORD_SYSTEM_TYPES : uint
		{
			RST_STANDALONE = 1,
			RST_PARALLEL,
			RST_FAILOVER,
			MAX_SYSTEM_TYPE_VALUE
		}

		public enum RECORDER_EX_VERSION : uint
		{
			REV_MK1,
			REV_MK2,
			REV_MK3,
			REV_MK4,
			REV_MK5,
			REV_MK6,
			REV_MK7
		}

		/// <summary>
		/// Identifies which extended version of the recorder service is sending an udpate
		/// </summary>
		public enum QUANTIFY_EX_VERSION : uint
		{
			QEV_MK1,
			QEV_MK2,
			QEV_MK3,
			QEV_MK4,
			QEV_MK5,
			QEV_MK6,
			QEV_MK7,
			QEV_MK8
		}

		/// <summary>
		/// Search owner definitions
		/// </summary>
		public enum QUANTIFY_SEARCH_OWNER : uint
		{
			/// <summary>
			/// Default search for the owner
			/// </summary>
			QSO_STANDARD,
			/// <summary>
			/// Just search for linked calls.  Not currently used.
			/// </summary>
			QSO_LINKED_CALLS,
			/// <summary>
			/// Scheduled search two hours from last synch
			/// </summary>
			QSO_SCHEDULING,
			/// <summary>
			/// This is one past the last real owner, so it equals 3.
			/// </summary>
			QSO_MAXIMUM_SEARCH_OWNER
		}

		/// <summary>
		/// Record on demand service structures
		/// </summary>
		public enum RECORD_ON_DEMAND_STATE
		{
			/// <summary>
			/// Not available.  Important record again - used in bitwise checks
			/// </summary>
			ROD_NOT_AVAILABLE = 1,	
			/// <summary>
			/// RoD in discard mode
			/// </summary>
			ROD_STATE_DISCARD = 2,
			/// <summary>
			/// RoD in record mode
			/// </summary>
			ROD_STATE_RECORD = 4
		}

		/// <summary>
		/// Record on demand mode
		/// </summary>
		public enum RECORD_ON_DEMAND_MODE : uint
		{
			/// <summary>
			/// Action is persistent through recorder restart
			/// </summary>
			ROD_PERMANENT = 1,
			/// <summary>
			/// Recorder restart will remove the action and revert to the
			/// previous action
			/// </summary>
			ROD_TEMPORARY
		}

		/// <summary>
		/// Record on demand structure for communication with Recorder and Data Client
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1) ]
		public struct RECORD_ON_DEMAND_ITEM
		{
			//
			// Record on demand - using module and channel as identifier.
			//
			public RECORDABLEITEM RecItem;
			/// <summary>
			/// RECORD_ON_DEMAND_STATE is int-based bit flags (1, 2, 4), so values need a cast to
			/// uint. Test them with bitwise AND rather than equality.
			/// </summary>
			public uint RoDState;
			public uint RoDCurrentState;
			//
			// Channel info for radar channels
			//
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=40)]
			public string ChannelName;
		}

		/// <summary>
		/// Item to be configured
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1) ]
		public struct RECORDABLEITEM
		{
			/// <summary>
			/// The embedded item is 4 + 4 + 40 + 4 + 4 + 4 = 60 bytes, which makes
			/// RECORD_ON_DEMAND_ITEM 108 bytes.
			/// </summary>
			public uint ItemID;					// CTL id of defined recordable item - is not used as a comparison

			/// <summary>
			/// Going by this comment, compare against RECORDABLE_ITEM_STATE only after masking off
			/// the upper 16 bits.
			/// </summary>
			public uint ItemState;				// State of this particular item - having "top" 16 bits as "extended" 
												// flags
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=40)] 
			public string ItemText;				// Display name of recordable item
			public uint CanBeConfigured;		// Can this item have its channels configured
			public uint PPID;					// Device associated type.
			public uint OrgID;					//Org ID for the tenant device is added to
		}

		/// <summary>
		/// Different flags for the recordable item..
		/// </summary>
		public enum RECORDABLE_ITEM_STATE : uint
		{
			RI_NOT_RECORDED			= 0,
			RI_DELETE_ITEM			= 1, // Used for deletion
			RI_RECORDED				= 2, // Obsolete??
			RI_RADAR_NOT_RECORDED	= 3, // Used for Adding an item
			RI_RADAR_IN_ERROR		= 4, // Ignored by the recorder
			RI_RADAR_RECORDED		= 5, // Used for modifying an item
			RI_NA_DELETE			= 6, // Obsolete??
			RI_UNKNOWN				= 7, // Used to separate adds/modify/delete buckets.
		}

		public enum RECORDABLE_ITEM_STATUS : uint
		{
			/// <summary>
			/// Zero means an undefined error and RIS_OK is 1, so a zeroed status does not read as
			/// success.
			/// </summary>
			RIS_UNDEFINED_ERROR = 0,
			RIS_OK,
			RIS_NO_RECORDED_ITEMS_SELECTED,
			RIS_NO_UNRECORDED_ITEMS_SELECTED,
			RIS_NO_ITEMS_TO_DELETE,
			RIS_ITEM_TO_DELETE_IS_RECORDED,
			RIS_TOO_MANY_RECORDED_ITEMS,
			RIS_UNEXPECTED_ACTION,
			RIS_WAITING_FOR_MORE_ITEMS,
			RIS_CANNOT_CHANGE_MODE_TOO_MANY_RECORDED_ITEMS,
			RIS_CANNOT_CHANGE_MODE_NORTEL_PP_LICENSED,
			RIS_NO_PERMISSION,
			RIS_CANNOT_SELECT_BILLED_WITHOUT_HOSTED,
			RIS_CANNOT_SELECT_ROVING_PER_UNIT_WITHOUT_HOSTED,
			RIS_RECORDER_COMMS_ERROR
		}
		#endregion

		#region RECALARMS

		/// <summary>
		/// Record alarm schedule
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1) ]
		public struct RECALARM_SCHEDULE
		{
			/// <summary>
			/// 4 + 20 + 8 + 4 + 8 = 44 bytes. ScheduleName holds at most 19 characters.
			/// </summary>
			public uint ScheduleID;				// Numeric identifier of the schedule

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=20)] 
			public string ScheduleName;			// Schedule name as defined by the user
			public ushort StartTimeHours;			// Start time in hours
			public ushort StartTimeMins;			// Start time in minutes
			public ushort EndTimeHours;			// End time in hours
			public ushort EndTimeMins;			// End time in minutes
			/// <summary>
			/// This uses the same REC_NO_ACTIVE_DAYS validation as below. A value of 0 means no day
			/// is selected.
			/// </summary>
			public uint ActiveDays;				// Days in which to apply the schedule
			public ushort ConstantCallAlarm;		// Alert a.s.a.p if X constant calls (MK3)
			public ushort ConstantCTICallAlarm;	// Alert a.s.a.p if X constant CTI calls (MK3)
			public ushort NoCallsAlarm;			// Alert a.s.a.p if X seconds no calls (MK3)
			public ushort NoCTICallsAlarm;		// Alert a.s.a.p if X seconds no CTI calls (MK3)
		}
		
		/// <summary>
		/// Timezone converter info
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1) ]
		public struct RECALARM_TIMEZONE_CONVERTER
		{
			/// <summary>
			/// 35 + 2 + 2 = 39 bytes.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=35)] 
			public string ConvertedDays;		// Bitmask of converted days
			public ushort StartTime;			// Converted Start time
			public ushort EndTime;				// Converted End time
		}

		/// <summary>
		/// Comms to use when setting devices for a schedule
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1) ]
		public struct RECALARM_DEVICE_SET
		{
			public uint DeviceID;				// Device Identifier
			public uint ScheduleAssigned;		// ScheduleID
		}

		/// <summary>
		/// Comms to use when getting devices from a schedule
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1) ]
		public struct RECALARM_DEVICE_DETAILS
		{
			public uint DeviceID;				// Device Identifier

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=40)] 
			public string RecordableItemText;

			public uint ScheduleAssigned;		// ScheduleID
		}
		#endregion

		#region MISC ENUMS AND STRUCTS

		/// <summary>
		/// Media and tape drive details
		/// </summary>
		public enum IXVIRA_MEDIA_TYPE : uint
		{
			/// <summary>
			/// MT_NONE is 0 and MT_DDS is set to 1 explicitly, so the values continue from 1
			/// without a gap.
			/// </summary>
			MT_NONE,
			MT_DDS = 1,
			MT_DDS_60,		// Media of 60 meters
			MT_DDS_90,		// media with 90 meters tape
			MT_DDS_120,		// media with 120 meters tape
			MT_DDS_125,		// media size is 125 meters
			MT_DDS_150,		// media has 150 meters of tape in it
			MT_VXA,
			MT_VXA_V6,		// media with cleaning notch at 20% mark
			MT_VXA_V10,		// media with 44.88 GB&L
			MT_VXA_V17,		// media containing 154 GB&L
			MT_DVD_RAM,		// 2.58 GB Dual sided
			MT_DVD_RAM_2,	// 4.7 GB Dual sided
			MT_DVD_RAM_3,	// 9.40 GB Dual sided
			MT_DVD_RAM_4,	// 5.20 GB Dual sided
			MT_VXA_V23,		// ?? GB&L
			MT_DVD_RW,		// 6.8 GB single sided
			MT_DVD_RW_47,	// 4.7 GB single sided
			MT_DDS_DAT72,	// DAT 72 (42.96 GB&L)
			MT_DDS_DAT160,	// DAT 160 (80 GB&L)
			MT_AIT_TAITE,	// AIT TAIT E (35 GB&L)
			MT_AIT_SDX1,	// AIT SDX1 (36 GB&L)
			MT_AIT_TAIT1,	// AIT TAIT 1 (50 GB&L)
			MT_AIT_SDX2,	// AIT SDX2 (70 GB&L)
			MT_AIT_TAIT2,	// AIT TAIT 2 (130 GB&L)
			MT_AIT_SDX3,	// AIT SDX3 (150 GB&L
			MT_DDS_DAT320,	// DAT 320 (160 GB&L)
			MT_RDX,
			MT_BLURAY_RE,
			MT_BLURAY_RE_25,
			MT_BLURAY_RE_50,

			/// <summary>
			/// This is one past the last media type, so it equals 31.
			/// </summary>
			MAX_MEDIA_TYPE
		}

		/// <summary>
		/// RDR communication .. framing modes
		/// </summary>
		public enum RDR_FRAMING_MODE : uint
		{
			ASYNCHRONOUS,
			SYNCHRONOUS,
			MAX_FRAMING_MODE
		}

		/// <summary>
		/// Port modes
		/// </summary>
		public enum RDR_PORT_MODE : uint
		{
			INTERRUPT_ONLY,
			HALF_DUPLEX,
			FULL_DUPLEX,
			AUTO_INIT
		}


		/// <summary>
		/// Technical and Product IDs
		/// </summary>
		/// Current Max is 60
		public enum PPIDS : uint
		{
			/// <summary>
			/// PP_MGCP is 11. PP_VOIP is set to 13, which leaves 12 unused.
			/// </summary>
			PP_NOT_USED,
			PP_H323_TEST,
			PP_NBX,
			PP_RAM,
			PP_SIP,
			PP_WXP,
			PP_CISCO,
			PP_AVAYA,
			PP_LOGI,
			PP_MTD,
			PP_ALCATEL,
			PP_MGCP,
			PP_VOIP = 13,
			PP_RADAR_SERIAL,
			PP_MITEL,
			PP_CTI,
			PP_NEBULA,
			PP_SPLICECOM,
			PP_RTP,
			PP_SIEMENS,
			PP_VOIP_RTP,
			PP_MITEL_CTI,
			PP_NORTEL,
			PP_NORTEL_BCM,
			PP_ERICSSON,
			PP_NORTEL_IP,
			PP_PANASONIC,
			PP_ACTIVE_RECORDING,
			PP_SPEAKERBUS,
			PP_NEC,
			PP_TRICX,
			PP_PHILIPS,
			PP_CTIONLY,
			PP_SHORETEL,
			PP_TADIRAN,		// 35
			CTISERVER_WSC,
			PP_MOTOROLA,
			PP_SCREEN_RECORDING,
			PP_GENERIC_CTI,
			/// <summary>
			/// This is set to 41 explicitly. 40 is skipped and has no member.
			/// </summary>
			CTISERVER_CMI = 41,
			PP_QMR,
			PP_NETCENTREX,
			PP_IAX2,	// 44
			PP_M6,
			PP_TELEXRD,
			PP_NORTEL_CS,
			PP_BT_ONEPHONE,
			PP_SKYPE_FOR_BUSINESS,
			PP_IMPORT,
			PP_MATCHER,
			PP_CORNET,
			PP_GENERIC_RTP,
			PP_H323,
			PP_TEAMS,
			PP_FACE2FACE,	// 56
			PP_SIP_NG,
			PP_RING_CENTRAL,
			PP_ZOOM,
			PP_SQL_CTI,
			/// <summary>
			/// PP_SQL_CTI ends at 60. Set explicitly to 61, this stays one past the last ID only
			/// while new IDs are added before it and it is raised to match.
			/// </summary>
			MAX_PP_ID = 61
		}

		public enum PP_ACTIVE_RECORDING_TYPES : uint
		{
			ALL_ACTIVE_RECORDING_TYPES = 0,
			PART_NORTEL,
			PART_CISCO,
			PART_AVAYA,
			PART_SIP,
			PART_RTP,
			PART_LYNC,
			PART_ANDROID,
			PART_SHORETEL,
			PART_VODAFONE_RAWS,
			PART_UCS,
			PART_ROHILLTIG,
			PART_TELEWARE,
			PART_LYNCRAM,
			PART_CISCO_IM,
			PART_OPENSCAPE_RAM,
			PART_TEAMS_RAM,
			/// <summary>
			/// This is one past the last real type, which makes it 17.
			/// </summary>
			MAX_REAL_ACTIVE_RECORDING_TYPE
		}

		/// <summary>
		/// Licensed features
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1) ]
		public struct PPLICENSEDFEATURES
		{
			/// <summary>
			/// 4 + 4 + 4 + 20 = 32 bytes. Name holds at most 19 characters.
			/// </summary>
			public uint PPID;
			public uint ExtraInfo;
			public uint OtherInfo;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=20)] 
			public string Name;
		}

		/// <summary>
		/// Group details structure
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1) ]
		public struct IXVIRA_GROUP
		{
			/// <summary>
			/// 4 + 20 + 4 = 28 bytes.
			/// </summary>
			public uint		GroupID;				// Group ID
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=20)] 
			public string	GroupName;				// Group Name
			public uint		TotalGroupMembers;		// Total Group Members
		}

		/// <summary>
		/// Data type enumeration
		/// </summary>
		public enum PP_DATATYPE : byte
		{
			PPDT_NOT_USED,			// 0
			PPDT_RTP,				// 1
			PPDT_ULAW,				// 2
			PPDT_NBX_ADPCM,			// 3
			PPDT_NBX_VOICEMAIL,		// 4
			PPDT_RRL_GSM,			// 5
			PPDT_ALAW,				// 6
			PPDT_LOGI,				// 7
			PPDT_RRL_ADPCM16,		// 8
			PPDT_RRL_ADPCM32,		// 9
			PPDT_MS_GSM,			// 10
			PPDT_G729a,				// 11
			PPDT_RADAR,				// 12
			PPDT_SWAY_ADPCM,		// 13
			PPDT_G7231,				// 14
			PPDT_GSM,				// 15
			PPDT_NC_GSM,			// 16
			PPDT_MOTOROLA,			// 17
			PPDT_SMS,				// 18
			PPDT_G726_32,			// 19	// Tadiran
			PPDT_IMBE,				// 20	// Tadiran digital
			PPDT_AMBE_HR,			// 21	// Tadiran digital
			PPDT_AMBE_PHASE2,		// 22	// Tadiran digital
			PPDT_G728,				// 23	// Tadiran
			PPDT_ME2EE,				// 24
			PPDT_VOX_ADPCM,			// 25	// Tadiran
			PPDT_ACELP,				// 26	// Tadiran
			PPDT_SRTP,				// 27
			PPDT_RTPPAYLOADMAP,		// 28
			PPDT_INSTANT_MESSAGE,	// 29
			PPDT_OPUS,				// 30
			PPDT_CRYPTOSUITE,		// 31
			PPDT_FILE_IDENTIFIER,	// 32
			PPDT_H264,				// 33
			PPDT_BSON,				// 34

			/// <summary>
			/// This is set explicitly and breaks the run that ends at PPDT_BSON = 34.
			/// </summary>
			PPDT_NO_AUTH = 101,		// 101  -> 164	// Data type handled by codec less replay
		}

		/// <summary>
		/// Frame header
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1) ]
		public struct REPLAY_FRAME_HDR
		{
			/// <summary>
			/// 1 + 1 + 4 = 6 bytes. DataLength is unaligned at offset 2.
			/// </summary>
			public byte Flags;		// Comparator/Silence strip etc
			public byte DataType;	// Encoding algorithm type
			public uint DataLength;	// Length of data in bytes
		}

		/// <summary>
		/// RA time converter structures
		/// </summary>
		public enum RA_TIME_CONVERTER_DAYS_CHANGED : uint
		{
			RADC_NOT_CHANGED,
			RADC_PREVIOUS_DAY,
			RADC_NEXT_DAY
		}

		public enum RECALARM_ERROR_CODE : uint
		{
			/// <summary>
			/// Values start at 1, so 0 is not an error code.
			/// </summary>
			REC_DEVICE_UNKNOWN = 1,
			REC_SCHEDULE_UNKNOWN,
			REC_GENERAL_COMMS,
			REC_GENERAL_MEMORY,
			REC_NOTHING_SELECTED_REMOVE,
			REC_NOTHING_SELECTED_ADD,
			REC_BLANK_SCHEDULE_NAME,
			REC_INVALID_SCHEDULE_NAME,
			REC_BLANK_NO_CALLS,
			REC_INVALID_NO_CALLS,
			REC_BLANK_CONST_CALLS,
			REC_INVALID_CONST_CALLS,
			REC_NO_ACTIVE_DAYS,
			REC_SCHED_START_TIME_HRS_BLANK,
			REC_SCHED_START_TIME_HRS_INVALID,
			REC_SCHED_START_TIME_MNS_BLANK,
			REC_SCHED_START_TIME_MNS_INVALID,
			REC_SCHED_END_TIME_HRS_BLANK,
			REC_SCHED_END_TIME_HRS_INVALID,
			REC_SCHED_END_TIME_MNS_BLANK,
			REC_SCHED_END_TIME_MNS_INVALID,
			REC_SCHED_END_EARLIER_THAN_START,
			REC_SCHED_END_TIME_MNS_TOO_BIG,
			REC_SCHED_END_TIME_HRS_TOO_BIG,
			REC_SCHED_START_TIME_MINS_TOO_BIG,
			REC_SCHED_START_TIME_HRS_TOO_BIG,
			REC_ZERO_CONST_CALLS,
			REC_ZERO_NO_CALLS,
		}
		#endregion

		#region Neon Replay Data 4

		/// <summary>
		/// New replay data header
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct REPLAY_HEADER_CTI
		{
			/// <summary>
			/// 17 + 17 + 16 = 50 bytes.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
			public string StartTime;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
			public string EndTime;
			public uint Duration;
			public uint AudioID;
			public uint NumExtraFields;
			public uint DataLength;
		}

		/// <summary>
		/// New replay data header
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct REPLAY_HEADER_CTI_EX
		{
			/// <summary>
			/// These strings are 18 bytes, unlike the 17 in REPLAY_HEADER_CTI, which makes the
			/// struct 52 bytes. The two layouts cannot be swapped.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
			public string StartTime;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
			public string EndTime;
			public uint Duration;
			public uint AudioID;
			public uint NumExtraFields;
			public uint DataLength;
		}
		#endregion
	}
}
