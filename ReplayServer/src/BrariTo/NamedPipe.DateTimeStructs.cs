/*
 * Describes the fixed byte layouts of records passed to and from unmanaged code, plus the logic
 * that packs user rights into bits and converts between two layout families. Every struct uses
 * sequential layout with one-byte packing, so its field order and marshal sizes alone define its
 * bytes. Eight struct pairs have layouts that differ only in the width of their date and time
 * strings, 17 characters in the plain form and 18 in the _EX form. ConvertToAlternateStructure
 * copies each one into its partner, so calling it twice returns the starting type.
 * USER_PERMISSIONS reads and writes named bit fields inside one uint through BitVector32 sections,
 * and SESSION_PERMISSIONS embeds it with factory presets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.IO.Pipes;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.ServiceProcess;
using System.Web.Script.Serialization;

using log4net;
using BrariTo.Interop;

namespace BrariTo
{
    public partial class NamedPipe
    {
        /// <summary>
        /// Computed once, when NamedPipe's static fields are set up, from the marshal size reported
        /// for BLACKLIST_ITEM. Integer division drops any remainder, so the full count of items
        /// always fits. For example, a 64-byte item gives 8182 / 64 = 127, with 54 bytes left
        /// unused.
        /// </summary>
        public static readonly uint MAX_BLACKLIST_ITEMS = (uint)((8192 - 10) / RecorderInteropHelper.SizeOf(typeof(NamedPipe.BLACKLIST_ITEM))); // (pipe message buff size - msg header size) / blacklist item size

        /// <summary>
        /// With one-byte packing and the default ANSI character set, the fields follow each other
        /// with no gaps. DateAndTime takes 17 bytes, Parameter takes 8 and ExtraInfo takes 150.
        /// Reordering or resizing any field changes the bytes on the wire.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ALARMENTRY : IConvertibleStructDateTime
        {
            public ALARMSOURCE  Source;
            public uint         AlarmID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string DateAndTime;
            public ulong Parameter;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 150)]
            public byte[] ExtraInfo;

            /// <summary>
            /// Value equality that callers can use without boxing. Two entries that differ only in
            /// Source compare equal.
            /// </summary>
            public bool Equals(ALARMENTRY other)
            {
                // ExtraInfo is compared byte by byte, so two entries whose extra bytes match in
                // separate arrays are equal. Source is left out of the comparison.
                return AlarmID == other.AlarmID && string.Equals(DateAndTime, other.DateAndTime) && Parameter == other.Parameter && StructuralComparisons.StructuralEqualityComparer.Equals(ExtraInfo, other.ExtraInfo);
            }

            /// <summary>
            /// Mixes the same four fields that Equals compares and leaves out Source, so entries
            /// that are equal always get equal hashes. The unchecked block lets the multiply by 397
            /// wrap on overflow instead of throwing. A null DateAndTime contributes 0.
            /// </summary>
            public override int GetHashCode()
            {
                unchecked
                {
                    // An AlarmID above int.MaxValue wraps to a negative seed here, which is
                    // harmless inside unchecked.
                    var hashCode = (int) AlarmID;
                    hashCode = (hashCode*397) ^ (DateAndTime != null ? DateAndTime.GetHashCode() : 0);
                    hashCode = (hashCode*397) ^ Parameter.GetHashCode();
                    // The array hash is also taken from the bytes, which keeps it in step with the
                    // array comparison in Equals.
                    hashCode = (hashCode*397) ^ StructuralComparisons.StructuralEqualityComparer.GetHashCode(ExtraInfo);
                    return hashCode;
                }
            }

            /// <summary>
            /// Boxed comparison used by collections and object.Equals.
            /// </summary>
            public override bool Equals(Object obj)
            {
                if (obj == null)
                    return false;

                // Only a boxed ALARMENTRY can match. An ALARMENTRY_EX or ALARMEVENT with the same
                // field values returns false.
                if (obj is ALARMENTRY)
                {
                    var p = (ALARMENTRY)obj;
                    return Equals(p);
                }
                return false;
            }

            /// <summary>
            /// Source is not printed. ExtraInfo goes through the array's own ToString, which gives
            /// its type name, so the bytes do not appear in the text.
            /// </summary>
            public override string ToString()
            {
                return string.Format("ALARMENTRY - AlarmID: {0}, DateAndTime: {1}, Parameter: {2}, ExtraInfo: {3}", this.AlarmID, this.DateAndTime, this.Parameter, this.ExtraInfo);
            }

            /// <summary>
            /// Builds the 18-character-date partner. Strings are immutable, so sharing them is
            /// fine, but ExtraInfo is assigned by reference: both structs then point to one array,
            /// and a write through either shows in the other.
            /// </summary>
            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                return new ALARMENTRY_EX
                {
                    Source = this.Source,
                    AlarmID = this.AlarmID,
                    DateAndTime = this.DateAndTime,
                    Parameter = this.Parameter,
                    ExtraInfo = this.ExtraInfo,
                };
            }
        }

        /// <summary>
        /// Wraps an alarm entry with a severity. With one-byte packing, Severity starts right after
        /// the last byte of the embedded entry.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ALARMEVENT
        {
            public ALARMENTRY AlarmEntry;
            public uint       Severity;

            /// <summary>
            /// Delegates to ALARMENTRY.Equals, so differences in the entry's Source are ignored
            /// here too.
            /// </summary>
            public bool Equals(ALARMEVENT other)
            {
                return AlarmEntry.Equals(other.AlarmEntry) && Severity == other.Severity;
            }

            /// <summary>
            /// Built from the entry hash and Severity, in step with Equals. A Severity above
            /// int.MaxValue wraps when cast inside unchecked.
            /// </summary>
            public override int GetHashCode()
            {
                unchecked
                {
                    return (AlarmEntry.GetHashCode() * 397) ^ (int) Severity;
                }
            }

            /// <summary>
            /// Only a boxed ALARMEVENT can match. Any other type, or null, gives false.
            /// </summary>
            public override bool Equals(Object obj)
            {
                if (obj == null)
                    return false;

                if (obj is ALARMEVENT)
                {
                    var ae = (ALARMEVENT)obj;
                    return Equals(ae);
                }
                return false;
            }

            /// <summary>
            /// The AlarmEntry placeholder is filled by ALARMENTRY.ToString, so its text is nested
            /// inside this one.
            /// </summary>
            public override string ToString()
            {
                return string.Format("ALARMEVENT - AlarmEntry: {0}, Severity: {1}", this.AlarmEntry, this.Severity);
            }
        }

        /// <summary>
        /// Session record whose field order, sizes and one-byte packing set its unmanaged layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SESSION_PERMISSIONS
        {
            /// <summary>
            /// Preset in which AllPermissions is 0, so every USER_PERMISSIONS getter returns 0 or
            /// false, and UserOrgID is uint.MaxValue. All other fields keep their defaults, which
            /// leaves the strings and PermissionItems null.
            /// </summary>
            public static SESSION_PERMISSIONS NoPermissions()
            {
                return new SESSION_PERMISSIONS 
                { 
                    UserOrgID = UInt32.MaxValue,
                    UserPermissions = new USER_PERMISSIONS
                    {
                        AllPermissions = 0,
                    },
                };
            }

            /// <summary>
            /// Preset in which every bit of AllPermissions is set and UserOrgID is 0. Each two-bit
            /// section therefore reads 3 and each one-bit flag reads true, whatever the flag's
            /// name. The other fields keep their defaults, as in NoPermissions.
            /// </summary>
            public static SESSION_PERMISSIONS FullPermissions()
            {
                return new SESSION_PERMISSIONS 
                { 
                    UserOrgID = 0, 
                    UserPermissions = new USER_PERMISSIONS 
                    { 
                        AllPermissions = UInt32.MaxValue, 
                    },
                };
            }

            /// <summary>
            /// USER_PERMISSIONS has one instance field, a uint, and its static section fields take
            /// no layout space, so this member marshals as exactly 4 bytes.
            /// </summary>
            public USER_PERMISSIONS  UserPermissions;
            public byte              WildCard;
            public uint              ReplaySpecificRecEnum;
            /// <summary>
            /// A fixed 55-character text buffer inline in the struct.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 55)]
            public string ReplaySpecificText;
            public uint              ReplayExtendedRecEnum;
            public uint              NumExtendedItems;
            /// <summary>
            /// Marshaled inline as 100 fixed PermissionItem records, each holding a 55-character
            /// buffer.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100, ArraySubType = UnmanagedType.Struct)]
            public PermissionItem[]  PermissionItems;
            public uint              UserOrgID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string TimezoneID;
            /// <summary>
            /// Two-byte field at the end of the layout.
            /// </summary>
            public UInt16             LanguageID;

            /// <summary>
            /// One fixed-width text item. It has no other fields, so its marshaled size is just its
            /// string buffer.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct PermissionItem
            {
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 55)]
                public string Item;
            }
        }

        /// <summary>
        /// Holds rights as bit fields packed into one uint, so the struct marshals as that single
        /// 32-bit value.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct USER_PERMISSIONS
        {
            /// <summary>
            /// Each section starts right after the one it chains from, and a maximum of 3 takes two
            /// bits. That puts UserManagement at bits 0-1, ConfigSystem at 2-3, Replay at 4-5,
            /// Media at 6-7, Annotation at 8-9 and LiveAcquire at 10-11. Static initializers run in
            /// textual order, so moving or inserting a line shifts every later field to different
            /// bits.
            /// </summary>
            private static readonly BitVector32.Section BitsUserManagementSection    = BitVector32.CreateSection(3);
            private static readonly BitVector32.Section BitsConfigSystemSection      = BitVector32.CreateSection(3, BitsUserManagementSection);
            private static readonly BitVector32.Section BitsReplaySection            = BitVector32.CreateSection(3, BitsConfigSystemSection);
            private static readonly BitVector32.Section BitsMediaSection             = BitVector32.CreateSection(3, BitsReplaySection);
            private static readonly BitVector32.Section BitsAnnotationSection        = BitVector32.CreateSection(3, BitsMediaSection);
            private static readonly BitVector32.Section BitsLiveAcquireSection       = BitVector32.CreateSection(3, BitsAnnotationSection);
            /// <summary>
            /// A maximum of 1 gives one-bit sections. They run from UserDisabled at bit 12 through
            /// ScheduleAdmin at bit 26.
            /// </summary>
            private static readonly BitVector32.Section BitsUserDisabledSection      = BitVector32.CreateSection(1, BitsLiveAcquireSection);
            private static readonly BitVector32.Section BitsNoReplayExportSection    = BitVector32.CreateSection(1, BitsUserDisabledSection);
            private static readonly BitVector32.Section BitsActiveDirectorySection   = BitVector32.CreateSection(1, BitsNoReplayExportSection);
            private static readonly BitVector32.Section BitsCallDeletionSection      = BitVector32.CreateSection(1, BitsActiveDirectorySection);
            private static readonly BitVector32.Section BitsCallSuppressionSection   = BitVector32.CreateSection(1, BitsCallDeletionSection);
            private static readonly BitVector32.Section BitsWorkspaceUserSection     = BitVector32.CreateSection(1, BitsCallSuppressionSection);
            private static readonly BitVector32.Section BitsCallSafeSection          = BitVector32.CreateSection(1, BitsWorkspaceUserSection);
            private static readonly BitVector32.Section BitsQMUserSection            = BitVector32.CreateSection(1, BitsCallSafeSection);
            private static readonly BitVector32.Section BitsIQPageSection            = BitVector32.CreateSection(1, BitsQMUserSection);
            private static readonly BitVector32.Section BitsQMReportUserSection      = BitVector32.CreateSection(1, BitsIQPageSection);
            private static readonly BitVector32.Section BitsQMDeisgnUserSection      = BitVector32.CreateSection(1, BitsQMReportUserSection);
            private static readonly BitVector32.Section BitsCentralisationSection    = BitVector32.CreateSection(1, BitsQMDeisgnUserSection);
            private static readonly BitVector32.Section BitsComplianceUserSection    = BitVector32.CreateSection(1, BitsCentralisationSection);
            private static readonly BitVector32.Section BitsComplianceAuthoriserSection  = BitVector32.CreateSection(1, BitsComplianceUserSection);
            private static readonly BitVector32.Section BitsScheduleAdminSection     = BitVector32.CreateSection(1, BitsComplianceAuthoriserSection);
            /// <summary>
            /// Two bits again, placed at bits 27-28. Bits 29-31 belong to no section, so the
            /// properties never read or change them.
            /// </summary>
            private static readonly BitVector32.Section BitsSharedSearchSection     = BitVector32.CreateSection(3, BitsScheduleAdminSection);

            /// <summary>
            /// The only stored state. Every property below decodes from this value or re-encodes
            /// into it.
            /// </summary>
            public UInt32 AllPermissions;

            public byte UserManagement
            {
                get { return GetValue<byte>(BitsUserManagementSection); }
                set { SetValue(BitsUserManagementSection, value); }
            }

            public byte ConfigSystem
            {
                get { return GetValue<byte>(BitsConfigSystemSection); }
                set { SetValue(BitsConfigSystemSection, value); }
            }
            
            public byte Replay
            {
                get { return GetValue<byte>(BitsReplaySection); }
                set { SetValue(BitsReplaySection, value); }
            }

            public byte Media
            {
                get { return GetValue<byte>(BitsMediaSection); }
                set { SetValue(BitsMediaSection, value); }
            }

            public byte Annotation
            {
                get { return GetValue<byte>(BitsAnnotationSection); }
                set { SetValue(BitsAnnotationSection, value); }
            }

            public byte LiveAcquire
            {
                get { return GetValue<byte>(BitsLiveAcquireSection); }
                set { SetValue(BitsLiveAcquireSection, value); }
            }

            public bool UserDisabled
            {
                get { return GetValue<bool>(BitsUserDisabledSection); }
                set { SetValue(BitsUserDisabledSection, value); }
            }

            public bool NoReplayExport
            {
                get { return GetValue<bool>(BitsNoReplayExportSection); }
                set { SetValue(BitsNoReplayExportSection, value); }
            }

            public bool ActiveDirectory
            {
                get { return GetValue<bool>(BitsActiveDirectorySection); }
                set { SetValue(BitsActiveDirectorySection, value); }
            }

            public bool CallDeletion
            {
                get { return GetValue<bool>(BitsCallDeletionSection); }
                set { SetValue(BitsCallDeletionSection, value); }
            }

            public bool CallSuppression
            {
                get { return GetValue<bool>(BitsCallSuppressionSection); }
                set { SetValue(BitsCallSuppressionSection, value); }
            }

            public bool WorkspaceUser
            {
                get { return GetValue<bool>(BitsWorkspaceUserSection); }
                set { SetValue(BitsWorkspaceUserSection, value); }
            }

            public bool CallSafe
            {
                get { return GetValue<bool>(BitsCallSafeSection); }
                set { SetValue(BitsCallSafeSection, value); }
            }

            public bool QMUser
            {
                get { return GetValue<bool>(BitsQMUserSection); }
                set { SetValue(BitsQMUserSection, value); }
            }

            public bool IQPage
            {
                get { return GetValue<bool>(BitsIQPageSection); }
                set { SetValue(BitsIQPageSection, value); }
            }

            public bool QMReportUser
            {
                get { return GetValue<bool>(BitsQMReportUserSection); }
                set { SetValue(BitsQMReportUserSection, value); }
            }

            public bool QMDesignUser
            {
                get { return GetValue<bool>(BitsQMDeisgnUserSection); }
                set { SetValue(BitsQMDeisgnUserSection, value); }
            }

            public bool Centralisation
            {
                get { return GetValue<bool>(BitsCentralisationSection); }
                set { SetValue(BitsCentralisationSection, value); }
            }

            public bool ComplianceUser
            {
                get { return GetValue<bool>(BitsComplianceUserSection); }
                set { SetValue(BitsComplianceUserSection, value); }
            }

            public bool ComplianceAuthoriser
            {
                get { return GetValue<bool>(BitsComplianceAuthoriserSection); }
                set { SetValue(BitsComplianceAuthoriserSection, value); }
            }

            public bool ScheduleAdmin
            {
                get { return GetValue<bool>(BitsScheduleAdminSection); }
                set { SetValue(BitsScheduleAdminSection, value); }
            }

            public byte SharedSearch
            {
                get { return GetValue<byte>(BitsSharedSearchSection); }
                set { SetValue(BitsSharedSearchSection, value); }
            }

            /// <summary>
            /// Wraps the raw value in a BitVector32, takes the section shifted down to its low
            /// bits, and converts it to T. For example, AllPermissions 0x30 has bits 4 and 5 set,
            /// so Replay returns 3. For bool, any nonzero section value converts to true.
            /// </summary>
            private T GetValue<T>(BitVector32.Section section) where T : IConvertible
            {
                // The cast to int hands all 32 bits to BitVector32, with bit 31 becoming the sign
                // bit.
                BitVector32 bits = new BitVector32((int)AllPermissions);

                return (T)Convert.ChangeType(bits[section], typeof(T));
            }

            /// <summary>
            /// Read-modify-write of AllPermissions that replaces only the given section's bits.
            /// USER_PERMISSIONS is a struct, so a setter changes only the variable it is called on:
            /// a copy taken from a method or property must be stored back before the change has any
            /// effect.
            /// </summary>
            private void SetValue<T>(BitVector32.Section section, T value) where T : IConvertible
            {
                BitVector32 bits = new BitVector32((int)AllPermissions);

                // A bool becomes 1 or 0 and a byte widens to int. The BitVector32 setter masks the
                // value to the section's width, so setting a two-bit field to 5 stores 1 and
                // leaves the neighbouring bits unchanged.
                bits[section] = (int)Convert.ChangeType(value, typeof(int));

                // Writes the updated bits back. This step is what makes the change visible to the
                // getters and to marshaling.
                AllPermissions = (uint)bits.Data;
            }
        }

        /// <summary>
        /// Same fields and order as ALARMENTRY, but with an 18-character DateAndTime, so every
        /// later field sits one byte further on. This struct has no equality or ToString overrides
        /// of its own.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ALARMENTRY_EX : IConvertibleStructDateTime
        {
            public ALARMSOURCE  Source;
            public uint         AlarmID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
            public string DateAndTime;
            public ulong Parameter;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 150)]
            public byte[] ExtraInfo;

            /// <summary>
            /// Copies every field into the 17-character form. A date string that fills the wider
            /// field cannot fit in the narrower one when marshaled. ExtraInfo is shared by
            /// reference, not copied.
            /// </summary>
            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                return new ALARMENTRY
                {
                    Source = this.Source,
                    AlarmID = this.AlarmID,
                    DateAndTime = this.DateAndTime,
                    Parameter = this.Parameter,
                    ExtraInfo = this.ExtraInfo,
                };
            }
        }

        /// <summary>
        /// Call record with two 17-character time fields and a 40-character text field between
        /// plain uint fields.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CALLEVENT : IConvertibleStructDateTime
        {
            public uint CallID;
            public uint DeviceID;
            public uint LogicalChannel;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string Time;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string StartTime;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string ItemText;
            public uint UnitID;
            public uint CallFlags;
            public uint CallState;
            public uint DurationMilliseconds;

            /// <summary>
            /// Field-by-field copy into the 18-character-time form. All non-string fields are value
            /// types, so nothing is shared between the two structs.
            /// </summary>
            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                return new CALLEVENT_EX
                {
                    CallFlags = this.CallFlags,
                    CallID = this.CallID,
                    CallState = this.CallState,
                    DeviceID = this.DeviceID,
                    DurationMilliseconds = this.DurationMilliseconds,
                    ItemText = this.ItemText,
                    LogicalChannel = this.LogicalChannel,
                    StartTime = this.StartTime,
                    Time = this.Time,
                    UnitID = this.UnitID,
                };
            }
        }

        /// <summary>
        /// Wider partner of CALLEVENT. Each of its time strings takes one more byte, so ItemText
        /// and the fields after it sit two bytes later than in CALLEVENT.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CALLEVENT_EX : IConvertibleStructDateTime
        {
            public uint CallID;
            public uint DeviceID;
            public uint LogicalChannel;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
            public string Time;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
            public string StartTime;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string ItemText;
            public uint UnitID;
            public uint CallFlags;
            public uint CallState;
            public uint DurationMilliseconds;

            /// <summary>
            /// Copies back into the 17-character form. Time values written at full 18-character
            /// width do not fit the narrower buffers when marshaled.
            /// </summary>
            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                return new CALLEVENT
                {
                    CallFlags = this.CallFlags,
                    CallID = this.CallID,
                    CallState = this.CallState,
                    DeviceID = this.DeviceID,
                    DurationMilliseconds = this.DurationMilliseconds,
                    ItemText = this.ItemText,
                    LogicalChannel = this.LogicalChannel,
                    StartTime = this.StartTime,
                    Time = this.Time,
                    UnitID = this.UnitID,
                };
            }
        }

        /// <summary>
        /// Archive status record. The 8-byte MediaID sits unaligned among the uint fields, which
        /// one-byte packing allows.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ARCHIVESTATUS : IConvertibleStructDateTime
        {
            public uint   Drive;
            public uint   State;
            public uint   PercentFull;
            public uint   Calls;
            public uint   MediaSize;
            public UInt64 MediaID;
            public uint   DriveType;
            public uint   MediaType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string StartTime;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string EndTime;
            public uint MediaFlags;

            /// <summary>
            /// Straight copy of all eleven fields into the wider-date partner.
            /// </summary>
            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                return new ARCHIVESTATUS_EX
                {
                    Calls = this.Calls,
                    Drive = this.Drive,
                    DriveType = this.DriveType,
                    EndTime = this.EndTime,
                    MediaFlags = this.MediaFlags,
                    MediaID = this.MediaID,
                    MediaSize = this.MediaSize,
                    MediaType = this.MediaType,
                    PercentFull = this.PercentFull,
                    StartTime = this.StartTime,
                    State = this.State,
                };
            }
        }

        /// <summary>
        /// Same as ARCHIVESTATUS except that StartTime and EndTime are 18 characters wide, which
        /// moves MediaFlags two bytes later.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ARCHIVESTATUS_EX : IConvertibleStructDateTime
        {
            public uint   Drive;
            public uint   State;
            public uint   PercentFull;
            public uint   Calls;
            public uint   MediaSize;
            public UInt64 MediaID;
            public uint   DriveType;
            public uint   MediaType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
            public string StartTime;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
            public string EndTime;
            public uint MediaFlags;

            /// <summary>
            /// Copies every field back into the 17-character layout.
            /// </summary>
            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                return new ARCHIVESTATUS
                {
                    Calls = this.Calls,
                    Drive = this.Drive,
                    DriveType = this.DriveType,
                    EndTime = this.EndTime,
                    MediaFlags = this.MediaFlags,
                    MediaID = this.MediaID,
                    MediaSize = this.MediaSize,
                    MediaType = this.MediaType,
                    PercentFull = this.PercentFull,
                    StartTime = this.StartTime,
                    State = this.State,
                };
            }
        }

        /// <summary>
        /// Archived call record: an 8-byte MediaID packed directly after a 4-byte CallID, then two
        /// 17-character time strings.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ARCHIVEDEVENT : IConvertibleStructDateTime
        {
            public uint  CallID;
            public UInt64 MediaID;
            public uint  LogicalChannel;
            public uint  DeviceID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string StartTime;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string EndTime;

            /// <summary>
            /// Field copy into the 18-character partner. No arrays are involved, so the result
            /// shares no mutable state with the source.
            /// </summary>
            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                return new ARCHIVEDEVENT_EX
                {
                    CallID = this.CallID,
                    DeviceID = this.DeviceID,
                    EndTime = this.EndTime,
                    LogicalChannel = this.LogicalChannel,
                    MediaID = this.MediaID,
                    StartTime = this.StartTime,
                };
            }
        }

        /// <summary>
        /// Wider-date partner of ARCHIVEDEVENT, with otherwise identical field order and types.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ARCHIVEDEVENT_EX : IConvertibleStructDateTime
        {
            public uint   CallID;
            public UInt64 MediaID;
            public uint LogicalChannel;
            public uint DeviceID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
            public string StartTime;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
            public string EndTime;

            /// <summary>
            /// Copies every field back into the 17-character layout.
            /// </summary>
            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                return new ARCHIVEDEVENT
                {
                    CallID = this.CallID,
                    DeviceID = this.DeviceID,
                    EndTime = this.EndTime,
                    LogicalChannel = this.LogicalChannel,
                    MediaID = this.MediaID,
                    StartTime = this.StartTime,
                };
            }
        }

        /// <summary>
        /// Media summary record whose first field takes the marshal size of its enum type.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct MEDIALIST : IConvertibleStructDateTime
        {
            public IXVIRA_MEDIA_TYPE MediaType;
            public UInt64 MediaID;
            public uint Calls;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string StartTime;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string EndTime;
            /// <summary>
            /// I1 marshals the flag as a single byte instead of the default four-byte Win32 BOOL,
            /// which keeps this field one byte long in the layout.
            /// </summary>
            [MarshalAs(UnmanagedType.I1)]
            public Boolean Overwritten;

            /// <summary>
            /// Copies every field, including the one-byte flag, into the 18-character partner.
            /// </summary>
            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                return new MEDIALIST_EX
                {
                    Calls = this.Calls,
                    EndTime = this.EndTime,
                    MediaID = this.MediaID,
                    MediaType = this.MediaType,
                    Overwritten = this.Overwritten,
                    StartTime = this.StartTime,
                };
            }
        }

        /// <summary>
        /// Wider partner of MEDIALIST. Only StartTime and EndTime grow by one character each.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct MEDIALIST_EX : IConvertibleStructDateTime
        {
            public IXVIRA_MEDIA_TYPE MediaType;
            public UInt64 MediaID;
            public uint Calls;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
            public string StartTime;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
            public string EndTime;
            [MarshalAs(UnmanagedType.I1)]
            public Boolean Overwritten;

            /// <summary>
            /// Copies every field back into the 17-character layout.
            /// </summary>
            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                return new MEDIALIST
                {
                    Calls = this.Calls,
                    EndTime = this.EndTime,
                    MediaID = this.MediaID,
                    MediaType = this.MediaType,
                    Overwritten = this.Overwritten,
                    StartTime = this.StartTime,
                };
            }
        }

        /// <summary>
        /// Pairs a one-byte flag with a 17-character timestamp, for 18 bytes in total under ANSI
        /// marshaling.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct REARCHIVE_CONFIG : IConvertibleStructDateTime
        {
            [MarshalAs(UnmanagedType.I1)]
            public Boolean Enabled;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string DateAndTime;

            /// <summary>
            /// Copies both fields into the 18-character form.
            /// </summary>
            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                return new REARCHIVE_CONFIG_EX
                {
                    DateAndTime = this.DateAndTime,
                    Enabled = this.Enabled,
                };
            }
        }

        /// <summary>
        /// Wider partner of REARCHIVE_CONFIG, 19 bytes in total.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct REARCHIVE_CONFIG_EX : IConvertibleStructDateTime
        {
            [MarshalAs(UnmanagedType.I1)]
            public Boolean Enabled;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
            public string DateAndTime;

            /// <summary>
            /// Copies both fields back into the 17-character form.
            /// </summary>
            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                return new REARCHIVE_CONFIG
                {
                    DateAndTime = this.DateAndTime,
                    Enabled = this.Enabled,
                };
            }
        }

        /// <summary>
        /// Log entry with a 17-character date, a 257-character account name, two uints, an 8-byte
        /// Parameter and two fixed byte arrays.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct LOGENTRY_2 : IConvertibleStructDateTime
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string DateAndTime;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
            public string Account;
            public uint Type;
            public uint Event;
            public ulong Parameter;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 150)]
            public byte[] ExtraInfo;
            /// <summary>
            /// Fixed 138-byte tail that is part of the layout. Both conversions carry it across
            /// with the other fields.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 138)]
            public byte[] Padding;

            /// <summary>
            /// Unlike the other conversions, this one gives the result its own arrays instead of
            /// sharing references.
            /// </summary>
            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                var structure = new LOGENTRY_2_EX
                {
                    Account = this.Account,
                    DateAndTime = this.DateAndTime,
                    Event = this.Event,
                    Parameter = this.Parameter,
                    Type = this.Type,
                };

                // A fresh 150-byte buffer is always created, so the result never holds a null
                // ExtraInfo. A shorter source leaves the remaining bytes zero, and a source longer
                // than 150 makes CopyTo throw ArgumentException.
                structure.ExtraInfo = new byte[150];
                if (this.ExtraInfo != null)
                    this.ExtraInfo.CopyTo(structure.ExtraInfo, 0);

                // Same rule for Padding: always 138 bytes, zero-filled past a shorter source, and
                // an exception if the source is longer.
                structure.Padding = new byte[138];
                if (this.Padding != null)
                    this.Padding.CopyTo(structure.Padding, 0);

                return structure;
            }
        }

        /// <summary>
        /// Wider-date partner of LOGENTRY_2, with an 18-character DateAndTime and otherwise the
        /// same fields.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct LOGENTRY_2_EX : IConvertibleStructDateTime
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
            public string DateAndTime;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
            public string Account;
            public uint Type;
            public uint Event;
            public ulong Parameter;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 150)]
            public byte[] ExtraInfo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 138)]
            public byte[] Padding;

            /// <summary>
            /// The reverse direction assigns ExtraInfo and Padding by reference. The result shares
            /// those arrays with this struct, and null arrays stay null.
            /// </summary>
            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                return new LOGENTRY_2
                {
                    Account = this.Account,
                    DateAndTime = this.DateAndTime,
                    Event = this.Event,
                    ExtraInfo = this.ExtraInfo,
                    Parameter = this.Parameter,
                    Type = this.Type,
                    Padding = this.Padding,
                };
            }
        }

        /// <summary>
        /// Log request record. The one-byte Previous flag sits between the uint fields and the
        /// 17-character date.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct LOGENTRYREQUEST : IConvertibleStructDateTime
        {
            public uint Type;
            public uint NumberOfEntries;
            public uint Skip;
            /// <summary>
            /// One byte on the wire rather than the four-byte default for bool.
            /// </summary>
            [MarshalAs(UnmanagedType.I1)]
            public Boolean Previous;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string DateAndTime;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
            public string Username;

            /// <summary>
            /// Copies every field into the wider-date request form.
            /// </summary>
            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                return new LOGENTRYREQUEST_EX
                {
                    DateAndTime = this.DateAndTime,
                    NumberOfEntries = this.NumberOfEntries,
                    Previous = this.Previous,
                    Skip = this.Skip,
                    Type = this.Type,
                    Username = this.Username,
                };
            }
        }

        /// <summary>
        /// Same request layout as LOGENTRYREQUEST, but the 18-character date pushes Username one
        /// byte later.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct LOGENTRYREQUEST_EX : IConvertibleStructDateTime
        {
            public uint Type;
            public uint NumberOfEntries;
            public uint Skip;
            [MarshalAs(UnmanagedType.I1)]
            public Boolean Previous;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
            public string DateAndTime;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
            public string Username;

            /// <summary>
            /// Copies every field back into the 17-character request form.
            /// </summary>
            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                return new LOGENTRYREQUEST
                {
                    DateAndTime = this.DateAndTime,
                    NumberOfEntries = this.NumberOfEntries,
                    Previous = this.Previous,
                    Skip = this.Skip,
                    Type = this.Type,
                    Username = this.Username,
                };
            }
        }
    }
}
