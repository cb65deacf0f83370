/*
 * Defines result codes, status and field selectors, and fixed-size records used by NamedPipe
 * messages. Every enum is stored as a 4-byte UInt32, and every struct uses sequential layout with
 * Pack = 1, so fields sit back to back with no padding and sizes follow from the field list.
 * Inline strings are marshalled as ANSI character arrays of SizeConst bytes, and booleans marked
 * I1 take one byte.
 */
using System.Runtime.InteropServices;

namespace BrariTo
{
    public partial class NamedPipe
    {
        /// <summary>
        /// Unassigned members continue from the previous value, so UT_TEAM_DOES_NOT_EXIST is 1 and
        /// UT_DATABASE_CONNECTION_ERROR is 5; inserting a member renumbers every later one.
        /// </summary>
        public enum UPDATE_TEAM_RESULT : System.UInt32
        {
            UT_SUCCESS = 0,
            UT_TEAM_DOES_NOT_EXIST,
            UT_DEPT_DOES_NOT_EXIST,
            UT_INVALID_TEAM_NAME,
            UT_NO_PERMISSION,
            UT_DATABASE_CONNECTION_ERROR,
        }

        public enum UPS_STATUS : System.UInt32
        {
            UPS_UNKNOWN_STATE = 0,
            UPS_PORT_ERROR,
            UPS_OK,
            UPS_ON_BATTERY,
            UPS_BACK_TO_MAINS,
            UPS_LOW_BATTERY,
            UPS_LOST_COMM_WHILE_ON_MAINS,
            UPS_LOST_COMM_WHILE_ON_BATTERY
        }

        /// <summary>
        /// Values run 0 to 10 in declaration order; DATABASE_CONNECTION_ERROR, for example, is 8.
        /// </summary>
        public enum USER_ASSIGN_RESULT : System.UInt32
        {
            USER_ASSIGN_OK = 0,
            USER_DOES_NOT_EXIST,
            TEAM_DOES_NOT_EXIST,
            DEPT_DOES_NOT_EXIST,
            UNIT_DOES_NOT_EXIST,
            INVALID_TEAM,
            USER_EXISTS_IN_TEAM,
            USER_NOT_AN_AGENT_IN_UNIT,
            DATABASE_CONNECTION_ERROR,
            NO_PERMISSION_TO_ASSIGN_USER,
            USER_DOES_NOT_EXIST_IN_TEAM,
        }

        /// <summary>
        /// 100 + 4 = 104 bytes; a longer UserName is truncated when marshalled.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct USER_DEPARTMENTS
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 100)] public System.String UserName;
            public System.UInt32 UnitID;
        }

        /// <summary>
        /// Numbered by position alone, from 0 for UF_USERNAME to 21 for UF_REPLAY_VALUE.
        /// </summary>
        public enum USER_FIELD : System.UInt32
        {
            UF_USERNAME = 0,
            UF_DISABLED,
            UF_USER_MANAGEMENT,
            UF_CONFIGSYSTEM,
            UF_REPLAY,
            UF_MEDIACONTROL,
            UF_ANNOTATION,
            UF_LIVE_ACQUIRE,
            UF_REPLAYEXPORT,
            UF_ACTIVEDIRECTORY,
            UF_CALLDELETION,
            UF_CALLSUPPRESSION,
            UF_WORKSPACEUSER,
            UF_CALLSAFE,
            UF_QMUSER,
            UF_IQPAGE,
            UF_QMREPORTUSER,
            UF_QMDESIGNUSER,
            UF_ORGANIZATIONID,
            UF_PASSWORD,
            UF_REPLAY_DATABASE_FIELD,
            UF_REPLAY_VALUE
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct USER_IDENTIFICATION
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
            public System.String Username;
        }

        public enum USER_MEDIA_CONTROL_PERMISSION : System.UInt32
        {
            MCP_NONE = 0,
            MCP_REMOVE_MEDIA,
            MCP_FULL_CONTROL
        }

        public enum USER_STATUS : System.UInt32
        {
            USER_ADD = 0,
            USER_DELETE,
            USER_MODIFY,
            USER_SETTING,
            USER_LOGIN,
            USER_SHARED_SEARCH
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct USER_TEAMS
        {
            /// <summary>
            /// Same fields as USER_DEPARTMENTS in the opposite order, so the two 104-byte records
            /// are not interchangeable byte for byte.
            /// </summary>
            public System.UInt32 OrgId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 100)] public System.String UserName;
        }

        /// <summary>
        /// 257 + 544 + 1 = 802 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct USER_VALIDATION_REQUEST
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
            public System.String Username;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 544)]
            public System.String Password;
            /// <summary>
            /// I1 marshals the flag as one byte instead of the 4-byte default for Boolean.
            /// </summary>
            [MarshalAs(UnmanagedType.I1)]
            public System.Boolean ActiveDirectory;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct UserValidationResponse
        {
            [MarshalAs(UnmanagedType.I1)] public System.Boolean Success;
            /// <summary>
            /// Embedded inline, so the record is 1 byte plus the size of OrganisationUserDetails.
            /// </summary>
            public OrganisationUserDetails UserPermissions;
        }

        public enum VADConfigResult : System.UInt32
        {
            VADCR_OK = 0,
            VADCR_InvalidWindowSize,
            VADCR_InvalidMinSTE,
            VADCR_InvalidMinZCR,
            VADCR_InvalidMaxZCR,
            VADCR_InvalidMinActivity,
            VADCR_InvalidActivityEndHangTime
        }

        public enum VOIP_COMPRESSION_TYPES : System.UInt32
        {
            VOIP_UNKNOWN = 0,
            VOIP_GSM,
            VOIP_G729A,
            /// <summary>
            /// Equal to 3, the count of members before it.
            /// </summary>
            VOIP_MAX_ITEMS
        }

        /// <summary>
        /// 2 + 1 + 1 = 4 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct WARN_TONE_SIG_PARAM
        {
            public System.UInt16 WarnToneLevel;
            [MarshalAs(UnmanagedType.I1)] public System.Boolean WarnTonePeriod;
            [MarshalAs(UnmanagedType.I1)] public System.Boolean MandatoryWarnTone;
        }

        /// <summary>
        /// Each IntPtr takes 4 or 8 bytes by process bitness, so this size differs between 32-bit
        /// and 64-bit processes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct WEBSEARCHCRITERIA
        {
            public SEARCHCRITERIA Criteria;
            public System.IntPtr Data1;
            public System.IntPtr Data2;
        }

        public enum eISDN_FRAMING_SYSTEM : System.UInt32
        {
            IFS_T1 = 0,
            IFS_E1
        }

        public enum eISDN_SIGNALLING_MODE : System.UInt32
        {
            ISM_NONE = 0,
            ISM_ISDN,
            ISM_E1_DPNSS,
            ISM_E1_DASS2,
            ISM_E1_MFR2,
            ISM_T1_NFAS
        }

        /// <summary>
        /// Values 2 and 3 have no name here; casting them gives a value matching no member.
        /// </summary>
        public enum eSMARTWORKS_ISDN_MODE : System.UInt32
        {
            SWIM_NFAS = 0,
            SWIM_ISDN = 1,
            SWIM_DASS2 = 4,
            SWIM_DPNSS = 5,
            SWIM_MFR2 = 6
        }
    }
}
