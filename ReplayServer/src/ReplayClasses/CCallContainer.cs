/*
 * Rebuilds a recorded or live call from a byte stream into an interleaved 16-bit stereo PCM
 * buffer, then serves that buffer for replay and export. AddData first parses a preamble made of
 * optional CTI, replay and live-acquire headers. It then parses frames of packets that each carry
 * an 8-byte header. Each audio packet is decoded by a per-party converter and written at a sample
 * offset taken from its timestamp, after a 10-second spoken-time intro region. GetAudio reads the
 * buffer with volume, spoken-time and speed effects, and StartExport runs ExportCall on a
 * background thread to write a WAV file. The read, ready and per-party write positions are shared
 * by all these paths.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Speech.Synthesis;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using g711audio;
using log4net;
using Microsoft.Win32;
using MotorolaAstroP25Replay;
using NAudio.Wave;
using BrariTo;
using BrariTo.AudioConverter.Net;
using SRTPReplay;

namespace ReplayClasses
{
	/// <summary>
	/// Container holding all details associated with a live acquire session in memory
	/// </summary>
	public class CCallContainer
	{
        /// <summary>
        /// One logger for the class. It records preamble values, buffering changes, resampling and
        /// export file names.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// The PCM buffer always holds two interleaved channels. Party 0 goes on the first channel
		/// and every other party is mixed onto the second, so BlockAlign is twice BytesPerSample.
		/// </summary>
		private const ushort NumberOfChannels = 2;

		// Stream versions
		private const int REPLAY_DATA_TYPE = 1;
		/// <summary>
		/// In single-call replay AddData accepts only stream versions 4 to 6. Version 7 selects the
		/// live-acquire layout, whose frame headers carry a 4-byte call id.
		/// </summary>
		private const int REPLAY_DATA_TYPE_CTI = 2;
		private const int REPLAY_DATA_TYPE_TIME = 3;
		private const int REPLAY_DATA_TYPE_EX = 4;
		private const int REPLAY_DATA_TYPE_CTI_EX = 5;
		private const int REPLAY_DATA_TYPE_TIME_EX = 6;
		private const int LIVE_ACQUIRE_TYPE_MULTI_ITEM = 7;

		/// <summary>
		/// Extra-field type codes in the replay extra data that mark authentication blocks. Type 2
		/// blocks carry one more byte per block for the signature type.
		/// </summary>
		private const int RDT_AUTHENTICATION = 1;
		private const int RDT_AUTHENTICATION_2 = 2;
		/// <summary>
		/// Bytes per authentication block: 4 of call id, 4 of index, 17 of file id and 33 of
		/// signature make 58. Type 2 adds a signature-type byte, giving 59.
		/// </summary>
		private const int FIELD_LEN_CALLAUTHENTICATION = 58;
		private const int FIELD_LEN_CALLAUTHENTICATION_2 = 59;
		/// <summary>
		/// A frame header is one flags byte, one data-type byte and a 4-byte payload length.
		/// </summary>
		private const int FRAME_HEADER_SIZE = 6;
		private const int LIVE_ACQUIRE_FRAME_HEADER_SIZE = 10; // includes the 4 byte lightweight call Id
		/// <summary>
		/// Largest frame payload accepted. A frame header that announces more makes AddData return
		/// STREAM_READ_ERROR.
		/// </summary>
		private const int FRAME_FILE_SIZE = 65536;
		/// <summary>
		/// Party numbers come from the low four bits of the frame flags, so there are at most 16
		/// parties. Per-party arrays are sized by this value.
		/// </summary>
		private const int MAX_PARTIES = 16;

		// Cti header - 50 bytes
		//		<------------SYSTEMTIME-------------------------------------->
		// AuditHeaderKey + Date + Time + StartDate +	Time + EndDate + Time + ms + Duration + AudioKey + NumBlocks + Totallen + End Tag
		// 8              + 10   + 6    + 10        +	6    + 10      + 6	 + 4  + 4        + 4        + 4         + 4        + 2
		private const int	CTI_HEADER_LEN			= 50;

		// Replay Header - 47 bytes
		// Start Time, End Time, Max Parties, Number of Extra Fields, Data Length
		// 17        , 17      , 4        , 4                     , 4        
		private const int	REPLAY_HEADER_LEN		= 47;	/* 17 + 17 + 1 + 4 + 4*/

		// Live Acquire Replay Header - 39 bytes
		// Max Parties, Number of Extra Fields, Data Length
		// 1        , 4                     , 4        
		private const int	REPLAY_LA_HEADER_LEN	= 39;	/* 1 + 4 + 4*/

        /// <summary>
        /// Return codes of AddData. Any value other than NO_ERROR ends the parse loop for the
        /// current chunk.
        /// </summary>
        public const int STREAM_READ_ERROR = -1;
        public const int NO_ERROR = 0;
        public const int NO_STREAM_VERSION = 1;
        public const int UNKNOWN_STREAM_VERSION = 2;

		/// <summary>
		/// RTP payload type assumed for telephone-event packets when no rtpmap names one.
		/// </summary>
		private const int DefaultTelephonyEventRtpType = 101;

		/// <summary>
		/// Each packet in a frame starts with 4 bytes of seconds, 2 bytes of sub-second time and 2
		/// bytes of payload length.
		/// </summary>
		private const int PACKET_HEADER_SIZE = 8;

		/// <remarks>Signature type: single DES (unencrypted) [pre-v4.4.2]</remarks>
		public const uint RB_PPDT_NOT_USED = 0;
		/// <remarks>Signature type: RTP Payload Map.</remarks>
		public const uint RB_PPDT_RTP = 1;
		/// <remarks>Signature type: RTP (u-law encoded) Payload Type. Ignorable part of signature.</remarks>
		public const uint RB_PPDT_ULAW = 2;
		/// <remarks>Signature type: RTP (ADPCM encoded) Payload Type. Ignorable part of signature.</remarks>
		public const uint RB_PPDT_NBX_ADPCM = 3;
		/// <remarks>Signature type: RTP (NBX ADPCM encoded) [Voicemail channel] Payload Type. Ignorable part of signature.</remarks>
		public const uint RB_PPDT_NBX_VOICEMAIL = 4;
		/// <remarks>Signature type: RTP (RFC 1890 RRL GSM) Payload Type. Ignorable part of signature.</remarks>
		public const uint RB_PPDT_RRL_GSM = 5;
		/// <remarks>Signature type: RTP (A-Law encoded) Payload Type. Ignorable part of signature.</remarks>
		public const uint RB_PPDT_ALAW = 6;
		/// <remarks>Signature type: RTP (Logitech HID encoded) Payload Type. Ignorable part of signature.</remarks>
		public const uint RB_PPDT_LOGI = 7;
		/// <remarks>Signature type: RTP (RFC 1890 RRL ADPCM 16 byte frame) Payload Type. Ignorable part of signature.</remarks>
		public const uint RB_PPDT_RRL_ADPCM16 = 8;
		/// <remarks>Signature type: RTP (RFC 1890 RRL ADPCM 32 byte frame) Payload Type. Ignorable part of signature.</remarks>
		public const uint RB_PPDT_RRL_ADPCM32 = 9;
		/// <remarks>Signature type: RTP (RFC 1890 Microsoft GSM) Payload Type. Ignorable part of signature.</remarks>
		public const uint RB_PPDT_MS_GSM = 10;
		/// <remarks>Signature type: RTP (RFC 1890 Microsoft G.729) Payload Type. Ignorable part of signature.</remarks>
		public const uint RB_PPDT_G729a = 11;
		/// <remarks>Signature type: RTP (radar) - something to do with searching</remarks>
		public const uint RB_PPDT_RADAR = 12;
		/// <remarks>Signature type: SWAY (Pixived) ADPCM.</remarks>
		public const uint RB_PPDT_SWAY_ADPCM = 13;
		/// <remarks>Signature type: RTP (Rockwell G.723.1) Payload Type. Ignorable part of signature.</remarks>
		public const uint RB_PPDT_G7231 = 14;
		/// <remarks>Signature type: Pure GSM.</remarks>
		public const uint RB_PPDT_GSM = 15;
		/// <remarks>Signature type: Non-coded GSM.</remarks>
		public const uint RB_PPDT_NC_GSM = 16;
		/// <remarks>Signature type: MOTOROLA.</remarks>
		public const uint RB_PPDT_MOTOROLA = 17;
		/// <remarks>Signature type: SMS.</remarks>
		public const uint RB_PPDT_SMS = 18;
		/// <remarks>Signature type: ITU Standard for G.726-32.</remarks>
		public const uint RB_PPDT_G726_32 = 19;
		/// <remarks>Signature type: ITU Standard for IMBE - Motorola Astro P.25 Type 1.</remarks>
		public const uint RB_PPDT_IMBE = 20;
		/// <remarks>Signature type: ITU Standard for AMBE - Motorola Astro P.25 Type 2.</remarks>
		public const uint RB_PPDT_AMBE_HR = 21;
		/// <remarks>Signature type: ITU Standard for AMBE - Motorola Astro P.25 Type 2.</remarks>
		public const uint RB_PPDT_AMBE_PHASE2 = 22;
		/// <remarks>Signature type: G.728 low delay voice encoding.</remarks>
		public const uint RB_PPDT_G728 = 23;
		/// <remarks>Signature type: me2ee channel compression. Encapsulates the 6 data types which are actually present.</remarks>
		public const uint RB_PPDT_ME2EE = 24;
		/// <remarks>Signature type: NMS ADPCM (Standalone).</remarks>
		public const uint RB_PPDT_VOX_ADPCM = 25;
		/// <remarks>Signature type: ACELP ADPCM (Standalone).</remarks>
		public const uint RB_PPDT_ACELP = 26;
		/// <remarks>Signature type: RTPC (RFC3711) Secure Real-Time Packets.</remarks>
		public const uint RB_PPDT_SRTP = 27;
		/// <remarks>Signature type: RTP payload map.</remarks>
		public const uint RB_PPDT_RTPPAYLOADMAP = 28;
		/// <remarks>Signature type: Instant Messages.</remarks>
		public const uint RB_PPDT_INSTANT_MESSAGE = 29;

		public const uint RB_PPDT_CRYPTOSUITE = 31; // not currently followed up by audio packets

		public const uint RB_PPDT_NO_AUTH = 101; // ad hoc, used to mimic frames with regard to calculating silence

		// The replay mode is..
		private const int SINGLE_CALL_REPLAY = 0;
		/// <summary>
		/// Live acquire keeps a rolling window of audio. The other two modes keep a fixed-length
		/// buffer sized from the header duration.
		/// </summary>
		private const int LIVE_ACQUIRE_REPLAY = 1;
		private const int MULTI_CHANNEL_REPLAY = 2;

		// Export status
		public const uint EXPORT_ERROR = UInt32.MaxValue;
		/// <summary>
		/// Values reported by GetExportStatus. ExportCall moves the status from in progress to
		/// complete, or to EXPORT_ERROR on failure.
		/// </summary>
		public const uint NO_EXPORT_IN_PROGRESS = 0;
		public const uint EXPORT_IN_PROGRESS = 1;
		public const uint EXPORT_COMPLETE = 2;

		/// <summary>
		/// Gain factor applied to both channels when audio boost is on.
		/// </summary>
		public const int AUDIO_BOOST_VALUE = 10;

		/// <summary>
		/// Bytes of hashed signature in each authentication block.
		/// </summary>
		private const int DIGITAL_SIGNATURE_LENGTH = 33;

		// Header (exportable)
		private REPLAY_HEADER m_ReplayHeader;
		private REPLAY_HEADER_CTI m_ReplayHeaderCTI;
		private CTI_REPLAY_FIELD[] m_CTI_ReplayFields;
		/// <summary>
		/// Set once any frame has data type RB_PPDT_NC_GSM. It is reported by IsCompressedNASCall
		/// and passed to the text metadata export.
		/// </summary>
		private bool m_bIsCompressedNASCall;
		/// <summary>
		/// Duration in milliseconds used to size the PCM, spoken-time and wave-graph buffers. It is
		/// also the value GetCallDuration reports.
		/// </summary>
		private uint m_uiDisplay_CallDuration;
		/// <summary>
		/// Seconds of silence that InsertSilenceToEndOfCall appends to the end of the buffers.
		/// </summary>
		private uint m_wrapUpSilenceSecs;
		/// <summary>
		/// While set, GetAudio skips silence suppression.
		/// </summary>
		private bool m_ekisaEnabled;
		/// <summary>
		/// 0xFFFF marks an unknown version, for which AddData returns NO_STREAM_VERSION.
		/// </summary>
		private uint m_uiStreamVersion = 0xFFFF;

		// Audio
		private List<CallDataBuffer> m_CTIAudioCallsList = new List<CallDataBuffer>();

		// Display
		private string m_strDisplay_CallStartTime = "";
		/// <summary>
		/// The display start and end times are raw date-time strings. PopulateSpokenTimeBuffer
		/// parses their first 14 characters as yyyyMMddHHmmss.
		/// </summary>
		private string m_strDisplay_CallEndTime = "";

		// Messaging
		private bool m_bPreambleCopied;

		// Buffers
		private byte[] m_ReplayHeaderBuffer = new byte[REPLAY_HEADER_LEN];
		/// <summary>
		/// Header bytes are gathered across AddData calls. Each buffer has a write offset and a
		/// done flag, so a header split over several chunks is completed on later calls.
		/// </summary>
		private byte[] m_CTIHeaderBuffer = new byte[CTI_HEADER_LEN];
		private byte[] m_CTIExtraBuffer;
		private byte[] m_ReplayExtraBuffer;
		/// <summary>
		/// Each flag is true when its part of the preamble has been read or is absent. The
		/// constructor clears the flags for the parts the stream version needs.
		/// </summary>
		private bool m_bCTIHeaderRead = true;
		private bool m_bReplayHeaderRead;
		private bool m_bCTIExtraRead = true;
		private bool m_bReplayExtraRead = true;
		private bool m_bLiveAcquireHeaderRead = true;
		private int m_iReplayHeaderWriteOffset;
		private int m_iCTIHeaderWriteOffset;
		private int m_iCTIExtraWriteOffset;
		private int m_iReplayExtraWriteOffset;

		// Timing
		private CExtDandT m_ExtDandT = new CExtDandT("");

		/// <summary>
		/// Seconds after the earliest packet time that bound the packets ProcessAudioPacket
		/// accepts. The start is inclusive and the end is exclusive.
		/// </summary>
		private int m_iSeconds_Start;
		private int m_iSeconds_End;

		/// <summary>
		/// CTI start and end in UTC. Decoded audio timed outside this span is zeroed when
		/// m_bSilenceAudioOutsideCTI is set.
		/// </summary>
		private DateTime m_ctiStartUTC;
		private DateTime m_ctiEndUTC;
        private bool m_bSilenceAudioOutsideCTI;
		/// <summary>
		/// Smallest packet time seen on a party's first write. UInt32.MaxValue means no packet has
		/// been seen yet.
		/// </summary>
		private uint m_uiEarliestPacketTime = UInt32.MaxValue;

        /// <summary>
        /// Bytes of the current frame header gathered so far.
        /// </summary>
        private int m_iFrameHeaderBufWriteOffset;
        /// <summary>
        /// Local time of the last processed audio packet. Live-acquire silence is inserted when
        /// this falls more than a second behind.
        /// </summary>
        private DateTime m_timeLastAudioProcessed;
        /// <summary>
        /// Call id from a live-acquire frame header, or 0 for other stream versions.
        /// </summary>
        private uint m_uiCurrentFrameCallId;
        private uint m_uiPartyNumber;
        private bool m_bFirstFrame;
        private bool m_bLastFrame;
        private uint m_uiDataType;
        /// <summary>
        /// Remembers that SMS data was seen, so later frames of data type 0 are treated as SMS too.
        /// </summary>
        private uint m_uiObservedDataType;
        private uint m_uiFrameDataLength;
        private bool m_bFrameHeaderCopied;
        private byte[] m_FrameHeaderBuffer = new byte[FRAME_HEADER_SIZE];
        private byte[] m_LiveAcquireFrameHeaderBuffer = new byte[LIVE_ACQUIRE_FRAME_HEADER_SIZE];
        /// <summary>
        /// Latched once any frame has flag bit 0x80 set. It is passed to the authentication status
        /// when the call completes.
        /// </summary>
        private bool m_bSuppressedAudioFound;
        /// <summary>
        /// Time of the last RB_PPDT_NO_AUTH packet, and the gap from it to the first authenticated
        /// packet that follows. SetUpExportStream removes that gap from a multi-call export buffer.
        /// </summary>
        private DateTime m_DummyPktTime;
        private TimeSpan m_DummyPktSilenceDuration;

        // buffer control
        private byte[] m_FrameBuffer = new byte[FRAME_FILE_SIZE];
        /// <summary>
        /// Next frame index each party will write to. A value of 0 means the party has not written
        /// yet.
        /// </summary>
        private long[] m_lNextWriteSample = new long[(int)MAX_PARTIES];

        /// <summary>
        /// UTC time each party last stored live-acquire audio. It is used to leave stalled parties
        /// out when computing the ready position.
        /// </summary>
        private readonly DateTime[] _lastReceivedTimes = new DateTime[MAX_PARTIES];

        /// <summary>
        /// One second of spoken-time audio per eSPOKEN_TIME_ITEM, indexed by the enum value.
        /// </summary>
        private byte[][] m_bySTSample = new byte[14][];

        /// <summary>
        /// Indices into m_bySTSample. The digit members equal their digit, so a digit value can
        /// index the array directly.
        /// </summary>
        private enum eSPOKEN_TIME_ITEM
        {
            STM_ZERO = 0,
            STM_ONE = 1,
            STM_TWO = 2,
            STM_THREE = 3,
            STM_FOUR = 4,
            STM_FIVE = 5,
            STM_SIX = 6,
            STM_SEVEN = 7,
            STM_EIGHT = 8,
            STM_NINE = 9,
            STM_HOURS = 10,
            STM_MINUTES = 11,
            STM_SECONDS = 12,
            STM_BEEP = 13,
            /// <summary>
            /// Total number of spoken time entries
            /// </summary>
            STM_MAX = 14
        };

        /// <summary>
        /// Loop bounds in buffer frames, including the intro offset, as set by
        /// SetLoopReplayPositions.
        /// </summary>
        private int m_iLoopReplay_Start;
		private int m_iLoopReplay_End;
		/// <summary>
		/// Loop bounds as date-times. They are used for spoken time and metadata when a selection
		/// is exported.
		/// </summary>
		private CExtDandT m_oLoopReplayStartTime;
		private CExtDandT m_oLoopReplayEndTime;
		private bool m_bLoopReplay;
		private CVolumeEffects m_VolEffects = new CVolumeEffects();
		private CAGCEffect m_AGCEffects = new CAGCEffect();
		private CSilenceSuppression m_SilenceSuppression = new CSilenceSuppression();

		/// <summary>
		/// Frame payload assembly state: whether the whole payload is present and how many bytes
		/// have arrived so far.
		/// </summary>
		private bool m_bFrameDataCopied;
		private int m_iFrameDataReceived;
		/// <summary>
		/// While true, GetAudio returns silence until enough audio is ready. It starts true so
		/// playback waits for the first second.
		/// </summary>
		private bool m_bBuffering = true;
		/// <summary>
		/// Set by IsApplicationClosing. The long loops check it so work stops promptly.
		/// </summary>
		private bool m_bIsClosing;

        /// <summary>
        /// Replay speed in percent. At 100 no pitch correction is applied.
        /// </summary>
        private float m_fReplaySpeed = 100.0f;
        /// <summary>
        /// Timestamp and payload length of the packet being processed, read from its 8-byte header.
        /// </summary>
        private uint m_uiPktTimeSeconds;
        private ushort m_usPktTimeMilliseconds;
        private ushort m_usPktLength;

        /// <summary>
        /// Replay stream over m_byPCMBuffer. Its position tracks m_lReadSample times BlockAlign.
        /// </summary>
        private MemoryStream m_PCMAudioStream;
        /// <summary>
        /// Export source, which is either the PCM buffer or a CallDataBuffer, and the in-memory WAV
        /// that ExportCall builds.
        /// </summary>
        private MemoryStream m_PCMExportStream;
        private MemoryStream m_ExportCallStream;
        /// <summary>
        /// Interleaved stereo PCM laid out as the spoken-time intro region, then the call audio,
        /// then any wrap-up silence.
        /// </summary>
        private byte[] m_byPCMBuffer;
        /// <summary>
        /// Raw SMS bytes, appended packet by packet.
        /// </summary>
        private byte[] m_bySMSBuffer;
		private bool m_bWaveGraphScrolled;
		/// <summary>
		/// Wave graph read position and its ready limit, kept separately from audio replay.
		/// </summary>
		private long m_lWGReadSample;
		private long m_lWGReadySampleValue;
		/// <summary>
		/// Frame positions. m_lReadSample is where replay reads next, and m_lReadySampleValue is
		/// how far the parties have written, which replay never passes.
		/// </summary>
		private long m_lReadSample;
		private long m_lReadySampleValue;
		/// <summary>
		/// Packet second mapped to the first frame after the intro. A value of 0 means it is not
		/// set yet.
		/// </summary>
		private long m_lFirstAudioSecond;
		/// <summary>
		/// True in multi-channel replay. This disables wave graphs, spoken-time mixing, pitch
		/// correction and advancing the read position in GetAudio.
		/// </summary>
		private bool m_bMCR;
		/// <summary>
		/// Set by CreateSpokenTimeCall. Replay then plays only the spoken-time track, without
		/// reading PCM.
		/// </summary>
		private bool m_bSpokenTimeCall;

		// Spoken Time Entries
		public const uint SpokenTimeIntroMilliseconds = 10000;
		/// <summary>
		/// Total file length of one full set of SpokenTimeEntries (without the "beep")
		/// </summary>
		private const uint ST_SPOKEN_TIME_SEGMENT = 12164;
		/// <summary>
		/// Mono spoken-time track with one 16-bit sample per stereo frame of the PCM buffer, so the
		/// same frame index addresses both.
		/// </summary>
		private byte[] m_bySpokenTimeBuffer;
		/// <summary>
		/// Spoken-time track for an exported selection, with its own intro.
		/// </summary>
		private byte[] m_bySpokenTimeBufferForCallSelection;
		/// <summary>
		/// Wave graph points. Each point is the mean absolute amplitude of 20 frames of one
		/// channel.
		/// </summary>
		private short[] m_sWaveGraphBufferLocal;
		private short[] m_sWaveGraphBufferRemote;

        /// <summary>
        /// Frames per wave graph point.
        /// </summary>
        private const uint m_uiSamplesPerWaveGraphBufferValue = 20;

        /// <summary>
        /// Temp pitch correction object
        /// </summary>
        private CPitchCorrection tmp_m_PitchCorrection = null;

		private bool m_bIsMono;
		private bool m_bAVCSet;
		private bool m_bLocalMuted;
		private bool m_bRemoteMuted;
		private double m_dLocalVolume;
		private double m_dRemoteVolume;
		private bool m_bSilentSuppression;
		private bool m_bAudioBoost;
		/// <summary>
		/// Value in seconds; the constructor adds 60 to the caller's value. It is used as the end
		/// bound and the buffer length when the header gives no duration.
		/// </summary>
		private uint m_uiMaximumCallLength;
		/// <summary>
		/// Width of the live-acquire rolling window in seconds.
		/// </summary>
		private uint m_uiLiveAcquireCallLength;
		private double m_dSpokenTimeVolume;
		private bool m_bSpokenTimeLocalChan;
		private bool m_bSpokenTimeRemoteChan;
		private bool m_bSpokenTimeIntroOnly;
		private uint m_uiReplayMode;
		private string m_sIPAddress;
		private uint m_uiItemID;

		private string m_sExportType;
		/// <summary>
		/// Background thread that runs ExportCall.
		/// </summary>
		public Thread m_ExportCall;
		private string m_szExportFileName;
		private uint m_uiCallExportProgress;
		private uint m_uiCallExportStatus;
		/// <remarks> Export duration of export call</remarks>
		private Int64 m_lExportSampleValue;
		/// <remarks> Call length for export</remarks>
		private Int64 m_lSelectionCallLength;

		private bool m_bUseReplaySettings;
		private bool m_bExportingSpokenTimeForSelection;
		private bool m_bIsExportingCallSelection;
		private bool m_bHighPrecision;
		private bool m_bExportCTIAudioCallsOnly;

		/// <summary>
		/// Settings applied during export: either a copy of the replay settings or neutral
		/// defaults.
		/// </summary>
		private ReplaySettings m_ReplayExportSettings;
		/// <summary>
		/// Packets processed in the current frame.
		/// </summary>
		private uint m_uiPacketNumber;
		/// <summary>
		/// Largest backward step, in frames, allowed when a packet's time falls before a party's
		/// write position.
		/// </summary>
		private int m_iMaxJitter;
		private ResourceManager m_rmSampleResources;
		/// <summary>
		/// Set when the whole call has arrived. It ends the buffering pauses in GetAudio.
		/// </summary>
		private bool m_bCallComplete;
		/// <summary>
		/// True once SetAudioStream has loaded synthesized speech, so an SMS call can still be
		/// exported as audio. AddData clears it.
		/// </summary>
		private bool m_bSMSVoice;
		private bool m_bOptionReplayAudioOutsideCTI;
		/// <summary>
		/// Percentage added to the header's call duration. It can be positive or negative.
		/// </summary>
		private int m_audioDurationModifierPercent;
		/// <summary>
		/// Set whenever replay jumps back to a loop start or to the call start.
		/// ResetLoopReplayRewound clears it.
		/// </summary>
		private bool m_bLoopReplayRewound;
		private CultureInfo m_CultureInfo;
		private ResourceManager m_ResourceManager;

		/// <summary>
		/// Decoders, one per party.
		/// </summary>
		private readonly AudioConverters audioConverters = new AudioConverters();
		/// <summary>
		/// Frames received, counted per party.
		/// </summary>
		private uint[] m_uiFrameCount = new uint[MAX_PARTIES];

		/// <summary>
		/// One metadata field of a call as the caller supplies it. iFieldID is compared with
		/// DBRECENUM values.
		/// </summary>
		public struct sCallDetails
		{
			public int iFieldID;
			public string szFieldName;
			public string szFieldData;

		    public override string ToString() => $"{szFieldName}: {szFieldData}";
		}

		/// <summary>
		/// One CTI extra field: its type, its length and a copy of its bytes.
		/// </summary>
		private struct CTI_REPLAY_FIELD
		{
			public uint uiDataType;
			public uint uiDataLength;
			public byte[] byData;
		}

		/// <summary>
		/// Values parsed from the replay or live-acquire header. byMaxParties is kept between 1 and
		/// MAX_PARTIES and grows when a higher party number arrives.
		/// </summary>
		private struct REPLAY_HEADER
		{
			public string strCallStartTime;
			public string strCallEndTime;
			public uint uiCallDuration;
			public byte byMaxParties;
			public uint uiNumofExtraFields;
			public uint uiDataLength;
		}

		/// <summary>
		/// Values parsed from the 50-byte CTI header.
		/// </summary>
		private struct REPLAY_HEADER_CTI
		{
			public string strCallStartTime;
			public string strCallEndTime;
			public uint uiCallDuration;
			public uint uiAudioID;
			public uint uiNumofExtraFields;
			public uint uiDataLength;
		}

		/// <summary>
		/// Format of m_byPCMBuffer. SamplesPerSecond, BitsPerSample and the properties derived from
		/// them read this header, so changing it changes every buffer size computed afterwards.
		/// </summary>
		private WAVEHEADER m_waveHdr;

		/// <summary>
		/// Fields of the 44-byte canonical RIFF WAVE header, in the order WriteWaveHeader writes
		/// them.
		/// </summary>
		public struct WAVEHEADER
		{
            /// <remarks>Chunk ID = "RIFF"</remarks>
			public string szChunkID;
            /// <remarks>File size - 8</remarks>
			public uint uiChunkSize;
            /// <remarks>Format = "WAVE"</remarks>
			public string szFormat;
            /// <remarks>Sub-chunk1 ID = "fmt "</remarks>
			public string szSubChunk1ID;
            /// <remarks>Data chunk size = 16 </remarks>
			public uint uiSubChunk1Size;
            /// <remarks>Format code = PCM </remarks>
			public ushort usAudioFormat;
            /// <remarks>Number of channels</remarks>
			public ushort usNumChannels;
            /// <remarks>Sampling rate </remarks>
			public uint uiSampleRate;
            /// <remarks>Byte rate = SampleRate * NumChannels * BitsPerSample / 8</remarks>
			public uint uiByteRate;
            /// <remarks>NumChannels * BitsPerSample / 8 = The number of bytes for one sample including all channels</remarks>
			public ushort usBlockAlign;
            /// <remarks>Bits per sample </remarks>
			public ushort usBitsPerSample;
            /// <remarks>Data sub-chunk ID = "data"</remarks>
			public string szSubChunk2ID;
            /// <remarks>Data sub-chunk size</remarks>
			public uint uiSubChunk2Size;
		}

		/// <summary>
		/// Snapshot of playback options that GetExportData applies to exported audio.
		/// </summary>
		public struct ReplaySettings
		{
            /// <remarks>Signifies the export type</remarks>
			public bool bIsHighQuality;
            /// <remarks>Signifies whether this audio should be mono</remarks>
			public bool bMono;
            /// <remarks>Signifies whether the Automatic Volume Control is set or not</remarks>
			public bool bAVCSet;
            /// <remarks>Signifies whether the local volume is muted</remarks>
			public bool bLocalMuted;
            /// <remarks>Signifies whether the remote volume is muted</remarks>
			public bool bRemoteMuted;
            /// <remarks>The local volume setting</remarks>
			public double dLocalVolume;
            /// <remarks>The remote volume setting</remarks>
			public double dRemoteVolume;
            /// <remarks>Signifies whether the silence suppression is set or not</remarks>
			public bool bSilentSuppression;
            /// <remarks>Signifies whether the audio boost is set or not</remarks>
			public bool bAudioBoost;
            /// <remarks>Signifies whether the Spoken Time effect should just be the intro, or for the whole call</remarks>
			public bool bSTIntroOnly;
            /// <remarks>Signifies whether the spoken time is enabled on the local channel</remarks>
			public bool bSTLocalChan;
            /// <remarks>Signifies whether the spoken time is enabled on the remote channel</remarks>
			public bool bSTRemoteChan;
            /// <remarks>The spoken time volume gain setting</remarks>
			public double dSTVolume;
		}

		/// <summary>
		/// Receives call start, end and rtpmap events. SetLiveAcquireMultiItemDetails replaces this
		/// instance; until then the default created here is used.
		/// </summary>
		private ILiveAcquireDetails m_LiveAcquireDetails = new LiveAcquireDetailsNullImplementation();

		//Encryption/Decryption
        public delegate string GetSRTPEncryptionKey();
        /// <summary>
        /// Called to fetch the key when an SRTP decoder is first needed. If it is unset or returns
        /// an empty key, a plain RTP decoder is used instead.
        /// </summary>
        public GetSRTPEncryptionKey getSRTPEncryptionKey;

        /// <summary>
        /// Collects packet bytes and signatures for call authentication.
        /// </summary>
        public CallAuthentication Authentication { get; private set; }

        /// <summary>
        /// Base address given to the decoder for the RB_PPDT_AMBE_HR, RB_PPDT_AMBE_PHASE2 and
        /// RB_PPDT_IMBE data types. Without it, GetAudioConverter throws for those types.
        /// </summary>
        public Uri BaseUri { get; set; }

        /// <summary>
        /// Data type of the most recent frame header.
        /// </summary>
        public uint DataType => m_uiDataType;

        /// <summary>
        /// Only CTI stream versions support exporting the audio of each CTI call separately
        /// </summary>
        public bool ExportCTIAudioCallsOnly
        {
            get { return m_bExportCTIAudioCallsOnly; }
            set
            {
                // For other stream versions the assignment is ignored and the flag keeps its
                // previous value.
                if (m_uiStreamVersion == REPLAY_DATA_TYPE_CTI_EX || m_uiStreamVersion == REPLAY_DATA_TYPE_TIME_EX)
                {
                    m_bExportCTIAudioCallsOnly = value;
                }
            }
        }

        /// <summary>
        /// Created on first use with the current replay speed. Assignments to this property are
        /// discarded.
        /// </summary>
        private CPitchCorrection m_PitchCorrection
        {
            get
            {
                if (tmp_m_PitchCorrection == null)
                {
                    tmp_m_PitchCorrection = new CPitchCorrection();
                    tmp_m_PitchCorrection.ReplaySpeed(m_fReplaySpeed);
                }
                return tmp_m_PitchCorrection;
            }
            set
            {
            }
        }

        /// <summary>
        /// The sample rate for audio samples from the current call
        /// </summary>
        public uint SamplesPerSecond => m_waveHdr.uiSampleRate;

        /// <summary>
        /// The sample rate for each millisecond of samples from the current call
        /// </summary>
        public uint SamplesPerMillisecond => SamplesPerSecond / 1000;

        /// <summary>
        /// How many bits there are for each sample in the current call
        /// </summary>
        public ushort BitsPerSample => m_waveHdr.usBitsPerSample;

        /// <summary>
        /// How many bytes there are for each sample in the current call
        /// </summary>
        public ushort BytesPerSample => (ushort)(BitsPerSample / 8);

        /// <summary>
        /// The number of bytes per complete audio sample across all audio channels in the current call
        /// </summary>
        public ushort BlockAlign => (ushort)(BytesPerSample * NumberOfChannels);

        /// <summary>
        /// The number of samples in the leading Spoken Time Entry that does not contain meaningful data
        /// </summary>
        public uint SpokenTimeIntroSamples => SpokenTimeIntroMilliseconds * SamplesPerMillisecond;
        /// <summary>
        /// Byte count skipped at the start of a stream given to SetAudioStream, and when laying out
        /// wave graphs from m_byPCMBuffer.
        /// </summary>
        private const int WavHeaderSize = 48;

        /// <summary>
        /// Read-only view of the per-CTI-call audio snapshots taken at each last frame while
        /// ExportCTIAudioCallsOnly is set.
        /// </summary>
        public ReadOnlyCollection<CallDataBuffer> CTIAudioCallsList => m_CTIAudioCallsList.AsReadOnly();

        /// <summary>
        /// Media type from the SDP m= line of each party's payload map. Frames of a party marked
        /// "video" are skipped.
        /// </summary>
        private readonly Dictionary<uint, string> m_mediaTypeForParty = new Dictionary<uint, string>();

        /// <summary>
        /// Creates an instance of the call
        /// </summary>
        /// <param name="usStreamVersion">Sets the replay server stream version to be used</param>
        /// <param name="bMono">Signifies whether the audio should be mono or stereo</param>
        /// <param name="bSetAVC">Signifies whether the audio should have AVC applied to it</param>
        /// <param name="bLocalMuted">Signifies whether the local channel is muted</param>
        /// <param name="bRemoteMuted">Signifies whether the remote channel is muted</param>
        /// <param name="lLocalVolume">Sets the local channel volume</param>
        /// <param name="lRemoteVolume">Sets the remote channel volume</param>
        /// <param name="bDoCallAuthentication">Sets the option to authenticate the audio stream</param>
        /// <param name="bSilentSuppression">Sets whether the audio replays silence suppressed or not</param>
        /// <param name="bAudioBoost">Sets whether the audio replays with audio boost or not</param>
        /// <param name="uiMaximumCallLength">Sets the maximum call length supported</param>
        /// <param name="fReplaySpeed">Sets the replay speed of the audio</param>
        /// <param name="dSpokenTimeVolume">Sets the spoken time volume</param>
        /// <param name="bSpokenTimeLocalChan">Sets whether the spoken time should be enabled on the local channel</param>
        /// <param name="bSpokenTimeRemoteChan">Sets whether the spoken time should be enabled on the remote channel</param>
        /// <param name="bSpokenTimeIntroOnly"></param>
        /// <param name="rmSampleResources"></param>
        /// <param name="ulReplayMode"></param>
        /// <param name="sExportType">What type of export to use</param>
        /// <param name="sIPAddress">The IP Address of the device making the call</param>
        /// <param name="uiItemID">The Search Server Item ID of the call</param>
        /// <param name="culture"></param>
        /// <param name="resMgr"></param>
        /// <param name="optionReplayAudioOutsideCti">When true will not mute audio outside CTI time</param>
        /// <param name="audioDurationModifierPercent">Percentage replay audio duration is to be changed by</param>
        public CCallContainer(ushort usStreamVersion, bool bMono, bool bSetAVC, bool bLocalMuted, bool bRemoteMuted,
			double lLocalVolume, double lRemoteVolume, bool bDoCallAuthentication, bool bSilentSuppression,
			bool bAudioBoost, uint uiMaximumCallLength, float fReplaySpeed, double dSpokenTimeVolume,
			bool bSpokenTimeLocalChan, bool bSpokenTimeRemoteChan, bool bSpokenTimeIntroOnly, ResourceManager rmSampleResources,
			uint ulReplayMode, string sExportType, string sIPAddress, uint uiItemID
			, CultureInfo culture, ResourceManager resMgr, bool optionReplayAudioOutsideCti, int audioDurationModifierPercent)
		{
			// Copies the settings, then chooses which preamble parts AddData must read for this
			// stream version.
			this.m_uiStreamVersion = usStreamVersion;
			this.m_bIsMono = bMono;
			this.m_bAVCSet = bSetAVC;
			this.m_bLocalMuted = bLocalMuted;
			this.m_bRemoteMuted = bRemoteMuted;
			this.m_dLocalVolume = lLocalVolume;
			this.m_dRemoteVolume = lRemoteVolume;
			this.m_bSilentSuppression = bSilentSuppression;
			this.m_bAudioBoost = bAudioBoost;
			// Adds sixty seconds of headroom to the caller's maximum, so 3600 becomes 3660.
			this.m_uiMaximumCallLength = uiMaximumCallLength + 60;
			this.m_uiLiveAcquireCallLength = 60;
			this.m_fReplaySpeed = fReplaySpeed;
			this.m_dSpokenTimeVolume = dSpokenTimeVolume;
			this.m_bSpokenTimeLocalChan = bSpokenTimeLocalChan;
			this.m_bSpokenTimeRemoteChan = bSpokenTimeRemoteChan;
			this.m_bSpokenTimeIntroOnly = bSpokenTimeIntroOnly;
			this.m_rmSampleResources = rmSampleResources;
			this.m_uiReplayMode = ulReplayMode;
			this.m_sExportType = sExportType;
			this.m_sIPAddress = sIPAddress;
			this.m_uiItemID = uiItemID;

			this.m_bOptionReplayAudioOutsideCTI = optionReplayAudioOutsideCti;
			this.m_audioDurationModifierPercent = audioDurationModifierPercent;

			this.m_uiCallExportStatus = 0;
			// Wave header defaults must be set before anything sizes buffers from
			// SamplesPerSecond.
			this.SetWaveHeaderDefaults();
			this.Authentication = new CallAuthentication(bDoCallAuthentication);

			CRegistry regMain = new CRegistry
			{
				BaseKey = Registry.LocalMachine,
				SubKey = @"Software\BrariTo Recorders Limited\Quantify Media Player"
			};

			// Jitter limit in frames, read from the registry with a default of 800. At 8000 Hz
			// that is 100 ms.
			m_iMaxJitter = (int)regMain.Read("MaxJitter", 800);

			if (m_uiReplayMode == MULTI_CHANNEL_REPLAY)
			{
				m_bMCR = true;
			}

			// Version 4, and version 1 in live acquire, read only the replay header. Versions 5
			// and 6 read the CTI header first, and version 7 reads only the one-byte live-acquire
			// header. Other versions keep the field defaults, which also read only the replay
			// header.
			if (m_uiStreamVersion == 4 || (m_uiStreamVersion == 1 && m_uiReplayMode == LIVE_ACQUIRE_REPLAY))
			{
				m_bCTIHeaderRead = true;
				m_bCTIExtraRead = true;
				m_bReplayHeaderRead = false;
				m_bReplayExtraRead = true;
				m_bLiveAcquireHeaderRead = true;
			}
			else if (m_uiStreamVersion == 5 || m_uiStreamVersion == 6)
			{
				m_bCTIHeaderRead = false;
				m_bCTIExtraRead = true;
				m_bReplayHeaderRead = false;
				m_bReplayExtraRead = true;
				m_bLiveAcquireHeaderRead = true;
			}
			else if (m_uiStreamVersion == 7)
			{
				m_bCTIHeaderRead = true;
				m_bCTIExtraRead = true;
				m_bReplayHeaderRead = true;
				m_bReplayExtraRead = true;
				m_bLiveAcquireHeaderRead = false;
			}

			this.m_CultureInfo = culture;
			// Changes the UI culture of the thread that runs the constructor, not only of this
			// object.
			Thread.CurrentThread.CurrentUICulture = this.m_CultureInfo;
			this.m_ExtDandT.SetCulture(this.m_CultureInfo);
			this.m_ResourceManager = resMgr;
		}

	    /// <summary>
	    /// A null value is ignored, so the existing details object stays in place.
	    /// </summary>
	    public void SetLiveAcquireMultiItemDetails(ILiveAcquireDetails value)
	    {
            if (null != value)
            {
                m_LiveAcquireDetails = value;
            }
	    }

        /// <summary>
        /// Sets the WaveHeader readin the header block to default values
        /// </summary>
        private void SetWaveHeaderDefaults()
		{
			// 8000 Hz, 16-bit, two channels gives a BlockAlign of 4 and a ByteRate of 32000. A
			// chunk size of 36 is the RIFF size of a header with no data.
			m_waveHdr.szChunkID = "RIFF";
			m_waveHdr.uiChunkSize = 36;
			m_waveHdr.szFormat = "WAVE";
			m_waveHdr.szSubChunk1ID = "fmt ";
			m_waveHdr.uiSubChunk1Size = 16; // Length of format data
			m_waveHdr.usAudioFormat = 1; // PCM - integer samples
			m_waveHdr.usNumChannels = NumberOfChannels;
			m_waveHdr.uiSampleRate = 8000;
			m_waveHdr.usBitsPerSample = 16;
            m_waveHdr.usBlockAlign = (ushort) (m_waveHdr.usNumChannels*(m_waveHdr.usBitsPerSample/8));
			m_waveHdr.uiByteRate = m_waveHdr.uiSampleRate * m_waveHdr.usBlockAlign;
			m_waveHdr.szSubChunk2ID = "data";
			m_waveHdr.uiSubChunk2Size = 0;
		}

		/// <summary>
		/// This flag is only passed on to the text metadata export.
		/// </summary>
		public void SetHighPrecision( bool bHighPrecision )
		{
			m_bHighPrecision = bHighPrecision;
		}

		/// <summary>
		/// Indicates to start the export go ahead and export the call to RAM
		/// </summary>
		/// <param name="szExportFileName"></param>
		/// <param name="bUseReplaySettings"></param>
		/// <param name="bIsHighQuality"></param>
		/// <returns></returns>
		public bool StartExport(string szExportFileName, bool bUseReplaySettings, bool bIsHighQuality, ref sCallDetails[] stCallDetails)
		{
			// Exports a single call from the main PCM buffer.
			return StartExport(szExportFileName, bUseReplaySettings, bIsHighQuality, ref stCallDetails, null);
		}

        /// <summary>
        /// Replay call audio or export to file
        /// </summary>
        /// <param name="szExportFileName">Export-file path (if not exporting, can be an empty string)</param>
        /// <param name="bUseReplaySettings">Store replay settings in export file (not relevant if not exporting)</param>
        /// <param name="bIsHighQuality">Export file as 16-bit PCM (not companded) if true, 8-bit companded otherwise (not relevant if not exporting)</param>
        /// <param name="stCallDetails">Array of MetaData properties</param>
        /// <param name="callDataBuffer"></param>
        public bool StartExport(string szExportFileName, bool bUseReplaySettings, bool bIsHighQuality, ref sCallDetails[] stCallDetails, CallDataBuffer callDataBuffer)
		{
			// The export stream must be set up first, because the spoken-time and selection
			// handling below seek it. The export itself runs on a background thread; callers poll
			// GetExportProgress and GetExportStatus.
			bool bSuccess = true;
			m_szExportFileName = szExportFileName;
			m_bUseReplaySettings = bUseReplaySettings;

			SetUpExportStream(ref stCallDetails, callDataBuffer);

			// Replay settings are copied so the export matches what the user hears. Otherwise
			// neutral settings export the raw audio.
			if (m_bUseReplaySettings)
			{
				m_ReplayExportSettings.bAVCSet = m_bAVCSet;
				m_ReplayExportSettings.bMono = m_bIsMono;
				m_ReplayExportSettings.bLocalMuted = m_bLocalMuted;
				m_ReplayExportSettings.bRemoteMuted = m_bRemoteMuted;
				m_ReplayExportSettings.dLocalVolume = this.m_dLocalVolume;
				m_ReplayExportSettings.dRemoteVolume = this.m_dRemoteVolume;
				m_ReplayExportSettings.bIsHighQuality = bIsHighQuality;
				m_ReplayExportSettings.bSilentSuppression = this.m_bSilentSuppression;
				m_ReplayExportSettings.bAudioBoost = this.m_bAudioBoost;

				m_ReplayExportSettings.bSTIntroOnly = m_bSpokenTimeIntroOnly;
				m_ReplayExportSettings.bSTLocalChan = m_bSpokenTimeLocalChan;
				m_ReplayExportSettings.bSTRemoteChan = m_bSpokenTimeRemoteChan;
				m_ReplayExportSettings.dSTVolume = this.m_dSpokenTimeVolume;
			}
			else
			{
				m_ReplayExportSettings.bAVCSet = false;
				m_ReplayExportSettings.bMono = false;
				m_ReplayExportSettings.bLocalMuted = false;
				m_ReplayExportSettings.bRemoteMuted = false;
				m_ReplayExportSettings.dLocalVolume = 1.0;
				m_ReplayExportSettings.dRemoteVolume = 1.0;
				m_ReplayExportSettings.bIsHighQuality = bIsHighQuality;
				m_ReplayExportSettings.bSilentSuppression = false;
				m_ReplayExportSettings.bAudioBoost = false;

				m_ReplayExportSettings.bSTIntroOnly = false;
				m_ReplayExportSettings.bSTLocalChan = false;
				m_ReplayExportSettings.bSTRemoteChan = false;
				m_ReplayExportSettings.dSTVolume = 1.0;
			}

			// m_lExportSampleValue counts exported frames from the start position. With spoken
			// time off, the intro is skipped: 80000 frames, or 320000 bytes, at 8000 Hz.
			this.m_lExportSampleValue = 0;
			// Either the call selection or the call must exclude the first 10 seconds in this chart.
			if(!IsExportingSpokenTime() && !m_bIsExportingCallSelection)
			{
				m_lExportSampleValue = this.SpokenTimeIntroSamples;
				m_PCMExportStream.Seek(m_lExportSampleValue * this.BlockAlign, SeekOrigin.Begin);
			}
			else if(m_bIsExportingCallSelection)
			{
				// Selection length in frames. The loop bounds already include the intro offset, so
				// seeking to m_iLoopReplay_Start lands on the selected audio.
				m_lSelectionCallLength = m_iLoopReplay_End - m_iLoopReplay_Start;
				m_PCMExportStream.Seek(m_iLoopReplay_Start * BlockAlign, SeekOrigin.Begin);

				// If Spoken Time is enabled, it should be applied to the selection, inc. wrap-round of one minute.
				if(IsExportingSpokenTime())
				{
					// Builds a separate spoken-time track whose intro comes before the selection.
					// GetExportData first exports this intro without reading PCM, then the
					// selection itself.
					PopulateSpokenTimeBuffer(true);
					m_lSelectionCallLength += this.SpokenTimeIntroSamples;
					m_bExportingSpokenTimeForSelection = true;
				}
			}

			try
			{
				// Old export files are removed first. A missing folder is only logged, while an
				// access error stops the export before the thread starts.
				File.Delete(m_szExportFileName + ".wav");
				File.Delete(m_szExportFileName + ".txt");
				File.Delete(m_szExportFileName + ".wav.xml");
			}
			catch (UnauthorizedAccessException)
			{
				log.Error( "The file you are trying to overwrite is being used by another application, or is set to Read-Only." );
				bSuccess = false;
			}
			catch ( DirectoryNotFoundException )
			{
				log.Warn( "No previous export file found to delete" );
			}

			if ( bSuccess )
			{
				if ( !String.IsNullOrEmpty( szExportFileName ) )
				{
					// WAV exports that have call details get text metadata, and "analytics"
					// exports get XML metadata.
					if ( m_sExportType.ToLower() == "wav" && stCallDetails.Length > 0 )
					{   
						WriteExportCallDetailsToTXTFile( szExportFileName, stCallDetails, callDataBuffer );
					}
					else if ( m_sExportType.ToLower() == "analytics" )
					{
						WriteExportCallDetailsToXMLFile( szExportFileName, ref stCallDetails );
					}
				}

				// A background thread does not keep the process alive. It takes the container's UI
				// culture for any localised text.
				m_ExportCall = new Thread( new ThreadStart( ExportCall ) )
				{
					CurrentUICulture = m_CultureInfo,
					IsBackground = true
				};
				m_ExportCall.Start();
			}

			return bSuccess;
		}

		/// <summary>
		/// Prepares a stream of the call that is to be exported
		/// </summary>
		/// <param name="stCallDetails"></param>
		/// <param name="callDataBuffer"></param>
		private void SetUpExportStream(ref sCallDetails[] stCallDetails, CallDataBuffer callDataBuffer)
		{
			// A single call wraps the main PCM buffer. For a CallDataBuffer, the times come from
			// the call details, the silence recorded before the first authenticated packet is
			// removed, and the buffer is resized to the stated duration plus the intro.
			if (callDataBuffer == null) //single call
			{
				m_PCMExportStream = new MemoryStream(m_byPCMBuffer);
			}
			else //multiple calls
			{
				uint duration = GetDurationInMilliseconds(GetCallDetails(BrariTo.DBDefines.DBRECENUM.DBRE_Duration, stCallDetails));
				this.SetDisplayTimes(GetCallDetails(BrariTo.DBDefines.DBRECENUM.DBRE_Start_DateTime, stCallDetails), GetCallDetails(BrariTo.DBDefines.DBRECENUM.DBRE_End_DateTime, stCallDetails), duration);

				if(m_DummyPktSilenceDuration > TimeSpan.Zero)
				{
					// At 8000 Hz, 2 s of silence is 2000*8*4 = 64000 bytes. Audio after the intro
					// moves left by that amount and the freed tail is zeroed.
					int iSilenceBytes = (int)(m_DummyPktSilenceDuration.TotalMilliseconds * SamplesPerMillisecond * BlockAlign);
					int iIntroBytes = (int)SpokenTimeIntroSamples * BlockAlign;
					int copyBytes = callDataBuffer.DataBuffer.Length - iSilenceBytes - iIntroBytes;
					if(copyBytes > 0)
					{
						Array.Copy(callDataBuffer.DataBuffer, iSilenceBytes + iIntroBytes, callDataBuffer.DataBuffer, iIntroBytes, copyBytes);
						Array.Clear(callDataBuffer.DataBuffer, (iIntroBytes + copyBytes), (callDataBuffer.DataBuffer.Length - (iIntroBytes + copyBytes)));
					}
					// Cleared so the trim happens only once.
					this.m_DummyPktSilenceDuration = TimeSpan.Zero;
				}

				// For a 30000 ms call the buffer is (30000+10000)*8*4 = 1280000 bytes and the
				// ready value is 320000 frames, so the export covers all of it.
				uint bufferSize = (duration + SpokenTimeIntroMilliseconds) * SamplesPerMillisecond * BlockAlign;
				callDataBuffer.Resize(bufferSize);
				m_PCMExportStream = new MemoryStream(callDataBuffer.DataBuffer);
				this.m_lReadySampleValue = bufferSize / BlockAlign;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="duration"></param>
		/// <returns>Duration  in milliseconds</returns>
		public uint GetDurationInMilliseconds(string duration)
		{
			// Reads the first h:m:s group. "01:02:03" gives (3600+120+3)*1000 = 3723000, and text
			// without that pattern gives 0.
			Match melpDuration = Regex.Match(duration, @"(\d+):(\d+):(\d+)");
			if(melpDuration.Success)
			{
				uint hours = UInt32.Parse(melpDuration.Groups[1].Value);
				uint minutes = UInt32.Parse(melpDuration.Groups[2].Value);
				uint seconds = UInt32.Parse(melpDuration.Groups[3].Value);
				return (((hours * 60 * 60) + (minutes * 60) + seconds) * 1000);
			}

			return 0;
		}
		/// <summary>
		/// Test for whether the call contains SMS "audio"
		/// </summary>
		/// <returns>True if the data for this call are phone text messages</returns>
		public bool IsSMS()
		{
			// The data type comes from the latest frame header, where data type 0 after SMS is
			// also reported as SMS.
			return (m_uiDataType == RB_PPDT_SMS);
		}

		/// <summary>
		/// Tests whether Spoken Time is to be included in the export, either baked-in to presented/selected data, or playing back throughout.
		/// </summary>
		/// <returns>True if Spoken Time is enabled</returns>
		private bool IsExportingSpokenTime()
		{
			// Only the two channel flags count. The intro-only flag and the volume do not affect
			// the answer.
			bool bAddSpokenTime = false;
			if(m_ReplayExportSettings.bSTLocalChan || m_ReplayExportSettings.bSTRemoteChan)
				bAddSpokenTime = true;

			return bAddSpokenTime;
		}

        /// <summary>
        /// Returns whether audio data has been received for this call
        /// </summary>
        /// <returns>Boolean</returns>
        public bool HaveAudio()
        {
            // True when the replay stream is longer than the intro region measured in bytes.
            return m_PCMAudioStream.Length > this.SpokenTimeIntroSamples * BlockAlign;
        }

        /// <summary>
        /// Exports the call to a file
        /// </summary>
        private void ExportCall()
		{
			// SMS calls without synthesized voice produce no WAV: the file is deleted and the
			// export reports complete at once. Otherwise the WAV is built in memory and copied to
			// the file at the end.
			if (m_uiDataType != RB_PPDT_SMS || m_bSMSVoice)
			{
				byte[] byWorkingBuffer;
				Stream fs = null;

				// A previous export's stream is released before a new one is built.
				if ( m_ExportCallStream != null )
				{
					m_ExportCallStream.Dispose();
				}

				m_ExportCallStream = new MemoryStream();
				m_uiCallExportProgress = 0;
				m_uiCallExportStatus = EXPORT_IN_PROGRESS;

				// The file is opened up front, so a lock or missing folder becomes EXPORT_ERROR
				// before any audio work. With no file name, the WAV is kept only in memory for
				// GetExportedCallStream.
				try
				{
					if ( !String.IsNullOrEmpty( m_szExportFileName ) )
					{
					    var fileName = m_szExportFileName + ".wav";
                        log.DebugFormat( "File will be saved as {0}", fileName );
                        fs = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None);
					}
				}
				catch ( UnauthorizedAccessException )
				{
					m_uiCallExportStatus = EXPORT_ERROR;
					File.Delete( m_szExportFileName + ".txt");
					File.Delete( m_szExportFileName + ".wav.xml");
				}
				catch ( IOException )
				{
					// The file is locked or its folder is missing
					m_uiCallExportStatus = EXPORT_ERROR;
				}
				finally
				{
					// Sizes start at zero data, with 36 as the RIFF size, and grow by each chunk
					// written below.
					m_waveHdr.uiSubChunk2Size = 0;
					m_waveHdr.uiChunkSize = 36;
					// Write this stub header to the exported-call stream...
					WriteWaveHeader( m_ExportCallStream );

					// Each pass writes one chunk from GetExportData, which sets EXPORT_COMPLETE at
					// the end of the data. Closing the application ends the loop early.
					while ( m_uiCallExportStatus == EXPORT_IN_PROGRESS && !m_bIsClosing )
					{
						byWorkingBuffer = GetExportData( 400 ); // 20 Milliseconds

						try
						{
							m_ExportCallStream.Write( byWorkingBuffer, 0, byWorkingBuffer.Length );
						}
						catch 
						{
							m_uiCallExportStatus = EXPORT_ERROR;
							if ( m_ExportCallStream != null )
							{
								m_ExportCallStream.Dispose();
								m_ExportCallStream = null;
							}
							try
							{
								File.Delete(m_szExportFileName + ".wav");
								File.Delete(m_szExportFileName + ".txt");
								File.Delete(m_szExportFileName + ".wav.xml");
							}
							catch(IOException)
							{
							}
						}
						finally
						{
							// The sizes grow even after a failed write, but the error status stops
							// the loop and skips the final header.
							m_waveHdr.uiSubChunk2Size += (uint)byWorkingBuffer.Length;
							m_waveHdr.uiChunkSize += (uint)byWorkingBuffer.Length;
						}
					}

					// We had a successful export - complete the header and then copy the RAM stream over to the file/stream
					if ( m_uiCallExportStatus == EXPORT_COMPLETE )
					{
						// The export's format goes into its header only; the call keeps its own
						WAVEHEADER waveHdr = m_waveHdr;
						// Mono halves the channels. Non-high-quality exports are μ-law, WAVE
						// format code 7 at 8 bits, so BlockAlign is 1 for mono μ-law and 4 for
						// stereo PCM.
						m_waveHdr.usNumChannels = (ushort)(m_ReplayExportSettings.bMono ? 1 : NumberOfChannels);
						if ( m_ReplayExportSettings.bIsHighQuality )
						{
							m_waveHdr.usAudioFormat = 1;
                            m_waveHdr.usBitsPerSample = 16;
						}
						else
						{
							m_waveHdr.usAudioFormat = 7;
							m_waveHdr.usBitsPerSample = 8;
						}

						m_waveHdr.usBlockAlign = (ushort)(m_waveHdr.usNumChannels * (m_waveHdr.usBitsPerSample / 8));
						m_waveHdr.uiByteRate = m_waveHdr.uiSampleRate * m_waveHdr.usBlockAlign;

						WriteWaveHeader( m_ExportCallStream );
						m_waveHdr = waveHdr;
						// Clearing the selection flag and calling SetCallComplete end the export
						// state. SetCallComplete does nothing outside single-call and
						// multi-channel replay.
						SetCallExportSelectionFlag( false );

						SetCallComplete();
					}

					if ( m_ExportCallStream != null && fs != null)
					{
						// MemoryStream.WriteTo writes the whole buffer regardless of its position,
						// so both the rewritten header and all the audio reach the file.
						m_ExportCallStream.WriteTo( fs );
						fs.Dispose();
					}
				}
			}
			else
			{
				File.Delete( m_szExportFileName + ".wav" );
				m_uiCallExportStatus = EXPORT_COMPLETE;
			}
		}

        /// <summary>
        /// Gets a segment of samples for the call for exporting
        /// to the file that user has requested
        /// </summary>
        /// <param name="numSamples">How many samples to get</param>
        /// <returns>The PCM data for samples requested</returns>
		private byte[] GetExportData(Int64 numSamples)
		{
			// Repeats until it has a chunk that is not wholly suppressed silence, so
			// silence-suppressed exports drop silent stretches. Each pass reads up to numSamples
			// frames, applies volume or AVC and mixes spoken time. The final chunk is then
			// converted to mono and μ-law as configured.
			bool bSilenceFound = false;
			Int64 iNumSamplesToExport = 0;
			Int64 iNumBytesToExport = 0;
			byte[] byWorkingBuffer, byOutBuffer, byConvert;

			do
			{
				if (!m_bIsExportingCallSelection)
                {
					// Frames left are counted up to the ready position for a whole call, up to the
					// intro end while a selection's spoken-time intro is exported, and up to the
					// selection length otherwise. With 350 frames left and 400 requested, 350 are
					// taken.
					iNumSamplesToExport = Math.Min( numSamples, m_lReadySampleValue - m_lExportSampleValue );
                }
				else if(m_bExportingSpokenTimeForSelection)
				{
					iNumSamplesToExport = Math.Min( numSamples, this.SpokenTimeIntroSamples - m_lExportSampleValue );
				}
				else
                {
					iNumSamplesToExport = Math.Min( numSamples, m_lSelectionCallLength - m_lExportSampleValue );
                }
				iNumBytesToExport = iNumSamplesToExport * BlockAlign;
				byWorkingBuffer = new byte[iNumBytesToExport];

				// During a selection's spoken-time intro the working buffer stays zeroed, so only
				// spoken time is heard.
				if(!m_bExportingSpokenTimeForSelection)
					m_PCMExportStream.Read(byWorkingBuffer, 0, byWorkingBuffer.Length);

				// The AVC path applies automatic gain and, with boost, multiplies both channels by
				// AUDIO_BOOST_VALUE. The other path uses each channel's volume, with 0 for a muted
				// channel and ten times the volume when boosted.
				if (m_ReplayExportSettings.bAVCSet)
				{
					m_AGCEffects.AddEffect(byWorkingBuffer, m_ReplayExportSettings.bMono, m_ReplayExportSettings.bLocalMuted, m_ReplayExportSettings.bRemoteMuted);

					if (m_ReplayExportSettings.bAudioBoost)
					{
						m_VolEffects.ApplyEffect(byWorkingBuffer, AUDIO_BOOST_VALUE, AUDIO_BOOST_VALUE, m_ReplayExportSettings.bMono, false);
					}
				}
				else
				{
					double dLocalVolume = this.m_ReplayExportSettings.dLocalVolume;
					double dRemoteVolume = this.m_ReplayExportSettings.dRemoteVolume;

					if (m_ReplayExportSettings.bLocalMuted)
					{
						dLocalVolume = 0F;
					}

					if (m_ReplayExportSettings.bRemoteMuted)
					{
						dRemoteVolume = 0F;
					}

					if (this.m_ReplayExportSettings.bAudioBoost)
					{
						dLocalVolume *= AUDIO_BOOST_VALUE;
						dRemoteVolume *= AUDIO_BOOST_VALUE;
					}

					m_VolEffects.ApplyEffect(byWorkingBuffer, dLocalVolume, dRemoteVolume  , m_ReplayExportSettings.bMono, false);
				}

				if(m_ReplayExportSettings.bSTLocalChan == true || m_ReplayExportSettings.bSTRemoteChan == true)
				{
					// Spoken time is never mixed in multi-channel replay.
					if(this.m_bMCR == false)
					{
                        // Byte offsets of the first frame's left and right samples. Each frame is
                        // 4 bytes.
                        int iLocalPartyIndex = 0;
                        int iRemotePartyIndex = 2;

						// With intro-only spoken time, nothing is mixed once the export has passed
						// the intro.
						if(this.m_ReplayExportSettings.bSTIntroOnly && (this.m_lExportSampleValue >= this.SpokenTimeIntroSamples))
						{
						}
						else
						{
							for (Int64 i = 0; i < iNumSamplesToExport; i++)
							{
								//Warning this code is a dup of one in MixingSpokenTime member function.
								short shWavVal;

								if (m_bIsExportingCallSelection)
                                {
									// The track is mono, so sample i of this chunk sits at byte
									// (position + i) * 2 of the track. The value is scaled by the
									// spoken-time volume before being averaged with the channel.
									shWavVal = (short)(BitConverter.ToInt16(m_bySpokenTimeBufferForCallSelection, (int)((this.m_lExportSampleValue + i) * 2)) * m_ReplayExportSettings.dSTVolume);
                                }
								else
                                {
									shWavVal = (short)(BitConverter.ToInt16(m_bySpokenTimeBuffer, (int)((this.m_lExportSampleValue + i) * 2)) * m_ReplayExportSettings.dSTVolume);
                                }

								if (m_ReplayExportSettings.bSTLocalChan)
								{
									// Averaging halves both sources, so 10000 and 2000 give 6000.
									short shwTemp = (short)((BitConverter.ToInt16(byWorkingBuffer, iLocalPartyIndex) + shWavVal) / 2);

									if(shwTemp < -32767) shwTemp = -32767;
									else if (shwTemp > 32767) shwTemp = 32767;

									Array.Copy(BitConverter.GetBytes(shwTemp), 0, byWorkingBuffer, iLocalPartyIndex, 2);
								}

								if (m_ReplayExportSettings.bSTRemoteChan)
								{
									short shwTemp = (short)((BitConverter.ToInt16(byWorkingBuffer, iRemotePartyIndex) + shWavVal) / 2);

									if(shwTemp < -32767) shwTemp = -32767; 
									else if (shwTemp > 32767) shwTemp = 32767;

									Array.Copy(BitConverter.GetBytes(shwTemp), 0, byWorkingBuffer, iRemotePartyIndex, 2);
								}

								iLocalPartyIndex += 4;
								iRemotePartyIndex += 4;
							}
						}
					}
				}
                // SuppressAudio reports whether the chunk is silence. A true result makes the loop
                // fetch the next chunk and discard this one.
                if (m_ReplayExportSettings.bSilentSuppression)
                {
                    bSilenceFound = m_SilenceSuppression.SuppressAudio(byWorkingBuffer, (int)iNumBytesToExport);
                }

				m_lExportSampleValue += iNumSamplesToExport;
				if (!this.m_bIsExportingCallSelection)
                {
					// Progress is a percentage, so 40000 of 320000 frames gives 12.
					m_uiCallExportProgress = (uint)((m_lExportSampleValue * 100) / m_lReadySampleValue);
                }
				else
                {
					m_uiCallExportProgress = (uint)((m_lExportSampleValue * 100) / m_lSelectionCallLength);
                }

				// Completion needs exact equality, which holds because each chunk is capped at the
				// frames remaining.
				if(!this.m_bIsExportingCallSelection && m_lExportSampleValue == m_lReadySampleValue)
				{
					m_uiCallExportStatus = EXPORT_COMPLETE;
				}
				else if(this.m_bIsExportingCallSelection && m_lExportSampleValue == m_lSelectionCallLength)
				{
					m_uiCallExportStatus = EXPORT_COMPLETE;
				}
				// Reposition back to the start of the call, once Spoken Time has finished
				else if(this.m_bIsExportingCallSelection && m_bExportingSpokenTimeForSelection && m_lExportSampleValue == this.SpokenTimeIntroSamples)
				{
					m_bExportingSpokenTimeForSelection = false;
				}
			} while (bSilenceFound && m_uiCallExportStatus != EXPORT_COMPLETE && !m_bIsClosing);

			// If export is mono we need to halve the amount of samples exported
			if (m_ReplayExportSettings.bMono)
			{
				// Mono keeps the first channel, bytes 0 and 1 of every 4-byte frame.
				int iCurSample = 0;

				byOutBuffer = new byte[iNumBytesToExport / 2];

				for (int iSample = 0; iSample < iNumBytesToExport; iSample += 4)
				{
					Array.Copy(byWorkingBuffer, iSample, byOutBuffer, iCurSample, 2);
					iCurSample += 2;
				}
			}
			else
			{
				byOutBuffer = new byte[iNumBytesToExport];
				byWorkingBuffer.CopyTo(byOutBuffer, 0);
			}

			// Encode if settings for export is to export not at high quality
			if (m_ReplayExportSettings.bIsHighQuality)
			{
				byConvert = new byte[byOutBuffer.Length];
				byOutBuffer.CopyTo(byConvert, 0);
			}
			else
			{
				// μ-law turns each 16-bit sample into one byte, which halves the chunk.
				byte[] byEncoded = MuLawEncoder.MuLawEncode(byOutBuffer);
                byConvert = new byte[byEncoded.Length];
                byEncoded.CopyTo(byConvert, 0);
			}

			return byConvert;
		}

        /// <summary>
        /// Indicates to process this call as a wav file onto some output stream
        /// </summary>
        /// <param name="fileStream">The file to process the output to</param>
		private void WriteWaveHeader(Stream fileStream)
		{
			// Builds the 44-byte header in a scratch array and writes it at position 0 of the
			// target, leaving the target positioned just after it. Any failure marks the export as
			// EXPORT_ERROR.
			Stream s = null;

			try
			{
				byte[] byWaveHeader = new byte[44];
				s = new MemoryStream(byWaveHeader);

				// RIFF Header
				s.Write(Encoding.ASCII.GetBytes(m_waveHdr.szChunkID), 0, 4);
				s.Write(BitConverter.GetBytes(m_waveHdr.uiChunkSize), 0, 4);
				s.Write(Encoding.ASCII.GetBytes(m_waveHdr.szFormat), 0, 4);

				// Format header
				s.Write(Encoding.ASCII.GetBytes(m_waveHdr.szSubChunk1ID), 0, 4);
				s.Write(BitConverter.GetBytes(m_waveHdr.uiSubChunk1Size), 0, 4);
				s.Write(BitConverter.GetBytes(m_waveHdr.usAudioFormat), 0, 2);
				s.Write(BitConverter.GetBytes(m_waveHdr.usNumChannels), 0, 2);
				s.Write(BitConverter.GetBytes(m_waveHdr.uiSampleRate), 0, 4);
				s.Write(BitConverter.GetBytes(m_waveHdr.uiByteRate), 0, 4);
				s.Write(BitConverter.GetBytes(m_waveHdr.usBlockAlign), 0, 2);
				s.Write(BitConverter.GetBytes(m_waveHdr.usBitsPerSample), 0, 2);

				// Data header
				s.Write(Encoding.ASCII.GetBytes(m_waveHdr.szSubChunk2ID), 0, 4);
				s.Write(BitConverter.GetBytes(m_waveHdr.uiSubChunk2Size), 0, 4);

                fileStream.Position = 0;
				fileStream.Write(byWaveHeader, 0, byWaveHeader.Length);
			}
			catch
			{
				m_uiCallExportStatus = EXPORT_ERROR;
			}
			finally
			{
				if(s != null)
					s.Close();
			}
		}

		//Accessors
		public uint GetExportProgress()
		{
			// Percentage of the export done, from 0 to 100. GetExportData updates it for each
			// chunk.
			return m_uiCallExportProgress;
		}

		public uint GetExportStatus()
		{
			return m_uiCallExportStatus;
		}

        /// <summary>
        /// Indicates to add a byte array buffer of data to the current call
        /// </summary>
        /// <param name="dataArray">The raw array of bytes to add to the call</param>
		public int AddData( byte[] dataArray )
		{
			// Feeds one chunk of the stream. Headers and frames may be split anywhere across
			// chunks, because each part keeps its own write offset between calls. Returns NO_ERROR
			// after consuming the chunk, or an error code that stops parsing.
			Stream dataStream;
			int iReturnValue = NO_ERROR;
			// New call data means any synthesized SMS voice no longer applies.
			m_bSMSVoice = false;

			// If we are in the preamble and we don't know what kind of version.. 
			if (m_uiStreamVersion == 0xFFFF)
			{
				iReturnValue = NO_STREAM_VERSION;
			}
			else if ((m_uiStreamVersion < REPLAY_DATA_TYPE_EX || m_uiStreamVersion > REPLAY_DATA_TYPE_TIME_EX) && m_uiReplayMode == SINGLE_CALL_REPLAY)
			{
				// Single-call replay accepts only stream versions 4 to 6. The other modes accept
				// any version that has been set.
				iReturnValue = UNKNOWN_STREAM_VERSION;
			}
			else // audio call data
			{
				// The chunk is read through a stream so each parser advances a shared position.
				// The loop ends when the chunk is used up, an error occurs or the application
				// closes.
				dataStream = new MemoryStream( dataArray );

				while ( iReturnValue == NO_ERROR && dataStream.Position < dataStream.Length && !m_bIsClosing )
				{
					if ( !m_bPreambleCopied )
					{
                        CopyPreambleToBuffer(dataStream);
                        // The preamble time seeds the live-acquire silence timer.
                        m_timeLastAudioProcessed = DateTime.Now;
					}
					else
					{
						// Frame Header
						if ( !m_bFrameHeaderCopied )
						{
                            CopyFrameHeaderToBuffer(dataStream);
						}
						// Frame Data
						if ( m_bFrameHeaderCopied && m_uiFrameDataLength > m_FrameBuffer.Length )
						{
							// A declared payload over 65536 bytes cannot fit m_FrameBuffer, so
							// parsing stops here.
							iReturnValue = STREAM_READ_ERROR;
							break;
						}
						if ( m_bFrameHeaderCopied ) 
						{
                            CopyFrameDataToBuffer(dataStream);
						}

						// When we have the frame header and the frame data we can process the packets by examining the packet header
						if ( m_bFrameDataCopied )
						{
                            ProcessFramePackets();
							// Counted by party number, which is at most 15.
							m_uiFrameCount[m_uiPartyNumber]++;
							if ( m_bLastFrame )
							{
								// The snapshot must come before FinaliseCall and before the write
								// positions reset, because it uses the ready position and clears
								// the buffer.
								if (m_bExportCTIAudioCallsOnly)
								{
									AddAudioCallToExportList();
								}
								// Resetting the write positions makes the next frame of each party
								// count as its first write.
								Authentication.FinaliseCall();
								// Reset Buffers
								for ( uint i = 0; i < MAX_PARTIES; i++)
								{
									m_lNextWriteSample[i] = 0;
								}
							}

							// Clears the header and payload state so the next pass starts a new
							// frame header.
							this.CleanFrameBuffers();
							m_uiPacketNumber = 0;
						}
						else if ( dataStream.Position < dataStream.Length )
						{
							// A partly received frame while bytes remain in the chunk means the
							// stream and the declared lengths disagree.
							iReturnValue = STREAM_READ_ERROR;	// We shouldn't read a frame piecemeal
						}
					}
				}
			}

			return iReturnValue;
		}

		/// <summary>
		/// Saves the current CTI call's audio, sized to the ready frames, under the authentication
		/// call id. It then empties the PCM buffer and resets the first second and the write
		/// positions, so the next CTI call starts at the intro end.
		/// </summary>
		private void AddAudioCallToExportList()
		{
			m_CTIAudioCallsList.Add(new CallDataBuffer(Authentication.CurrentCallID(), m_byPCMBuffer, m_lReadySampleValue * BlockAlign));
			// Empty m_byPCMBuffer, then call Initialise
			Array.Clear(m_byPCMBuffer, 0, m_byPCMBuffer.Length);
			this.m_lFirstAudioSecond = 0;
			this.m_iSeconds_Start = 0;

			for (uint i = 0; i < MAX_PARTIES; i++)
			{
				m_lNextWriteSample[i] = 0;
			}
		}

		public void SetDisplayTimes( string startTime, string endTime, uint duration )
		{
			m_strDisplay_CallStartTime	= startTime;
			m_strDisplay_CallEndTime	= endTime;
			m_uiDisplay_CallDuration	= duration;
		}

		/// <summary>
		/// Each stage runs only when the stages before it are done, so one call can finish several
		/// stages if the chunk holds them. The last stage to finish sets m_bPreambleCopied.
		/// </summary>
		private void CopyPreambleToBuffer( Stream dataStream )
		{
            if ( !m_bCTIHeaderRead )
			{
                ProcessCtiHeader(dataStream);
			}

			if ( !m_bCTIExtraRead && m_bCTIHeaderRead )
			{
                ProcessCtiExtraData(dataStream);
			}

			if ( !m_bLiveAcquireHeaderRead && m_bCTIExtraRead && m_bCTIHeaderRead )
			{
                ProcessLiveAcquireHeader(dataStream);
			}

			if ( m_bCTIExtraRead && m_bCTIHeaderRead && !m_bReplayHeaderRead )
			{
                ProcessReplayHeader(dataStream);
			}

			if ( m_bCTIExtraRead && m_bCTIHeaderRead && m_bReplayHeaderRead && !m_bReplayExtraRead )
			{
                ProcessReplayExtraData(dataStream);
			}
		}

        /// <summary>
        /// Fills the 50-byte CTI header across calls. Bytes 0 to 15 hold the start time and 17 to
        /// 32 the end time, followed by the duration at 34, audio id at 38, extra field count at 42
        /// and extra data length at 46.
        /// </summary>
        private void ProcessCtiHeader(Stream dataStream)
        {
            m_iCTIHeaderWriteOffset += dataStream.Read(m_CTIHeaderBuffer, m_iCTIHeaderWriteOffset, m_CTIHeaderBuffer.Length - m_iCTIHeaderWriteOffset);
            if (m_iCTIHeaderWriteOffset == CTI_HEADER_LEN)
            {
                m_ReplayHeaderCTI.strCallStartTime = Encoding.ASCII.GetString(m_CTIHeaderBuffer, 0, 16);
                m_ReplayHeaderCTI.strCallEndTime = Encoding.ASCII.GetString(m_CTIHeaderBuffer, 17, 16);
                m_ReplayHeaderCTI.uiCallDuration = BitConverter.ToUInt32(m_CTIHeaderBuffer, 34);
                m_ReplayHeaderCTI.uiAudioID = BitConverter.ToUInt32(m_CTIHeaderBuffer, 38);
                m_ReplayHeaderCTI.uiNumofExtraFields = BitConverter.ToUInt32(m_CTIHeaderBuffer, 42);
                m_ReplayHeaderCTI.uiDataLength = BitConverter.ToUInt32(m_CTIHeaderBuffer, 46);
                // Jira SDK-2340 prevent scrubber for 0 duration calls
                if (m_ReplayHeaderCTI.uiCallDuration == 0 && !m_ReplayHeaderCTI.strCallEndTime.StartsWith("\x00"))
                {
                    // A zero duration with a real end time becomes 1 ms. An end time starting with
                    // NUL keeps 0.
                    m_ReplayHeaderCTI.uiCallDuration = 1;
                }

                // The extra CTI data is read next only when its length is non-zero.
                if (m_ReplayHeaderCTI.uiDataLength > 0)
                {
                    m_bCTIExtraRead = false;
                    m_CTIExtraBuffer = new byte[m_ReplayHeaderCTI.uiDataLength];

                }

                m_bCTIHeaderRead = true;
            }

        }

        /// <summary>
        /// Once all the extra bytes are in, splits them into fields of a 4-byte type, a 4-byte
        /// length and the data. The count is capped at one field per 8 bytes. A field whose header
        /// or data would run past the buffer ends the list, and the array is trimmed to the fields
        /// read.
        /// </summary>
        private void ProcessCtiExtraData(Stream dataStream)
        {
            m_iCTIExtraWriteOffset += dataStream.Read(m_CTIExtraBuffer, m_iCTIExtraWriteOffset, m_CTIExtraBuffer.Length - m_iCTIExtraWriteOffset);
            if (m_iCTIExtraWriteOffset == m_ReplayHeaderCTI.uiDataLength)
            {
                // Copy data to CTI_REPLAY_FIELD structure array.
                int iFieldCount = (int)Math.Min(m_ReplayHeaderCTI.uiNumofExtraFields, (uint)(m_CTIExtraBuffer.Length / 8));
                m_CTI_ReplayFields = new CTI_REPLAY_FIELD[iFieldCount];
                int iCopyCount = 0;
                for (int iNumExtraFields = 0; iNumExtraFields < iFieldCount; iNumExtraFields++)
                {
                    if (m_CTIExtraBuffer.Length - iCopyCount < 8)
                    {
                        Array.Resize(ref m_CTI_ReplayFields, iNumExtraFields);
                        break;
                    }
                    m_CTI_ReplayFields[iNumExtraFields].uiDataType = BitConverter.ToUInt32(m_CTIExtraBuffer, iCopyCount);
                    m_CTI_ReplayFields[iNumExtraFields].uiDataLength = BitConverter.ToUInt32(m_CTIExtraBuffer, iCopyCount + 4);
                    if (m_CTI_ReplayFields[iNumExtraFields].uiDataLength > (uint)(m_CTIExtraBuffer.Length - iCopyCount - 8))
                    {
                        Array.Resize(ref m_CTI_ReplayFields, iNumExtraFields);
                        break;
                    }
                    m_CTI_ReplayFields[iNumExtraFields].byData = new byte[m_CTI_ReplayFields[iNumExtraFields].uiDataLength];

                    Array.Copy(m_CTIExtraBuffer, (int)(iCopyCount + 8), m_CTI_ReplayFields[iNumExtraFields].byData, 0, (int)m_CTI_ReplayFields[iNumExtraFields].uiDataLength);
                    iCopyCount += 8 + (int)m_CTI_ReplayFields[iNumExtraFields].uiDataLength;
                }

                m_bCTIExtraRead = true;
            }
        }

        /// <summary>
        /// The live-acquire header is a single byte holding the maximum number of parties. Start
        /// and end are set to now, the header duration to a fixed 100000 and the window to 60 s,
        /// then the buffers are allocated. Reading this header finishes the preamble.
        /// </summary>
        private void ProcessLiveAcquireHeader(Stream dataStream)
        {
            var headerBuffer = new byte[1];

            if (dataStream.Read(headerBuffer, 0, headerBuffer.Length) == headerBuffer.Length)
            {
                var exDandT = new CExtDandT(DateTime.Now);
                var sStartTime = exDandT.RawExtDAndTString;

                m_ReplayHeader.byMaxParties				= headerBuffer[0];
                m_ReplayHeader.strCallStartTime			= sStartTime;
                m_ReplayHeader.strCallEndTime			= sStartTime;
                m_ReplayHeader.uiCallDuration			= 100000;
                m_ReplayHeader.uiNumofExtraFields		= 0;
                m_ReplayHeader.uiDataLength				= 0;

                m_bLiveAcquireHeaderRead = true;
                m_bPreambleCopied = true;

                // 0 parties becomes 1, and more than 16 becomes 16.
                if (m_ReplayHeader.byMaxParties == 0)
                {
                    m_ReplayHeader.byMaxParties = 1;
                }
                else if (m_ReplayHeader.byMaxParties > MAX_PARTIES)
                {
                    m_ReplayHeader.byMaxParties = MAX_PARTIES;
                }
                m_iSeconds_Start = 0;
                // ProcessAudioPacket accepts every packet in live acquire, so this bound does not
                // filter here.
                m_iSeconds_End = (int)m_ReplayHeader.uiCallDuration + 2000;

                m_strDisplay_CallStartTime = m_ReplayHeader.strCallStartTime;
                m_strDisplay_CallEndTime = m_ReplayHeader.strCallEndTime;
                m_uiDisplay_CallDuration = m_uiLiveAcquireCallLength * 1000;

                InitialiseBuffers();
            }
        }

        /// <summary>
        /// Fills the replay header across calls. The 47-byte header is complete at 47 bytes, and
        /// the 39-byte live-acquire form counts as complete when the bytes so far stop at exactly
        /// 39. Bytes 0 to 15 hold the start, 17 to 32 the end, 34 the duration in ms and 38 the
        /// maximum parties.
        /// </summary>
        private void ProcessReplayHeader(Stream dataStream)
        {
            m_iReplayHeaderWriteOffset += dataStream.Read(m_ReplayHeaderBuffer, m_iReplayHeaderWriteOffset, m_ReplayHeaderBuffer.Length - m_iReplayHeaderWriteOffset);
            if (m_iReplayHeaderWriteOffset == REPLAY_HEADER_LEN || m_iReplayHeaderWriteOffset == REPLAY_LA_HEADER_LEN)
            {
                m_ReplayHeader.strCallStartTime = Encoding.ASCII.GetString(m_ReplayHeaderBuffer, 0, 16);
                m_ReplayHeader.strCallEndTime = Encoding.ASCII.GetString(m_ReplayHeaderBuffer, 17, 16);
                m_ReplayHeader.uiCallDuration = BitConverter.ToUInt32(m_ReplayHeaderBuffer, 34);
                m_ReplayHeader.byMaxParties = m_ReplayHeaderBuffer[38];

				// For example, 60000 ms at 10% adds 6000 to give 66000, and -10% gives 54000.
				if (m_audioDurationModifierPercent != 0)
				{
                    long durationChange = (((long) m_ReplayHeader.uiCallDuration) * m_audioDurationModifierPercent) / 100;
					log.InfoFormat("Audio call duration modifier enabled ({0}%). Call duration [Before: {1}, After: {2}]", 
					              m_audioDurationModifierPercent, m_ReplayHeader.uiCallDuration, m_ReplayHeader.uiCallDuration + durationChange);
					m_ReplayHeader.uiCallDuration += (uint)durationChange;
				}
					
                // Jira SDK-2340 prevent scrubber for 0 duration calls
                if (m_ReplayHeader.uiCallDuration == 0 && !m_ReplayHeader.strCallEndTime.StartsWith("\x00"))
                {
                    m_ReplayHeader.uiCallDuration = 1;
                }

                // Fewer than 2 parties becomes 1, and more than 16 becomes 16.
                if (m_ReplayHeader.byMaxParties < 2)
                {
                    m_ReplayHeader.byMaxParties = 1;
                }
                else if (m_ReplayHeader.byMaxParties > MAX_PARTIES)
                {
                    m_ReplayHeader.byMaxParties = MAX_PARTIES;
                }

                // Versions 1 and 4 time the call from its own header. Versions 5 and 6 time it
                // from the CTI header relative to the replay header.
                if (m_uiStreamVersion == 4 || m_uiStreamVersion == 1)
                {
                    SetTimeDataForBasicAndExtendedReplay();
                }
                else if (m_uiStreamVersion == 5 || m_uiStreamVersion == 6)
                {
                    this.SetTimeDataForCtiAndTimeExtendedReplay();
                }

                LogPreambleDataInfoFormat();

                // Fixed-length replay gets 2 s of headroom, or the maximum call length in ms when
                // no duration is known. Live acquire always uses the 60 s window.
                if (m_uiReplayMode == SINGLE_CALL_REPLAY || m_uiReplayMode == MULTI_CHANNEL_REPLAY)
                {
                    if (m_uiDisplay_CallDuration != 0)
                    {
                        m_uiDisplay_CallDuration += 2000;
                    }
                    else
                    {
                        m_uiDisplay_CallDuration = m_uiMaximumCallLength * 1000;
                    }
                }
                else
                {
                    m_uiDisplay_CallDuration = m_uiLiveAcquireCallLength * 1000;
                }

                // Buffers are sized from the display duration just set, so that has to come first.
                InitialiseBuffers();

                m_bReplayHeaderRead = true;

                // Only the full 47-byte header in fixed-length replay carries the extra-field
                // count and data length.
                if (m_iReplayHeaderWriteOffset == REPLAY_HEADER_LEN && (m_uiReplayMode == SINGLE_CALL_REPLAY || m_uiReplayMode == MULTI_CHANNEL_REPLAY))
                {
                    ProcessReplayHeader2();
                }
                else
                {
                    m_bPreambleCopied = true;
                }
            }
        }

        /// <summary>
        /// Logs the display values, so it has to run after the time data are set.
        /// </summary>
        private void LogPreambleDataInfoFormat()
        {
            log.InfoFormat("'Preamble' start time is: {0}", m_strDisplay_CallStartTime);
            log.InfoFormat("'Preamble' end time is: {0}", m_strDisplay_CallEndTime);
            log.InfoFormat("'Preamble' call duration is:  {0}", m_uiDisplay_CallDuration);
            log.InfoFormat("'Preamble' max parties is: {0}", m_ReplayHeader.byMaxParties);
        }

        /// <summary>
        /// Accepts packets from second 0 up to the call's duration plus 2 s, so 65500 ms gives an
        /// end of 67 s. A zero duration uses the maximum call length instead.
        /// </summary>
        private void SetTimeDataForBasicAndExtendedReplay()
        {
            // Set start time
            m_iSeconds_Start = 0;

            // Set end time
            if (m_ReplayHeader.uiCallDuration != 0)
            {
                m_iSeconds_End = ((int)m_ReplayHeader.uiCallDuration + 2000) / 1000;
            }
            else
            {
                m_iSeconds_End = (int)m_uiMaximumCallLength;
            }

            m_strDisplay_CallStartTime = m_ReplayHeader.strCallStartTime;
            m_strDisplay_CallEndTime = m_ReplayHeader.strCallEndTime;
            m_uiDisplay_CallDuration = m_ReplayHeader.uiCallDuration;
        }

        /// <summary>
        /// Times the replay window from the CTI header. Unless audio outside CTI is allowed, it
        /// also stores the CTI span in UTC so ProcessNonSMSMessagePacketContent can zero audio
        /// outside it. An end time that cannot be parsed becomes DateTime.MaxValue, so nothing
        /// after the start is muted.
        /// </summary>
        private void SetTimeDataForCtiAndTimeExtendedReplay()
        {
            var oCallStartTime = new CExtDandT(m_ReplayHeader.strCallStartTime);
            var oCTIStartTime = new CExtDandT(m_ReplayHeaderCTI.strCallStartTime);
            if (!m_bOptionReplayAudioOutsideCTI)
            {
                m_bSilenceAudioOutsideCTI = true;
                try
                {
                    m_ctiStartUTC = TimeZoneInfo.ConvertTimeToUtc(oCTIStartTime.GetDateTimeObject(false), TimeZoneInfo.Local);
                }
                catch
                {
                    // Don't care. This can occur pre-XML for some legacy calls and can't be recovered anyway.
                }
                try
                {
                    m_ctiEndUTC = TimeZoneInfo.ConvertTimeToUtc(new CExtDandT(m_ReplayHeaderCTI.strCallEndTime).GetDateTimeObject(false), TimeZoneInfo.Local);
                }
                catch // Call has probably not ended. In any case we're not interested in it, so push the end time into the far future.
                {
                    m_ctiEndUTC = DateTime.MaxValue;
                }
            }

            // Calculate/Set start time
            m_iSeconds_Start = oCallStartTime.Difference(oCTIStartTime, true);

            // Calculate/Set end time
            int iEndTime = (int)(((m_ReplayHeaderCTI.uiCallDuration + oCTIStartTime.GetHundredths() * 10)) / 1000) + 2;
            // The end is the CTI duration plus its hundredths, in whole seconds, plus 2. For 30000
            // ms and 50 hundredths that is (30000+500)/1000+2 = 32. A zero duration uses the
            // maximum call length instead.
            if (m_ReplayHeaderCTI.uiCallDuration == 0)
            {
                iEndTime = (int)m_uiMaximumCallLength;
            }

            // A positive start offset moves the end by the same amount. Otherwise the end stays at
            // iEndTime when the offset is smaller than it, and is 0 when it is not.
            if (m_iSeconds_Start > 0)
            {
                m_iSeconds_End = m_iSeconds_Start + iEndTime;
            }
            else
            {
                if (Math.Abs(m_iSeconds_Start) < iEndTime)
                {
                    m_iSeconds_End = iEndTime;
                }
                else
                {
                    m_iSeconds_End = 0;
                }
            }

            m_strDisplay_CallStartTime = m_ReplayHeaderCTI.strCallStartTime;
            m_strDisplay_CallEndTime = m_ReplayHeaderCTI.strCallEndTime;
            // The display duration is the whole-second end time in ms, not the raw CTI duration.
            m_uiDisplay_CallDuration = (uint)(iEndTime * 1000);
        }

        /// <summary>
        /// Reads the extra-field count at byte 39 and the data length at byte 43. Only when both
        /// are non-zero is the extra data read next; otherwise the preamble ends here.
        /// </summary>
        private void ProcessReplayHeader2()
        {
            m_ReplayHeader.uiNumofExtraFields = BitConverter.ToUInt32(m_ReplayHeaderBuffer, REPLAY_LA_HEADER_LEN);
            m_ReplayHeader.uiDataLength = BitConverter.ToUInt32(m_ReplayHeaderBuffer, 43);

            if (m_ReplayHeader.uiNumofExtraFields > 0 && m_ReplayHeader.uiDataLength > 0)
            {
                m_bReplayExtraRead = false;
                m_ReplayExtraBuffer = new byte[m_ReplayHeader.uiDataLength];
            }
            else
            {
                m_bPreambleCopied = true;
            }
        }

        /// <summary>
        /// After all the extra bytes arrive, walks the fields, each with a 4-byte type and a 4-byte
        /// length. Authentication fields are parsed into blocks and added to Authentication, and
        /// other fields are skipped by their length. A field header that would run past the buffer
        /// ends the walk.
        /// </summary>
        private void ProcessReplayExtraData(Stream dataStream)
        {
            m_iReplayExtraWriteOffset += dataStream.Read(m_ReplayExtraBuffer, m_iReplayExtraWriteOffset, m_ReplayExtraBuffer.Length - m_iReplayExtraWriteOffset);
            if (m_iReplayExtraWriteOffset == m_ReplayHeader.uiDataLength)
            {
                int iBufferReadPos = 0;

                // We have to step through the array here, skipping the data length as we go.
                for (int iNumExtraFields = 0; iNumExtraFields < m_ReplayHeader.uiNumofExtraFields; iNumExtraFields++)
                {
                    if (m_ReplayExtraBuffer.Length - iBufferReadPos < 8)
                    {
                        break;
                    }
                    // Read the ExtraDataType
                    uint ulExtraDataType = BitConverter.ToUInt32(m_ReplayExtraBuffer, iBufferReadPos);
                    iBufferReadPos += 4;
                    // Read the length, by which a field that is not authentication data is skipped.
                    uint ulLength = BitConverter.ToUInt32(m_ReplayExtraBuffer, iBufferReadPos);
                    iBufferReadPos += 4;

                    // If it has some authentication data we will add it to the Authentication object list
                    if (ulExtraDataType == RDT_AUTHENTICATION || ulExtraDataType == RDT_AUTHENTICATION_2)
                    {
                        if (m_ReplayExtraBuffer.Length - iBufferReadPos < 4)
                        {
                            break;
                        }
                        // Each datatype has a 4 byte length, so you must skip it in the buffer as you copy subsequent data
                        uint ulDataLen = BitConverter.ToUInt32(m_ReplayExtraBuffer, iBufferReadPos);
                        iBufferReadPos += 4;

                        // Bytes needed are the block count times 58 or 59, and the blocks are
                        // parsed only when that many remain. For example, 3 type-2 blocks need 177
                        // bytes.
                        long ulNumFields = ulExtraDataType == RDT_AUTHENTICATION_2 ? (((long)ulDataLen * FIELD_LEN_CALLAUTHENTICATION_2)) : (((long)ulDataLen * FIELD_LEN_CALLAUTHENTICATION));

                        if ((m_ReplayExtraBuffer.Length - iBufferReadPos) >= ulNumFields)
                        {
                            // Loop through the number of md5 extra field data and add all of them to the call.
                            // Relying on the extra data length can fail where we store +ve and -ve zeros, so
                            // ulDataLen (the number of authentication blocks) drives the loop.
                            for (int iDataCount = 0; iDataCount < ulDataLen; iDataCount++)
                            {
                                uint ulCallId = BitConverter.ToUInt32(m_ReplayExtraBuffer, iBufferReadPos);
                                iBufferReadPos += 4;
                                // In case of header, Party1 or 2, else number of block
                                uint ulRemoteLocalSpecificIndex = BitConverter.ToUInt32(m_ReplayExtraBuffer, iBufferReadPos);
                                iBufferReadPos += 4;
                                string strPassFileUID = Encoding.ASCII.GetString(m_ReplayExtraBuffer, iBufferReadPos, 17).Replace("\x00", "");
                                iBufferReadPos += 17;
                                string strHashedSignature = Encoding.ASCII.GetString(m_ReplayExtraBuffer, iBufferReadPos, DIGITAL_SIGNATURE_LENGTH).Replace("\x00", "");
                                // Signature type (new for RDT_AUTHENTICATION_2)
                                int iSignatureType = ulExtraDataType == RDT_AUTHENTICATION_2 ? m_ReplayExtraBuffer[iBufferReadPos + DIGITAL_SIGNATURE_LENGTH] : 0;

                                Authentication.AddCall(ulCallId, ulRemoteLocalSpecificIndex, strPassFileUID, strHashedSignature, (REPLAY_AUTH_SIG_TYPE)iSignatureType);

                                // Type-2 blocks advance 34 past the start of the 33-byte
                                // signature, which also steps over the signature-type byte.
                                iBufferReadPos += ulExtraDataType == RDT_AUTHENTICATION_2 ? 34 : DIGITAL_SIGNATURE_LENGTH;
                            }
                        }
                    }
                    else
                    {
                        // Other fields are skipped by their length
                        iBufferReadPos += (int)ulLength;
                    }
                }

                m_bReplayExtraRead = true;
                m_bPreambleCopied = true;
            }
        }

        /// <summary>
        /// Gathers the frame header across calls: 10 bytes led by a 4-byte call id for stream
        /// version 7, otherwise 6 bytes. Once the header is full, the common fields are parsed.
        /// Returns the bytes read this time.
        /// </summary>
        private int CopyFrameHeaderToBuffer(Stream dataStream)
        {
            int dataBytesRead = 0;

            if (m_uiStreamVersion == LIVE_ACQUIRE_TYPE_MULTI_ITEM)
            {
                if (this.m_iFrameHeaderBufWriteOffset < this.m_LiveAcquireFrameHeaderBuffer.Length)
                {
                    dataBytesRead = dataStream.Read(this.m_LiveAcquireFrameHeaderBuffer, this.m_iFrameHeaderBufWriteOffset, this.m_LiveAcquireFrameHeaderBuffer.Length - this.m_iFrameHeaderBufWriteOffset);

                    if ((this.m_iFrameHeaderBufWriteOffset + dataBytesRead) >= this.m_LiveAcquireFrameHeaderBuffer.Length)
                    {
                        this.m_uiCurrentFrameCallId = BitConverter.ToUInt32(this.m_LiveAcquireFrameHeaderBuffer, 0);
                        ExtractCommonFrameHeader(this.m_LiveAcquireFrameHeaderBuffer, 4);
                        this.m_bFrameHeaderCopied = true;
                    }
                }
            }
            else
            {
                if (this.m_iFrameHeaderBufWriteOffset < this.m_FrameHeaderBuffer.Length)
                {
                    dataBytesRead = dataStream.Read(this.m_FrameHeaderBuffer, this.m_iFrameHeaderBufWriteOffset, this.m_FrameHeaderBuffer.Length - this.m_iFrameHeaderBufWriteOffset);

                    if ((this.m_iFrameHeaderBufWriteOffset + dataBytesRead) >= this.m_FrameHeaderBuffer.Length)
                    {
                        this.m_uiCurrentFrameCallId = 0;
                        ExtractCommonFrameHeader(this.m_FrameHeaderBuffer, 0);
                        this.m_bFrameHeaderCopied = true;
                    }
                }
            }

            if (dataBytesRead > 0)
            {
                this.m_iFrameHeaderBufWriteOffset += dataBytesRead;
            }
            else
            {
                dataBytesRead = 0;
            }
            return dataBytesRead;
        }

        /// <summary>
        /// In the flags byte, the low 4 bits give the party, 0x10 marks a first frame, 0x20 a last
        /// frame and 0x80 suppressed audio. The data type and a 4-byte payload length follow. For
        /// example, 0x21 means party 1, last frame.
        /// </summary>
        private void ExtractCommonFrameHeader(byte[] buffer, int offset)
        {
            byte bFrameFlags = buffer[offset];
            this.m_uiPartyNumber = (uint)(bFrameFlags & 0x0F);

            this.m_bFirstFrame = (bFrameFlags & 0x10) > 0;
            this.m_bLastFrame = (bFrameFlags & 0x20) > 0;

            this.m_uiDataType = (uint)buffer[offset + 1];
            this.m_uiFrameDataLength = BitConverter.ToUInt32(buffer, offset + 2);

            if (this.m_uiDataType == RB_PPDT_SMS)
            {
                this.m_uiObservedDataType = RB_PPDT_SMS;
            }
            else if (this.m_uiDataType == 0 && this.m_uiObservedDataType == RB_PPDT_SMS)
            {
                this.m_uiDataType = RB_PPDT_SMS;
            }

            if (m_bSuppressedAudioFound == false)
            {
                m_bSuppressedAudioFound = (bFrameFlags & 128) > 0;

                if (m_bSuppressedAudioFound)
                {
                    log.Info("Audio suppression for this call detected.");
                }
            }

            if (this.m_uiDataType == RB_PPDT_NC_GSM)
            {
                m_bIsCompressedNASCall = true;
            }

            // A party above the header's count raises the count, so mixing divides by the true
            // number of other parties; party 3 makes it 4. This also keeps a party above 0 from
            // dividing by zero when mixing.
            if (this.m_uiPartyNumber >= m_ReplayHeader.byMaxParties)
            {
                m_ReplayHeader.byMaxParties = (byte)(m_uiPartyNumber + 1);
            }
        }

        /// <summary>
        /// Reads up to the declared payload length into m_FrameBuffer. A zero-length frame is
        /// complete at once.
        /// </summary>
        private void CopyFrameDataToBuffer(Stream dataStream)
        {
            int iBytesRead = 0;

            if (m_uiFrameDataLength > 0)
            {
                iBytesRead = dataStream.Read(this.m_FrameBuffer, this.m_iFrameDataReceived, (int)m_uiFrameDataLength - this.m_iFrameDataReceived);
                if (iBytesRead > 0)
                {
                    this.m_iFrameDataReceived += iBytesRead;
                }
            }

            if (m_iFrameDataReceived == m_uiFrameDataLength)
            {
                this.m_bFrameDataCopied = true;
            }
        }

        /// <summary>
        /// Resets all per-frame state. m_FrameBuffer is cleared in full so stale bytes never look
        /// like packets.
        /// </summary>
        private void CleanFrameBuffers()
        {
            Array.Clear(m_FrameHeaderBuffer, 0, this.m_FrameHeaderBuffer.Length);
            Array.Clear(m_FrameBuffer, 0, this.m_FrameBuffer.Length);

            this.m_iFrameHeaderBufWriteOffset = 0;
            this.m_uiCurrentFrameCallId = 0;
            this.m_uiPartyNumber = 0;
            this.m_bFrameHeaderCopied = false;
            this.m_uiFrameDataLength = 0;
            this.m_iFrameDataReceived = 0;
            this.m_bFrameDataCopied = false;
            this.m_bLastFrame = false;
            this.m_bFirstFrame = false;
            this.m_iFrameDataReceived = 0;
        }

        /// <summary>
        /// Reports frame boundaries to the live-acquire details, then walks the packets: 4 bytes of
        /// seconds, a 2-byte time field, a 2-byte length and the payload. Returns false if a packet
        /// was cut short by the end of the frame.
        /// </summary>
        private bool ProcessFramePackets()
        {
            if (m_bLastFrame)
            {
                m_LiveAcquireDetails.CallEnded(m_uiCurrentFrameCallId);
            }

            // A middle frame of a call that has just become current needs its stored rtpmaps
            // reapplied before its audio is decoded.
            if (!m_bLastFrame && !m_bFirstFrame)
            {
                m_LiveAcquireDetails.CallActive(m_uiCurrentFrameCallId);
                if (m_LiveAcquireDetails.HasCallChangedToCallId(m_uiCurrentFrameCallId))
                {
                    InjectRtpmaps();
                }
            }

            // Video parties are skipped except for payload maps, which carry the m= line that
            // keeps them recognised.
            if (IsFrameForVideoParty() && m_uiDataType != RB_PPDT_RTPPAYLOADMAP)
            {
                return true;
            }

            int iFramePosition = 0;
            bool bFrameRead = true;

            while (bFrameRead && iFramePosition < m_iFrameDataReceived && !m_bIsClosing)
            {
                if (iFramePosition + 8 <= m_iFrameDataReceived)
                {
                    m_uiPktTimeSeconds = BitConverter.ToUInt32(m_FrameBuffer, iFramePosition);
                    // The time field is scaled by 16 and then divided by 1000, so 31250 gives
                    // 500000 / 1000 = 500 ms.
                    m_usPktTimeMilliseconds = (ushort)((BitConverter.ToUInt16(m_FrameBuffer, iFramePosition + 4) << 4) / 1000);
                    m_usPktLength = BitConverter.ToUInt16(m_FrameBuffer, iFramePosition + 6);

                    // Start of the packet header, which authentication needs along with the
                    // payload.
                    int iPacketPosition = iFramePosition;

                    iFramePosition += 8;

                    // Check we have all the data for the packet and read it in.
                    if (iFramePosition + m_usPktLength <= m_iFrameDataReceived)
                    {
						if (m_uiDataType == RB_PPDT_NO_AUTH)
						{
							// The NO_AUTH packet time, as Unix seconds plus ms, marks where the
							// silence starts. It is not passed to authentication.
							this.m_DummyPktTime = new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds(this.m_uiPktTimeSeconds).AddMilliseconds(this.m_usPktTimeMilliseconds);
						}
						else
						{
                            Authentication.AddData(m_FrameBuffer, iPacketPosition, m_usPktLength + PACKET_HEADER_SIZE);

							// Only the first authenticated packet after a NO_AUTH packet sets the
							// gap. For example, 12:00:05.200 minus 12:00:03.000 gives 2.2 s.
							if(this.m_DummyPktTime > DateTime.MinValue && m_DummyPktSilenceDuration == TimeSpan.Zero)
							{
								this.m_DummyPktSilenceDuration = new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds(this.m_uiPktTimeSeconds).AddMilliseconds(this.m_usPktTimeMilliseconds) - this.m_DummyPktTime;
							}
						}

                        // Extract the RTP payload maps for this party
                        // and process them in case we have to transcode at some point
                        if (m_uiDataType == RB_PPDT_RTPPAYLOADMAP)
                        {
                            // Payload maps update the party's telephone-event type, media type and
                            // stored rtpmap. The decoder is updated only for the current call.
                            var rtpPayloadMap = ExtractRtpPayloadMap(m_FrameBuffer, iFramePosition, m_usPktLength);
							m_telephonyEventCodecNumberByParty[m_uiPartyNumber] = ExtractTelephonyEventCodecNumber(rtpPayloadMap);
                            m_mediaTypeForParty[m_uiPartyNumber] = ExtractMediaType(m_FrameBuffer, iFramePosition, m_usPktLength);
                            m_LiveAcquireDetails.SetRtpmap(m_uiCurrentFrameCallId, m_uiPartyNumber, rtpPayloadMap);
                            if (m_uiCurrentFrameCallId == m_LiveAcquireDetails.CurrentCallId)
                            {
                                ProcessRtpPayloadMap(m_uiPartyNumber, rtpPayloadMap);
                            }
                        }
						// Ignore RTCP and STUN
                        else if (!IsRtcp(m_FrameBuffer, m_usPktLength, m_uiDataType, iFramePosition) &&
                            !IsSTUNPacket(m_FrameBuffer, m_usPktLength, m_uiDataType, iFramePosition))
                        {
                            // Audio of other calls in a live-acquire session is not stored.
                            // Instead, at most once a second, one second of silence is scrolled
                            // in.
                            if (m_uiCurrentFrameCallId == m_LiveAcquireDetails.CurrentCallId)
                            {
                                ProcessAudioPacket(iFramePosition);
                            }
                            else if (m_uiCurrentFrameCallId > 0 && DateTime.Now - m_timeLastAudioProcessed > TimeSpan.FromSeconds(1))
                            {
                                // Insert 1 second of silence (every second there is no audio for this live acquire session)
                                InsertLiveAcquireSilence();
                            }
                        }
                        
                        // Position the wave buffer positions pointer to the start of the next packet
                        iFramePosition += m_usPktLength;
                    }
                    else
                    {
                        bFrameRead = false;
                    }
                }
                else
                {
                    bFrameRead = false;
                }
            } //While

            return bFrameRead;
        }

        /// <summary>
        /// Returns the payload number from the first "a=rtpmap:N telephone-event" line, ignoring
        /// case. "a=rtpmap:96 telephone-event/8000" gives 96, and without such a line the result is
        /// 101.
        /// </summary>
        public static int ExtractTelephonyEventCodecNumber(byte[] rtpPayloadMap)
        {
            Regex getTelephonyEventRegex = new Regex(@"(?mix)a=rtpmap:(?<codecNumber>\d+)\s+telephone-event");
            var codecNumberMatches = getTelephonyEventRegex.Matches(Encoding.ASCII.GetString(rtpPayloadMap));
            foreach (Match codecNumberMatch in codecNumberMatches)
            {
                if (codecNumberMatch.Success)
                {
                    foreach (Capture codeNumberCapture in codecNumberMatch.Groups["codecNumber"].Captures)
                    {
                        return int.Parse(codeNumberCapture.Value);
                    }
                }
            }
            return DefaultTelephonyEventRtpType;
        }

		/// <summary>
		/// Treats an RTP-typed packet as RTCP when its second byte is an RTCP packet type from 200
		/// to 204 and its length field, in 32-bit words minus one, fits the packet. A length field
		/// of 6 needs 28 bytes.
		/// </summary>
		private static bool IsRtcp(byte[] frameBuffer, int packetLength, uint packetType, int iCurrentPosition)
		{
			if (packetType == RB_PPDT_RTP &&
				packetLength >= 8 &&
				(frameBuffer[iCurrentPosition + 1] >= 200 &&
				 frameBuffer[iCurrentPosition + 1] <= 204) &&
				(frameBuffer.GetUint16(iCurrentPosition + 2) + 1)*4 <= packetLength)
			{
				return true;
			}

			return false;
		}

	    /// <summary>
	    /// Four bytes that IsSTUNPacket compares with bytes 4 to 7 of a packet.
	    /// </summary>
	    public static readonly byte[] STUN_MagicCookie = new byte[] {33, 18, 164, 66};

		/// <summary>
		/// Shared factory for the default and fallback decoders.
		/// </summary>
		private static readonly AudioConverterFactory ConverterFactory = new AudioConverterFactory();

        /// <summary>
        /// An RTP-typed packet of at least 20 bytes is taken as STUN when its bytes 4 to 7 equal
        /// STUN_MagicCookie.
        /// </summary>
        private static bool IsSTUNPacket( byte[] frameBuffer, int packetLength, uint packetType, int iCurrentPosition )
		{
			byte[] potentialMagicCookie = new byte[4];

			if(packetType != RB_PPDT_RTP || packetLength < 20)
			{
				return false;
			}

			Buffer.BlockCopy(frameBuffer, iCurrentPosition + 2 + 2, potentialMagicCookie, 0, 4);

            return potentialMagicCookie.SequenceEqual(STUN_MagicCookie);
		}

		/// <summary>
		/// True only for parties whose payload map SDP gave "video" as its first media type.
		/// </summary>
		private bool IsFrameForVideoParty()
		{
			return m_mediaTypeForParty.ContainsKey(m_uiPartyNumber)
				&& m_mediaTypeForParty[m_uiPartyNumber] == "video";
		}

        private void InjectRtpmaps()
        {
            // We must inject rtpmaps for parties on the new call as the
            // first rtpmap received for the old call has already
            // overwritten the stored rtpmap for one of those parties
            for (uint uiParty = 0; uiParty < GetMaxParties(); uiParty++)
            {
                // Empty stored maps are skipped, leaving that party's decoder as it is.
                var existingRtpMap = m_LiveAcquireDetails.GetRtpmap(m_uiCurrentFrameCallId, uiParty);

                if (existingRtpMap.Length > 0)
                {
                    ProcessRtpPayloadMap(uiParty, existingRtpMap);
                }
            }
        }

        /// <summary>
        /// While a party has not written yet, or at any time in live acquire, its packet time can
        /// lower the earliest packet time; zero times and DTMF are skipped. The packet is stored if
        /// it falls in the window, so with earliest 1000, start 5 and end 67, seconds 1005 to 1066
        /// pass. Live acquire, payload maps and crypto suites always pass.
        /// </summary>
        private void ProcessAudioPacket(int iCurrentPosition)
        {
            m_timeLastAudioProcessed = DateTime.Now;

            if (m_lNextWriteSample[m_uiPartyNumber] == 0 || m_uiReplayMode == LIVE_ACQUIRE_REPLAY)
            {
                if (m_uiPktTimeSeconds != 0 &&
                    !IsDtmfMasqueradingAsRtp(m_FrameBuffer, m_uiDataType, iCurrentPosition) &&
                    m_uiPktTimeSeconds < m_uiEarliestPacketTime)
                {
                    m_uiEarliestPacketTime = m_uiPktTimeSeconds;
                }
            }

            if ((m_uiPktTimeSeconds >= (m_uiEarliestPacketTime + m_iSeconds_Start) &&
                 m_uiPktTimeSeconds < (m_uiEarliestPacketTime + m_iSeconds_End)) ||
                m_uiReplayMode == LIVE_ACQUIRE_REPLAY ||
                m_uiDataType == RB_PPDT_RTPPAYLOADMAP ||
                m_uiDataType == RB_PPDT_CRYPTOSUITE)
            {
                ProcessPacketContent(iCurrentPosition);
            }
        }

        /// <summary>
        /// The RTP payload type is the low 7 bits of the second header byte, the top bit being the
        /// marker. It is compared with the party's telephone-event type.
        /// </summary>
        private bool IsDtmfMasqueradingAsRtp(byte[] frameBuffer, uint packetType, int iCurrentPosition)
        {
            if (packetType == RB_PPDT_RTP &&
                (frameBuffer[iCurrentPosition + 1] & 0x7F) == this.DtmfRtpType())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The party's telephone-event type, or 101 when its payload map named none.
        /// </summary>
        private int DtmfRtpType()
        {
            if (this.m_telephonyEventCodecNumberByParty.ContainsKey(m_uiPartyNumber))
            {
                return this.m_telephonyEventCodecNumberByParty[m_uiPartyNumber];
            }

            return DefaultTelephonyEventRtpType;
        }

	    /// <summary>
	    /// Telephone-event payload type for each party, taken from its payload map.
	    /// </summary>
	    private readonly IDictionary<uint, int> m_telephonyEventCodecNumberByParty
                = new Dictionary<uint, int>();  

		/// <summary>
		/// Only an SDP payload, with 0xFF as its first byte, can name a media type. The SDP starts
		/// after that byte.
		/// </summary>
		private static string ExtractMediaType(byte[] frameBuffer, int iCurrentPosition, ushort packetLength)
		{
			if (!RtpPayloadContainsOnlyRtpMap(frameBuffer, iCurrentPosition))
			{
				return ExtractMediaTypeFromSdp(Encoding.ASCII.GetString(CopyBuffer(frameBuffer,  iCurrentPosition + 1, packetLength - 1)));
			}

			return string.Empty;
		}
	    
        /// <summary>
        /// Returns the media name from the first m= line in lower case, so "m=audio 4000 RTP/AVP 0"
        /// gives "audio".
        /// </summary>
        private static string ExtractMediaTypeFromSdp(string sdp)
        {
            Regex getTelephonyEventRegex = new Regex(@"(?mix)^m=(?<mediatype>\w+)");
            var mediaTypeMatches = getTelephonyEventRegex.Matches(sdp);
            foreach (Match mediaTypeMatch in mediaTypeMatches)
            {
                if (mediaTypeMatch.Success)
                {
                    return mediaTypeMatch.Groups["mediatype"].Value.ToLower();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// A payload whose first byte is not 0xFF is already an rtpmap and is copied whole.
        /// Otherwise the SDP after the first byte is reduced to its a=rtpmap lines.
        /// </summary>
        public static byte[] ExtractRtpPayloadMap(byte[] buffer, int bufferPosition, ushort packetLength)
        {
            // A buffer of one byte or less gives an empty map.
            if (buffer.Length <= 1)
            {
                // return an empty array
                return new byte[0];
            }

            if (RtpPayloadContainsOnlyRtpMap(buffer, bufferPosition))
            {
                return CopyBuffer(buffer, bufferPosition, (int) packetLength);
            }

            // Skip the standard packet header
            var rtpMap = Encoding.ASCII.GetString(
                CopyBuffer(buffer, bufferPosition + 1, packetLength - 1));

            return Encoding.ASCII.GetBytes(ExtractRtpMapsFromSdp(rtpMap));
        }

        /// <summary>
        /// Returns a new array of packetLength bytes copied from bufferPosition.
        /// </summary>
        private static byte[] CopyBuffer(byte[] buffer, int bufferPosition, int packetLength)
        {
            var extractedBytes = new byte[packetLength];
            Array.Copy(buffer, bufferPosition, extractedBytes, 0, packetLength);
            return extractedBytes;
        }

        /// <summary>
        /// Extracts any rtp map from the supplied parameter
        /// </summary>
        /// <param name="sdp"></param>
        /// <returns></returns>
        private static string ExtractRtpMapsFromSdp(string sdp)
        {
            // Concatenates each line that starts with a=rtpmap: and ends in CRLF, keeping the
            // CRLF. A line without a CRLF is not matched.
            string rtpMaps = string.Empty;

            Regex regexObj = new Regex(@"(?mix)(?<rtpmap>^a=rtpmap:.*\r\n)");
            Match matchResults = regexObj.Match(sdp);

            while (matchResults.Success)
            {
                foreach (Capture rtpMapCapture in matchResults.Groups["rtpmap"].Captures)
                {
                    rtpMaps += rtpMapCapture.Value;
                }

                matchResults = matchResults.NextMatch();
            }
            return rtpMaps;
        }

        /// <summary>
        /// True when the payload's first byte is not 0xFF. It is false when the position is past
        /// the end of the buffer.
        /// </summary>
        private static bool RtpPayloadContainsOnlyRtpMap(byte[] buffer, int bufferPosition)
        {
            return ((buffer.Length > bufferPosition) && (buffer[bufferPosition] != 0xFF));
        }

        /// <summary>
        /// Passes the map to the party's decoder as attributes, creating an RTP decoder if the
        /// party has none, so later packets decode with the mapped codecs.
        /// </summary>
        private void ProcessRtpPayloadMap(uint party, byte[] buffer)
        {
            var decoder = audioConverters.GetDecoderForParty(party);
            if (decoder == null)
            {
                decoder = ConverterFactory.CreateAudioConverter((byte) RB_PPDT_RTP);
                audioConverters.AddForParty(decoder, party);
            }
            decoder.InputData(InputDataType.Attributes, buffer, (uint) buffer.Length);
        }

        /// <summary>
        /// Marshals a struct to its unmanaged byte layout through a temporary global allocation,
        /// then appends those bytes to the stream.
        /// </summary>
        private void WriteStructureToStream<T>( T obj, ref MemoryStream memStream ) where T : struct
        {
            int iSize = Marshal.SizeOf(typeof(T));
            byte[] byBuffer = new byte[iSize];
            IntPtr ptr = Marshal.AllocHGlobal(iSize);

            Marshal.StructureToPtr(obj, ptr, false);
            Marshal.Copy(ptr, byBuffer, 0, iSize);
            Marshal.FreeHGlobal(ptr);
            memStream.Write(byBuffer, 0, iSize);
        }

        /// <summary>
        /// Counts the packet, then sends SMS data to the text buffer and everything else to
        /// decoding.
        /// </summary>
        private void ProcessPacketContent(int iFrameOffset)
        {
            m_uiPacketNumber++;

            if (m_uiDataType != RB_PPDT_SMS)
            {
                ProcessNonSMSMessagePacketContent(iFrameOffset);
            }
            else
            {
                ProcessSMSMessagePacketContent(iFrameOffset);
            }
        }

        /// <summary>
        /// Copies the payload, decodes it with the party's converter and stores the samples. Within
        /// the decode step only the no-resource exception propagates; other errors are logged and
        /// whatever samples are available are still stored.
        /// </summary>
        private void ProcessNonSMSMessagePacketContent(int iFrameOffset)
        {
            short[] i16DecodedAudioBuffer = new short[0];
            var byFrameBuffer = new byte[m_usPktLength];
            Array.Copy(m_FrameBuffer, iFrameOffset, byFrameBuffer, 0, m_usPktLength);

            IAudioConverter converter = GetAudioConverter();

            try
            {
                converter.InputData((InputDataType)(byte)m_uiDataType, byFrameBuffer, (uint)byFrameBuffer.Length);
            }
            catch (AudioTranscodingServiceNoResourceException)
            {
                // No decoding session could be had: the call manager stops the download and says so
                throw;
            }
            catch (Exception x)
            {
                log.Warn( "Error processing audio packet", x );
            }

            var lNumSamplesAvailable = converter.GetNumberOfAvailableSamples();
            i16DecodedAudioBuffer = new short[lNumSamplesAvailable];
            converter.ReadOutput( i16DecodedAudioBuffer, lNumSamplesAvailable );

			if (lNumSamplesAvailable > 0)
			{
				var waveFormat = converter.GetOutputFormat();

				// Resample if necessary
				if (m_waveHdr.uiSampleRate != waveFormat.SamplesPerSecond)
				{
					// The first packet at a new rate converts the existing audio and reallocates
					// every buffer at that rate.
					ResampleBuffers(waveFormat);
				}

				// If we are muting the end of a call, do so.
				if ( m_uiReplayMode == SINGLE_CALL_REPLAY || m_uiReplayMode == MULTI_CHANNEL_REPLAY )
                {
				    // Muting is decided for each packet by its own timestamp.
				    if (m_bSilenceAudioOutsideCTI)
                    {
                        var replayTime = new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds(m_uiPktTimeSeconds).AddMilliseconds(m_usPktTimeMilliseconds);
                        if (replayTime < m_ctiStartUTC || replayTime > m_ctiEndUTC)
                        {
                            for (var i = 0; i < i16DecodedAudioBuffer.Length; i++)
                            {
                                i16DecodedAudioBuffer[i] = 0;
                            }
                        }
                    }
                    StoreCallAudio(i16DecodedAudioBuffer);
                }
                else if (m_uiReplayMode == LIVE_ACQUIRE_REPLAY)
                {
                    StoreLiveAcquireAudio(i16DecodedAudioBuffer);
                }
            }
            else if (/*	Messages are handled in a separate thread, don't check empty SMS data */
				m_uiDataType != RB_PPDT_RTPPAYLOADMAP && m_uiDataType != RB_PPDT_CRYPTOSUITE)
			{
				// An empty store still moves the party's write position to this packet's time.
				short[] noAudio = new short[0];

                if (m_uiReplayMode == LIVE_ACQUIRE_REPLAY)
                {
                    StoreLiveAcquireAudio(noAudio);
                }
                else
				{
					StoreCallAudio(noAudio);
				}
			}
		}

        /// <summary>
        /// Returns the party's cached decoder, or creates one from the data type. The three listed
        /// types use the base-address decoder, SRTP uses a key from the delegate, and anything else
        /// a plain RTP decoder. A new decoder is cached for the party.
        /// </summary>
        private IAudioConverter GetAudioConverter()
        {
            var converter = audioConverters.GetDecoderForParty( m_uiPartyNumber );

            if (converter != null)
            {
                return converter;
            }

            if ( m_uiDataType == RB_PPDT_AMBE_HR ||
                  m_uiDataType == RB_PPDT_AMBE_PHASE2 ||
                  m_uiDataType == RB_PPDT_IMBE )
            {
                if (this.BaseUri != null)
                {
                    converter = new MotorolaP25AudioConverter( this.BaseUri, m_uiDataType, (int)m_uiItemID, m_uiReplayMode, ConverterFactory );
                }
                else
                {
                    log.ErrorFormat( "Unable to instantiate audio converter for Motorola Astro P25, calls may not be replayable: missing URL" );
                    audioConverters.RemoveForParty( m_uiPartyNumber );
                    // The party's entry is removed and decoding stops with an exception, because
                    // these types have no RTP fallback here.
                    throw new AudioTranscodingServiceMissingUrlException();
                }
            }
            else if (m_uiDataType == RB_PPDT_SRTP)
            {
                if (getSRTPEncryptionKey != null)
                {
                    var encryptionKey = getSRTPEncryptionKey();
                    if (!string.IsNullOrEmpty(encryptionKey))
                    {
                        log.Debug("SRTP audio encryption key obtained");
                        converter = new SRTPAudioConverter(encryptionKey, ConverterFactory);
                    }
                    else
                    {
                        log.Error("Failed to get SRTP audio encryption key");
                    }
                }
                else
                {
                    log.Error("Failed to get SRTP audio encryption key");
                }
            }
                                                                     
            if (converter == null)
            {
                converter = ConverterFactory.CreateAudioConverter((byte) RB_PPDT_RTP);
            }

            audioConverters.AddForParty(converter, m_uiPartyNumber);

            return converter;

        }

		/// <summary>
		/// Appends the payload to m_bySMSBuffer by allocating a larger array each time, so 20 bytes
		/// then 30 bytes leave 50.
		/// </summary>
		private void ProcessSMSMessagePacketContent(int iFrameOffset)
		{
			var warningBytes = new byte[m_usPktLength];

			Array.Copy(m_FrameBuffer, iFrameOffset, warningBytes, 0, m_usPktLength);
			log.WarnFormat("Processing {0}bytes of SMS data...", m_usPktLength);

			if (m_bySMSBuffer == null)
			{
				m_bySMSBuffer = new byte[0];
			}

			if (warningBytes.Length > 0)
			{
				if (m_bySMSBuffer == null)
				{
					m_bySMSBuffer = new byte[0];
				}

				var iNewSize = m_bySMSBuffer.Length + m_usPktLength;
				var iOffset = m_bySMSBuffer.Length;

                var m_tmpSMSBuffer = new byte[iNewSize];
                m_bySMSBuffer.CopyTo(m_tmpSMSBuffer, 0);
				m_bySMSBuffer = m_tmpSMSBuffer;
				Array.Copy(warningBytes, 0, m_bySMSBuffer, iOffset, m_usPktLength);
			}
		}

        /// <summary>
        /// Resample call audio to avoid pitch change when playing at a higher sample rate
        /// than its recording (caused by codecs like AMBE)
        /// </summary>
        /// <param name="format">Wave format containing the new samples per second</param>
        private void ResampleBuffers(WaveFormatEx format)
        {
            // Converts the audio received so far to the decoder's rate and reallocates every
            // buffer for that rate. At 16000 Hz a 30000 ms display duration needs
            // (30000+10000)*16*4 = 2560000 bytes. InitialiseBuffers also resets the write, ready
            // and read positions.
            var inputRate = format.SamplesPerSecond;
            var samplesPerMillisec = inputRate / 1000;
            var resampledBuffer = new byte[(m_uiDisplay_CallDuration + SpokenTimeIntroMilliseconds) * samplesPerMillisec * this.BlockAlign];

            ResampleAudio(m_waveHdr.uiSampleRate, inputRate, ref resampledBuffer);

            //-- Set new sample rate
            m_waveHdr.uiSampleRate = inputRate;
            m_waveHdr.usBitsPerSample = format.BitsPerSample;
            m_waveHdr.usBlockAlign = (ushort)(m_waveHdr.usNumChannels * (m_waveHdr.usBitsPerSample / 8));
            m_waveHdr.uiByteRate = m_waveHdr.uiSampleRate * m_waveHdr.usBlockAlign;

            InitialiseBuffers(true);

            //Copy the data to the PCMBuffer
            Array.Copy(resampledBuffer, m_byPCMBuffer, Math.Min(m_byPCMBuffer.Length, resampledBuffer.Length));

            // The wave graphs are rebuilt from the resampled PCM.
            RecalculateWaveGraphs();
        }

        /// <summary>
        /// Resample the supplied samples to the sample rate specified into the byte array out parameter;
        /// log any exceptions
        /// </summary>
        /// <param name="originalSampleRate"></param>
        /// <param name="sampleRate"></param>
        /// <param name="resampled"></param>
        private void ResampleAudio(uint originalSampleRate, uint sampleRate, ref byte[] resampled)
        {
            // Reads the whole PCM buffer as stereo at the old rate through NAudio's conversion
            // stream into resampled. Conversion errors are logged and leave the output as far as
            // it got.
            log.InfoFormat("Resample: (orig rate:{0})(new rate:{1})(buffer size:{2})", originalSampleRate, sampleRate, resampled.Length);

            //take the existing data supplied in the byte array and place it in a memory stream
            using (var ws = new RawSourceWaveStream(m_byPCMBuffer, 0, m_byPCMBuffer.Length, new WaveFormat((int)originalSampleRate, NumberOfChannels)))
            {
                log.InfoFormat("source length: {0}", ws.Length);
                using (var resampler = new WaveFormatConversionStream(new WaveFormat((int)sampleRate, NumberOfChannels), ws))
                {
                    try
                    {
                        log.InfoFormat("resampler length: {0}", resampler.Length);

                        //we currently have the sound data playing at the rate in the byte array,
                        //and create our desired output sample rate here
                        resampler.Read(resampled, 0, (int)resampler.Length);
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Channel 0 feeds the local graph and channel 1 the remote graph.
        /// </summary>
        private void RecalculateWaveGraphs()
        {
            RecalculateWaveGraph(m_sWaveGraphBufferLocal, 0);
            RecalculateWaveGraph(m_sWaveGraphBufferRemote, 1);
        }

        /// <summary>
        /// Each point averages the absolute values of 20 consecutive frames of one channel,
        /// starting after 48 bytes plus the intro. Positions past the end of the buffer add 0.
        /// </summary>
        private void RecalculateWaveGraph(short[] waveGraphBuffer, int channel)
        {
            var startPosition = WavHeaderSize + (int)SpokenTimeIntroSamples * this.BlockAlign + channel * this.BytesPerSample;
            int count = 0;
            int index = 0;
            int avg = 0;
            while (index < waveGraphBuffer.Length)
            {
                if (startPosition < m_byPCMBuffer.Length)
                {
                    // Builds a little-endian 16-bit sample from two bytes.
                    short value = m_byPCMBuffer[startPosition];
                    value += (short)(m_byPCMBuffer[startPosition + 1] * 0x100);
                    avg += Math.Abs((int)value);
                }
                startPosition += this.BlockAlign;
                count++;
                if (count == m_uiSamplesPerWaveGraphBufferValue)
                {
                    avg /= (int)m_uiSamplesPerWaveGraphBufferValue; 
                    waveGraphBuffer[index] = (short)avg;
                    avg = 0;
                    index++;
                    count = 0;
                }
            }
        }

        /// <summary>
		/// There is a memory stream containing the wav file data
		/// Call this to add more data
		/// </summary>
		/// <param name="Stream">A memory stream to be used instead of the pcmBuffer being randed by the datblock file</param>
		public void SetAudioStream(Stream Stream)
		{
			// Loads a WAV-like stream as the call's whole audio. It copies the stream, appends two
			// seconds of zeroed stereo frames, rebuilds m_byPCMBuffer and the local wave graph,
			// and derives the duration and ready position. It also marks the call as having voice
			// so SMS exports write audio, then rewinds.
			Stream.Seek(0, SeekOrigin.Begin);
            m_PCMAudioStream.Dispose();
            m_PCMAudioStream = new MemoryStream();
            ((MemoryStream)Stream).WriteTo( m_PCMAudioStream );
			// Two seconds of frames is 8000 * 4 * 2 = 64000 bytes at 8000 Hz.
			var buffer = new byte[SamplesPerSecond * BlockAlign * 2];
			m_PCMAudioStream.Write( buffer, 0, buffer.Length );				// Silence buffer

			m_PCMAudioStream.Seek( 0, SeekOrigin.Begin );

            m_byPCMBuffer = new byte[m_PCMAudioStream.Length - WavHeaderSize];
			Stream.Seek( WavHeaderSize, SeekOrigin.Begin );
			Stream.Read( m_byPCMBuffer, 0, (int)(m_byPCMBuffer.Length - WavHeaderSize) );

            m_sWaveGraphBufferLocal = new short[((m_byPCMBuffer.Length - WavHeaderSize) - (SpokenTimeIntroSamples * this.BlockAlign)) / this.BlockAlign / 20];
            m_sWaveGraphBufferRemote = new short[((m_byPCMBuffer.Length - WavHeaderSize) - (SpokenTimeIntroSamples * this.BlockAlign)) / this.BlockAlign / 20];

			int iPosition = WavHeaderSize + (int)SpokenTimeIntroSamples * this.BlockAlign;

			int iCount = 0;
			int iGraph = 0;
			int avg = 0;
			while (iGraph < m_sWaveGraphBufferLocal.Length)
			{
				if (iPosition < m_byPCMBuffer.Length)
				{
					short s = m_byPCMBuffer[iPosition];
                    s += (short)(m_byPCMBuffer[iPosition + 1] * 256);
                    avg += Math.Abs((int)s);
				}
				iPosition += 4;
				iCount += 1;
                if (iCount == 20)
                {
                    avg /= 20;
                    m_sWaveGraphBufferLocal[iGraph] = (short)avg;
                    avg = 0;
                    iGraph += 1;
                    iCount = 0;
                }
			}

            // Duration in ms from the frames after the header and intro. At 8000 Hz, 400000 bytes
            // give (400000-48-320000)/4/8 = 2498.
            m_uiDisplay_CallDuration = (uint)((((m_byPCMBuffer.Length - WavHeaderSize) - (SpokenTimeIntroSamples * this.BlockAlign)) / this.BlockAlign) / SamplesPerMillisecond);
            m_lReadySampleValue = (m_PCMAudioStream.Length - WavHeaderSize) / this.BlockAlign;

			m_bSMSVoice = true;

			this.MoveToStart();
		}

		/// <summary>
		/// Drops every decoder and media type, so the next packets create fresh ones.
		/// </summary>
		public void ClearConverters()
		{
			audioConverters.Clear();
		    m_mediaTypeForParty.Clear();
		}

	    // Stores the decompressed audio in to a byte buffer
        private long StoreCallAudio(short[] i16DecodedAudioBuffer)
        {
            // Places decoded samples for the current party at the frame given by the packet time
            // relative to the first audio second, then moves the ready position to the slowest
            // party. At 8000 Hz, a first second of 1000 and a packet at 1002.250 give frame 18000.
            int iSTBufferIntroSize = (int)SpokenTimeIntroSamples * BlockAlign;

            // Check We haven't written before for this party
            if (m_lNextWriteSample[m_uiPartyNumber] == 0)
            {
                PlaceFirstAudioForPartyIntoBuffer(iSTBufferIntroSize);
            }

            Int64 lNextSample = ((m_uiPktTimeSeconds - m_lFirstAudioSecond) * SamplesPerSecond) + m_usPktTimeMilliseconds * SamplesPerMillisecond;
            // A packet behind the party's position is moved forward. If it is up to m_iMaxJitter
            // frames behind it lands at the position; further back it is pulled to that limit.
            // With position 20000 and jitter 800, 19500 becomes 20000 and 15000 becomes 19200.
            if (lNextSample < m_lNextWriteSample[m_uiPartyNumber])
            {
                if (m_lNextWriteSample[m_uiPartyNumber] - lNextSample > m_iMaxJitter)
                {
                    lNextSample = m_lNextWriteSample[m_uiPartyNumber] - m_iMaxJitter;
                }
                else
                {
                    lNextSample = m_lNextWriteSample[m_uiPartyNumber];
                }
            }

            if (lNextSample < 0)
            {
                lNextSample = 0;
            }

            // Byte offset before the intro is frame*2 channels, plus 1 for the second channel,
            // times 2 bytes. Party 1 at frame 18000 gives (36000+1)*2 = 72002.
            Int64 lCurrentPCMDataArrayPos = lNextSample * 2;
            if (m_uiPartyNumber > 0)
            {
                lCurrentPCMDataArrayPos += 1;
            }

            // Indicative new value for lNextSample
            lCurrentPCMDataArrayPos *= 2;

            lNextSample = CopyPacketDataIntoPCMBuffer(i16DecodedAudioBuffer, lCurrentPCMDataArrayPos, iSTBufferIntroSize, lNextSample);

            m_lNextWriteSample[m_uiPartyNumber] = lNextSample;

            // The ready position is the lowest write position among the header's parties plus the
            // intro. At 8000 Hz, 16000 and 12000 give 92000.
            Int64 lMinSample = -1;
            if (m_ReplayHeader.byMaxParties > MAX_PARTIES)
            {
                m_ReplayHeader.byMaxParties = MAX_PARTIES;
            }
            for (uint uiCount = 0; uiCount < m_ReplayHeader.byMaxParties; uiCount++)
            {
                if (lMinSample == -1)
                {
                    lMinSample = m_lNextWriteSample[uiCount];
                }
                else if (m_lNextWriteSample[uiCount] < lMinSample)
                {
                    lMinSample = m_lNextWriteSample[uiCount];
                }
            }

            m_lReadySampleValue = lMinSample + SpokenTimeIntroSamples;
            return 0;
        }

        /// <summary>
        /// On a party's first write, sets the first audio second if none is set yet. If this party
        /// starts earlier, it shifts the existing audio, write positions and wave graphs later by
        /// the difference so the earlier audio fits in front.
        /// </summary>
        private void PlaceFirstAudioForPartyIntoBuffer( int iSTBufferIntroSize)
        {
            if (m_lFirstAudioSecond == 0)
            {
                m_lFirstAudioSecond = m_uiPktTimeSeconds;
            }
            else if (m_uiPktTimeSeconds < m_lFirstAudioSecond)
            {
                // We need to reshuffle the buffer to account for this earlier audio
                int iNumSecondsToCopy = (int)(m_lFirstAudioSecond - m_uiPktTimeSeconds);
                // Two seconds earlier at 8000 Hz is a shift of 2*8000*4 = 64000 bytes.
                int iNumBytesToShift = iNumSecondsToCopy * (int)SamplesPerSecond * this.BlockAlign;

                long iMaxExistingSample = 0;
                for (uint uiCount = 0; uiCount < MAX_PARTIES; uiCount++)
                {
                    iMaxExistingSample = Math.Max(iMaxExistingSample, m_lNextWriteSample[uiCount]);
                }

                // Copies up to the furthest any party has written, plus one frame.
                long iNumBytesToCopy = (iMaxExistingSample + 1) * this.BlockAlign;

                // May need to re-create the buffer, it won't fit.
                ReallocatePCMBufferIfNeeded(iNumBytesToCopy, iNumBytesToShift, iSTBufferIntroSize);

                Array.Copy(m_byPCMBuffer, iSTBufferIntroSize, m_byPCMBuffer, iSTBufferIntroSize + iNumBytesToShift, iNumBytesToCopy);
                Array.Clear(m_byPCMBuffer, iSTBufferIntroSize, iNumBytesToShift);
                // Empty the beginning of the buffer and move the existing data along
                m_lFirstAudioSecond = (long)m_uiPktTimeSeconds;
                log.Info("First audio is now " + Convert.ToString(m_lFirstAudioSecond));
                for (uint uiCount = 0; uiCount < MAX_PARTIES; uiCount++)
                {
                    if (m_lNextWriteSample[uiCount] != 0)
                    {
                        // This party has already stored some audio data, so move the next write sample on.
                        m_lNextWriteSample[uiCount] += iNumSecondsToCopy * SamplesPerSecond;
                    }
                }
                // Move the samples on too.
                long lNumSilentSamplesUpdate = (iNumSecondsToCopy * SamplesPerSecond) / m_uiSamplesPerWaveGraphBufferValue;
                // The graph shift is the frames divided by 20, so 2 s at 8000 Hz moves 800 points.
                System.Array.Copy(m_sWaveGraphBufferLocal, 0, m_sWaveGraphBufferLocal, lNumSilentSamplesUpdate, m_sWaveGraphBufferLocal.Length - lNumSilentSamplesUpdate);
                System.Array.Clear(m_sWaveGraphBufferLocal, 0, (int)lNumSilentSamplesUpdate);
                System.Array.Copy(m_sWaveGraphBufferRemote, 0, m_sWaveGraphBufferRemote, lNumSilentSamplesUpdate, m_sWaveGraphBufferRemote.Length - lNumSilentSamplesUpdate);
                System.Array.Clear(m_sWaveGraphBufferRemote, 0, (int)lNumSilentSamplesUpdate);
            }
        }

        /// <summary>
        /// Grows m_byPCMBuffer to hold the shifted data. The replay stream is reattached at the
        /// same byte position, because the old stream still wraps the old array.
        /// </summary>
        private void ReallocatePCMBufferIfNeeded(long lNumBytesToCopy, int iNumBytesOffset, int iSTBufferIntroSize)
        {
            if (lNumBytesToCopy + iNumBytesOffset + iSTBufferIntroSize > m_byPCMBuffer.Length)
            {
                // The existing call in progress doesn't fit.
                log.Warn("Second party audio is before first. Reshuffling buffer by " + lNumBytesToCopy.ToString() + " bytes");
                byte[] temp = new byte[lNumBytesToCopy + iNumBytesOffset + iSTBufferIntroSize];
                Array.Copy(m_byPCMBuffer, temp, m_byPCMBuffer.Length);
                m_byPCMBuffer = temp;
                // The replay stream reads the new buffer, from where it was
                long lPosition = m_PCMAudioStream.Position;
                m_PCMAudioStream = new MemoryStream(m_byPCMBuffer);
                m_PCMAudioStream.Position = lPosition;
            }
        }

        /// <summary>
        /// Writes each sample into this party's channel, one frame apart, mixing it with what is
        /// already there, and adds it to the wave graph. Returns the party's next frame. Samples
        /// that would land outside the buffer are dropped without advancing the position.
        /// </summary>
        private Int64 CopyPacketDataIntoPCMBuffer(short[] i16DecodedAudioBuffer, Int64 lPCMDataArrayPos, int iSTBufferIntroSize, Int64 lPartySampleOffset)
        {
            // For each sample in the decoded buffer...
            for (uint uiCount = 0; uiCount < i16DecodedAudioBuffer.Length; uiCount++)
            {
                Int64 lI16BufferIndex = lPCMDataArrayPos + iSTBufferIntroSize;
                
                if (lI16BufferIndex < m_byPCMBuffer.Length - BytesPerSample && lI16BufferIndex >= 0)
                {
                    // Copy data into the I16BufferIndex and call switch if this is the second party, so mix them together
                    short temp = BitConverter.ToInt16(m_byPCMBuffer, (int)lI16BufferIndex);
                    short shwTemp = i16DecodedAudioBuffer[uiCount];

                    // -32768 is raised to -32767, because Math.Abs, used for the graph below,
                    // throws on Int16.MinValue.
                    if(shwTemp < Int16.MinValue + 1)
                        shwTemp = Int16.MinValue + 1;

                    if (m_uiPartyNumber > 0)
                    {
                        // Other parties share the second channel, each adding its sample divided
                        // by the number of other parties. With 3 parties, 8000 adds 4000.
                        temp += (short)(shwTemp / (m_ReplayHeader.byMaxParties - 1));

                        if(temp < Int16.MinValue + 1)
                            temp = Int16.MinValue + 1;

                        // Each graph point gets the sample's share divided by 20, so a full point
                        // adds up to the mean absolute value.
                        if (!m_bMCR && ((lPartySampleOffset / m_uiSamplesPerWaveGraphBufferValue) < m_sWaveGraphBufferRemote.Length))						// In all other cases we have a second audio, call it remote
                        {
                            m_sWaveGraphBufferRemote[lPartySampleOffset / m_uiSamplesPerWaveGraphBufferValue] += (short)((Math.Abs(shwTemp) / (m_ReplayHeader.byMaxParties - 1)) / m_uiSamplesPerWaveGraphBufferValue);
                        }
                    }
                    else
                    {
                        // Store Local
                        if (temp == 0)
                        {
                            // An empty spot takes the sample as is, and a non-zero spot is
                            // averaged, so 1000 and 3000 give 2000.
                            temp = shwTemp;
                        }
                        else
                        {
                            temp = (short)((temp + shwTemp) / 2);

                            if(temp < Int16.MinValue + 1)
                                temp = Int16.MinValue + 1;
                        }

                        if (!m_bMCR && ((lPartySampleOffset / m_uiSamplesPerWaveGraphBufferValue) < m_sWaveGraphBufferLocal.Length))						// The the first audio we have for this call, call it Local
                        {
                            m_sWaveGraphBufferLocal[lPartySampleOffset / m_uiSamplesPerWaveGraphBufferValue] += (short)((Math.Abs(temp)) / m_uiSamplesPerWaveGraphBufferValue);
                        }
                    }

                    if (lI16BufferIndex < m_byPCMBuffer.Length)
                    {
                        var i16Bytes = BitConverter.GetBytes(temp);
                        Array.Copy(i16Bytes, 0, m_byPCMBuffer, lI16BufferIndex, i16Bytes.Length);
                        lPCMDataArrayPos += this.BlockAlign;
                        lPartySampleOffset += 1;
                    }
                }
            }

            return lPartySampleOffset;
        }

		/// <summary>
		/// Works out the gap between this packet and the most recently received one of the 
		/// same party type and inserts a second of silence where necessary
		/// This is a short term fix to make starting and stopping live acquire sound pleasant
		/// when there is lots of silent data being received.
		/// </summary>
		public void InsertLiveAcquireSilence()
		{
			// Scrolls the window left by one second, zeroes the last second and moves the read
			// position back with it, but never into the intro. The graphs scroll 400 points, which
			// is one second at 8000 Hz with 20 frames per point.
			m_timeLastAudioProcessed = DateTime.Now;

			int iSTBufferIntroSize = (int)SpokenTimeIntroSamples * BlockAlign;
			// The next stored live audio re-anchors the window to its own packet time.
			m_lFirstAudioSecond = 0;

			Array.Copy(m_byPCMBuffer, iSTBufferIntroSize + (int)SamplesPerSecond * BlockAlign, m_byPCMBuffer, iSTBufferIntroSize, m_byPCMBuffer.Length - iSTBufferIntroSize - (int)SamplesPerSecond * BlockAlign);
			Array.Clear(m_byPCMBuffer, (int)(m_byPCMBuffer.Length - SamplesPerSecond * BlockAlign), (int)SamplesPerSecond * BlockAlign);

			// Carry on playing from where we were...
			m_lReadSample -= (int)SamplesPerSecond;
			if (m_lReadSample < SpokenTimeIntroSamples)
			{
				m_lReadSample = SpokenTimeIntroSamples;
			}

			m_PCMAudioStream.Seek(m_lReadSample * BlockAlign, SeekOrigin.Begin);
			System.Array.Copy(m_sWaveGraphBufferLocal, 400, m_sWaveGraphBufferLocal, 0, m_sWaveGraphBufferLocal.Length - 400);
			System.Array.Clear(m_sWaveGraphBufferLocal, m_sWaveGraphBufferLocal.Length - 400, 400);
			System.Array.Copy(m_sWaveGraphBufferRemote, 400, m_sWaveGraphBufferRemote, 0, m_sWaveGraphBufferRemote.Length - 400);
			System.Array.Clear(m_sWaveGraphBufferRemote, m_sWaveGraphBufferRemote.Length - 400, 400);

			m_bWaveGraphScrolled = true;
		}

		/// <summary>
		/// Reallocates all buffers, so audio stored before this call is discarded.
		/// InitialiseBuffers appends the new silence.
		/// </summary>
		public void SetWrapUpSecs( int seconds )
		{
            m_wrapUpSilenceSecs = (uint)seconds;
            InitialiseBuffers();
		}

		/// <summary>
		/// After this, GetAudio skips silence suppression for the life of this container.
		/// </summary>
		public void SetEkisaEnabled()
		{
			m_ekisaEnabled = true;
		}

		/// <summary>
		/// Extends each buffer with zeros for the wrap-up seconds. At 8000 Hz, 5 s adds 160000 PCM
		/// bytes, 80000 spoken-time bytes and 2000 graph points per channel.
		/// </summary>
		public void InsertSilenceToEndOfCall()
		{
			if ( m_wrapUpSilenceSecs > 0 )
			{
				int iWGratio = (int)(SamplesPerSecond * m_wrapUpSilenceSecs / 20);

				this.InsertSilenceToAndOfBuffer( ref m_byPCMBuffer, (int)(this.SamplesPerSecond * this.BlockAlign * m_wrapUpSilenceSecs));
				this.InsertSilenceToAndOfBuffer( ref m_bySpokenTimeBuffer, (int)(this.SamplesPerSecond * this.BytesPerSample * m_wrapUpSilenceSecs));
				this.InsertSilenceToAndOfBuffer( ref m_sWaveGraphBufferLocal, iWGratio );
				this.InsertSilenceToAndOfBuffer( ref m_sWaveGraphBufferRemote, iWGratio );

				m_bWaveGraphScrolled = true;
			}
		}

		/// <summary>
		/// Replaces the array with a copy that is itemCount zero bytes longer. Callers pass the
		/// field by ref, so the field itself is swapped.
		/// </summary>
		private void InsertSilenceToAndOfBuffer( ref byte[] buffer, int itemCount)
		{
			int orig = buffer.Length;
			byte[] localBuffer;

			localBuffer = new byte[buffer.Length + itemCount];

			Array.Copy(buffer, localBuffer, orig);
			buffer = localBuffer;

			Array.Clear( buffer, orig, itemCount);
		}

		/// <summary>
		/// Same as the byte version, for wave graph arrays.
		/// </summary>
		private void InsertSilenceToAndOfBuffer( ref short[] buffer, int itemCount)
		{
			int orig = buffer.Length;
			short[] localBuffer;

			localBuffer = new short[buffer.Length + itemCount];

			Array.Copy(buffer, localBuffer, orig);
			buffer = localBuffer;

			Array.Clear( buffer, orig, itemCount);
		}

		/// <summary>
		/// Zeroes the audio and the graphs without changing sizes or positions.
		/// </summary>
		public void ClearAudioBuffers()
		{
			Array.Clear(m_byPCMBuffer, 0, m_byPCMBuffer.Length);
			Array.Clear(m_sWaveGraphBufferRemote, 0, m_sWaveGraphBufferRemote.Length);
			Array.Clear(m_sWaveGraphBufferLocal, 0, m_sWaveGraphBufferLocal.Length);
		}

        // Stores the decompressed audio in to a byte buffer
        private long StoreLiveAcquireAudio(short[] i16DecodedAudioBuffer)
        {
            // Keeps a 60-second rolling window. The first packet anchors the window so it lands
            // about 58 s in, and later packets scroll it a second at a time until they land near
            // the end. The ready position follows the slowest party that has delivered within the
            // last second.
            int iSTBufferIntroSize = (int)SpokenTimeIntroSamples * this.BlockAlign;
            bool bLoggedBufferError = false;

            // Check We haven't written before for this party
            if (m_lFirstAudioSecond == 0)
            {
                // A first packet at second 5000 makes the first second 4942, which puts the packet
                // at 58 s.
                m_lFirstAudioSecond = m_uiPktTimeSeconds - m_uiLiveAcquireCallLength + 2;
            }

            // Seconds the packet spans, rounded up, which is 1 for ordinary packets. This much
            // room is kept at the end of the window.
            int iIteration = (int)Math.Ceiling((double)i16DecodedAudioBuffer.Length / (double)BytesPerSample / (double)SamplesPerSecond);
            // With a 1 s packet the window scrolls while the packet is 59 s or more in. A packet 2
            // s after the first scrolls it twice.
            while (m_uiPktTimeSeconds - m_lFirstAudioSecond >= m_uiLiveAcquireCallLength - iIteration && !m_bIsClosing)
            {
                ShiftAudioDataOneSecond(iSTBufferIntroSize);
            }
 
            // Frame within the window, shifted past the intro on the next step.
            Int64 lNextSample = ((m_uiPktTimeSeconds - m_lFirstAudioSecond) * SamplesPerSecond) + m_usPktTimeMilliseconds * SamplesPerMillisecond;
            
            // To account for spoken time at the beginning
            lNextSample +=  SpokenTimeIntroSamples;

            if (lNextSample < m_lNextWriteSample[m_uiPartyNumber])
            {
                if (m_lNextWriteSample[m_uiPartyNumber] - lNextSample > m_iMaxJitter)
                {
                    lNextSample = m_lNextWriteSample[m_uiPartyNumber] - m_iMaxJitter;
                }
                else
                {
                    lNextSample = m_lNextWriteSample[m_uiPartyNumber];
                }

                // Jitter correction never moves a write into the intro.
                if (lNextSample < SpokenTimeIntroSamples)
                {
                    lNextSample = SpokenTimeIntroSamples;
                }
            }

            
            // Byte offset is frame*2 channels, plus 1 for the second channel, times 2 bytes.
            // Unlike StoreCallAudio, the intro is already counted in the frame.
            Int64 i64CurrentPCMDataArrayPos = lNextSample * 2;

            if (m_uiPartyNumber > 0)
            {
                i64CurrentPCMDataArrayPos += 1;
            }

            // Indicative new value for lNextSample
            i64CurrentPCMDataArrayPos *= 2;

            lNextSample = CopyLiveAcquirePacketDataIntoPCMBuffer(i16DecodedAudioBuffer, i64CurrentPCMDataArrayPos, lNextSample, bLoggedBufferError);

            m_lNextWriteSample[m_uiPartyNumber] = lNextSample;

			// Parties silent for a second or more are left out, so one stalled party does not hold
			// playback back. If every party is stale, the lowest position of all is used.
			DateTime receivedTime = DateTime.UtcNow;
			_lastReceivedTimes[m_uiPartyNumber] = receivedTime;

            long shortestLengthToReady = Int64.MaxValue;

            for (uint uiCount = 0; uiCount < m_ReplayHeader.byMaxParties; ++uiCount)
            {
                if(m_lNextWriteSample[uiCount] < shortestLengthToReady &&
					receivedTime - _lastReceivedTimes[uiCount] < TimeSpan.FromSeconds(1))
                {
                    shortestLengthToReady = m_lNextWriteSample[uiCount];
                }
            }

            if (shortestLengthToReady == Int64.MaxValue)
            {
                for (uint uiCount = 0; uiCount < m_ReplayHeader.byMaxParties; ++uiCount)
                {
                    if(m_lNextWriteSample[uiCount] < shortestLengthToReady)
                    {
                        shortestLengthToReady = m_lNextWriteSample[uiCount];
                    }
                }
            }

            m_lReadySampleValue = shortestLengthToReady;

            return 0;
        }

        /// <summary>
        /// Works like CopyPacketDataIntoPCMBuffer, except that the first party overwrites instead
        /// of averaging and graph points are offset by the intro. The buffer error is logged at
        /// most once per call. Returns the party's next frame.
        /// </summary>
        private Int64 CopyLiveAcquirePacketDataIntoPCMBuffer(short[] i16DecodedAudioBuffer, Int64 i64CurrentPCMDataArrayPos, Int64 lCurrentPCMDataArrayPos, bool bLoggedBufferError)
        {        
            // For each samples in the decoded buffer...
            for (uint uiCount = 0; uiCount < i16DecodedAudioBuffer.Length; uiCount++)
            {
                if (i64CurrentPCMDataArrayPos < m_byPCMBuffer.Length - 2)
                {
                    var I16PCMSample = (short) 0;

                    // Copy data into the I16PCMSample and call switch if this is the second party, so mix them together
                    if (m_uiPartyNumber > 0)
                    {
                        I16PCMSample = BitConverter.ToInt16(m_byPCMBuffer, (int) i64CurrentPCMDataArrayPos);
                        I16PCMSample += (short)(i16DecodedAudioBuffer[uiCount] / (m_ReplayHeader.byMaxParties - 1));

                        if (I16PCMSample < Int16.MinValue + 1)
                        {
                            I16PCMSample = Int16.MinValue + 1;
                        }

                        if (((lCurrentPCMDataArrayPos - (int)SpokenTimeIntroSamples) / m_uiSamplesPerWaveGraphBufferValue) < m_sWaveGraphBufferRemote.Length)						// In all other cases we have a second audio, call it remote
                        {
                            m_sWaveGraphBufferRemote[(lCurrentPCMDataArrayPos - (int)SpokenTimeIntroSamples) / m_uiSamplesPerWaveGraphBufferValue] += (short)(Math.Abs(I16PCMSample) / (m_ReplayHeader.byMaxParties - 1) / m_uiSamplesPerWaveGraphBufferValue);
                        }
                    }
                    else
                    {
                        I16PCMSample = i16DecodedAudioBuffer[uiCount];

                        if (I16PCMSample < Int16.MinValue + 1)
                        {
                            I16PCMSample = Int16.MinValue + 1;
                        }

                        if (((lCurrentPCMDataArrayPos - (int)SpokenTimeIntroSamples) / m_uiSamplesPerWaveGraphBufferValue) < m_sWaveGraphBufferLocal.Length)						// The the first audio we have for this call, call it Local
                        {
                            m_sWaveGraphBufferLocal[(lCurrentPCMDataArrayPos - (int)SpokenTimeIntroSamples) / m_uiSamplesPerWaveGraphBufferValue] += (short)(Math.Abs(I16PCMSample)/m_uiSamplesPerWaveGraphBufferValue);
                        }
                    }

                    if (i64CurrentPCMDataArrayPos < m_byPCMBuffer.Length)
                    {
                        var shortBytes = BitConverter.GetBytes(I16PCMSample);
                        Array.Copy(shortBytes, 0, m_byPCMBuffer, i64CurrentPCMDataArrayPos, shortBytes.Length);
                        i64CurrentPCMDataArrayPos += 2 * 2;
                        lCurrentPCMDataArrayPos += 1;
                    }
                }
                else if (!bLoggedBufferError)
                {
                    log.Error("Off the End of buffer");
                    bLoggedBufferError = true;
                }
            }

            return lCurrentPCMDataArrayPos;
        }

        /// <summary>
        /// Moves the window on by one second: audio after the intro shifts left by a second, and
        /// the first second, read, ready and write positions follow, each held at the intro end or
        /// later. The last second is zeroed and the stream seeks to the read position.
        /// </summary>
        private void ShiftAudioDataOneSecond(int iSTBufferIntroSize)
        {
            log.Debug("Scrolling by 1 second");
            m_lFirstAudioSecond++;

            Array.Copy(m_byPCMBuffer, iSTBufferIntroSize + (int)SamplesPerSecond * BlockAlign, m_byPCMBuffer, iSTBufferIntroSize, m_byPCMBuffer.Length - iSTBufferIntroSize - (int)SamplesPerSecond * BlockAlign);

            // Update read position to compensate shuffling
            m_lReadSample -= (int)SamplesPerSecond;
            m_lReadySampleValue -= (int)SamplesPerSecond;
            if (m_lReadSample < SpokenTimeIntroSamples)
            {
                m_lReadSample = SpokenTimeIntroSamples;
            }
            if (m_lReadySampleValue < SpokenTimeIntroSamples)
            {
                m_lReadySampleValue = SpokenTimeIntroSamples;
            }

            //Maintain live acquire counters
            for (uint uiCount = 0; uiCount < m_ReplayHeader.byMaxParties; uiCount++)
            {
                m_lNextWriteSample[uiCount] -= (int)SamplesPerSecond;
                if (m_lNextWriteSample[uiCount] < SpokenTimeIntroSamples)
                {
                    m_lNextWriteSample[uiCount] = SpokenTimeIntroSamples;
                }
            }

            //Empty the end of the buffer ready for more live acquire PCM data.
            Array.Clear(m_byPCMBuffer, (int)(m_byPCMBuffer.Length - SamplesPerSecond * BlockAlign), (int)SamplesPerSecond * BlockAlign);

            // Seek to new correct location
            m_PCMAudioStream.Seek(m_lReadSample * BlockAlign, SeekOrigin.Begin);

            // Move wavegraph data one second along
            System.Array.Copy(m_sWaveGraphBufferLocal, 400, m_sWaveGraphBufferLocal, 0, m_sWaveGraphBufferLocal.Length - 400);
            System.Array.Clear(m_sWaveGraphBufferLocal, m_sWaveGraphBufferLocal.Length - 400, 400);
            System.Array.Copy(m_sWaveGraphBufferRemote, 400, m_sWaveGraphBufferRemote, 0, m_sWaveGraphBufferRemote.Length - 400);
            System.Array.Clear(m_sWaveGraphBufferRemote, m_sWaveGraphBufferRemote.Length - 400, 400);

            m_bWaveGraphScrolled = true;
        }

        /// <summary>
        /// Returns a copy, so callers cannot change the stored text bytes.
        /// </summary>
        public byte[] GetSMS()
        {
            var smsBuffer = new byte[m_bySMSBuffer.Length];
            m_bySMSBuffer.CopyTo(smsBuffer, 0);

            log.Warn("Returning SMS data...");
            return smsBuffer;
        }

		/// <summary>
		/// 
		/// </summary>
		/// <param name="lNumOutputSamples"></param>
		/// <param name="byOutputBuffer"></param>
		/// <returns></returns>
		public Int64 GetAudio(Int64 lNumOutputSamples, out byte[] byOutputBuffer)
		{
			// Fills lNumOutputSamples frames for playback from the read position and returns the
			// new read position. It outputs silence until a second of audio, scaled by speed, is
			// ready, and it wraps at the loop end. It applies volume or AVC, mixes spoken time and
			// runs pitch correction when the speed is not 100%.
			bool bSilenceFound = false;
			Int64 lNumInputSamples;
			uint lTotalOutputSamples;

			// We need to make sure the buffer being returned at the end is a multiple of 4 (don't want to cut out half a sample)
			Int64 lMultipleBufferSize = lNumOutputSamples * this.BlockAlign;

		    // The outer loop repeats while silence suppression finds silence, so silent chunks are
		    // skipped.
		    do
			{
				byOutputBuffer = new byte[lMultipleBufferSize];
				lTotalOutputSamples = 0;

				// Get enough samples to fill up the lNumSamples parameter
				do
				{
					Int64 noOfSamples = lNumOutputSamples;

					// Away from 100% speed, input is read in tenths of the request, and pitch
					// correction returns a varying number of frames per pass, so the inner loop
					// repeats until the request is filled.
					if (m_fReplaySpeed != 100.0F && !this.m_bMCR)
					{
						noOfSamples = lNumOutputSamples / 10;
					}

					// Once reading passes the loop end, it rewinds to the loop start.
					// Multi-channel and spoken-time-only calls do not loop.
					if (m_bLoopReplay && (m_lReadSample >= this.m_iLoopReplay_End) && m_bMCR == false && m_bSpokenTimeCall == false)
					{
						m_lReadSample = m_iLoopReplay_Start;
						m_PCMAudioStream.Seek(m_lReadSample * this.BlockAlign, SeekOrigin.Begin);
						m_SilenceSuppression.CancelSuppression();
						m_PitchCorrection.Reinitialize();
						m_bLoopReplayRewound = true;
					}

					// Never reads past the ready position. With 300 frames ready beyond the read
					// position and 1024 wanted, 300 are read.
					lNumInputSamples = Math.Min(noOfSamples, m_lReadySampleValue - m_lReadSample);

					// If we are buffering, we need 1 second's worth of data
					if (m_bBuffering)
					{
						// Buffering ends when a second of audio scaled by speed is ready, which is
						// 8000 frames at 100% or 4000 at 50% at 8000 Hz, or when the call is
						// complete.
						if ((m_lReadySampleValue - m_lReadSample) >= (SamplesPerSecond * (m_fReplaySpeed / 100.0F)) || m_bCallComplete)
						{
							log.Info("Finished buffering audio data");
							m_bBuffering = false;
						}
					}
					// If we've played all the audio currently available, do nothing until we have more data on the way.
					else if (lNumInputSamples < noOfSamples && !m_bCallComplete)
					{
						// Running short of ready audio before the call is complete starts
						// buffering again.
						log.Info("All data provided, buffering again");
						m_bBuffering = true;
					}

					if (!m_bBuffering)
					{
						Int64 iNumBytesToCopy = lNumInputSamples * this.BlockAlign;

						//Define the buffer we will read back from the ram stream and return to client
						byte[] byWorkingBuffer = new byte[iNumBytesToCopy];


						if (lNumInputSamples != 0)
						{
							// As a backup, don't replay Spoken Time (SMS calls handle it separately).
							if(!m_bSpokenTimeCall)
							{
								m_PCMAudioStream.Read(byWorkingBuffer, 0, (int)iNumBytesToCopy);
								HandleAVCEffect(byWorkingBuffer);
							}

							if(m_bMCR == false || m_bSpokenTimeCall)
							{
								if(m_bSpokenTimeLocalChan || m_bSpokenTimeRemoteChan)
								{
									// Intro-only spoken time is mixed only while reading inside
									// the intro.
									if(!m_bSpokenTimeIntroOnly || (m_bSpokenTimeIntroOnly && m_lReadSample < this.SpokenTimeIntroSamples))
									{
										int iLocalPartyIndex = 0;
										int iRemotePartyIndex = 0 + 2;

										MixingSpokenTime(lNumInputSamples, byWorkingBuffer, iLocalPartyIndex, iRemotePartyIndex);
									}
								}
							}

							// Multi-channel replay leaves the read position to the caller.
							if(m_bMCR == false)
							{
								// Positions are handled as part of the playing process
								m_lReadSample += lNumInputSamples;
							}
						}
						else
						{
							// We can drop through to this point without synthesising any audio when m_dReplaySpeed < 100%
							byWorkingBuffer = new byte[noOfSamples * this.BlockAlign];
						}

						if (m_fReplaySpeed != 100.0F && !this.m_bMCR)				// We can drop through to this point without synthesising any audio when m_dReplaySpeed = 100%
						{
							lTotalOutputSamples += m_PitchCorrection.ProcessSamples(byWorkingBuffer, ref byOutputBuffer, lTotalOutputSamples);
						}
						else
						{
							Array.Copy(byWorkingBuffer, byOutputBuffer, byWorkingBuffer.Length);
							// At normal speed one pass fills the request, so the inner loop ends
							// after it.
							lTotalOutputSamples = (uint)noOfSamples;
						}
					}
					else
					{
						// buffer audio data here
						log.Debug("Buffering audio data");
                    }
				} while (lTotalOutputSamples < lNumOutputSamples && !m_bBuffering && m_bIsClosing == false);
                
               
                //Silence suppress either fully (if enabled) or below (if not)
                if (m_bSilentSuppression && !this.m_bMCR && !this.m_ekisaEnabled)
                {
                    // Multi-channel replay, and replay with m_ekisaEnabled set, are never
                    // suppressed.
                    bSilenceFound = m_SilenceSuppression.SuppressAudio(byOutputBuffer, (int)lMultipleBufferSize);
                }

                // Silence at the end of the ready audio is returned instead of repeating the
                // search. For multi-channel the check adds the frames just read, because the read
                // position is not advanced there.
                if (bSilenceFound && ((((m_lReadSample >= m_lReadySampleValue)) && (m_bMCR == false)) || (((m_lReadSample + lNumInputSamples) >= m_lReadySampleValue) && (m_bMCR == true))))
                {
                    break;
                }

			} while (bSilenceFound && !m_bBuffering && m_bIsClosing == false);

			// Callers track playback from the returned read position.
			return m_lReadSample;
		}

		/// <summary>
		/// Applies the live settings: AVC with optional boost, or per-channel volume where mute
		/// gives 0 and boost multiplies by 10.
		/// </summary>
		private void HandleAVCEffect(byte[] byWorkingBuffer)
		{
			if (m_bAVCSet)
			{
				m_AGCEffects.AddEffect(byWorkingBuffer, m_bIsMono, m_bLocalMuted, m_bRemoteMuted);

				if (m_bAudioBoost)
				{
					m_VolEffects.ApplyEffect(byWorkingBuffer, AUDIO_BOOST_VALUE, AUDIO_BOOST_VALUE, m_bIsMono, false);
				}
			}
			else
			{
				double dLocalVol = m_dLocalVolume;
				double dRemoteVol = m_dRemoteVolume;

				if (m_bLocalMuted) 
				{
					dLocalVol = 0;
				}

				if (m_bRemoteMuted) 
				{
					dRemoteVol = 0;
				}

				if (m_bAudioBoost)
				{
					dLocalVol *= AUDIO_BOOST_VALUE;
					dRemoteVol *= AUDIO_BOOST_VALUE;
				}

				if (this.m_uiDataType == RB_PPDT_SMS)
				{
					// SMS audio is always on the local channel, so the remote channel follows the local volume.
					dRemoteVol = dLocalVol;
				}
                
				m_VolEffects.ApplyEffect(byWorkingBuffer, dLocalVol, dRemoteVol, m_bIsMono, false);
			}
		}
		// Mixes the spoken time into the replayed audio, as GetExportData does for exports
		private void MixingSpokenTime(Int64 lSamplesAvailable, byte[] byWorkingBuffer, int iLocalPartyIndex, int iRemotePartyIndex)
		{
			// The spoken-time sample for frame i is at byte (read position + i) * 2 of the mono
			// track. Each enabled channel becomes the average of its own sample and the scaled
			// spoken-time sample.
			for (Int64 i = 0; i < lSamplesAvailable; i++)
			{
				short shWavVal = (short)((BitConverter.ToInt16(m_bySpokenTimeBuffer, (int)((m_lReadSample + i) * 2))) * this.m_dSpokenTimeVolume);

				if (m_bSpokenTimeLocalChan)
				{
					short shwTemp = (short)((BitConverter.ToInt16(byWorkingBuffer, iLocalPartyIndex) + shWavVal) / 2);

					if(shwTemp < -32767) shwTemp = -32767;
					else if (shwTemp > 32767) shwTemp = 32767;

					Array.Copy(BitConverter.GetBytes(shwTemp), 0, byWorkingBuffer, iLocalPartyIndex, 2);
				}

				if (m_bSpokenTimeRemoteChan)
				{
					short shwTemp = (short)((BitConverter.ToInt16(byWorkingBuffer, iRemotePartyIndex) + shWavVal) / 2);

					if(shwTemp < -32767) shwTemp = -32767; 
					else if (shwTemp > 32767) shwTemp = 32767;

					Array.Copy(BitConverter.GetBytes(shwTemp), 0, byWorkingBuffer, iRemotePartyIndex, 2);
				}

				iLocalPartyIndex += this.BlockAlign;
				iRemotePartyIndex += this.BlockAlign;
			}
		}

		/// <summary>
		/// Builds the mono spoken-time track from one-second clips. The 10 s intro speaks the start
		/// time as hour digits, "hours", minute digits, "minutes", second digits and two beeps.
		/// After that, each 10-second wall-clock boundary is announced in the three seconds before
		/// it. The eight seconds before each whole minute speak the hours, minutes and two beeps.
		/// For a selection it writes the separate selection track, starting from the loop start
		/// time.
		/// </summary>
		private void PopulateSpokenTimeBuffer(bool bIncludeIntro)
		{
			bool bSpokenTimeMinDone = false;
			uint	iExportCallDuration = 0;
			// Intro end in track bytes: 80000 samples * 2 = 160000 at 8000 Hz, or 0 when the intro
			// is left out.
			uint	iEIntroSampleOffset = (uint)(bIncludeIntro ? this.SpokenTimeIntroSamples * BytesPerSample : 0);
			DateTime dtCallStart;
			eSPOKEN_TIME_ITEM item;
			ushort hh, mm;

			if(m_bIsExportingCallSelection)
			{
				string strSelectionStartTime = m_oLoopReplayStartTime.RawExtDAndTString;
				int iSelectionCallLength = (m_iLoopReplay_End - m_iLoopReplay_Start);

				if(this.IsExportingSpokenTime())
					iSelectionCallLength += (int)this.SpokenTimeIntroSamples;

				// The selection track holds the selection frames, plus the intro when spoken time
				// is exported, at 2 bytes each.
				m_bySpokenTimeBufferForCallSelection = new byte[iSelectionCallLength * BytesPerSample];
				Array.Clear(m_bySpokenTimeBufferForCallSelection, 0, m_bySpokenTimeBufferForCallSelection.Length);
				iExportCallDuration = (uint)(m_oLoopReplayEndTime - m_oLoopReplayStartTime);

				// The start time is parsed from the first 14 characters as year, month, day, hour,
				// minute and second.
				dtCallStart = new DateTime(Convert.ToInt32(strSelectionStartTime.Substring(0,4)),
					Convert.ToInt32(strSelectionStartTime.Substring(4,2)),
					Convert.ToInt32(strSelectionStartTime.Substring(6,2)),
					Convert.ToInt32(strSelectionStartTime.Substring(8,2)),
					Convert.ToInt32(strSelectionStartTime.Substring(10,2)),
					Convert.ToInt32(strSelectionStartTime.Substring(12,2)));
			}
			else
			{
				Array.Clear(m_bySpokenTimeBuffer, 0, m_bySpokenTimeBuffer.Length);
				dtCallStart = new DateTime(Convert.ToInt32(m_strDisplay_CallStartTime.Substring(0,4)),
					Convert.ToInt32(m_strDisplay_CallStartTime.Substring(4,2)),
					Convert.ToInt32(m_strDisplay_CallStartTime.Substring(6,2)),
					Convert.ToInt32(m_strDisplay_CallStartTime.Substring(8,2)),
					Convert.ToInt32(m_strDisplay_CallStartTime.Substring(10,2)),
					Convert.ToInt32(m_strDisplay_CallStartTime.Substring(12,2)));
			}

			// Initialise space for samples...
			m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_ZERO]			= new byte[SamplesPerSecond * BytesPerSample];
			// Each clip is one second of mono samples and stays zero until filled from resources,
			// so a missing resource leaves it silent.
			m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_ONE]			= new byte[SamplesPerSecond * BytesPerSample];
			m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_TWO]			= new byte[SamplesPerSecond * BytesPerSample];
			m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_THREE]			= new byte[SamplesPerSecond * BytesPerSample];
			m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_FOUR]			= new byte[SamplesPerSecond * BytesPerSample];
			m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_FIVE]			= new byte[SamplesPerSecond * BytesPerSample];
			m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_SIX]			= new byte[SamplesPerSecond * BytesPerSample];
			m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_SEVEN]			= new byte[SamplesPerSecond * BytesPerSample];
			m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_EIGHT]			= new byte[SamplesPerSecond * BytesPerSample];
			m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_NINE]			= new byte[SamplesPerSecond * BytesPerSample];
			m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_HOURS]			= new byte[SamplesPerSecond * BytesPerSample];
			m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_MINUTES]		= new byte[SamplesPerSecond * BytesPerSample];
			m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_BEEP]			= new byte[SamplesPerSecond * BytesPerSample];

			CopyST_Sample("zero_pcm",		ref m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_ZERO]);
			CopyST_Sample("one_pcm",		ref m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_ONE]);
			CopyST_Sample("two_pcm",		ref m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_TWO]);
			CopyST_Sample("threepcm",		ref m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_THREE]);
			CopyST_Sample("four_pcm",		ref m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_FOUR]);
			CopyST_Sample("five_pcm",		ref m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_FIVE]);
			CopyST_Sample("six_pcm",		ref m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_SIX]);
			CopyST_Sample("sevenpcm",		ref m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_SEVEN]);
			CopyST_Sample("eightpcm",		ref m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_EIGHT]);
			CopyST_Sample("nine_pcm",		ref m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_NINE]);
			CopyST_Sample("hourspcm",		ref m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_HOURS]);
			CopyST_Sample("mins_pcm",		ref m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_MINUTES]);
			CopyST_Sample("beep_pcm",		ref m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_BEEP]);

			// The switch walks hours, minutes, seconds and beep, one per pass, writing whole
			// seconds counted back from the intro end.
			item = eSPOKEN_TIME_ITEM.STM_HOURS;
			hh = (ushort)(dtCallStart.Hour / 10);
			mm = (ushort)(dtCallStart.Hour % 10);

			// Loop runs during initial 10 second spoken time allocation
			while (!bSpokenTimeMinDone && !m_bIsClosing && bIncludeIntro)
			{
				switch (item)
				{
					case eSPOKEN_TIME_ITEM.STM_HOURS:
						// Hour tens go 10 s before the intro end, in its first second. For
						// 14:05:37 the intro is filled with 1, 4, hours, 0, 5, minutes, 3, 7,
						// beep, beep.
						Array.Copy(m_bySTSample[hh], 00, m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer, (iEIntroSampleOffset - (SamplesPerSecond * BytesPerSample * 10)), (SamplesPerSecond * BytesPerSample));
						Array.Copy(m_bySTSample[mm], 00, m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer, (iEIntroSampleOffset - (SamplesPerSecond * BytesPerSample * 9)), (SamplesPerSecond * BytesPerSample));
						Array.Copy(m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_HOURS], 00, m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer, (iEIntroSampleOffset - (SamplesPerSecond * BytesPerSample * 8)), (SamplesPerSecond * BytesPerSample));
						item = eSPOKEN_TIME_ITEM.STM_MINUTES;
						hh = (ushort)(dtCallStart.Minute / 10);
						mm = (ushort)(dtCallStart.Minute % 10);
						break;
					case eSPOKEN_TIME_ITEM.STM_MINUTES:
						Array.Copy(m_bySTSample[hh], 00, m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer, (iEIntroSampleOffset - (SamplesPerSecond * BytesPerSample * 7)), (SamplesPerSecond * BytesPerSample));
						Array.Copy(m_bySTSample[mm], 00, m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer, (iEIntroSampleOffset - (SamplesPerSecond * BytesPerSample * 6)), (SamplesPerSecond * BytesPerSample));
						Array.Copy(m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_MINUTES], 00, m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer, (iEIntroSampleOffset - (SamplesPerSecond * BytesPerSample * 5)), (SamplesPerSecond * BytesPerSample));
						item = eSPOKEN_TIME_ITEM.STM_SECONDS;
						hh = (ushort)(dtCallStart.Second / 10);
						mm = (ushort)(dtCallStart.Second % 10);
						break;
					case eSPOKEN_TIME_ITEM.STM_SECONDS:
						Array.Copy(m_bySTSample[hh], 00, m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer, (iEIntroSampleOffset - (SamplesPerSecond * BytesPerSample * 4)), (SamplesPerSecond * BytesPerSample));
						Array.Copy(m_bySTSample[mm], 00, m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer, (iEIntroSampleOffset - (SamplesPerSecond * BytesPerSample * 3)), (SamplesPerSecond * BytesPerSample));
						item = eSPOKEN_TIME_ITEM.STM_BEEP;
						break;
					case eSPOKEN_TIME_ITEM.STM_BEEP:
						Array.Copy(m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_BEEP], 00, m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer, iEIntroSampleOffset - (SamplesPerSecond * BytesPerSample * 2), (SamplesPerSecond * BytesPerSample));
						Array.Copy(m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_BEEP], 00, m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer, iEIntroSampleOffset - (SamplesPerSecond * BytesPerSample), (SamplesPerSecond * BytesPerSample));
						bSpokenTimeMinDone = true;
						break;
				}
			}

			// Runs only when the track extends past the intro.
			if ((!m_bIsExportingCallSelection && m_bySpokenTimeBuffer.Length > iEIntroSampleOffset) || (m_bIsExportingCallSelection && m_bySpokenTimeBufferForCallSelection.Length > iEIntroSampleOffset))
			{
				item = eSPOKEN_TIME_ITEM.STM_SECONDS;
				hh = (ushort)(dtCallStart.Second / 10);
				mm = (ushort)(dtCallStart.Second % 10);
				// Seconds to the next 10-second boundary are 10 minus the units digit, so 37 gives
				// 3 and 30 gives 10.
				ushort hhh = (ushort)(10 - mm);
				long slCallDurationMs = 0;

				if(!m_bIsExportingCallSelection)
				{
					// Counts the whole 10-second blocks after that first part, plus one when the
					// call starts on a boundary and more remains. With 43 s after the intro and a
					// 3 s first part the count is 4.
					slCallDurationMs = ((m_bySpokenTimeBuffer.Length - iEIntroSampleOffset - (hhh * SamplesPerSecond * BytesPerSample)) / (SamplesPerSecond * BytesPerSample * 10));
					if(hhh == 10 && (m_bySpokenTimeBuffer.Length - iEIntroSampleOffset - (hhh * SamplesPerSecond * BytesPerSample)) > 0)
						slCallDurationMs ++;
				}
				else
				{
					slCallDurationMs = ((m_bySpokenTimeBufferForCallSelection.Length - iEIntroSampleOffset - (hhh * SamplesPerSecond * BytesPerSample)) / (SamplesPerSecond * BytesPerSample * 10));
					if(hhh == 10 && (m_bySpokenTimeBufferForCallSelection.Length - iEIntroSampleOffset - (hhh * SamplesPerSecond * BytesPerSample)) > 0)
						slCallDurationMs ++;
				}

				// Track byte position of the first boundary after the intro.
				uint iPosition = (uint)(iEIntroSampleOffset + (SamplesPerSecond * BytesPerSample * hhh));

				// Under 4 s to the first boundary leaves no room for its three-second
				// announcement, so the time moves to the following boundary and the position is
				// moved 10 s below to match. 14:05:37 targets 14:05:50, which is 13 s after the
				// intro.
				if(hhh < 4)
				{
					dtCallStart = dtCallStart.AddSeconds(20 - mm);
				}
				else
				{
					dtCallStart = dtCallStart.AddSeconds(10 - mm);
				}

				hh = (ushort)(dtCallStart.Second / 10);
				mm = 0;

				// With 4 s or more to go and a call that long, the first boundary is announced in
				// the three seconds before it, unless it falls on a whole minute or the call
				// starts on a boundary. 14:05:32 announces 4, 0, beep at 5 to 7 s after the intro.
				if(hhh > 3)
				{
					if((!m_bIsExportingCallSelection && m_uiDisplay_CallDuration >= (hhh * 1000)) || (m_bIsExportingCallSelection && iExportCallDuration >= (hhh * 1000)))
					{
						if ((hh + mm)> 0)
						{
							if(hhh != 10)
							{
								Array.Copy(m_bySTSample[hh], 00, m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer, iPosition - (SamplesPerSecond * BytesPerSample * 3), (SamplesPerSecond * BytesPerSample));
								Array.Copy(m_bySTSample[mm], 00, m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer, iPosition - (SamplesPerSecond * BytesPerSample * 2), (SamplesPerSecond * BytesPerSample));
								Array.Copy(m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_BEEP], 00, m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer, iPosition - (SamplesPerSecond * BytesPerSample), (SamplesPerSecond * BytesPerSample));
								dtCallStart = dtCallStart.AddSeconds(10 - mm);
								iPosition += SamplesPerSecond * BytesPerSample * 10;
								hh = (ushort)(dtCallStart.Second / 10);
							}
						}
						else
						{
							if(hhh < 8)
							{
								// A whole-minute first boundary less than 8 s away is skipped,
								// because its hours and minutes announcement needs 8 s. From 8 s
								// on it is left for the loop below.
								dtCallStart = dtCallStart.AddSeconds(10);
								iPosition += SamplesPerSecond * BytesPerSample * 10;
								hh = (ushort)(dtCallStart.Second / 10);
							}
						}
					}
					else
					{
						// A call too short for the first boundary gets no announcement for it.
						iPosition += SamplesPerSecond * BytesPerSample * 10;
					}
				}
				else
				{
					iPosition += SamplesPerSecond * BytesPerSample * 10;
				}

				bool bShiftBeforeExit = false;
				// Each pass that completes a 10 second block moves on to the next one
				long ll = 0;
				// Each block writes clips counted back from iPosition, the next boundary. The
				// minute case takes the hours, minutes and beep passes before the block advances.
				while (ll < slCallDurationMs && !m_bIsClosing)
				{
					// At a whole minute, hour digits and "hours" go 8 to 6 s before it, minute
					// digits and "minutes" 5 to 3 s before, then two beeps. 14:06:00 gives 1, 4,
					// hours, 0, 6, minutes, beep, beep.
					if(dtCallStart.Second == 0 && item == eSPOKEN_TIME_ITEM.STM_SECONDS)
					{
						item = eSPOKEN_TIME_ITEM.STM_HOURS;
						hh = (ushort)(dtCallStart.Hour / 10);
						mm = (ushort)(dtCallStart.Hour % 10);
					}

					switch (item)
					{
						case eSPOKEN_TIME_ITEM.STM_HOURS:
							Array.Copy(m_bySTSample[hh], 00, m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer, iPosition - (SamplesPerSecond *BytesPerSample * 8), (SamplesPerSecond * BytesPerSample));
							Array.Copy(m_bySTSample[mm], 00, m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer, iPosition - (SamplesPerSecond *BytesPerSample * 7), (SamplesPerSecond * BytesPerSample));
							Array.Copy(m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_HOURS], 00, m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer, iPosition - (SamplesPerSecond *BytesPerSample * 6), (SamplesPerSecond * BytesPerSample));
							item = eSPOKEN_TIME_ITEM.STM_MINUTES;
							hh = (ushort)(dtCallStart.Minute / 10);
							mm = (ushort)(dtCallStart.Minute % 10);
							break;
						case eSPOKEN_TIME_ITEM.STM_MINUTES:
							Array.Copy(m_bySTSample[hh], 00, m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer, iPosition - (SamplesPerSecond *BytesPerSample * 5), (SamplesPerSecond * BytesPerSample));
							Array.Copy(m_bySTSample[mm], 00, m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer, iPosition - (SamplesPerSecond *BytesPerSample * 4), (SamplesPerSecond * BytesPerSample));
							Array.Copy(m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_MINUTES], 00, m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer, iPosition - (SamplesPerSecond *BytesPerSample * 3), (SamplesPerSecond * BytesPerSample));
							item = eSPOKEN_TIME_ITEM.STM_BEEP;
							hh = (ushort)(dtCallStart.Second / 10);
							mm = (ushort)(dtCallStart.Second % 10);
							break;
						case eSPOKEN_TIME_ITEM.STM_SECONDS:
							Array.Copy(m_bySTSample[hh], 00, m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer, iPosition - (SamplesPerSecond *BytesPerSample * 3), (SamplesPerSecond * BytesPerSample));
							Array.Copy(m_bySTSample[mm], 00, m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer, iPosition - (SamplesPerSecond *BytesPerSample * 2), (SamplesPerSecond * BytesPerSample));
							Array.Copy(m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_BEEP], 00, m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer, iPosition - (SamplesPerSecond *BytesPerSample), (SamplesPerSecond * BytesPerSample));
							// Only the seconds and beep passes complete a block, which moves the
							// time and position on by 10 s and counts it.
							bShiftBeforeExit = true;
							break;
						case eSPOKEN_TIME_ITEM.STM_BEEP:
							Array.Copy(m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_BEEP], 00, m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer, iPosition - (SamplesPerSecond *BytesPerSample * 2), (SamplesPerSecond * BytesPerSample));
							Array.Copy(m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_BEEP], 00, m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer, iPosition - (SamplesPerSecond *BytesPerSample), (SamplesPerSecond * BytesPerSample));
							item = eSPOKEN_TIME_ITEM.STM_SECONDS;
							bShiftBeforeExit = true;
							break;
					}
					
					if(bShiftBeforeExit)
					{
						dtCallStart = dtCallStart.AddSeconds(10);
						iPosition += SamplesPerSecond * BytesPerSample * 10;
						hh = (ushort)(dtCallStart.Second / 10);
						mm = (ushort)(dtCallStart.Second % 10);
						bShiftBeforeExit = false;
						ll++;
					}
				}
			}
		}
		/// <summary>
		/// Copy function for the SpokenTime directly from resource embedded resources
		/// </summary>
		/// <param name="resourceName"></param>
		/// <param name="byArrayPopulate"></param>
		private void CopyST_Sample(string resourceName, ref byte[] byArrayPopulate)
		{
			// Loads a clip into the end of its one-second buffer. At 8000 Hz the 12164-byte
			// segment goes at offset 16000 - 12164 = 3836; other rates resample the 8000 Hz mono
			// clip first. A missing resource manager or resource leaves the clip silent.
			if (m_rmSampleResources == null)
			{
				return;
			}

            try
            {
                byte[] streamSample = (byte[])m_rmSampleResources.GetObject(resourceName);

                if (streamSample == null)
                {
                    return;
                }

                if (SamplesPerSecond == 8000)
                {
                    System.Array.Copy(streamSample, 0, byArrayPopulate, SamplesPerSecond * BytesPerSample - ST_SPOKEN_TIME_SEGMENT, ST_SPOKEN_TIME_SEGMENT);
                }
                else
                {
                    using (var sampleResampler = new RawSourceWaveStream(streamSample, 0, streamSample.Length, new WaveFormat(8000, 1)))
                    {
                        using (var conversionStream = new WaveFormatConversionStream(new WaveFormat((int)SamplesPerSecond, 1), sampleResampler))
                        {
                            conversionStream.Read(byArrayPopulate, (int)(SamplesPerSecond * BytesPerSample - conversionStream.Length), (int)conversionStream.Length);
                        }
                    }
                }
            }
            catch
            {
				//ignore resourcename not found
            }
        }

		/// <summary>
		/// If the client has changed type/size of these arrays then this call could crash.
		/// </summary>
        public Int64 GetGraphData(out short[] sWaveGraphLocal, out short[] sWaveGraphRemote )
		{
            // Returns copies of both graphs and the number of points that hold ready audio. A
            // ready position of 92000 at 8000 Hz gives (92000-80000)/20 = 600.
            Int64 lSize = (m_lReadySampleValue - this.SpokenTimeIntroSamples) / m_uiSamplesPerWaveGraphBufferValue;

            sWaveGraphLocal = new short[m_sWaveGraphBufferLocal.Length];
            sWaveGraphRemote = new short[m_sWaveGraphBufferRemote.Length];

			m_sWaveGraphBufferLocal.CopyTo(sWaveGraphLocal, 0);
			m_sWaveGraphBufferRemote.CopyTo(sWaveGraphRemote, 0);
			return lSize;
		}

		/// <summary>
		/// Writes the call details as escaped Property lines, each only when its field is present.
		/// UDFint1, holding the item id, is written in every case. The writer is closed at the end.
		/// </summary>
		public void WriteExportCallDetailsToXMLFile(string szExportCDFileName, ref sCallDetails[] stCallDetails)
		{
			TextWriter tw = new StreamWriter(szExportCDFileName + ".wav.xml");

			tw.WriteLine("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
			tw.WriteLine("<Metadata xmlns=\"http://www.nexidia.com/2005/schemas/Metadata\">");

			m_ExtDandT.SetString(GetCallDetails(BrariTo.DBDefines.DBRECENUM.DBRE_Start_DateTime, stCallDetails));
			string strCallStartTime = m_ExtDandT.GetFormattedString(true);

			m_ExtDandT.SetString(GetCallDetails(BrariTo.DBDefines.DBRECENUM.DBRE_End_DateTime, stCallDetails));
			string strCallEndTime = m_ExtDandT.GetFormattedString(true);

			if(IsFieldIDPresent(BrariTo.DBDefines.DBRECENUM.DBRE_Start_DateTime, stCallDetails))
			{
				tw.WriteLine(GetPropertyLine("CallDateTime", strCallStartTime));
			}

			if(IsFieldIDPresent(BrariTo.DBDefines.DBRECENUM.DBRE_Extension, stCallDetails))
			{
				tw.WriteLine(GetPropertyLine("Extension", GetCallDetails(BrariTo.DBDefines.DBRECENUM.DBRE_Extension, stCallDetails)));
			}

			if(IsFieldIDPresent(BrariTo.DBDefines.DBRECENUM.DBRE_AgentName, stCallDetails))
			{
				tw.WriteLine(GetPropertyLine("AgentName", GetCallDetails(BrariTo.DBDefines.DBRECENUM.DBRE_AgentName, stCallDetails)));
			}

			if(IsFieldIDPresent(BrariTo.DBDefines.DBRECENUM.DBRE_AgentID, stCallDetails))
			{
				tw.WriteLine(GetPropertyLine("AgentId", GetCallDetails(BrariTo.DBDefines.DBRECENUM.DBRE_AgentID, stCallDetails)));
			}

			if(IsFieldIDPresent(BrariTo.DBDefines.DBRECENUM.DBRE_Agent_Group, stCallDetails))
			{
				tw.WriteLine(GetPropertyLine("Group", GetCallDetails(BrariTo.DBDefines.DBRECENUM.DBRE_Agent_Group, stCallDetails)));
			}

			if(IsFieldIDPresent(BrariTo.DBDefines.DBRECENUM.DBRE_Direction, stCallDetails))
			{
				string callDirection = GetCallDetails(BrariTo.DBDefines.DBRECENUM.DBRE_Direction, stCallDetails);
				// Direction "1" is written as 2, "2" as 3 and anything else as 4.
				string callDestination = "0";
				if(callDirection == "1")
				{
					callDestination = "2";
				}
				else if(callDirection == "2")
				{
					callDestination = "3";
				}
				else
				{
					callDestination = "4";
				}

				tw.WriteLine(GetPropertyLine("CallDirection", callDestination));
			}

			if(IsFieldIDPresent(BrariTo.DBDefines.DBRECENUM.DBRE_Duration, stCallDetails))
			{
				// UDFvarchar1 carries the container's IP address and is written when a duration
				// field is present.
				tw.WriteLine(GetPropertyLine("UDFvarchar1", m_sIPAddress));
			}

			if(IsFieldIDPresent(BrariTo.DBDefines.DBRECENUM.DBRE_Duration, stCallDetails))
			{
				tw.WriteLine(GetPropertyLine("UDFvarchar2", GetCallDetails(BrariTo.DBDefines.DBRECENUM.DBRE_Duration, stCallDetails)));
			}

			if(IsFieldIDPresent(BrariTo.DBDefines.DBRECENUM.DBRE_Channel_Name, stCallDetails))
			{
				tw.WriteLine(GetPropertyLine("UDFvarchar3", GetCallDetails(BrariTo.DBDefines.DBRECENUM.DBRE_Channel_Name, stCallDetails)));
			}

			if(IsFieldIDPresent(BrariTo.DBDefines.DBRECENUM.DBRE_OtherParty, stCallDetails))
			{
				tw.WriteLine(GetPropertyLine("UDFvarchar4", GetCallDetails(BrariTo.DBDefines.DBRECENUM.DBRE_OtherParty, stCallDetails)));
			}

			if(IsFieldIDPresent(BrariTo.DBDefines.DBRECENUM.DBRE_DialledDigits, stCallDetails))
			{
				tw.WriteLine(GetPropertyLine("UDFvarchar5", GetCallDetails(BrariTo.DBDefines.DBRECENUM.DBRE_DialledDigits, stCallDetails)));
			}

			if(IsFieldIDPresent(BrariTo.DBDefines.DBRECENUM.DBRE_CallerNumber, stCallDetails))
			{
				tw.WriteLine(GetPropertyLine("UDFvarchar6", GetCallDetails(BrariTo.DBDefines.DBRECENUM.DBRE_CallerNumber, stCallDetails)));
			}

			if(IsFieldIDPresent(BrariTo.DBDefines.DBRECENUM.DBRE_CallerName, stCallDetails))
			{
				tw.WriteLine(GetPropertyLine("UDFvarchar7", GetCallDetails(BrariTo.DBDefines.DBRECENUM.DBRE_CallerName, stCallDetails)));
			}

			if(IsFieldIDPresent(BrariTo.DBDefines.DBRECENUM.DBRE_CalledNumber, stCallDetails))
			{
				tw.WriteLine(GetPropertyLine("UDFvarchar8", GetCallDetails(BrariTo.DBDefines.DBRECENUM.DBRE_CalledNumber, stCallDetails)));
			}

			if(IsFieldIDPresent(BrariTo.DBDefines.DBRECENUM.DBRE_CalledName, stCallDetails))
			{
				tw.WriteLine(GetPropertyLine("UDFvarchar9", GetCallDetails(BrariTo.DBDefines.DBRECENUM.DBRE_CalledName, stCallDetails)));
			}

			if(IsFieldIDPresent(BrariTo.DBDefines.DBRECENUM.DBRE_ExtensionName, stCallDetails))
			{
				tw.WriteLine(GetPropertyLine("UDFvarchar10", GetCallDetails(BrariTo.DBDefines.DBRECENUM.DBRE_ExtensionName, stCallDetails)));
			}

			if(IsFieldIDPresent(BrariTo.DBDefines.DBRECENUM.DBRE_OtherPartyName, stCallDetails))
			{
				tw.WriteLine(GetPropertyLine("UDFvarchar11", GetCallDetails(BrariTo.DBDefines.DBRECENUM.DBRE_OtherPartyName, stCallDetails)));
			}

			tw.WriteLine(GetPropertyLine("UDFint1", m_uiItemID.ToString()));

			if(IsFieldIDPresent(BrariTo.DBDefines.DBRECENUM.DBRE_LogicalChannel, stCallDetails))
			{
				tw.WriteLine(GetPropertyLine("UDFint2", GetCallDetails(BrariTo.DBDefines.DBRECENUM.DBRE_LogicalChannel, stCallDetails)));
			}

			if(IsFieldIDPresent(BrariTo.DBDefines.DBRECENUM.DBRE_SegmentID, stCallDetails))
			{
				tw.WriteLine(GetPropertyLine("UDFint3", GetCallDetails(BrariTo.DBDefines.DBRECENUM.DBRE_SegmentID, stCallDetails)));
			}

			if(IsFieldIDPresent(BrariTo.DBDefines.DBRECENUM.DBRE_End_DateTime, stCallDetails))
			{
				tw.WriteLine(GetPropertyLine("UDFdate1", strCallEndTime));
			}

			// Save SMS data as UDF
			if (m_uiDataType == RB_PPDT_SMS)
			{
				string strSMS = "";

				// Each SMS byte becomes one character.
				for (int iLoop = 0; iLoop < this.m_bySMSBuffer.Length; iLoop++)
				{
					strSMS += ((char)(m_bySMSBuffer[iLoop])).ToString();
				}

				tw.WriteLine(GetPropertyLine("SMSText", strSMS));
			}

			tw.WriteLine("</Metadata>");
			tw.Close();
		}

		/// <summary>
		/// Returns the first matching field's data, or an empty string if none matches.
		/// </summary>
		private string GetCallDetails(BrariTo.DBDefines.DBRECENUM iID, sCallDetails[] stCallDetails)
		{
			string strReturn = "";

			for (int iLoop = 0; iLoop < stCallDetails.Length; iLoop++)
			{
				if (stCallDetails[iLoop].iFieldID == (int)iID)
				{
					strReturn = stCallDetails[iLoop].szFieldData;
					break;
				}
			}

			return strReturn;
		}

		/// <summary>
		/// The value is XML-escaped so quotes and angle brackets cannot break the attribute. The
		/// name is written as given.
		/// </summary>
		private string GetPropertyLine(string sName, string sValue)
		{
			return "<Property Name=\"" + sName + "\" Value=\"" + System.Security.SecurityElement.Escape(sValue) + "\" />";
		}

		/// <summary>
		/// True when any entry has the given field id.
		/// </summary>
		public bool IsFieldIDPresent(BrariTo.DBDefines.DBRECENUM iID, sCallDetails[] stCallDetails)
		{
			bool bReturn = false;

			for (int iLoop = 0; iLoop < stCallDetails.Length; iLoop++)
			{
				if (stCallDetails[iLoop].iFieldID == (int)iID)
				{
					bReturn = true;
					break;
				}
			}

			return bReturn;
		}

		/// <summary>
		/// Public variant that takes an explicit precision flag and passes call id 0.
		/// </summary>
		public void WriteExportCallDetailsToTXTFile( string szExportCDFileName, bool bHighPrecision, sCallDetails[] stCallDetails )
		{
			var exportOptions = new ExportOptions(m_bUseReplaySettings, m_ReplayExportSettings, GetCallStartTime(),
			                                      GetCallEndTime(), m_bIsExportingCallSelection, m_oLoopReplayStartTime,
			                                      m_oLoopReplayEndTime, Authentication, IsCompressedNASCall());
			MetadataExporter.ExportToText(szExportCDFileName, bHighPrecision, stCallDetails, 0, m_CultureInfo, m_ResourceManager, exportOptions);
		}

		/// <summary>
		/// Call id 0 marks a single-call export.
		/// </summary>
		private void WriteExportCallDetailsToTXTFile(string exportFileName, sCallDetails[] stCallDetails, CallDataBuffer callDataBuffer)
		{
			var exportOptions = new ExportOptions(m_bUseReplaySettings, m_ReplayExportSettings, GetCallStartTime(),
									  GetCallEndTime(), m_bIsExportingCallSelection, m_oLoopReplayStartTime,
									  m_oLoopReplayEndTime, Authentication, IsCompressedNASCall());
			MetadataExporter.ExportToText(exportFileName, m_bHighPrecision, stCallDetails,
				(callDataBuffer != null ? (uint)callDataBuffer.CallID : 0) , m_CultureInfo, m_ResourceManager, exportOptions);
		}

		/// <summary>
		/// Converts loop bounds from frames after the intro into buffer frames, so 8000 and 24000
		/// become 88000 and 104000 at 8000 Hz. The end is held at the buffer's frame count. Looping
		/// is switched, from the values as given, only for replay and not for exports.
		/// </summary>
		public void SetLoopReplayPositions( int iLoopReplay_Start, int iLoopReplay_End, bool bIsForExport )
		{
			this.m_iLoopReplay_Start = (int)(iLoopReplay_Start + this.SpokenTimeIntroSamples);
			this.m_iLoopReplay_End = (int)(iLoopReplay_End + this.SpokenTimeIntroSamples);

			if (this.m_iLoopReplay_Start < this.SpokenTimeIntroSamples)
			{
				this.m_iLoopReplay_Start = (int)this.SpokenTimeIntroSamples;
			}

			if (this.m_iLoopReplay_End > ((m_byPCMBuffer.Length / 2) / 2))			// *2 for Interleaving and *2 for 2 bytes per sample on PCM
			{
				this.m_iLoopReplay_End = (m_byPCMBuffer.Length / 2) / 2;// *2 for Interleaving and *2 for 2 bytes per sample on PCM
			}

			if (!bIsForExport)
			{
				SetLoopReplayFlag(iLoopReplay_Start, iLoopReplay_End);
			}
		}

		/// <summary>
		/// Loop bounds as date-times, made by adding the offsets to the displayed call start. They
		/// are used for selection spoken time and metadata.
		/// </summary>
		public void SetLoopReplayTime( long lLoopReplay_StartTime, long lLoopReplay_EndTime )
		{
			CExtDandT oSearchStartTime = new CExtDandT(m_strDisplay_CallStartTime);

			// Don't alter passed in UI CExtDandT objects otherwise the first play and loop checks fail.
			m_oLoopReplayStartTime = oSearchStartTime + lLoopReplay_StartTime;
			m_oLoopReplayEndTime = oSearchStartTime + lLoopReplay_EndTime;
		}

		/// <summary>
		/// Looping is off only when both bounds are 0.
		/// </summary>
		private void SetLoopReplayFlag( Int64 lLoopReplay_Start, Int64 lLoopReplay_End )
		{
			if (lLoopReplay_Start == 0 && lLoopReplay_End == 0)
			{
				m_bLoopReplay = false;
			}
			else
			{
				m_bLoopReplay = true;
			}
		}

		/// <summary>
		/// While set, exports use the loop bounds as their range. ExportCall clears it when an
		/// export completes.
		/// </summary>
		public void SetCallExportSelectionFlag( bool bValue )
		{
			m_bIsExportingCallSelection = bValue;
		}

		/// <summary>
		/// Pitch correction is reset so state buffered at the old speed is dropped.
		/// </summary>
		public void SetReplaySpeed( float fReplaySpeed )
		{
			this.m_fReplaySpeed = fReplaySpeed;
			this.m_PitchCorrection.ReplaySpeed( fReplaySpeed );
			this.m_PitchCorrection.Reinitialize();
		}

		public void SetAudioBoost( bool bAudioBoost )
		{
			this.m_bAudioBoost = bAudioBoost;
		}

		public void SetSilentSuppression( bool bSilentSuppression )
		{
			this.m_bSilentSuppression = bSilentSuppression;
		}

		public void SetMono( bool bMono )
		{
			this.m_bIsMono = bMono;
		}

		public void SetAVC( bool bSetAVC )
		{
			this.m_bAVCSet = bSetAVC;
		}

		public void SetVolume( bool bLocal, double dVolumeLevel )
		{
			if (bLocal)
			{
				m_dLocalVolume = dVolumeLevel;
			}
			else
			{
				m_dRemoteVolume = dVolumeLevel;
			}
		}

		public void SetMute( bool bLocal, bool bMute )
		{
			if (bLocal)
			{
				this.m_bLocalMuted = bMute;
			}
			else
			{
				this.m_bRemoteMuted = bMute;
			}
		}

		public void SetSpokenTimeLocalChannel( bool bSpokenTimeLocalChan )
		{
			m_bSpokenTimeLocalChan = bSpokenTimeLocalChan;

			// If we have enabled the option whilst inside the intro, seek to the beginning of the audio so the playback cursor doesn't skip to the end of the "Beep".
			if(!m_bSpokenTimeLocalChan && !m_bSpokenTimeRemoteChan && m_lReadSample < this.SpokenTimeIntroSamples)
			{
				m_lReadSample = (int)this.SpokenTimeIntroSamples;
				m_PCMAudioStream.Seek(m_lReadSample * BlockAlign, SeekOrigin.Begin);
				m_SilenceSuppression.CancelSuppression();
				m_PitchCorrection.Reinitialize();
			}
		}

		public void SetSpokenTimeRemoteChannel( bool bSpokenTimeRemoteChan )
		{
			m_bSpokenTimeRemoteChan = bSpokenTimeRemoteChan;

			// If we have enabled the option whilst inside the intro, seek to the beginning of the audio so the playback cursor doesn't skip to the end of the "Beep".
			if(!m_bSpokenTimeLocalChan && !m_bSpokenTimeRemoteChan && m_lReadSample < SpokenTimeIntroSamples)
			{
				m_lReadSample = (int)SpokenTimeIntroSamples;
				m_PCMAudioStream.Seek(m_lReadSample * BlockAlign, SeekOrigin.Begin);
				m_SilenceSuppression.CancelSuppression();
				m_PitchCorrection.Reinitialize();
			}
		}

		public void SetSpokenTimeIntroOnly( bool bSpokenTimeIntroOnly )
		{
			this.m_bSpokenTimeIntroOnly = bSpokenTimeIntroOnly;
		}

		public void SetSpokenTimeVolume( double dVolumeLevel )
		{
			this.m_dSpokenTimeVolume = dVolumeLevel;
		}

		/// <summary>
		/// Long loops check this flag and stop once it is set.
		/// </summary>
		public void IsApplicationClosing( bool bValue )
		{
			this.m_bIsClosing = bValue;
		}

		public Int64 GetWavegraphReadPosition()
		{
			return m_lWGReadSample;
		}

		public Int64 GetWaveGraphReadyValue()
		{
			return m_lWGReadySampleValue;
		}

		/// <summary>
		/// Advances the wave graph read position, held at the ready value.
		/// </summary>
		public void UpdateWavegraphReadPosition( Int64 lSampleValues )
		{
			m_lWGReadSample += lSampleValues;

			if (m_lWGReadSample > m_lWGReadySampleValue)
			{
				m_lWGReadSample = m_lWGReadySampleValue;
			}
		}

		/// <summary>
		/// Single-call replay with spoken time starts at frame 0 so the intro plays, unless it is
		/// multi-channel. Every other case starts after the intro. Suppression and pitch state are
		/// reset and the rewind flag is set.
		/// </summary>
		public Int64 MoveToStart()
		{
			if (this.m_uiReplayMode == SINGLE_CALL_REPLAY)
			{
				// A single call replay starts at the spoken time intro when spoken time is enabled
				if (m_bSpokenTimeLocalChan || this.m_bSpokenTimeRemoteChan)
				{
					if (!m_bMCR)
					{
						m_lReadSample = 0;
					}
					else
					{
						m_lReadSample = this.SpokenTimeIntroSamples;
					}
				}
				else
				{
					m_lReadSample = this.SpokenTimeIntroSamples;
				}
			}
			else
			{
				m_lReadSample = this.SpokenTimeIntroSamples;
			}

			m_PCMAudioStream.Seek(m_lReadSample * BlockAlign, SeekOrigin.Begin);
			m_SilenceSuppression.CancelSuppression();
			m_PitchCorrection.Reinitialize();
		    m_bLoopReplayRewound = true;
			return m_lReadSample;
		}

		/// <summary>
		/// Live acquire stops one second short of the ready end so there is audio left to play.
		/// </summary>
		public Int64 MoveToEnd()
		{
			m_lReadSample = m_lReadySampleValue;

			if (this.m_uiReplayMode == LIVE_ACQUIRE_REPLAY)
			{
				m_lReadSample -= (Int64)SamplesPerSecond;
			}

			m_PCMAudioStream.Seek(m_lReadSample * BlockAlign, SeekOrigin.Begin);
			m_SilenceSuppression.CancelSuppression();
			m_PitchCorrection.Reinitialize();
			return m_lReadSample;
		}

		/// <summary>
		/// Moves by a signed number of frames, held at the ready end. The lower bound is 0 only for
		/// fixed-length, non-multi-channel replay with spoken time enabled; otherwise it is the
		/// intro end.
		/// </summary>
		public Int64 MoveReplayPosition( Int64 lNumSamples )
		{
			if (m_lReadSample + lNumSamples > m_lReadySampleValue)
			{
				m_lReadSample = m_lReadySampleValue;
			}
			else
			{
				Int64 lOffset = 0;

				if (this.m_uiReplayMode == LIVE_ACQUIRE_REPLAY || ((!m_bSpokenTimeLocalChan && !m_bSpokenTimeRemoteChan) || m_bMCR))
				{
					// We need to be able to seek to the beginning of the audio when Spoken Time is being played.
					lOffset = (long)SpokenTimeIntroSamples;
				}

				if (m_lReadSample + lNumSamples < lOffset)
				{
					m_lReadSample = lOffset;
				}
				else
				{
					m_lReadSample += lNumSamples;
				}
			}

			m_PCMAudioStream.Seek(m_lReadSample * BlockAlign, SeekOrigin.Begin);
			m_SilenceSuppression.CancelSuppression();
			m_PitchCorrection.Reinitialize();
			return m_lReadSample;
		}

		public bool PreambleAvailable()
		{
			return m_bPreambleCopied;
		}

		public string GetCallStartTime()
		{
			return this.m_strDisplay_CallStartTime;
		}

        /// <summary>
        /// Format of display time strings, 16 digits down to hundredths.
        /// </summary>
        private const string callFormat = @"yyyyMMddHHmmssff";

        public string GetCallEndTime()
		{
			return this.m_strDisplay_CallEndTime;
        }

        /// <summary>
        /// Return the end time of the call, optionally including wrap-up silence
        /// </summary>
        ///<param name="withAddedWrapUpSilence"></param>
        /// <returns></returns>
        public string GetCallEndTime(bool withAddedWrapUpSilence)
        {
            // Adds the wrap-up seconds to an end time that parses, carrying into minutes and
            // hours. Otherwise the end time is returned unchanged.
            DateTime parsedTime;
            if (withAddedWrapUpSilence
                && !String.IsNullOrEmpty(this.m_strDisplay_CallEndTime)
                && DateTime.TryParseExact(this.m_strDisplay_CallEndTime, callFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsedTime))
            {
                return parsedTime.AddSeconds(m_wrapUpSilenceSecs).ToString(callFormat);
            }
            return this.m_strDisplay_CallEndTime;
        }

        /// <summary>
        /// When asked, adds 1000 ms per wrap-up second, so 30000 with 5 s gives 35000.
        /// </summary>
        public uint GetCallDuration(bool withAddedWrapUpSilence = false)
		{
		    if (!withAddedWrapUpSilence)
		    {
                return this.m_uiDisplay_CallDuration;
		    }

		    return m_uiDisplay_CallDuration + m_wrapUpSilenceSecs*1000;
		}

        /// <summary>
        /// Header duration, after any duration modifier.
        /// </summary>
        public uint GetUiCallDuration()
        {
            return m_ReplayHeader.uiCallDuration;
        }

        /// <summary>
		/// Link this to Server's inner ram buffer
		/// </summary>
        /// <returns></returns>
        public Int64 FirstAudioSecond()
		{
			return m_lFirstAudioSecond;
		}

		/// <summary>
		/// Header party count, raised as higher party numbers arrive.
		/// </summary>
		public byte GetMaxParties()
		{
			return m_ReplayHeader.byMaxParties;
		}

		public uint GetStreamVersion()
		{
			return this.m_uiStreamVersion;
		}

        /// <summary>
        /// Returns true if the wave graphs have been updated with new sample data since the last request.
        /// </summary>
        /// <returns></returns>
        public bool GetWavegraphUpdated()
		{
			bool bWaveGraphScrolled = this.m_bWaveGraphScrolled;
			this.m_bWaveGraphScrolled = false;
			return bWaveGraphScrolled;
		}

        /// <summary>
        /// Marks a single or multi channel call as fully received
        /// </summary>
		public void SetCallComplete()
		{
			// Live acquire never completes.
			if (m_uiReplayMode != SINGLE_CALL_REPLAY &&  m_uiReplayMode != MULTI_CHANNEL_REPLAY)
			{
				return;
			}

		    if (m_uiDataType == RB_PPDT_SMS)
		    {
		        SetCallCompleteForSmsCall();
		    }
		    else
		    {
		        SetCallCompleteForNonSmsCall();
		    }
            // Decoders are dropped so a later call starts fresh.
            audioConverters.Clear();
		    m_bCallComplete = true;
			Authentication.SetAuthenticationStatus(m_bSuppressedAudioFound);
		}

        /// <summary>
        /// Makes the whole buffer ready and moves every party's write position to the end.
        /// </summary>
        private void SetCallCompleteForNonSmsCall()
        {
            m_lReadySampleValue = m_byPCMBuffer.Length / BlockAlign;
            for (uint uiCount = 0; uiCount < m_ReplayHeader.byMaxParties; uiCount++)
            {
                m_lNextWriteSample[uiCount] = m_lReadySampleValue;
            }
        }

        /// <summary>
        /// Replaces the audio with speech of the SMS text: printable bytes and newlines are spoken
        /// into a memory stream that SetAudioStream then loads. Speech errors are swallowed,
        /// leaving the emptied buffer.
        /// </summary>
        private void SetCallCompleteForSmsCall()
        {
			m_PCMAudioStream.SetLength(0);
            m_byPCMBuffer = new byte[0];
            m_lReadSample = 0;
            m_uiDisplay_CallDuration = 0;
            try
            {
                using (var synth = new SpeechSynthesizer())
                using (var ramStream = new MemoryStream())
                {
                    ramStream.Seek(this.SpokenTimeIntroSamples * BlockAlign, SeekOrigin.Begin); //Step over SpokenTime region not essential for this type
                    synth.SelectVoiceByHints(VoiceGender.Female); // Give it something if readin gets borked.
                    synth.SetOutputToWaveStream(ramStream);
                    string msgToSpeak = (from byte b_i in m_bySMSBuffer where b_i >= 32 || b_i == '\n' select b_i).Aggregate("", (current, b_i) => current + ((char)b_i).ToString());
                    synth.Speak(msgToSpeak);
                    synth.SetOutputToNull();
                    this.SetAudioStream(ramStream);
                }
            }
            catch (Exception)
            {
                // Catch: System OperationAborted
            }
        }

        /// <summary>
        /// Builds a call made only of spoken time. The track is iSTLength/2 bytes, ready at
        /// iSTLength/4 frames, and plays from lIntroSampleOffset. It is marked complete so GetAudio
        /// never buffers.
        /// </summary>
        public void CreateSpokenTimeCall(CExtDandT startTime, CExtDandT endTime, int iSTLength, bool bIncludeIntro, long lIntroSampleOffset)
		{
			m_bSpokenTimeCall = true;
			m_strDisplay_CallStartTime = startTime.RawExtDAndTString;
			m_uiDisplay_CallDuration = (uint)((endTime - startTime));
			m_bySpokenTimeBuffer = new byte[(iSTLength / 2)];
            PopulateSpokenTimeBuffer(bIncludeIntro);
			m_lReadSample = lIntroSampleOffset;
            m_lReadySampleValue = (iSTLength / 2) / 2;
			m_bCallComplete = true;
		}

		public string[] GetMD5HashCodes()
		{
			return Authentication.GetHashedSignatures(0);
		}

		public string[] GetCallSignatures()
		{
			return Authentication.GetOriginalSignatures(0);
		}

		public CallAuthenticationStatus GetCallAuthenticationStatus()
		{
			return Authentication.AuthenticationStatus;
		}

		public REPLAY_AUTH_SIG_TYPE GetCallSignatureType( uint index )
		{
			return Authentication.GetCallSignatureType( (int)index );
		}

        /// <summary>
        /// Tells the caller if this call is compressed as NAS compressed data
        /// This relates to call reading calls from disk only
        /// </summary>
        /// <returns>Bool</returns>
        public bool IsCompressedNASCall()
        {
            return m_bIsCompressedNASCall;
        }

        /// <summary>
        /// Tells the call if this call has been fully received
        /// and is therefore playable
        /// </summary>
        /// <returns>Bool</returns>
        public bool IsCallComplete()
        {
            return m_bCallComplete;
        }

        public Int64 GetReadPosition()
        {
            return m_lReadSample;
        }

        /// <summary>
        /// Allocates the PCM, spoken time and wave graph buffers for the current call duration
        /// and positions the replay at the start of the audio
        /// </summary>
        /// <param name="resample"></param>
        private void InitialiseBuffers(bool resample = false)
        {
            // Buffers are (duration + 10000 ms) * 8 * 4 bytes at 8000 Hz. A 32000 ms display
            // duration gives 1344000 bytes, and the spoken-time track is half that.
            m_byPCMBuffer = new byte[((int)m_uiDisplay_CallDuration + (int)SpokenTimeIntroMilliseconds) * (int)SamplesPerMillisecond * BlockAlign];
            m_bySpokenTimeBuffer = new byte[((int)m_uiDisplay_CallDuration + (int)SpokenTimeIntroMilliseconds) * (int)SamplesPerMillisecond * BytesPerSample];

            for (uint uiCount = 0; uiCount < MAX_PARTIES; uiCount++)
            {
                m_lNextWriteSample[uiCount] = 0;
            }

            if (!m_bMCR)
            {
                // One graph point per 20 frames of call time, not counting the intro.
                m_sWaveGraphBufferLocal = new short[(int)(m_uiDisplay_CallDuration * SamplesPerMillisecond / m_uiSamplesPerWaveGraphBufferValue)];
                m_sWaveGraphBufferRemote = new short[(int)(m_uiDisplay_CallDuration * SamplesPerMillisecond / m_uiSamplesPerWaveGraphBufferValue)];
            }

            // Wrap-up silence is appended before the replay stream wraps the buffer.
            InsertSilenceToEndOfCall();

            m_PCMAudioStream = new MemoryStream(m_byPCMBuffer);

            if (m_uiReplayMode == SINGLE_CALL_REPLAY || m_uiReplayMode == MULTI_CHANNEL_REPLAY)
            {
                // Fixed-length replay has nothing ready past the intro yet. Reading starts at 0
                // when spoken time will play.
                m_lReadySampleValue = SpokenTimeIntroSamples;

                if ((m_bSpokenTimeLocalChan || m_bSpokenTimeRemoteChan) && !m_bMCR)
                {
                    m_lReadSample = 0;
                }
                else
                {
                    m_lReadSample = SpokenTimeIntroSamples;
                    m_PCMAudioStream.Seek(m_lReadSample * BlockAlign, SeekOrigin.Begin);
                }

                if (!m_bMCR)
                {
                    PopulateSpokenTimeBuffer(true);
                }
            }
            else
            {
                // Live acquire starts ready and reading one second before the window end,
                // (60-1)*8000 + 80000 = 552000 frames, and every party writes from there.
                m_lReadySampleValue = (m_uiLiveAcquireCallLength - 1) * SamplesPerSecond + SpokenTimeIntroSamples;
                log.InfoFormat("Initialising m_lReadySampleValue to {0}", m_lReadySampleValue);
                m_lReadSample = m_lReadySampleValue;

                for (uint uiCount = 0; uiCount < m_ReplayHeader.byMaxParties; uiCount++)
                {
                    m_lNextWriteSample[uiCount] = m_lReadySampleValue;
                }

                m_PCMAudioStream.Seek(m_lReadSample * BlockAlign, SeekOrigin.Begin);
            }
        }

        /// <summary>
        /// Retrieves the whole PCM call audio stream
        /// </summary>
        /// <returns></returns>
         public Stream GetAudioStream(bool bRemoveSpokenTimePause = false)
        {
            // Can drop the intro bytes (intro frames * 4) from a copy. Otherwise it wraps the live
            // buffer itself.
            if (bRemoveSpokenTimePause)
            {
                uint offset = ((uint)SpokenTimeIntroSamples * 2 * 2);
                var size = m_byPCMBuffer.Length - offset;
                var newBuffer = new byte[size];
                Array.Copy(m_byPCMBuffer, offset, newBuffer, 0, size);
                return new MemoryStream(newBuffer);
            }

            return new MemoryStream(m_byPCMBuffer);
        }

		public MemoryStream GetExportedCallStream()
		{
            return m_ExportCallStream;
		}

        public bool HasLoopReplayRewound()
        {
            return m_bLoopReplayRewound;
        }

        public void ResetLoopReplayRewound()
        {
            m_bLoopReplayRewound = false;
        }
    }
}
