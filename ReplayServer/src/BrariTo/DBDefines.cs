/*
 * Defines the field catalogue for call-record database tables: a numbered list of record fields
 * (DBRECENUM), a list of storage kinds (DBRECTYPE), and static lookups that link the two. GetType
 * maps a field to its storage kind, returns Text for the numbered annotation block, and throws for
 * any value it does not list. IsRestricted flags a fixed set of fields and returns false for
 * everything else, including unknown values. The Is*Type predicates classify a storage kind only
 * by the numeric band its value falls in, so the gaps at 1001, 2001 and 5001 in DBRECTYPE matter.
 * The packed structs give a fixed byte layout for field descriptions, and each of the smaller
 * value enums includes an Any member.
 */
using System;
using System.Runtime.InteropServices;
using log4net;

namespace BrariTo
{
    /// <summary>
    /// Contains all the structural defintion for the database tables used in i_Logger
    /// </summary>
    public static class DBDefines
    {
        /// <summary>
        /// Sets the SizeConst of DBDESCFIELD.ShortName, so changing it changes the marshalled
        /// struct size and the offset of LongName after it.
        /// </summary>
        public const int SHORTNAMELENGTH = 9;
        /// <summary>
        /// Sets the SizeConst of DBDESCFIELD.LongName, the last field of that struct; changing it
        /// changes the total marshalled size.
        /// </summary>
        public const int LONGNAMELENGTH = 81;
        /// <summary>
        /// A public limit of 250 for the searchable IM text field, offered to callers; no method in
        /// this class checks lengths against it.
        /// </summary>
        public const int MAX_IM_SEARCHABLE_TEXT_FIELD_LENGTH = 250;

        /// <summary>
        /// Every field a record can hold. Members after the first take implicit values that count
        /// up by one, so inserting a member anywhere but directly before MAX_DBRE renumbers every
        /// member after it. Any stored or marshalled numbers, such as DBDESCFIELD.RecEnum, would
        /// then point at different fields. New fields belong just before MAX_DBRE, and each needs a
        /// case in GetType or GetType will throw for it.
        /// </summary>
        public enum DBRECENUM
        {
            /// <summary>
            /// Numbering starts at 1, so 0 (the default of an unset DBRECENUM) names no field and
            /// makes GetType throw.
            /// </summary>
            DBRE_Start_DateTime = 1
            , DBRE_CallID
            , DBRE_PP_ID
            , DBRE_First_Frame
            , DBRE_Last_Frame
            , DBRE_Call_Flags
            , DBRE_Device_ID
            , DBRE_Calling_Name
            , DBRE_Called_Name
            , DBRE_Calling_IP_Address
            , DBRE_Called_IP_Address
            , DBRE_Calling_MAC
            , DBRE_Called_MAC
            , DBRE_End_DateTime
            , DBRE_MaxParties
            , DBRE_Calling_Digits
            , DBRE_Called_Digits
            , DBRE_Duration
            , DBRE_Extension
            , DBRE_OtherParty
            , DBRE_Direction
            , DBRE_Trunk
            , DBRE_Agent_Group
            , DBRE_Channel_Name
            , DBRE_Correlation_Number
            , DBRE_LogicalChannel
            , DBRE_RamID
            , DBRE_CardID
            , DBRE_PhysicalChannel
            , DBRE_RingTime
            , DBRE_Partner_CallID
            , DBRE_AlgorithmType
            , DBRE_CallerID
            , DBRE_DialledDigits
            , DBRE_CallerNumber
            , DBRE_CallerName
            , DBRE_CalledNumber
            , DBRE_CalledName
            , DBRE_Description
            , DBRE_TransRef
            , DBRE_UserFlags          //clipping flags
            , DBRE_AParty
            , DBRE_BParty
            , DBRE_ChannelNameA
            , DBRE_ChannelNameB
            , DBRE_ChannelNumber
            , DBRE_CallReference
            , DBRE_ConditionCode
            , DBRE_LinkID
            , DBRE_CallHandle
            , DBRE_OrigCallHandle
            , DBRE_CallGUID
            , DBRE_ExpiryDate
            , DBRE_Category
            , DBRE_SubCategory
            , DBRE_CallType
            , DBRE_EventStatus
            , DBRE_APartyType
            , DBRE_BPartyType
            , DBRE_ChannelID
            , DBRE_CallHandle1
            , DBRE_CallHandle2
            , DBRE_CallHandle3
            , DBRE_AudioEncoding
            , DBRE_EncryptionState
            , DBRE_SecureKey
            , DBRE_RcvMode
            , DBRE_UnitID
            , DBRE_UnitAlias
            , DBRE_ResourceID
            , DBRE_ResourceAlias
            , DBRE_UserID
            , DBRE_UserAlias
            , DBRE_ConsoleUnitID
            , DBRE_ConsoleUnitAlias
            , DBRE_ConsoleUserID
            , DBRE_ConsoleUserAlias
            , DBRE_ZoneID
            , DBRE_ZoneAlias
            , DBRE_SiteID
            , DBRE_SiteAlias
            , DBRE_TalkChannelType
            , DBRE_AudioAvailable
            , DBRE_Frequency
            , DBRE_PLCode
            , DBRE_CallDurationTruncated
            , DBRE_NAS_FirstFrame
            , DBRE_NAS_LastFrame
            , DBRE_EndOfCallReason
            , DBRE_AudioDestCondition
            , DBRE_CallShedStatus
            , DBRE_CallerSubAddress
            , DBRE_CalledSubAddress
            , DBRE_BaudRate
            , DBRE_AnnotationRef
            , DBRE_AnnotationText
            , DBRE_CallPriority
            , DBRE_CommunicationType
            , DBRE_SimplexDuplex
            , DBRE_AIEncryptionType
            , DBRE_EncryptionFlag
            , DBRE_CallingSSI
            , DBRE_CallingESN
            , DBRE_CalledPartyType
            , DBRE_CalledSSI
            , DBRE_CalledESN
            , DBRE_TDPCallKey
            , DBRE_VoIPSourceIP
            , DBRE_VoIPSourcePort
            , DBRE_VoIPDestinationIP
            , DBRE_VoIPDestinationPort
            , DBRE_Recorded_IP_Address
            , DBRE_Console
            , DBRE_DeviceReference
            , DBRE_LineID
            , DBRE_LineText
            , DBRE_DigitalSignature
            , DBRE_SIPToAddress
            , DBRE_SIPFromAddress
            , DBRE_ExtensionName
            , DBRE_OtherPartyName
            , DBRE_SegmentID
            , DBRE_NAS_ID
            , DBRE_NAS_CallID
            , DBRE_AgentID
            , DBRE_AgentName
            , DBRE_CallIdentification
            , DBRE_TerminalID
            , DBRE_RadioChannelID
            , DBRE_TalkGroup
            , DBRE_ITSI
            , DBRE_SubscriberAlias
            , DBRE_TransferredTo
            , DBRE_SIPCallID
            , DBRE_SIPUserAgent
            , DBRE_SIPCcHandle
            , DBRE_SIPCallMode
            , DBRE_SIPCallingPartyFirstName
            , DBRE_SIPCallingPartyLastName
            , DBRE_SIPCalledPartyFirstName
            , DBRE_SIPCalledPartyLastName
            , DBRE_AudioID
            , DBRE_CampaignName
            , DBRE_QueueName
            , DBRE_TurretMAC
            , DBRE_FromID
            , DBRE_ToID
            , DBRE_SpkBusCallID
            , DBRE_ConferenceID
            , DBRE_Emergency
            , DBRE_HandsetSpeakerInfo
            , DBRE_StationID
            , DBRE_TraderID
            , DBRE_LineLAC
            , DBRE_TraderName
            , DBRE_LineName
            , DBRE_Outcome
            , DBRE_AccountID
            , DBRE_AccountName
            , DBRE_List
            , DBRE_PostCode
            , DBRE_CallVisionID
            , DBRE_NAS_DigitalSignature
            , DBRE_Escalation
            , DBRE_MotorolaCallType
            , DBRE_Community
            , DBRE_NPA
            , DBRE_MainNPA
            , DBRE_XCord
            , DBRE_YCord
            , DBRE_ZCord
            , DBRE_HouseNum
            , DBRE_HouseSuff
            , DBRE_PrefixDir
            , DBRE_StreetName
            , DBRE_StreetSuff
            , DBRE_TrailingDir
            , DBRE_State
            , DBRE_ExtraInfo
            , DBRE_COS
            , DBRE_TOS
            , DBRE_Exchange
            , DBRE_ESN
            , DBRE_MainNum
            , DBRE_OrderNum
            , DBRE_NenaID
            , DBRE_CountyID
            , DBRE_AIPID
            , DBRE_SourceID
            , DBRE_Misc
            , DBRE_CallCode
            , DBRE_Comments
            , DBRE_CellID
            , DBRE_SecID
            , DBRE_TARCode
            , DBRE_Reserved
            , DBRE_ALT
            , DBRE_NenaReserved
            , DBRE_DPID
            , DBRE_Reserved2
            , DBRE_CallSafe_NAS_ID
            , DBRE_CallSafe_NAS_FirstFrame
            , DBRE_CallSafe_NAS_LastFrame
            , DBRE_CallSafe_State
            , DBRE_CallSafe_Tag
            , DBRE_CallSafe_DigitalSignature
            , DBRE_Network
            , DBRE_NetworkID
            , DBRE_BBID
            , DBRE_GenesysCallID
            , DBRE_HoldTime
            , DBRE_ParkTime
            , DBRE_Calling_Number
            , DBRE_Answering_Number
            , DBRE_Answering_Name
            , DBRE_Connected_Time
            , DBRE_CTI_Call
            , DBRE_SMS_Text
            , DBRE_RTP_Channel
            , DBRE_Suppressed_Call
            , DBRE_External_CallID
            , DBRE_Pivot
            , DBRE_Owner
            , DBRE_DDI
            , DBRE_AnsweredBy
            , DBRE_ApplicationID
            , DBRE_EADS_CallID
            , DBRE_QM_EvaluatedBy
            , DBRE_QM_EvaluationCount
            , DBRE_QM_EvaluationScore
            , DBRE_ScreenRecording_ID
            , DBRE_ScreenRecording_Extra
            , DBRE_AudioStatus
            , DBRE_Nexidia_CallID
            , DBRE_Nexidia_Score
            , DBRE_PFyre_CallID
            , DBRE_PFyre_SegmentID
            , DBRE_CiscoUnifiedCallID
            , DBRE_OrganisationID
            , DBRE_Global_CallID
            , DBRE_MicStatus
            , DBRE_TurretSerialNo
            , DBRE_PrivateFlag
            , DBRE_Appearance
            , DBRE_Function
            , DBRE_VLA
            , DBRE_RadioTerminalID
            , DBRE_CoverageID
            , DBRE_TETRAPOLCallType
            , DBRE_TETRAPOLPriority
            , DBRE_TETRAPOLCipheringState
            , DBRE_NetworkOrganisation
            , DBRE_SwitchID
            , DBRE_LABSID
            , DBRE_RedirectingNumber
            , DBRE_RedirectingName
            , DBRE_RedirectionNumber
            , DBRE_RedirectionName
            , DBRE_DNISDigits
            , DBRE_DNISDescription
            , DBRE_TelexRDCallType
            , DBRE_TelexRDCallFormat
            , DBRE_TelexRDUnitID
            , DBRE_UCS_CallType
            , DBRE_UCS_Key
            , DBRE_UCS_Salt
            , DBRE_UCS_Scheme
            , DBRE_UCS_CertId
            , DBRE_TigCallerSubscriber
            , DBRE_TigCalledSubscriber
            , DBRE_TigPriority
            , DBRE_TigCallType
            , DBRE_TigNode
            , DBRE_TigDevice
            , DBRE_TigSlot
            , DBRE_TigCallID
            , DBRE_TigSubscriberType
            , DBRE_TigGPSLocation
            , DBRE_SwitchName
            , DBRE_Brand
            , DBRE_Department
            , DBRE_Country
            , DBRE_Region
            , DBRE_Language
            , DBRE_ISSI_GSSI
            , DBRE_TeleWareImportDateTime
            , DBRE_UniqueObjectID
            , DBRE_IXVIRA_CallGUID
            , DBRE_ServiceGroupID
            , DBRE_ServiceGroupName
            , DBRE_SolidusCallType
            , DBRE_McadiUnitAlias
            , DBRE_McadiResourceAlias
            , DBRE_PushToTalk
            , DBRE_AISID
            , DBRE_IM_SearchableText
            , DBRE_IM_DeliveryFailureReason
            , DBRE_IM_RoomName
            , DBRE_CiscoIMCallType
            , DBRE_MediaType
            , DBRE_RodToggleTime
            , DBRE_RodInitiallyRecording
            , DBRE_ConversationId
            , DBRE_TurretIdentity
            , DBRE_TraderIdentity
            , DBRE_Dynamic_Recording_Initial_Status
            , DBRE_HitachiIndexedFlag
            , DBRE_External_Start_DateTime
            , DBRE_SIPConferenceID
            , DBRE_MasterKey
            , DBRE_KEKFingerprint
            , DBRE_NonceSalt
            , DBRE_KeySalt
            , DBRE_KeyDerivationRate
            , DBRE_Cipher
            , DBRE_KDF
            , DBRE_KDFIterations
            , DBRE_FirmName
            , DBRE_GroupID
            , DBRE_Call_Encryption_State
            , DBRE_AgentIdString
            , DBRE_IPTradeCallType
            , DBRE_SessionID
            , DBRE_OIT_ContentLocation
            , DBRE_CallSafe_OwningUserName
            , DBRE_DeviceLocation
            , DBRE_ResourceType
            , DBRE_Participants
            , DBRE_Exception
            , DBRE_IpcUnigy360TraderID
            , DBRE_TenantName
            , DBRE_SourceLineId
            , DBRE_CallPriorityAsText
            , DBRE_IsPrivate
            , DBRE_IsEmergency
            , DBRE_SelectedGroups
            , DBRE_RadioSource
            , DBRE_Gateway
            , DBRE_MAW_RadioId
            , DBRE_MAW_CallType
            , DBRE_AD_UID
            , DBRE_AD_FN
            , DBRE_AD_LN
            , DBRE_AD_Email
            , DBRE_AD_Department
            , DBRE_AD_Manager
            , DBRE_AlertingDateTime
            , DBRE_ConnectedDateTime
            , DBRE_Is_eCall
            , DBRE_FrequentisLifeXDisconnectSource
            , DBRE_AlertingNumber
            , DBRE_ConnectedNumber
            , DBRE_FrequentisLifeXRecordingType
            , DBRE_IncidentId
            , DBRE_OperatorPosition
            , DBRE_RoleName
            , DBRE_FrequentisLifeXGroupType
            , DBRE_ConferenceMaster
            , DBRE_ParticipantType
            , DBRE_Mail
            , DBRE_OtherPartyMail
            , DBRE_MaxParticipants
            , DBRE_RecordingReason
            , DBRE_AD_CustomAttribute
            , DBRE_InteractionID
            , DBRE_InteractionIDKey
            , DBRE_BaseInteractionID
            , DBRE_BaseInteractionIDKey
            , DBRE_CallState
            , DBRE_InitiatedDateTime
            , DBRE_QueuedDateTime
            , DBRE_QueueWaitDuration
            , DBRE_RingDuration
            , DBRE_CiscoConnectionID
            , DBRE_ConsultInteractionID
            , DBRE_TransferredFrom
            , DBRE_TransferredBy
            , DBRE_PeripheralID
            , DBRE_ANI
            , DBRE_SkillGroupNumber
            , DBRE_SkillGroupID
            , DBRE_SkillGroupName
            , DBRE_QueueID
            , DBRE_AgentSkillTargetID
            , DBRE_RouterCallKeyDay
            , DBRE_RouterCallKeyCallID
            , DBRE_RouterCallKeySequenceNumber
            , DBRE_ServiceID
            , DBRE_ServiceName
            , DBRE_CallTypeID
            , DBRE_CallTypeName
            , DBRE_CiscoGUID
            , DBRE_Skillset
            , DBRE_CDN
            , DBRE_Supervisor
            , DBRE_Application
            , DBRE_ContactID
            , MAX_DBRE
            , DBRE_AnnotationTextFirst  = 1000
            , DBRE_AnnotationTextLast   = 1086
        } ;

       
         /// <summary>
         /// Storage kinds, grouped into numeric bands that the Is*Type predicates below rely on: 1
         /// to 1000 are read as strings, 1001 to 2000 as 32-bit unsigned, 2001 to 5000 as 64-bit
         /// unsigned, and 5001 and up as binary. A new kind must take a value inside the band whose
         /// predicate should accept it, not simply be appended at the end.
         /// </summary>
         public enum DBRECTYPE
        {
             /// <summary>
             /// Value 0 lies below every band, so IsStringType, IsUIntType, IsUInt32Type,
             /// IsUInt64Type and IsBinaryType all return false for it.
             /// </summary>
             DBRT_Unknown = 0,
             /// <summary>
             /// Text is 1 and, with Number 2, DateTime 3 and UnicodeString 4, falls in the string
             /// band, so IsStringType is true for all four.
             /// </summary>
             DBRT_Text,
             DBRT_Number,
             DBRT_DateTime,
             DBRT_UnicodeString,
             /// <summary>
             /// Starts the 32-bit band at 1001. Every enum-like kind after it counts up from here:
             /// Bool is 1002, MilliSeconds 1003, Direction 1004, and the last one before
             /// DBRT_ULONG64 ends at 1032. IsUInt32Type and IsUIntType therefore return true for
             /// each of them.
             /// </summary>
             DBRT_ULONG = 1001,
             /// <summary>
             /// Bool (1002) sits inside the 32-bit band, so a caller branching on IsUInt32Type
             /// handles boolean fields as unsigned integers.
             /// </summary>
             DBRT_Bool,
             DBRT_MilliSeconds,
             DBRT_Direction,
             DBRT_AI_Encryption,
             DBRT_PartyType,
             DBRT_CommunicationType,
             DBRT_EncryptionFlag,
             DBRT_SimplexDuplex,
             DBRT_MotorolaCallType,
             DBRT_AudioAvailable,
             DBRT_EndOfCallReason,
             DBRT_CallSafeState,
             DBRT_AudioStatus,
             DBRT_Organisation,
             DBRT_TETRAPOL_CallType,
             DBRT_TETRAPOL_Priority,
             DBRT_TETRAPOL_CipheringState,
             DBRT_RohillTIG_CallType,
             DBRT_RohillTIG_SubscriberType,
             DBRT_RohillTIG_Priority,
             DBRT_UCS_CallType,
             DBRT_UCS_Scheme,
             DBRT_SolidusCallType,
             DBRT_CiscoIMCallType,
             DBRT_MediaType,
             DBRT_DynamicRecordingType,
             DBRT_IPTradeCallType,
             DBRT_MAWCallType,
             DBRT_FrequentisLifeXDisconnectSource,
             DBRT_FrequentisLifeXRecordingType,
             DBRT_FrequentisLifeXGroupType,
             /// <summary>
             /// Starts the 64-bit band at 2001. IsUInt64Type and IsUIntType are true for it, and
             /// IsUInt32Type is false because that check stops below 2001.
             /// </summary>
             DBRT_ULONG64 = 2001,
             /// <summary>
             /// Starts the binary band at 5001, the only value IsBinaryType accepts among the named
             /// members. It lies outside IsUIntType, which stops below 5001.
             /// </summary>
             DBRT_BINARY = 5001,
         } ;

        /// <summary>
        /// Returns the storage kind for a record field through a single switch. Cases are grouped
        /// by returned kind; a group's first label carries the comment and the rest fall through to
        /// its return. C# rejects a duplicate case label, so each field can appear in at most one
        /// group. Values with no case go to the default branch, which accepts only the annotation
        /// block and otherwise throws. So callers must handle ArgumentOutOfRangeException or pass
        /// only listed fields.
        /// </summary>
        public static DBRECTYPE GetType(DBRECENUM field)
        {
            // The switch matches on the enum's underlying int, so a value cast from an integer
            // that no member carries still reaches the default branch.
            switch (field)
            {
            // Unknown types
            case DBRECENUM.DBRE_Correlation_Number:
            // Fields in this group report DBRT_Unknown (0), which every Is*Type predicate rejects,
            // so callers that decide on those predicates choose none of their string, integer or
            // binary paths.
            case DBRECENUM.DBRE_Partner_CallID:
            case DBRECENUM.DBRE_AParty:
            case DBRECENUM.DBRE_BParty:
            case DBRECENUM.DBRE_ChannelNameA:
            case DBRECENUM.DBRE_ChannelNameB:
            case DBRECENUM.DBRE_ChannelNumber:
            case DBRECENUM.DBRE_CallReference:
            case DBRECENUM.DBRE_ConditionCode:
            case DBRECENUM.DBRE_LinkID:
            case DBRECENUM.DBRE_CallHandle:
            case DBRECENUM.DBRE_OrigCallHandle:
            case DBRECENUM.DBRE_ExpiryDate:
            case DBRECENUM.DBRE_Category:
            case DBRECENUM.DBRE_SubCategory:
            case DBRECENUM.DBRE_EventStatus:
            case DBRECENUM.DBRE_APartyType:
            case DBRECENUM.DBRE_BPartyType:
            case DBRECENUM.DBRE_ChannelID:
            case DBRECENUM.DBRE_CallHandle1:
            case DBRECENUM.DBRE_CallHandle2:
            case DBRECENUM.DBRE_CallHandle3:
            case DBRECENUM.DBRE_AudioEncoding:
            case DBRECENUM.DBRE_SecureKey:
            case DBRECENUM.DBRE_RcvMode:
            case DBRECENUM.DBRE_UnitID:
            case DBRECENUM.DBRE_UnitAlias:
            case DBRECENUM.DBRE_UserAlias:
            case DBRECENUM.DBRE_ConsoleUnitID:
            case DBRECENUM.DBRE_ConsoleUnitAlias:
            case DBRECENUM.DBRE_ConsoleUserID:
            case DBRECENUM.DBRE_ConsoleUserAlias:
            case DBRECENUM.DBRE_TalkChannelType:
            case DBRECENUM.DBRE_Frequency:
            case DBRECENUM.DBRE_PLCode:
            case DBRECENUM.DBRE_CallDurationTruncated:
            case DBRECENUM.DBRE_AudioDestCondition:
            case DBRECENUM.DBRE_CallShedStatus:
            case DBRECENUM.DBRE_BaudRate:
            case DBRECENUM.DBRE_AgentID:
            case DBRECENUM.DBRE_Network:
            case DBRECENUM.DBRE_BBID:
            case DBRECENUM.DBRE_HoldTime:
            case DBRECENUM.DBRE_ParkTime:
            case DBRECENUM.DBRE_Connected_Time:
            case DBRECENUM.DBRE_TigNode:
            case DBRECENUM.DBRE_TigDevice:
            case DBRECENUM.DBRE_TigSlot:
            case DBRECENUM.DBRE_HitachiIndexedFlag:
                // Returning Unknown here is an explicit answer, not the failure path; only the
                // default branch throws.
                return DBRECTYPE.DBRT_Unknown;

            // Strings
            case DBRECENUM.DBRE_Calling_Name:
            // Start of the Text group, which also takes fields whose names suggest numbers or
            // addresses, such as digits, ports held as text, coordinates and IP addresses; the
            // switch, not the name, decides the kind.
            case DBRECENUM.DBRE_Called_Name:
            case DBRECENUM.DBRE_Calling_IP_Address:
            case DBRECENUM.DBRE_Called_IP_Address:
            case DBRECENUM.DBRE_Calling_MAC:
            case DBRECENUM.DBRE_Called_MAC:
            case DBRECENUM.DBRE_Calling_Digits:
            case DBRECENUM.DBRE_Called_Digits:
            case DBRECENUM.DBRE_Extension:
            case DBRECENUM.DBRE_OtherParty:
            case DBRECENUM.DBRE_Trunk:
            case DBRECENUM.DBRE_Agent_Group:
            case DBRECENUM.DBRE_Channel_Name:
            case DBRECENUM.DBRE_DialledDigits:
            case DBRECENUM.DBRE_CallerNumber:
            case DBRECENUM.DBRE_CallerName:
            case DBRECENUM.DBRE_CalledNumber:
            case DBRECENUM.DBRE_CalledName:
            case DBRECENUM.DBRE_Description:
            case DBRECENUM.DBRE_TransRef:
            case DBRECENUM.DBRE_CallGUID:
            case DBRECENUM.DBRE_CallType:
            case DBRECENUM.DBRE_ResourceAlias:
            case DBRECENUM.DBRE_UserID:
            case DBRECENUM.DBRE_ZoneAlias:
            case DBRECENUM.DBRE_SiteAlias:
            case DBRECENUM.DBRE_CallerSubAddress:
            case DBRECENUM.DBRE_CalledSubAddress:
            case DBRECENUM.DBRE_AnnotationRef:
            // DBRE_AnnotationText, the single member in the main list, maps here; the separate
            // block 1000 to 1086 is handled in the default branch and reaches the same kind.
            case DBRECENUM.DBRE_AnnotationText:
            case DBRECENUM.DBRE_CallingESN:
            case DBRECENUM.DBRE_CalledESN:
            case DBRECENUM.DBRE_TDPCallKey:
            case DBRECENUM.DBRE_VoIPSourceIP:
            case DBRECENUM.DBRE_VoIPDestinationIP:
            case DBRECENUM.DBRE_Recorded_IP_Address:
            case DBRECENUM.DBRE_Console:
            case DBRECENUM.DBRE_DeviceReference:
            case DBRECENUM.DBRE_LineID:
            case DBRECENUM.DBRE_LineText:
            case DBRECENUM.DBRE_DigitalSignature:
            case DBRECENUM.DBRE_SIPToAddress:
            case DBRECENUM.DBRE_SIPFromAddress:
            case DBRECENUM.DBRE_ExtensionName:
            case DBRECENUM.DBRE_OtherPartyName:
            case DBRECENUM.DBRE_AgentName:
            case DBRECENUM.DBRE_CallIdentification:
            case DBRECENUM.DBRE_TalkGroup:
            case DBRECENUM.DBRE_ITSI:
            case DBRECENUM.DBRE_SubscriberAlias:
            case DBRECENUM.DBRE_TransferredTo:
            case DBRECENUM.DBRE_SIPCallID:
            case DBRECENUM.DBRE_SIPUserAgent:
            case DBRECENUM.DBRE_SIPCallingPartyFirstName:
            case DBRECENUM.DBRE_SIPCallingPartyLastName:
            case DBRECENUM.DBRE_SIPCalledPartyFirstName:
            case DBRECENUM.DBRE_SIPCalledPartyLastName:
            case DBRECENUM.DBRE_CampaignName:
            case DBRECENUM.DBRE_QueueName:
            case DBRECENUM.DBRE_TurretMAC:
            case DBRECENUM.DBRE_FromID:
            case DBRECENUM.DBRE_ToID:
            case DBRECENUM.DBRE_HandsetSpeakerInfo:
            case DBRECENUM.DBRE_TraderName:
            case DBRECENUM.DBRE_LineName:
            case DBRECENUM.DBRE_Outcome:
            case DBRECENUM.DBRE_AccountID:
            case DBRECENUM.DBRE_AccountName:
            case DBRECENUM.DBRE_List:
            case DBRECENUM.DBRE_PostCode:
            case DBRECENUM.DBRE_NAS_DigitalSignature:
            case DBRECENUM.DBRE_Escalation:
            case DBRECENUM.DBRE_Community:
            case DBRECENUM.DBRE_NPA:
            case DBRECENUM.DBRE_MainNPA:
            case DBRECENUM.DBRE_XCord:
            case DBRECENUM.DBRE_YCord:
            case DBRECENUM.DBRE_ZCord:
            case DBRECENUM.DBRE_HouseNum:
            case DBRECENUM.DBRE_HouseSuff:
            case DBRECENUM.DBRE_PrefixDir:
            case DBRECENUM.DBRE_StreetName:
            case DBRECENUM.DBRE_StreetSuff:
            case DBRECENUM.DBRE_TrailingDir:
            case DBRECENUM.DBRE_State:
            case DBRECENUM.DBRE_ExtraInfo:
            case DBRECENUM.DBRE_COS:
            case DBRECENUM.DBRE_TOS:
            case DBRECENUM.DBRE_Exchange:
            case DBRECENUM.DBRE_ESN:
            case DBRECENUM.DBRE_MainNum:
            case DBRECENUM.DBRE_OrderNum:
            case DBRECENUM.DBRE_NenaID:
            case DBRECENUM.DBRE_CountyID:
            case DBRECENUM.DBRE_AIPID:
            case DBRECENUM.DBRE_SourceID:
            case DBRECENUM.DBRE_Misc:
            case DBRECENUM.DBRE_CallCode:
            case DBRECENUM.DBRE_Comments:
            case DBRECENUM.DBRE_CellID:
            case DBRECENUM.DBRE_SecID:
            case DBRECENUM.DBRE_TARCode:
            case DBRECENUM.DBRE_Reserved:
            case DBRECENUM.DBRE_ALT:
            case DBRECENUM.DBRE_NenaReserved:
            case DBRECENUM.DBRE_DPID:
            case DBRECENUM.DBRE_Reserved2:
            case DBRECENUM.DBRE_CallSafe_Tag:
            case DBRECENUM.DBRE_CallSafe_DigitalSignature:
            case DBRECENUM.DBRE_NetworkID:
            case DBRECENUM.DBRE_Calling_Number:
            case DBRECENUM.DBRE_Answering_Number:
            case DBRECENUM.DBRE_Answering_Name:
            case DBRECENUM.DBRE_SMS_Text:
            case DBRECENUM.DBRE_RTP_Channel:
            case DBRECENUM.DBRE_External_CallID:
            case DBRECENUM.DBRE_Pivot:
            case DBRECENUM.DBRE_Owner:
            case DBRECENUM.DBRE_DDI:
            case DBRECENUM.DBRE_AnsweredBy:
            case DBRECENUM.DBRE_QM_EvaluatedBy:
            case DBRECENUM.DBRE_ScreenRecording_ID:
            case DBRECENUM.DBRE_ScreenRecording_Extra:
            case DBRECENUM.DBRE_PFyre_CallID:
            case DBRECENUM.DBRE_PFyre_SegmentID:
            case DBRECENUM.DBRE_Global_CallID:
            case DBRECENUM.DBRE_MicStatus:
            case DBRECENUM.DBRE_TurretSerialNo:
            case DBRECENUM.DBRE_PrivateFlag:
            case DBRECENUM.DBRE_Appearance:
            case DBRECENUM.DBRE_Function:
            case DBRECENUM.DBRE_VLA:
            case DBRECENUM.DBRE_RadioTerminalID:
            case DBRECENUM.DBRE_CoverageID:
            case DBRECENUM.DBRE_NetworkOrganisation:
            case DBRECENUM.DBRE_SwitchID:
            case DBRECENUM.DBRE_LABSID:
            case DBRECENUM.DBRE_RedirectingNumber:
            case DBRECENUM.DBRE_RedirectingName:
            case DBRECENUM.DBRE_RedirectionNumber:
            case DBRECENUM.DBRE_RedirectionName:
            case DBRECENUM.DBRE_DNISDigits:
            case DBRECENUM.DBRE_DNISDescription:
            case DBRECENUM.DBRE_TelexRDCallType:
            case DBRECENUM.DBRE_TelexRDCallFormat:
            case DBRECENUM.DBRE_TelexRDUnitID:
            case DBRECENUM.DBRE_UCS_CertId:
            case DBRECENUM.DBRE_TigCallerSubscriber:
            case DBRECENUM.DBRE_TigCalledSubscriber:
            case DBRECENUM.DBRE_TigCallID:
            case DBRECENUM.DBRE_TigGPSLocation:
            case DBRECENUM.DBRE_SwitchName:
            case DBRECENUM.DBRE_Brand:
            case DBRECENUM.DBRE_Department:
            case DBRECENUM.DBRE_Country:
            case DBRECENUM.DBRE_Region:
            case DBRECENUM.DBRE_Language:
            case DBRECENUM.DBRE_UniqueObjectID:
            case DBRECENUM.DBRE_IXVIRA_CallGUID:
            case DBRECENUM.DBRE_ServiceGroupName:
            case DBRECENUM.DBRE_McadiUnitAlias:
            case DBRECENUM.DBRE_McadiResourceAlias:
            // Text kind for the searchable IM text; this method applies no length limit, including
            // MAX_IM_SEARCHABLE_TEXT_FIELD_LENGTH.
            case DBRECENUM.DBRE_IM_SearchableText:
            case DBRECENUM.DBRE_IM_DeliveryFailureReason:
            case DBRECENUM.DBRE_IM_RoomName:
            case DBRECENUM.DBRE_ConversationId:
            case DBRECENUM.DBRE_TurretIdentity:
            case DBRECENUM.DBRE_TraderIdentity:
            case DBRECENUM.DBRE_SIPConferenceID:
            case DBRECENUM.DBRE_Cipher:
            case DBRECENUM.DBRE_KDF:
            case DBRECENUM.DBRE_FirmName:
            case DBRECENUM.DBRE_AgentIdString:
            case DBRECENUM.DBRE_SessionID:
            case DBRECENUM.DBRE_OIT_ContentLocation:
            case DBRECENUM.DBRE_CallSafe_OwningUserName:
            case DBRECENUM.DBRE_DeviceLocation:
            case DBRECENUM.DBRE_ResourceType:
            case DBRECENUM.DBRE_Participants:
            case DBRECENUM.DBRE_Exception:
            case DBRECENUM.DBRE_IpcUnigy360TraderID:
            case DBRECENUM.DBRE_TenantName:
            case DBRECENUM.DBRE_SourceLineId:
            case DBRECENUM.DBRE_CallPriorityAsText:
            case DBRECENUM.DBRE_SelectedGroups:
            case DBRECENUM.DBRE_RadioSource:
            case DBRECENUM.DBRE_Gateway:
            case DBRECENUM.DBRE_AD_UID:
            case DBRECENUM.DBRE_AD_FN:
            case DBRECENUM.DBRE_AD_LN:
            case DBRECENUM.DBRE_AD_Email:
            case DBRECENUM.DBRE_AD_Department:
            case DBRECENUM.DBRE_AD_Manager:
            case DBRECENUM.DBRE_AlertingNumber:
            case DBRECENUM.DBRE_ConnectedNumber:
            case DBRECENUM.DBRE_IncidentId:
            case DBRECENUM.DBRE_OperatorPosition:
            case DBRECENUM.DBRE_RoleName:
            case DBRECENUM.DBRE_ConferenceMaster:
            case DBRECENUM.DBRE_ParticipantType:
            case DBRECENUM.DBRE_Mail:
            case DBRECENUM.DBRE_OtherPartyMail:
            case DBRECENUM.DBRE_RecordingReason:
            case DBRECENUM.DBRE_AD_CustomAttribute:
            case DBRECENUM.DBRE_InteractionID:
            case DBRECENUM.DBRE_InteractionIDKey:
            case DBRECENUM.DBRE_BaseInteractionID:
            case DBRECENUM.DBRE_BaseInteractionIDKey:
            case DBRECENUM.DBRE_CallState:
            case DBRECENUM.DBRE_CiscoConnectionID:
            case DBRECENUM.DBRE_ConsultInteractionID:
            case DBRECENUM.DBRE_TransferredFrom:
            case DBRECENUM.DBRE_TransferredBy:
            case DBRECENUM.DBRE_PeripheralID:
            case DBRECENUM.DBRE_ANI:
            case DBRECENUM.DBRE_SkillGroupNumber:
            case DBRECENUM.DBRE_SkillGroupID:
            case DBRECENUM.DBRE_SkillGroupName:
            case DBRECENUM.DBRE_QueueID:
            case DBRECENUM.DBRE_AgentSkillTargetID:
            case DBRECENUM.DBRE_RouterCallKeyDay:
            case DBRECENUM.DBRE_RouterCallKeyCallID:
            case DBRECENUM.DBRE_RouterCallKeySequenceNumber:
            case DBRECENUM.DBRE_ServiceID:
            case DBRECENUM.DBRE_ServiceName:
            case DBRECENUM.DBRE_CallTypeID:
            case DBRECENUM.DBRE_CallTypeName:
            case DBRECENUM.DBRE_CiscoGUID:
            case DBRECENUM.DBRE_Skillset:
            case DBRECENUM.DBRE_CDN:
            case DBRECENUM.DBRE_Supervisor:
            case DBRECENUM.DBRE_Application:
            case DBRECENUM.DBRE_ContactID:
                // DBRT_Text is 1, so IsStringType returns true for every field in this group.
                return DBRECTYPE.DBRT_Text;

            // Dates
            case DBRECENUM.DBRE_Start_DateTime:
            // Date and time fields; DBRT_DateTime is 3 and so also passes IsStringType, which
            // callers need to keep in mind when checking for text.
            case DBRECENUM.DBRE_End_DateTime:
            case DBRECENUM.DBRE_TeleWareImportDateTime:
            case DBRECENUM.DBRE_RodToggleTime:
            case DBRECENUM.DBRE_External_Start_DateTime:
            case DBRECENUM.DBRE_AlertingDateTime:
            case DBRECENUM.DBRE_ConnectedDateTime:
            case DBRECENUM.DBRE_InitiatedDateTime:
            case DBRECENUM.DBRE_QueuedDateTime:
                // Example: DBRE_End_DateTime returns DBRT_DateTime (3); IsStringType(3) is true
                // because 1 <= 3 < 1001.
                return DBRECTYPE.DBRT_DateTime;

            //Simple Unsigned Longs
            case DBRECENUM.DBRE_CallID:
            // Plain unsigned fields all map to DBRT_ULONG (1001), which IsUIntType and
            // IsUInt32Type both accept.
            case DBRECENUM.DBRE_PP_ID:
            case DBRECENUM.DBRE_First_Frame:
            case DBRECENUM.DBRE_Last_Frame:
            case DBRECENUM.DBRE_Call_Flags:
            case DBRECENUM.DBRE_Device_ID:
            case DBRECENUM.DBRE_MaxParties:
            case DBRECENUM.DBRE_LogicalChannel:
            case DBRECENUM.DBRE_RamID:
            case DBRECENUM.DBRE_CardID:
            case DBRECENUM.DBRE_PhysicalChannel:
            case DBRECENUM.DBRE_RingTime:
            case DBRECENUM.DBRE_AlgorithmType:
            case DBRECENUM.DBRE_CallerID:
            case DBRECENUM.DBRE_UserFlags:      //clipping flags
            case DBRECENUM.DBRE_ResourceID:
            case DBRECENUM.DBRE_ZoneID:
            case DBRECENUM.DBRE_SiteID:
            case DBRECENUM.DBRE_NAS_FirstFrame:
            case DBRECENUM.DBRE_NAS_LastFrame:
            case DBRECENUM.DBRE_CallPriority:
            case DBRECENUM.DBRE_CallingSSI:
            case DBRECENUM.DBRE_CalledSSI:
            case DBRECENUM.DBRE_VoIPSourcePort:
            case DBRECENUM.DBRE_VoIPDestinationPort:
            case DBRECENUM.DBRE_SegmentID:
            // Listed here as a 32-bit unsigned value; IsRestricted also returns true for this
            // field.
            case DBRECENUM.DBRE_NAS_ID:         //Key for NAS storage.
            case DBRECENUM.DBRE_NAS_CallID:
            case DBRECENUM.DBRE_TerminalID:
            case DBRECENUM.DBRE_RadioChannelID:
            case DBRECENUM.DBRE_SIPCcHandle:
            case DBRECENUM.DBRE_SIPCallMode:   
            case DBRECENUM.DBRE_AudioID:
            case DBRECENUM.DBRE_SpkBusCallID:
            case DBRECENUM.DBRE_ConferenceID:
            case DBRECENUM.DBRE_StationID:
            case DBRECENUM.DBRE_TraderID:
            case DBRECENUM.DBRE_LineLAC:
            case DBRECENUM.DBRE_CallVisionID:
            case DBRECENUM.DBRE_CallSafe_NAS_ID:
            case DBRECENUM.DBRE_CallSafe_NAS_FirstFrame:
            case DBRECENUM.DBRE_CallSafe_NAS_LastFrame:
            case DBRECENUM.DBRE_ApplicationID:
            case DBRECENUM.DBRE_EADS_CallID:
            case DBRECENUM.DBRE_QM_EvaluationCount:
            case DBRECENUM.DBRE_QM_EvaluationScore:
            case DBRECENUM.DBRE_Nexidia_CallID:
            case DBRECENUM.DBRE_Nexidia_Score:
            case DBRECENUM.DBRE_CiscoUnifiedCallID:
            case DBRECENUM.DBRE_ISSI_GSSI:
            case DBRECENUM.DBRE_ServiceGroupID:
            case DBRECENUM.DBRE_AISID:
            case DBRECENUM.DBRE_KeyDerivationRate:
            case DBRECENUM.DBRE_KDFIterations:
            case DBRECENUM.DBRE_GroupID:
            case DBRECENUM.DBRE_Call_Encryption_State:
            case DBRECENUM.DBRE_MAW_RadioId:
            case DBRECENUM.DBRE_MaxParticipants:
                // Example: DBRE_CallID returns 1001; IsUInt32Type gives true (1001 < 2001) and
                // IsUInt64Type gives false (1001 < 2001).
                return DBRECTYPE.DBRT_ULONG;

            // Bools
            case DBRECENUM.DBRE_Emergency:                // Stored as a ULONG for backwards comparability
            // These flags all map to DBRT_Bool (1002), which still falls in the 32-bit unsigned
            // band.
            case DBRECENUM.DBRE_CTI_Call:
            case DBRECENUM.DBRE_Suppressed_Call:
            case DBRECENUM.DBRE_PushToTalk:
            case DBRECENUM.DBRE_RodInitiallyRecording:
            case DBRECENUM.DBRE_IsPrivate:
            case DBRECENUM.DBRE_IsEmergency:
            case DBRECENUM.DBRE_Is_eCall:
            // Because DBRT_Bool is 1002, IsUInt32Type is true for every field in this group, so
            // width-based handling treats them as 32-bit unsigned values.
            return DBRECTYPE.DBRT_Bool;

            // MilliSeconds
            case DBRECENUM.DBRE_Duration:
            // Duration-like fields map to DBRT_MilliSeconds (1003), also inside the 32-bit band.
            case DBRECENUM.DBRE_QueueWaitDuration:
            case DBRECENUM.DBRE_RingDuration:
           // Example: DBRE_RingDuration returns 1003; IsUIntType and IsUInt32Type are true,
           // IsStringType false.
           return DBRECTYPE.DBRT_MilliSeconds;

        // Direction Enums
            case DBRECENUM.DBRE_Direction:
                // Each enum-valued field from here to the 64-bit group gets its own kind, so
                // callers can tell the value sets apart even though all share the 32-bit band.
                return DBRECTYPE.DBRT_Direction;

            // One field, one kind; the value is DBRT_AI_Encryption (1005).
            case DBRECENUM.DBRE_AIEncryptionType:
                return DBRECTYPE.DBRT_AI_Encryption;

            // DBRT_PartyType applies only to DBRE_CalledPartyType; DBRE_APartyType and
            // DBRE_BPartyType are in the Unknown group above.
            case DBRECENUM.DBRE_CalledPartyType:
                return DBRECTYPE.DBRT_PartyType;

            // Single-field mapping into the 32-bit band.
            case DBRECENUM.DBRE_CommunicationType:
                return DBRECTYPE.DBRT_CommunicationType;

            // Two field IDs share this kind, so data under either ID reads through the same
            // encryption-flag type.
            case DBRECENUM.DBRE_EncryptionState: // Spelling change only;
            case DBRECENUM.DBRE_EncryptionFlag:
                return DBRECTYPE.DBRT_EncryptionFlag;

            // Single-field mapping; the kind is still a 32-bit unsigned value by band.
            case DBRECENUM.DBRE_SimplexDuplex:
                return DBRECTYPE.DBRT_SimplexDuplex;

            // Single-field mapping into the 32-bit band.
            case DBRECENUM.DBRE_MotorolaCallType:
                return DBRECTYPE.DBRT_MotorolaCallType;

            // Single-field mapping into the 32-bit band.
            case DBRECENUM.DBRE_AudioAvailable:
                return DBRECTYPE.DBRT_AudioAvailable;

            // Single-field mapping into the 32-bit band.
            case DBRECENUM.DBRE_EndOfCallReason:
                return DBRECTYPE.DBRT_EndOfCallReason;

            // This field maps to its own kind and is also one of the fields IsRestricted flags.
            case DBRECENUM.DBRE_CallSafe_State:
                return DBRECTYPE.DBRT_CallSafeState;

            // Single-field mapping into the 32-bit band.
            case DBRECENUM.DBRE_AudioStatus:
                return DBRECTYPE.DBRT_AudioStatus;

            // Maps DBRE_OrganisationID to DBRT_Organisation; the field is also flagged by
            // IsRestricted.
            case DBRECENUM.DBRE_OrganisationID:
                return DBRECTYPE.DBRT_Organisation;

            // The three cases from here map the three related fields one to one onto their own
            // kinds.
            case DBRECENUM.DBRE_TETRAPOLCallType:
                return DBRECTYPE.DBRT_TETRAPOL_CallType;

            // Single-field mapping into the 32-bit band.
            case DBRECENUM.DBRE_TETRAPOLPriority:
                return DBRECTYPE.DBRT_TETRAPOL_Priority;

            // Single-field mapping into the 32-bit band.
            case DBRECENUM.DBRE_TETRAPOLCipheringState:
                return DBRECTYPE.DBRT_TETRAPOL_CipheringState;

            // The three Tig cases from here each have their own kind; DBRE_TigNode, DBRE_TigDevice
            // and DBRE_TigSlot are in the Unknown group instead.
            case DBRECENUM.DBRE_TigCallType:
                return DBRECTYPE.DBRT_RohillTIG_CallType;

            // Single-field mapping into the 32-bit band.
            case DBRECENUM.DBRE_TigSubscriberType:
                return DBRECTYPE.DBRT_RohillTIG_SubscriberType;

            // Single-field mapping into the 32-bit band.
            case DBRECENUM.DBRE_TigPriority:
                return DBRECTYPE.DBRT_RohillTIG_Priority;

            // DBRE_UCS_CallType and DBRE_UCS_Scheme get enum kinds, while DBRE_UCS_Key and
            // DBRE_UCS_Salt below are binary and DBRE_UCS_CertId is text.
            case DBRECENUM.DBRE_UCS_CallType:
                return DBRECTYPE.DBRT_UCS_CallType;

            // Single-field mapping into the 32-bit band.
            case DBRECENUM.DBRE_UCS_Scheme:
                return DBRECTYPE.DBRT_UCS_Scheme;

            // Single-field mapping into the 32-bit band.
            case DBRECENUM.DBRE_SolidusCallType:
                return DBRECTYPE.DBRT_SolidusCallType;

            // Single-field mapping into the 32-bit band.
            case DBRECENUM.DBRE_CiscoIMCallType:
                return DBRECTYPE.DBRT_CiscoIMCallType;

            // Single-field mapping into the 32-bit band.
            case DBRECENUM.DBRE_MediaType:
                return DBRECTYPE.DBRT_MediaType;

            // Maps the field to DBRT_DynamicRecordingType, whose name differs from the field name.
            case DBRECENUM.DBRE_Dynamic_Recording_Initial_Status:
                return DBRECTYPE.DBRT_DynamicRecordingType;

            // Single-field mapping into the 32-bit band.
            case DBRECENUM.DBRE_IPTradeCallType:
                return DBRECTYPE.DBRT_IPTradeCallType;

            // Single-field mapping into the 32-bit band.
            case DBRECENUM.DBRE_MAW_CallType:
                return DBRECTYPE.DBRT_MAWCallType;

            // The three cases from here map their fields one to one; the last kind ends the 32-bit
            // block at 1032.
            case DBRECENUM.DBRE_FrequentisLifeXDisconnectSource:
                return DBRECTYPE.DBRT_FrequentisLifeXDisconnectSource;

            // Single-field mapping into the 32-bit band.
            case DBRECENUM.DBRE_FrequentisLifeXRecordingType:
                return DBRECTYPE.DBRT_FrequentisLifeXRecordingType;

            // Maps to the last enum kind, value 1032.
            case DBRECENUM.DBRE_FrequentisLifeXGroupType:  
                return DBRECTYPE.DBRT_FrequentisLifeXGroupType;

            // 64 bit ULongs
            case DBRECENUM.DBRE_GenesysCallID:
            // Example: DBRT_ULONG64 is 2001, so IsUIntType is true (1001 <= 2001 < 5001),
            // IsUInt32Type is false and IsUInt64Type is true.
            return DBRECTYPE.DBRT_ULONG64;

            // Binary
            case DBRECENUM.DBRE_UCS_Key:
            // Binary fields; IsRestricted also flags DBRE_UCS_Key, DBRE_UCS_Salt, DBRE_MasterKey,
            // DBRE_KEKFingerprint, DBRE_NonceSalt and DBRE_KeySalt.
            case DBRECENUM.DBRE_UCS_Salt:
            case DBRECENUM.DBRE_MasterKey:
            case DBRECENUM.DBRE_KEKFingerprint:
            case DBRECENUM.DBRE_NonceSalt:
            case DBRECENUM.DBRE_KeySalt:
            // DBRT_BINARY is 5001, which IsBinaryType accepts and IsUIntType rejects.
            return DBRECTYPE.DBRT_BINARY;


            // Reached by any value without a case: MAX_DBRE, 0, members added to DBRECENUM but not
            // listed above, and the annotation block.
            default:
            {
                // The bounds are inclusive, so 87 values (1000 through 1086) count as annotation
                // text. Example: 1040 returns DBRT_Text, while 1087 and 999 fall through to the
                // throw.
                if ((field >= DBRECENUM.DBRE_AnnotationTextFirst) && (field <= DBRECENUM.DBRE_AnnotationTextLast))
                {
                    return DBRECTYPE.DBRT_Text;
                }
            }
            // Leaves the switch for any default value outside the annotation block, so control
            // reaches the throw below.
            break;
            }
            // Reports the parameter name and the rejected value. Unlike IsRestricted, which
            // returns false, this method gives no fallback kind.
            throw new ArgumentOutOfRangeException("field", field, "Unexpected field ID");
        }

        /// <summary>
        /// Audio outcome codes from OK (0) to Any (5); the values come from declaration order.
        /// </summary>
        public enum DBAUDIOSTATUS
        {
            DBAS_OK = 0,
            DBAS_Fail,                  /* AudioFailed */
            DBAS_MissingFromDevice,     /* No audio CD. */
            DBAS_NoSpaceOnDevice,       /* No Space on audio CD. */
            DBAS_ErrorOnDevice,         /* Problem with transfer. */
            /// <summary>
            /// Any takes value 5 after the four failure codes.
            /// </summary>
            DBAS_Any                    
        } ;

        /// <summary>
        /// Message call types numbered Unknown 0 through Any 6, in declaration order.
        /// </summary>
        public enum DBCISCOIMCALLTYPE
        {
            DBCIMCT_Unknown     = 0,
            DBCIMCT_Chat,
            DBCIMCT_GroupChat,
            DBCIMCT_Normal,
            DBCIMCT_Error,
            DBCIMCT_Headline,
            DBCIMCT_Any
        } ;

        /// <summary>
        /// Pack = 1 removes padding, giving a fixed layout under the default ANSI character set:
        /// three uints (12 bytes), two 4-byte BOOLs (8), two uints (8), then 9 and 81 bytes of name
        /// buffers, 118 bytes in all. Reordering or retyping any field changes this layout and
        /// every offset after it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DBDESCFIELD
        {
            /// <summary>
            /// Held as a raw uint; turning it into DBRECENUM takes an explicit cast, and
            /// marshalling does not check that the value names a member.
            /// </summary>
            public uint RecEnum;
            /// <summary>
            /// Raw uint as well; a cast to DBRECTYPE is needed before the Is*Type predicates can be
            /// used.
            /// </summary>
            public uint RecType; 			
            public uint Length;
            /// <summary>
            /// UnmanagedType.Bool marshals as a 4-byte integer, not 1 byte, which the 118-byte
            /// total above counts.
            /// </summary>
            [MarshalAs(UnmanagedType.Bool)]
            public bool Invisible;
            [MarshalAs(UnmanagedType.Bool)]
            public bool Indexed;
            public uint IndexLen;// In Bytes excluding NULL terminator for string
            public uint Combined;
            /// <summary>
            /// Fixed inline buffer of SHORTNAMELENGTH characters; a longer string is cut to fit
            /// with room for the terminator.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = SHORTNAMELENGTH)]
            public string ShortName;
            /// <summary>
            /// Inline buffer of LONGNAMELENGTH characters, the last field, so its size sets the end
            /// of the struct.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = LONGNAMELENGTH)]
            public string LongName;
        }

        /// <summary>
        /// A packed 4-byte struct holding one count; Pack = 1 keeps it exactly one uint wide.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DBDESCRIPTOR
        {
            public uint NumberOfItems;
        }

        /// <summary>
        /// Call directions numbered Unknown 0, Incomming 1, Outgoing 2, Turret 3, Internal 4 and
        /// Any 5; the spelling of Incomming is part of the member name callers reference.
        /// </summary>
        public enum DBDIRECTION
        {
            DBD_Unknown,
            DBD_Incomming,
            DBD_Outgoing,
            DBD_Turret,
            DBD_Internal,
            DBD_Any
        } ;

        /// <summary>
        /// Explicit values 0 to 3, so reordering the members leaves their numbers unchanged; Any
        /// takes 4 implicitly.
        /// </summary>
        public enum DBDT_IPTradeCallType
        {
            Undefined   = 0,
            Ddi         = 1,
            Pw          = 2,
            Intercom    = 3,
            Any
        } ;

        /// <summary>
        /// Every member has an explicit value, Any included, so its numbering cannot shift.
        /// </summary>
        public enum DBDT_MAWCallType
        {
            MAW_Undefined   = 0,
            MAW_Phone       = 1,
            MAW_Radio       = 2,
            MAW_Any         = 3
        } ;

        /// <summary>
        /// Empty is 0, so a default instance of this enum reads as Empty; Any is 3.
        /// </summary>
        public enum DBDYNAMICRECORDINGSTATUS
        {
            Empty   = 0,
            Enabled,
            Disabled,
            Any
        } ;

        /// <summary>
        /// Clear is 0 by position, so an unset value reads as Clear; Any is 3.
        /// </summary>
        public enum DBENCRYPTIONFLAG
        {
            DBENCFLAG_Clear,
            DBENCFLAG_Encrypted,
            DBENCFLAG_Decrypted,
            DBENCFLAG_Any
        } ;

        /// <summary>
        /// Default 0, Audio 1, IM 2, Video 3, Any 4.
        /// </summary>
        public enum DBMEDIATYPE
        {
            Default         = 0,
            Audio,
            IM,
            Video,
            Any
        } ;

        /// <summary>
        /// Individual 0, Group 1, Any 2.
        /// </summary>
        public enum DBROHILLTIGCALLTYPE
        {
            DBRCT_Individual,
            DBRCT_Group,
            DBRCT_Any
        } ;

        /// <summary>
        /// Priorities 1 to 11 take values 2 to 12, the three preemptive levels 13 to 15,
        /// EmergencyPriority 16 and Any 17. The later emergency levels come after Any, at 18, 19
        /// and 20, so Any is not the highest value here and adding them kept every earlier number.
        /// </summary>
        public enum DBROHILLTIGPRIORITY
        {
            DBRP_Unknown = 0,
            DBRP_PriorityNotDefined,
            DBRP_Priority1,
            DBRP_Priority2,
            DBRP_Priority3,
            DBRP_Priority4,
            DBRP_Priority5,
            DBRP_Priority6,
            DBRP_Priority7,
            DBRP_Priority8,
            DBRP_Priority9,
            DBRP_Priority10,
            DBRP_Priority11,
            DBRP_PreemptivePriority1,
            DBRP_PreemptivePriority2,
            DBRP_PreemptivePriority3,
            DBRP_EmergencyPriority,
            DBRP_Any,
	        /// <summary>
	        /// Numbered 18 because it follows DBRP_Any (17).
	        /// </summary>
	        DBRP_EmergencyPriority2,
	        DBRP_EmergencyPriority3,
	        DBRP_EmergencyPriority4
        } ;

        /// <summary>
        /// Explicit values 0 to 5; Any follows at 6.
        /// </summary>
        public enum DBROHILLTIGSUBSCRIBERTYPE
        {
            DBRST_Unknown = 0,
            DBRST_Mpt = 1,
            DBRST_Telephone = 2,
            DBRST_Tetra = 3,
            DBRST_Tig2 = 4,
            DBRST_Conventional= 5,
            DBRST_Any
        } ;

        /// <summary>
        /// Values run from Unknown 0 to Any 11 in declaration order, for example PrivateCall 2 and
        /// Talkgroup 8.
        /// </summary>
        public enum DBTETRAPOLCALLTYPE
        {
            DBTCT_Unknown = 0,
            DBTCT_NotSignificant,
            DBTCT_PrivateCall,
            DBTCT_PABXCall,
            DBTCT_MOCH,
            DBTCT_ECH,
            DBTCT_Broadcast,
            DBTCT_DispatchPositionCall,
            DBTCT_Talkgroup,
            DBTCT_SequentialListeningScan,
            DBTCT_PriorityScan,
            DBTCT_Any
        } ;

        /// <summary>
        /// Unknown 0 through Any 4.
        /// </summary>
        public enum DBTETRAPOLCIPHERINGSTATE
        {
            DBTCS_Unknown = 0,
            DBTCS_ClearSpeech,
            DBTCS_NetworkEncryption,
            DBTCS_ManualEncryption,
            DBTCS_Any
        } ;

        /// <summary>
        /// Values run from Unknown 0 through Emergency 7, then Any 8.
        /// </summary>
        public enum DBTETRAPOLPRIORITY
        {
            DBTP_Unknown = 0,
            DBTP_NotSignificant,
            DBTP_Routine,
            DBTP_Urgent,
            DBTP_Flash,
            DBTP_Broadcast,
            DBTP_Crisis,
            DBTP_Emergency,
            DBTP_Any
        } ;

        public enum DBUCSCALLTYPE
        {
            DBUCT_Unknown,
            DBUCT_Line,
            DBUCT_Radio,
            DBUCT_Conference,
            DBUCT_Any      
        } ;

        /// <summary>
        /// None is 0, the four AES schemes are 1 to 4 (named after the SRTP crypto suites), and Any
        /// is 5.
        /// </summary>
        public enum DBUCSENCSCHEME
        {
            DBUES_None,
            DBUES_AES_CM_128_HMAC_SHA1_80,
            DBUES_AES_CM_128_HMAC_SHA1_32,
            DBUES_AES_CM_256_HMAC_SHA1_80,
            DBUES_AES_CM_256_HMAC_SHA1_32,
            DBUES_Any
        } ;

        /// <summary>
        /// Unknown 0 through Any 5.
        /// </summary>
        public enum FrequentisLifeXDisconnectSource
        {
            Unknown = 0,
            Undefined,
            System,
            CallingParty,
            CalledParty,
            Any
        } ;

        /// <summary>
        /// Unknown 0 through Any 6.
        /// </summary>
        public enum FrequentisLifeXGroupType
        {
            Unknown = 0,
            Conference,
            Transfer,
            RadioPatch,
            RadioGroupCombine,
            Teamwork,
            Any
        } ;

        /// <summary>
        /// Unknown 0 through Any 14; for example Phone is 2 and Teamwork is 12.
        /// </summary>
        public enum FrequentisLifeXRecordingType
        {
            Unknown = 0,
            Misc,
            Phone,
            Intercom,
            Fax,
            AnalogRadio,
            DigitalRadio, 
            RadioPrivateCall,
            RadioGroupCall,
            RadioUnitInEmergency,
            Ambiance,
            Position,
            Teamwork,
            UnitGroupCall,
            Any
        } ;

        /// <summary>
        /// Returns true only for the fields listed in its switch and false for everything else,
        /// including the annotation block, MAX_DBRE and values with no member, so it never throws.
        /// The list crosses the GetType groups, mixing 32-bit, text, boolean, enum and binary
        /// kinds. A new field counts as unrestricted until it is added here.
        /// </summary>
        public static bool IsRestricted(DBDefines.DBRECENUM field)
        {
            // Example: DBRE_MasterKey gives true, DBRE_Calling_Name gives false, and annotation
            // value 1040 gives false.
            switch (field)
            {            
            // Call Structure & Encryption Data
            case DBDefines.DBRECENUM.DBRE_CallID:
            case DBDefines.DBRECENUM.DBRE_PP_ID:
            case DBDefines.DBRECENUM.DBRE_First_Frame:
            case DBDefines.DBRECENUM.DBRE_Last_Frame:
            case DBDefines.DBRECENUM.DBRE_Call_Flags:
            case DBDefines.DBRECENUM.DBRE_Device_ID:
            case DBDefines.DBRECENUM.DBRE_MaxParties:
            // DBRE_Agent_Group is a text field in GetType but is flagged here.
            case DBDefines.DBRECENUM.DBRE_Agent_Group:
            case DBDefines.DBRECENUM.DBRE_LogicalChannel:
            case DBDefines.DBRECENUM.DBRE_RamID:
            case DBDefines.DBRECENUM.DBRE_CardID:
            case DBDefines.DBRECENUM.DBRE_PhysicalChannel:
            case DBDefines.DBRECENUM.DBRE_AlgorithmType:
            case DBDefines.DBRECENUM.DBRE_NAS_FirstFrame:
            case DBDefines.DBRECENUM.DBRE_NAS_LastFrame:
            case DBDefines.DBRECENUM.DBRE_DigitalSignature:
            case DBDefines.DBRECENUM.DBRE_NAS_ID:         //Key for NAS storage.
            case DBDefines.DBRECENUM.DBRE_NAS_CallID:
            case DBDefines.DBRECENUM.DBRE_AudioID:
            case DBDefines.DBRECENUM.DBRE_NAS_DigitalSignature:
            case DBDefines.DBRECENUM.DBRE_CallSafe_NAS_ID:
            case DBDefines.DBRECENUM.DBRE_CallSafe_NAS_FirstFrame:
            case DBDefines.DBRECENUM.DBRE_CallSafe_NAS_LastFrame:
            // DBRE_CallSafe_State is flagged here even though its kind is an enum, not an
            // identifier or key.
            case DBDefines.DBRECENUM.DBRE_CallSafe_State:
            case DBDefines.DBRECENUM.DBRE_CallSafe_Tag:
            case DBDefines.DBRECENUM.DBRE_CallSafe_DigitalSignature:
            case DBDefines.DBRECENUM.DBRE_CTI_Call:
            case DBDefines.DBRECENUM.DBRE_RTP_Channel:
            case DBDefines.DBRECENUM.DBRE_Suppressed_Call:
            case DBDefines.DBRECENUM.DBRE_QM_EvaluatedBy:
            case DBDefines.DBRECENUM.DBRE_QM_EvaluationCount:
            case DBDefines.DBRECENUM.DBRE_QM_EvaluationScore:
            case DBDefines.DBRECENUM.DBRE_ScreenRecording_ID:
            case DBDefines.DBRECENUM.DBRE_ScreenRecording_Extra:
            case DBDefines.DBRECENUM.DBRE_Nexidia_CallID:
            case DBDefines.DBRECENUM.DBRE_Nexidia_Score:
            // DBRE_OrganisationID is flagged here.
            case DBDefines.DBRECENUM.DBRE_OrganisationID:
            case DBDefines.DBRECENUM.DBRE_IXVIRA_CallGUID:
            case DBDefines.DBRECENUM.DBRE_MasterKey:
            case DBDefines.DBRECENUM.DBRE_KEKFingerprint:
            case DBDefines.DBRECENUM.DBRE_NonceSalt:
            case DBDefines.DBRECENUM.DBRE_KeySalt:
            case DBDefines.DBRECENUM.DBRE_KeyDerivationRate:
            case DBDefines.DBRECENUM.DBRE_Cipher:
            case DBDefines.DBRECENUM.DBRE_KDF:
            case DBDefines.DBRECENUM.DBRE_KDFIterations:
            case DBDefines.DBRECENUM.DBRE_UCS_Key:
            case DBDefines.DBRECENUM.DBRE_UCS_Salt:
            case DBDefines.DBRECENUM.DBRE_CallSafe_OwningUserName:
                // Every label above falls through to this single return.
                return true;

            default:
                // Any unlisted value, valid or not, reads as unrestricted.
                return false;
            }
        }

        /// <summary>
        /// True for any kind in 1 to 1000, so Text, Number, DateTime and UnicodeString all count.
        /// Example: DateTime (3) gives true; Unknown (0) and ULONG (1001) give false.
        /// </summary>
        public static bool IsStringType(DBRECTYPE type)
        {
            return ((type >= DBRECTYPE.DBRT_Text) && (type < DBRECTYPE.DBRT_ULONG));
        }

        /// <summary>
        /// Covers both unsigned bands, 1001 to 5000, so every enum-like kind, Bool, MilliSeconds
        /// and ULONG64 count, while BINARY (5001) does not.
        /// </summary>
        public static bool IsUIntType(DBRECTYPE type)
        {
            return ((type >= DBRECTYPE.DBRT_ULONG) && (type < DBRECTYPE.DBRT_BINARY));
        }

        /// <summary>
        /// True for 1001 to 2000: ULONG, Bool, MilliSeconds and every enum kind. Example: Direction
        /// (1004) gives true and ULONG64 (2001) gives false.
        /// </summary>
        public static bool IsUInt32Type(DBRECTYPE type)
        {
            return ((type >= DBRECTYPE.DBRT_ULONG) && (type < DBRECTYPE.DBRT_ULONG64));
        }

        /// <summary>
        /// True for 2001 to 5000, which among the named kinds is only ULONG64.
        /// </summary>
        public static bool IsUInt64Type(DBRECTYPE type)
        {
            return ((type >= DBRECTYPE.DBRT_ULONG64) && (type < DBRECTYPE.DBRT_BINARY));
        }

        public static bool IsBinaryType(DBRECTYPE type)
        {
            // Has no upper bound, so any value from 5001 up, named or not, counts as binary.
            return (type >= DBRECTYPE.DBRT_BINARY);
        }
    }
}
