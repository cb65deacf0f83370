/*
 * Defines fixed-layout structures that are marshalled as raw bytes over a named pipe. Most come in
 * pairs: a base form whose date and time text fields are 17-character buffers, and an _EX form
 * where the same fields are 18 characters. Each member of a pair implements
 * IConvertibleStructDateTime, and its ConvertToAlternateStructure copies every field into the
 * partner type, so a caller can switch between the two wire layouts. Two header structs implement
 * IMultiMessageHeader and expose their item counts through uniform uint properties. The remaining
 * structs and enums describe alarm settings and sources and have no conversion.
 */
using System;
using System.Runtime.InteropServices;

namespace BrariTo
{
    public partial class NamedPipe
    {
        /// <summary>
        /// NamedPipe Structures
        /// </summary>

        #region Version 2

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct NAS_STATUS : IConvertibleStructDateTime
        {
            /// <summary>
            /// Sequential layout with Pack = 1 puts fields on the wire in declaration order with no
            /// padding, so NASID occupies the first four bytes and each later field starts right
            /// after the one before it. Reordering, inserting or resizing a field shifts every
            /// following offset. This base form differs from NAS_STATUS_EX only in the width of the
            /// two call-start strings.
            /// </summary>
            public uint NASID;
            public NAS_STATE Status;
            /// <summary>
            /// ByValTStr embeds the text inline as a fixed buffer of SizeConst characters. No
            /// CharSet is given, so the default Ansi applies at one byte per character, and the
            /// marshaller keeps at most 39 characters here plus the terminating null.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string Name;
            public NAS_MODE Mode;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string Filter;
            /// <summary>
            /// I1 marshals the Boolean as a single byte instead of the default four-byte Win32
            /// BOOL, keeping each flag at one byte in the layout.
            /// </summary>
            [MarshalAs(UnmanagedType.I1)]
            public Boolean Backup;
            [MarshalAs(UnmanagedType.I1)]
            public Boolean CallSafe;
            public UInt16 MaxAgeMonths;
            public UInt16 MaxAgeDays;
            public uint MaxSize;
            public uint CurSize;
            public uint PercentFull;
            public uint BackLog;
            public uint TotalCalls;
            /// <summary>
            /// Holds up to 16 characters plus the null. NAS_STATUS_EX widens this field and
            /// LastCallStart to 18 characters each, so that form is two bytes longer overall.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string FirstCallStart;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string LastCallStart;
            public uint ValidActions;

            /// <summary>
            /// Copies every field one for one into a new NAS_STATUS_EX and returns it boxed as the
            /// interface. The managed strings are carried over unchanged, and a value that fits
            /// this 17-character buffer always fits the wider one in the target.
            /// </summary>
            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                var v3Structure = new NAS_STATUS_EX
                {
                    BackLog = this.BackLog,
                    Backup = this.Backup,
                    CallSafe = this.CallSafe,
                    CurSize = this.CurSize,
                    Filter = this.Filter,
                    FirstCallStart = this.FirstCallStart,
                    LastCallStart = this.LastCallStart,
                    MaxAgeMonths = this.MaxAgeMonths,
                    MaxAgeDays = this.MaxAgeDays,
                    MaxSize = this.MaxSize,
                    Mode = this.Mode,
                    Name = this.Name,
                    NASID = this.NASID,
                    PercentFull = this.PercentFull,
                    Status = this.Status,
                    TotalCalls = this.TotalCalls,
                    ValidActions = this.ValidActions
                };

                return v3Structure;
            }
        };

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct NAS_STATUS_EX : IConvertibleStructDateTime
        {
            /// <summary>
            /// Field order and types match NAS_STATUS except for FirstCallStart and LastCallStart,
            /// which are 18 characters here. Every offset up to FirstCallStart is therefore the
            /// same in both forms, LastCallStart starts one byte later, and ValidActions starts two
            /// bytes later.
            /// </summary>
            public uint NASID;
            public NAS_STATE Status;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string Name;
            public NAS_MODE Mode;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string Filter;
            [MarshalAs(UnmanagedType.I1)]
            public Boolean Backup;
            [MarshalAs(UnmanagedType.I1)]
            public Boolean CallSafe;
            public UInt16 MaxAgeMonths;
            public UInt16 MaxAgeDays;
            public uint MaxSize;
            public uint CurSize;
            public uint PercentFull;
            public uint BackLog;
            public uint TotalCalls;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
            public string FirstCallStart;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
            public string LastCallStart;
            public uint ValidActions;

            /// <summary>
            /// Copies every field into a new NAS_STATUS. The strings pass across unchanged in
            /// managed memory, but once the result is marshalled, FirstCallStart and LastCallStart
            /// keep at most 16 characters, so a 17-character value loses its last character.
            /// </summary>
            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                var v2Structure = new NAS_STATUS
                {
                    BackLog = this.BackLog,
                    Backup = this.Backup,
                    CallSafe = this.CallSafe,
                    CurSize = this.CurSize,
                    Filter = this.Filter,
                    FirstCallStart = this.FirstCallStart,
                    LastCallStart = this.LastCallStart,
                    MaxAgeMonths = this.MaxAgeMonths,
                    MaxAgeDays = this.MaxAgeDays,
                    MaxSize = this.MaxSize,
                    Mode = this.Mode,
                    Name = this.Name,
                    NASID = this.NASID,
                    PercentFull = this.PercentFull,
                    Status = this.Status,
                    TotalCalls = this.TotalCalls,
                    ValidActions = this.ValidActions
                };

                return v2Structure;
            }
        };

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CALLSTORE_DETAILS : IConvertibleStructDateTime
        {
            /// <summary>
            /// A lone 17-character buffer, so this struct is 17 bytes under the default Ansi
            /// character set and CALLSTORE_DETAILS_EX is 18 bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string EarliestCall;

            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                var v3Structure = new CALLSTORE_DETAILS_EX { EarliestCall = this.EarliestCall };

                return v3Structure;
            }
        };

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CALLSTORE_DETAILS_EX : IConvertibleStructDateTime
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
            public string EarliestCall;

            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                // The 18-character value is copied as is. When it is marshalled into this 17-byte
                // buffer, at most 16 characters are kept.
                var v2Structure = new CALLSTORE_DETAILS { EarliestCall = this.EarliestCall };

                return v2Structure;
            }
        };

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DESCRIPTION_DATA : IConvertibleStructDateTime
        {
            /// <summary>
            /// The layout is 4 + 17 + 31 = 52 bytes, with Description starting at offset 21. In
            /// DESCRIPTION_DATA_EX, EdtCallTime grows to 18 characters, so Description starts at 22
            /// and the total is 53 bytes.
            /// </summary>
            public uint LogicalChannel;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string EdtCallTime;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
            public string Description;

            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                // Copies all three fields into the _EX form. They are listed in a different order
                // than declared, which does not affect the layout because the declarations alone
                // fix the byte order.
                var v3Structure = new DESCRIPTION_DATA_EX
                {
                    Description = this.Description,
                    EdtCallTime = this.EdtCallTime,
                    LogicalChannel = this.LogicalChannel
                };

                return v3Structure;
            }
        };

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DESCRIPTION_DATA_EX : IConvertibleStructDateTime
        {
            public uint LogicalChannel;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
            public string EdtCallTime;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
            public string Description;

            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                var v2Structure = new DESCRIPTION_DATA
                {
                    Description = this.Description,
                    EdtCallTime = this.EdtCallTime,
                    LogicalChannel = this.LogicalChannel
                };

                return v2Structure;
            }
        };

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TRANS_REF_DATA : IConvertibleStructDateTime
        {
            /// <summary>
            /// The layout is 4 + 17 + 21 = 42 bytes, and TransRef holds up to 20 characters. In
            /// TRANS_REF_DATA_EX, TransRef starts at offset 22 instead of 21 and the total is 43
            /// bytes.
            /// </summary>
            public uint LogicalChannel;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string EdtCallTime;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
            public string TransRef;

            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                var v3Structure = new TRANS_REF_DATA_EX
                {
                    EdtCallTime = this.EdtCallTime,
                    LogicalChannel = this.LogicalChannel,
                    TransRef = this.TransRef
                };

                return v3Structure;
            }
        };

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TRANS_REF_DATA_EX : IConvertibleStructDateTime
        {
            public uint LogicalChannel;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
            public string EdtCallTime;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
            public string TransRef;

            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                var v2Structure = new TRANS_REF_DATA
                {
                    EdtCallTime = this.EdtCallTime,
                    LogicalChannel = this.LogicalChannel,
                    TransRef = this.TransRef
                };

                return v2Structure;
            }
        };

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct USER_FLAG_DATA : IConvertibleStructDateTime
        {
            /// <summary>
            /// Pack = 1 means UserFlags follows the string directly with no alignment padding. It
            /// sits at offset 21 here and at 22 in USER_FLAG_DATA_EX, for totals of 25 and 26
            /// bytes.
            /// </summary>
            public uint LogicalChannel;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string EdtCallTime;
            public uint UserFlags;

            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                // Copies the channel, time text and flags unchanged. Only the width of the
                // marshalled EdtCallTime buffer differs in the result.
                var v3Structure = new USER_FLAG_DATA_EX
                {
                    EdtCallTime = this.EdtCallTime,
                    LogicalChannel = this.LogicalChannel,
                    UserFlags = this.UserFlags
                };

                return v3Structure;
            }
        };

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct USER_FLAG_DATA_EX : IConvertibleStructDateTime
        {
            public uint LogicalChannel;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
            public string EdtCallTime;
            public uint UserFlags;

            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                var v2Structure = new USER_FLAG_DATA
                {
                    EdtCallTime = this.EdtCallTime,
                    LogicalChannel = this.LogicalChannel,
                    UserFlags = this.UserFlags
                };

                return v2Structure;
            }
        };

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DISCARDCALLREQUEST : IConvertibleStructDateTime
        {
            /// <summary>
            /// The one-byte flag comes first, so LogicalChannel sits unaligned at offset 1, which
            /// Pack = 1 allows. EdtCallTime then starts at offset 5, and the struct is 22 bytes
            /// here and 23 in the _EX form.
            /// </summary>
            [MarshalAs(UnmanagedType.I1)]
            public Boolean DeleteIfArchived;
            public uint LogicalChannel;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string EdtCallTime;

            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                var v3Structure = new DISCARDCALLREQUEST_EX
                {
                    DeleteIfArchived = this.DeleteIfArchived,
                    LogicalChannel = this.LogicalChannel,
                    EdtCallTime = this.EdtCallTime
                };

                return v3Structure;
            }
        };

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DISCARDCALLREQUEST_EX : IConvertibleStructDateTime
        {
            [MarshalAs(UnmanagedType.I1)]
            public Boolean DeleteIfArchived;
            public uint LogicalChannel;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
            public string EdtCallTime;

            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                // Copies the flag, channel and time into the 17-character form. An EdtCallTime
                // longer than 16 characters is cut when marshalled.
                var v2Structure = new DISCARDCALLREQUEST
                    {
                        DeleteIfArchived = this.DeleteIfArchived,
                        LogicalChannel = this.LogicalChannel,
                        EdtCallTime = this.EdtCallTime
                    };

                return v2Structure;
            }
        };

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct STATISTICDATA : IConvertibleStructDateTime
        {
            /// <summary>
            /// The string comes first, so Value starts at offset 17 and the eight-byte ValueExt at
            /// 21, for a total of 29 bytes. The _EX form shifts both numbers one byte later, for a
            /// total of 30.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string DateAndTime;
            public uint Value;
            public ulong ValueExt;

            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                var v3Structure = new STATISTICDATA_EX
                {
                    DateAndTime = this.DateAndTime,
                    Value = this.Value,
                    ValueExt = this.ValueExt
                };

                return v3Structure;
            }
        };

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct STATISTICDATA_EX : IConvertibleStructDateTime
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
            public string DateAndTime;
            public uint Value;
            public ulong ValueExt;

            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                var v2Structure = new STATISTICDATA
                {
                    DateAndTime = this.DateAndTime,
                    Value = this.Value,
                    ValueExt = this.ValueExt
                };

                return v2Structure;
            }
        };

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct JUDGINGPOINTREQUEST : IConvertibleStructDateTime
        {
            /// <summary>
            /// WhichController comes before the string here but after it in JUDGINGPOINTRESPONSE,
            /// so the request and response layouts are not interchangeable even though they share
            /// field names. The request is 18 bytes, and 19 in the _EX form.
            /// </summary>
            public byte WhichController;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string JudgingPoint;

            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                // A request converts only to JUDGINGPOINTREQUEST_EX and a response only to
                // JUDGINGPOINTRESPONSE_EX, so each keeps its own field order and conversion never
                // turns a request into a response.
                var v3Structure = new JUDGINGPOINTREQUEST_EX
                {
                    JudgingPoint = this.JudgingPoint,
                    WhichController = this.WhichController
                };

                return v3Structure;
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct JUDGINGPOINTRESPONSE : IConvertibleStructDateTime
        {
            /// <summary>
            /// The response is 17 + 1 + 1 = 19 bytes, with JudgingStatus at offset 17 and
            /// WhichController at 18. In the _EX form both move one byte later and the total is 20
            /// bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string JudgingPoint;
            [MarshalAs(UnmanagedType.I1)]
            public Boolean JudgingStatus;
            public byte WhichController;

            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                var v3Structure = new JUDGINGPOINTRESPONSE_EX
                {
                    JudgingPoint = this.JudgingPoint,
                    JudgingStatus = this.JudgingStatus,
                    WhichController = this.WhichController
                };

                return v3Structure;
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct JUDGINGPOINTREQUEST_EX : IConvertibleStructDateTime
        {
            public byte WhichController;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
            public string JudgingPoint;

            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                // Copies both fields into the 17-character request form. A JudgingPoint longer
                // than 16 characters is cut when marshalled.
                var v2Structure = new JUDGINGPOINTREQUEST
                {
                    JudgingPoint = this.JudgingPoint,
                    WhichController = this.WhichController
                };

                return v2Structure;
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct JUDGINGPOINTRESPONSE_EX : IConvertibleStructDateTime
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
            public string JudgingPoint;
            [MarshalAs(UnmanagedType.I1)]
            public Boolean JudgingStatus;
            public byte WhichController;

            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                var v2Structure = new JUDGINGPOINTRESPONSE
                {
                    JudgingPoint = this.JudgingPoint,
                    JudgingStatus = this.JudgingStatus,
                    WhichController = this.WhichController
                };

                return v2Structure;
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct UTC_DETAILS : IConvertibleStructDateTime
        {
            /// <summary>
            /// A single time buffer like CALLSTORE_DETAILS: 17 bytes here and 18 in UTC_DETAILS_EX.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string SwitchOverTime;

            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                var v3Structure = new UTC_DETAILS_EX { SwitchOverTime = this.SwitchOverTime };

                return v3Structure;
            }
        };

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct UTC_DETAILS_EX : IConvertibleStructDateTime
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
            public string SwitchOverTime;

            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                var v2Structure = new UTC_DETAILS { SwitchOverTime = this.SwitchOverTime };

                return v2Structure;
            }
        };

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct MEDIAEVENT : IConvertibleStructDateTime
        {
            /// <summary>
            /// ArchiveStatus is embedded inline rather than referenced, so its whole marshalled
            /// size comes before UTCSwitchOverTime, and any change to ARCHIVESTATUS moves where
            /// that string starts.
            /// </summary>
            public ARCHIVESTATUS ArchiveStatus;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string UTCSwitchOverTime;

            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                // The nested struct types differ between the two forms, so ArchiveStatus cannot be
                // assigned directly. A new ARCHIVESTATUS_EX is built from the eleven members
                // listed, and a member added to ARCHIVESTATUS must also be listed here and in
                // MEDIAEVENT_EX, or it is left at its default after conversion.
                var v3Structure = new MEDIAEVENT_EX
                {
                    ArchiveStatus = new ARCHIVESTATUS_EX
                    {
                        Calls = this.ArchiveStatus.Calls,
                        Drive = this.ArchiveStatus.Drive,
                        DriveType = this.ArchiveStatus.DriveType,
                        EndTime = this.ArchiveStatus.EndTime,
                        MediaFlags = this.ArchiveStatus.MediaFlags,
                        MediaID = this.ArchiveStatus.MediaID,
                        MediaSize = this.ArchiveStatus.MediaSize,
                        MediaType = this.ArchiveStatus.MediaType,
                        PercentFull = this.ArchiveStatus.PercentFull,
                        StartTime = this.ArchiveStatus.StartTime,
                        State = this.ArchiveStatus.State
                    },
                    UTCSwitchOverTime = this.UTCSwitchOverTime
                };

                return v3Structure;
            }
        };

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct MEDIAEVENT_EX : IConvertibleStructDateTime
        {
            public ARCHIVESTATUS_EX ArchiveStatus;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
            public string UTCSwitchOverTime;

            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                // Rebuilds ARCHIVESTATUS from the same eleven members used in MEDIAEVENT.
                // UTCSwitchOverTime is copied as is and keeps at most 16 characters once
                // marshalled into the shorter buffer.
                var v2Structure = new MEDIAEVENT
                {
                    ArchiveStatus = new ARCHIVESTATUS
                    {
                        Calls = this.ArchiveStatus.Calls,
                        Drive = this.ArchiveStatus.Drive,
                        DriveType = this.ArchiveStatus.DriveType,
                        EndTime = this.ArchiveStatus.EndTime,
                        MediaFlags = this.ArchiveStatus.MediaFlags,
                        MediaID = this.ArchiveStatus.MediaID,
                        MediaSize = this.ArchiveStatus.MediaSize,
                        MediaType = this.ArchiveStatus.MediaType,
                        PercentFull = this.ArchiveStatus.PercentFull,
                        StartTime = this.ArchiveStatus.StartTime,
                        State = this.ArchiveStatus.State
                    },
                    UTCSwitchOverTime = this.UTCSwitchOverTime
                };

                return v2Structure;
            }
        };

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct LOGGED_USER : IConvertibleStructDateTime
        {
            /// <summary>
            /// The layout is 23 + 17 + 257 = 297 bytes of text, followed by QuantifyLogin as the
            /// final byte at offset 297, for a total of 298 bytes. DandT starts at offset 23 and
            /// Username at 40.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 23)]
            public string SessionID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string DandT;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
            public string Username;
            [MarshalAs(UnmanagedType.I1)]
            public Boolean QuantifyLogin;

            /// <summary>
            /// Returns the struct itself, boxed, instead of another type, so converting this type
            /// leaves its 17-character DandT layout unchanged.
            /// </summary>
            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                return this;
            }

        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct USER_LOGGED_IN_TIME_EX : IConvertibleStructDateTime
        {
            /// <summary>
            /// Username comes first, so LoggedInTime begins at offset 257 in both this struct and
            /// USER_LOGGED_IN_TIME. The totals are 275 bytes here and 274 there.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
            public string Username;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
            public string LoggedInTime;

            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                // Copies both fields into the 17-character form. The 257-character Username buffer
                // is the same in both forms, so only LoggedInTime can be cut when marshalled.
                var v2Structure = new USER_LOGGED_IN_TIME
                {
                    LoggedInTime = this.LoggedInTime,
                    Username = this.Username
                };

                return v2Structure;
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct USER_LOGGED_IN_TIME : IConvertibleStructDateTime
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
            public string Username;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string LoggedInTime;

            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                var v3Structure = new USER_LOGGED_IN_TIME_EX
                {
                    LoggedInTime = this.LoggedInTime,
                    Username = this.Username
                };

                return v3Structure;
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SCHEDULE_TIMES_EX : IConvertibleStructDateTime
        {
            /// <summary>
            /// ScheduleId is followed by two 18-character times, giving 4 + 18 + 18 = 40 bytes.
            /// SCHEDULE_TIMES is 38 bytes, and its EndTime starts at offset 21 instead of 22.
            /// </summary>
            public uint ScheduleId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
            public string StartTime;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
            public string EndTime;

            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                // Both times pass through unchanged in managed memory. Once marshalled into
                // SCHEDULE_TIMES, each keeps at most 16 characters.
                var v2Structure = new SCHEDULE_TIMES
                {
                    ScheduleId = this.ScheduleId,
                    StartTime = this.StartTime,
                    EndTime = this.EndTime
                };

                return v2Structure;
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SCHEDULE_TIMES : IConvertibleStructDateTime
        {
            public uint ScheduleId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string StartTime;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string EndTime;

            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                var v3Structure = new SCHEDULE_TIMES_EX
                {
                    ScheduleId = this.ScheduleId,
                    StartTime = this.StartTime,
                    EndTime = this.EndTime
                };

                return v3Structure;
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TIME_INFO_EX : IConvertibleStructDateTime
        {
            /// <summary>
            /// A single 18-character time, so this struct is 18 bytes and TIME_INFO is 17.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
            public string Time;

            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                var v2Structure = new TIME_INFO { Time = this.Time };

                return v2Structure;
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TIME_INFO : IConvertibleStructDateTime
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string Time;

            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                var v3Structure = new TIME_INFO_EX { Time = this.Time };

                return v3Structure;
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct COMPLIANCE_REQUEST_EX : IConvertibleStructDateTime
        {
            /// <summary>
            /// The eight-byte RequestID comes first, then four uints up to offset 24, then UserName
            /// from 24 to 280. With 18-character times, RequestReason starts at 317 and the struct
            /// totals 397 bytes. In COMPLIANCE_REQUEST it starts at 315 and the total is 395.
            /// </summary>
            public UInt64 RequestID;
            public uint RequestType;
            public uint RequestState;
            public uint GroupID;
            public uint CallID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
            public string UserName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
            public string RequestTime;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
            public string ExpiryTime;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string RequestReason;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string RejectReason;

            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                // Copies all ten fields into the 17-character form. The two times are the only
                // fields that can be cut when marshalled, since every other buffer has the same
                // size in both forms.
                var v2Structure = new COMPLIANCE_REQUEST
                {
                    RequestID = this.RequestID,
                    RequestType = this.RequestType,
                    RequestState = this.RequestState,
                    GroupID = this.GroupID,
                    CallID = this.CallID,
                    UserName = this.UserName,
                    RequestTime = this.RequestTime,
                    ExpiryTime = this.ExpiryTime,
                    RequestReason = this.RequestReason,
                    RejectReason = this.RejectReason

                };

                return v2Structure;
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct COMPLIANCE_REQUEST : IConvertibleStructDateTime
        {
            public UInt64 RequestID;
            public uint RequestType;
            public uint RequestState;
            public uint GroupID;
            public uint CallID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
            public string UserName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string RequestTime;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string ExpiryTime;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string RequestReason;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string RejectReason;

            public IConvertibleStructDateTime ConvertToAlternateStructure()
            {
                // Copies all ten fields into the 18-character form. Every value that fits here
                // also fits there.
                var v3Structure = new COMPLIANCE_REQUEST_EX
                {
                    RequestID = this.RequestID,
                    RequestType = this.RequestType,
                    RequestState = this.RequestState,
                    GroupID = this.GroupID,
                    CallID = this.CallID,
                    UserName = this.UserName,
                    RequestTime = this.RequestTime,
                    ExpiryTime = this.ExpiryTime,
                    RequestReason = this.RequestReason,
                    RejectReason = this.RejectReason
                };

                return v3Structure;
            }
        }
        #endregion

        /// <summary>
        /// Only the two uint fields are marshalled, giving an eight-byte header. The properties
        /// below are not part of the layout and expose the same two counts through
        /// IMultiMessageHeader.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct MULTIMESSAGE : IMultiMessageHeader
        {
            /// <summary>
            /// The total items enumerated in this message array
            /// </summary>
            public uint TotalItems;
            /// <summary>
            /// Total Items in this message array - Number of Messages
            /// </summary>
            public uint ItemsThisMessage;

            /// <summary>
            /// The total items within the entirey of the message - Not just this message. E.g. Obtaining Call Details and there are more than 2000 calls so have to split the message up
            /// </summary>
            public uint TotalItemsForTheEntireMessage
            {
                // Reads and writes TotalItems directly, so the property and the field always hold
                // the same value.
                get
                {
                    return TotalItems;
                }
                set
                {
                    TotalItems = value;
                }
            }
            /// <summary>
            /// The total items within just this message array - Number of messages
            /// </summary>
            public uint ItemsForThisMessageOnly
            {
                // Reads and writes ItemsThisMessage directly, with no range check.
                get
                {
                    return ItemsThisMessage;
                }
                set
                {
                    ItemsThisMessage = value;
                }
            }
        };

        /// <summary>
        /// Two UInt16 counts make a four-byte header, which is half the size of MULTIMESSAGE, so
        /// the two headers cannot be read in place of each other.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DBDESCRIPTORDETAILS : IMultiMessageHeader
        {
            /// <summary>
            /// Total DB Descriptors to be expected
            /// </summary>
            public UInt16 TotalDescriptors;
            /// <summary>
            /// Total DB Descriptors for this message array
            /// </summary>
            public UInt16 DescriptorsThisMsg;


            public uint TotalItemsForTheEntireMessage
            {
                get
                {
                    return TotalDescriptors;
                }
                set
                {
                    // Narrows the uint to UInt16. In an unchecked context, a value over 65535
                    // keeps only its low 16 bits, so setting 70000 stores 4464, and the getter
                    // then returns 4464.
                    TotalDescriptors = (UInt16)value;
                }
            }
            public uint ItemsForThisMessageOnly
            {
                get
                {
                    return DescriptorsThisMsg;
                }
                set
                {
                    // Narrowed in the same way as TotalDescriptors, so counts must stay within 0
                    // to 65535 to read back unchanged.
                    DescriptorsThisMsg = (UInt16)value;
                }
            }
        };

        /// <summary>
        /// Backed by uint, so a value of this enum takes four bytes wherever it is embedded in a
        /// marshalled struct.
        /// </summary>
        public enum ACCOUNTS_FILE_VERSION : uint
        {
            ACCOUNTS_FILE_VERSION_1 = 0x01,
            ACCOUNTS_FILE_VERSION_2 = 0x02,
            ACCOUNTS_FILE_VERSION_3 = 0x03
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ACTIVITYALARMSETTINGS
        {
            /// <summary>
            /// UseAlarms is a single byte, so the four uints that follow start at odd offsets 1, 5,
            /// 9 and 13, and the struct totals 17 bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.I1)]
            public Boolean UseAlarms;
            public uint NoCallsAlarmOnOff;
            public uint NoCallsDHM;
            public uint NoCallsTimeout;
            public uint NoPktsProcessedTimeout;
        };

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ALARMEVENT_EX
        {
            /// <summary>
            /// AlarmEntry is embedded inline, so Severity starts at an offset equal to
            /// ALARMENTRY_EX's marshalled size.
            /// </summary>
            public ALARMENTRY_EX AlarmEntry;
            public uint Severity;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ALARMSOURCE
        {
            /// <summary>
            /// Type uses the UInt16-backed enum and takes two bytes, so Id starts at offset 2 and
            /// Address at 6. Address holds up to 64 characters, and the struct totals 71 bytes.
            /// </summary>
            public ALARM_SOURCE_TYPE Type;
            public uint Id;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 65)]
            public string Address;
        };

        public enum ALARM_SOURCE_TYPE : UInt16
        {
            /// <summary>
            /// Declared as UInt16 so that ALARMSOURCE.Type takes two bytes on the wire.
            /// </summary>
            AST_Unknown = 0,
            AST_Recorder = 1,
            AST_PP = 2,
            AST_RAM = 3,
            AST_CTI_Server = 4,
            AST_Data_RAM_Client = 5,
            /// <summary>
            /// MAX_AST equals the number of members declared before it, so the values 0 through 5,
            /// AST_Unknown through AST_Data_RAM_Client, all lie below it.
            /// </summary>
            MAX_AST = 6
        };
    }

}
