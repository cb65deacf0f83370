/*
 * Fetches the audio of one call into a call container and serves playback, effects and call
 * metadata from it. Start runs ProcessCalls on a worker thread, which either reads the call from
 * the recorder chunk by chunk (GetRecorderCall) or reads it from a workspace folder
 * (GetWorkspaceCall). Meanwhile the public methods lock m_callContLock and forward to whichever
 * container is current. Settings read from the registry in the constructor, and later changed by
 * the setters, are copied into each container as it is built. Reset raises the closing flag, drops
 * the container and joins the worker, and m_callDataReceived holds annotation and delete requests
 * until the worker has finished.
 */
using log4net;
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Resources;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;
using System.ServiceModel;
using System.Globalization;
using ReplayPlugin;
using WaveOut = ReplayPlugin.WaveOut;
using ReplayPlugin.Classes;
using MotorolaAstroP25Replay;
using WorkspaceManager;

namespace ReplayServer
{
	/// <summary>
	/// One instance serves one replay session; the caller constructs it, calls Start for each call,
	/// and calls Reset before starting again or closing.
	/// </summary>
	public class CCallManager
	{
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region Class Constants

        // CAllCon replay status code
        const int RS_IN_PROGRESS			= 0x0000;
		/// <summary>
		/// Status codes arrive as the first 16-bit field of a call-status chunk and are dispatched
		/// by UpdateReplayStatus. Only RS_IN_PROGRESS and RS_REPLAY_QUEUED keep the read loop
		/// going; any other code, including RS_NUM_REPLAY_STATUS, ends it.
		/// </summary>
		const int RS_REPLAY_COMPLETE		= 0x0001;
		const int RS_CALL_NOT_AVAILABLE		= 0x0002;
		const int RS_NOT_LICENSED			= 0x0003;
		const int RS_LOGIN_EXPIRED			= 0x0004;
		const int RS_NO_PERMISSION			= 0x0005;
		const int RS_REPLAY_QUEUED			= 0x0006;
		const int RS_TOO_MANY_REQUESTS		= 0x0007;
		const int RS_RECORDER_NOT_LICENSED	= 0x0008;
		const int RS_NAS_NOT_CONNECTED		= 0x0009;
		const int RS_NUM_REPLAY_STATUS		= 0x000A;

        // CAllCon Call Annotation Status
        const int CA_UPDATE_OK = 0x00;
        const int CA_UPDATE_FIELDNOTFOUND = 0x01;
        const int CA_UPDATE_CALLNOTFOUND = 0x02;
        const int CA_UPDATE_DBNOTFOUND = 0x03;
        const int CA_UPDATE_NOT_ALLOWED = 0x04;
        const int CA_UPDATE_READ_ONLY = 0x05;
        const int CA_UPDATE_BAD_DATA_LENGTH = 0x06;
        const int CA_UPDATE_FAILED = 0x07;


        // CAllCon live acquire status code
        const int LAS_IN_PROGRESS = 0x0000;
		/// <summary>
		/// Live-acquire codes are read from the first 16-bit field of a live-acquire status chunk
		/// and dispatched by GetLiveAcquireStatus. Only LAS_IN_PROGRESS and LAS_NO_AUDIO keep the
		/// read loop going.
		/// </summary>
		const int LAS_COMPLETE = 0x0001;
		const int LAS_ITEM_NOT_AVAILABLE = 0x0002;
		const int LAS_NOT_LICENSED = 0x0003;
		const int LAS_LOGIN_EXPIRED = 0x0004;
		const int LAS_NO_PERMISSION = 0x0005;
		const int LAS_RECORDER_NOT_LICENSED = 0x006;
        const int LAS_NO_AUDIO = 0x7;

		// CAllCon chunk id's
		const int CHUNK_ID_ERROR					= 0x00;
		/// <summary>
		/// Chunk identifiers are returned by Request and ReadChunk, and GetRecorderCall switches on
		/// them. An identifier with no case in that switch is skipped and the next chunk is read;
		/// CHUNK_ID_UNDEFINED ends the loop.
		/// </summary>
		const int CHUNK_ID_CALLSTATUS				= 0x01;
		const int CHUNK_ID_CALLDATA					= 0x02;
		const int CHUNK_ID_CALLAUTHENTICATION		= 0x03;
        const int CHUNK_ID_CALLANNOTATION			= 0x04;
        const int CHUNK_ID_LOGINEXPIRED				= 0x06;
		const int CHUNK_ID_CALLEXPORT				= 0x07;
		const int CHUNK_ID_CALLDETAILS				= 0x08;
		const int CHUNK_ID_MAXCALLLENGTH			= 0x09;
		const int CHUNK_ID_LIVEACQUIREDATA			= 0x0A;
		const int CHUNK_ID_LIVEACQUIRESTATUS		= 0x0B;
		const int CHUNK_ID_LIVEACQUIREDETAILS		= 0x0C;
		const int CHUNK_ID_NOLIVEACQDATAAVAILABLE	= 0x0D;
		const int CHUNK_ID_CALLAUTHENTICATION_LICENSED = 0x12;
		const int CHUNK_ID_CURRENT_USER             = 0x15;
		const int CHUNK_ID_WORKSPACE_STATUS         = 0x16;
        const int CHUNK_ID_ARCHIVE_MEDIA_ERROR      = 0x19;
        const int CHUNK_ID_DELETE_CALL              = 0x1b;
        const int CHUNK_ID_HIDDEN_DB_FIELD_IDS      = 0x20;
        const int CHUNK_ID_SRTP_ENCRYPTION_KEY      = 0x21;
        const int CHUNK_ID_UNDEFINED                = 0x64;

        // Replay mode
        public const int SINGLE_CALL_REPLAY = 0;
        /// <summary>
        /// Compared with m_uiReplayMode. ProcessCalls fetches nothing in MULTI_CHANNEL_REPLAY, and
        /// GetRecorderCall only sends a request in the other two modes.
        /// </summary>
        public const int LIVE_ACQUIRE_REPLAY = 1;
        public const int MULTI_CHANNEL_REPLAY = 2;

		// Allocated buffer sizes
		const int CHANNEL_NAME_SZ = 40;
		const int RECITEMTEXTSIZE = 40;
        const int WORKSPACE_WAIT_TIME = 5000;  // Wait 5 seconds when another workspace operation is in progress
		const int MCR_BUFFER_LOOKBACK_TIME = 60000; // milliseconds
		const int MCR_BUFFER_LOOKFWD_TIME = 120000; // milliseconds
		const int MCR_BUFFER_TRIGGER_TIME = 30000; // milliseconds

        /// <summary>
        /// Stored in the registry as an int under "MCRExportType", defaulting to MULTIPLE_WAV.
        /// </summary>
        public enum eMCRExportType
        {
            MULTIPLE_WAV = 0,     // Export each call to own wav file
            SINGLE_MIXED_WAV      // Export all calls to a single (mixed) wav file
        }

        // Bit depth of data
		const int BYTES_PER_CHANNEL = 2;
		const int NUM_CHANNELS = 2;
		
		/// <summary>
		/// Sets the length of the timeline volume array. The millisecond conversions also divide
		/// the sample rate by it to get samples per millisecond.
		/// </summary>
		const int MAX_TIMELINES = 1000;

		// Annotation parameters
		static uint CALLSAFE_FIELDS = 1;
		/// <summary>
		/// One annotation field as parsed by GetAnnotationDetails. szCurrentField starts as a copy
		/// of szFieldData.
		/// </summary>
		public struct sAnnotationField
		{
			public uint uiAllowManualEdit;
			public uint uiFieldID;
			public uint uiFieldDataLen;
			public string szFieldName;
			public string szFieldData;
			public string szCurrentField;
            public bool  bDoUpdate;
		}

        /// <summary>
        /// One entry of the call list passed to Start. Calls are matched to m_strItemID by
        /// strCallID to find the timeline whose volume applies, and CompareCallInfo orders entries
        /// by strStartTime.
        /// </summary>
        public struct sCallInfo
        {
            public string           strCallID;
            public string           strStartTime;
            public string           strEndTime;
            public int              iTimelineID;
            public string           strRecorderID;
        }
        
        /// <summary>
        /// Set to true in the constructor, so BuildCallContainer gives each container an https base
        /// URI.
        /// </summary>
        private readonly bool usingSslConnection;


        /// <summary>
        /// Byte width of the name field in each annotation record, which places the data-length
        /// field 4 + 81 = 85 bytes into the record.
        /// </summary>
        const int MAX_DB_FIELDNAME_LEN = 81;

        #region Status Constants
           
        /// <summary>
        /// First UInt32 of a getsrtpkey response. Only GET_SRTP_KEY_STATUS_OK makes
        /// GetSRTPEncryptionKey return the text that follows it.
        /// </summary>
        const uint GET_SRTP_KEY_STATUS_OK = 0x0000;
        const uint GET_SRTP_KEY_STATUS_ERR_DB_ACCESS = 0x0001;
        const uint GET_SRTP_KEY_STATUS_ERR_DB_FIELDS = 0x0002;
        const uint GET_SRTP_KEY_STATUS_ERR_DECRYPT = 0x0003;

        #endregion
		#endregion

		#region Class Vars
		/// <summary>
		/// Worker running ProcessCalls. A Thread can be started only once, so Start replaces it
		/// with a new one unless it is still unstarted.
		/// </summary>
		System.Threading.Thread		m_processCalls;

		private ReplayClasses.CCommunications	    m_Communications;
		/// <summary>
		/// The container being filled and played. It is written by the worker thread and read by
		/// callers, so access goes through m_callContLock.
		/// </summary>
		private ReplayClasses.CCallContainer		m_callContainer;
		/// <summary>
		/// Lock shared by the worker and the public methods around every use of m_callContainer
		/// that holds it. Reset takes it only briefly, so the worker can finish its own locked
		/// steps before Reset joins it.
		/// </summary>
		private object						        m_callContLock;
        /// <summary>
        /// Set by Reset and by fatal data errors. The recorder read loop and the workspace wait
        /// loop poll it to stop early, and it suppresses marking the call complete.
        /// </summary>
        private bool                                m_bClosingApplication;

		private ReplayClasses.CSilenceSuppression	m_SilenceSuppression;
		private ReplayClasses.CPitchCorrection		m_PitchCorrection;
		private ReplayClasses.CVolumeEffects		m_VolEffects;

		private string						        m_strAddress;
        private string                              m_strRecorderID;
		private string						        m_strSessionID;
		private string						        m_strItemID;
		/// <summary>
		/// Private copy of the list passed to Start, used to find the timeline of the current call.
		/// </summary>
		private List<sCallInfo>	                    m_lstCallInfo;
		private string						        m_strDatabaseID;
		private string						        m_strLangID;
		private string						        m_strReplayMode;
		private string						        m_strWorkspace;
		private string						        m_strCallListID;
		private string						        m_strCurrentUserID;
		private uint						        m_uiReplayMode;

		private WaveOut.WaveFormat			        m_Format;
		/// <summary>
		/// Reset to 1800 by Start and overwritten by a max-call-length chunk or by workspace extra
		/// info. It is copied into each container when built, so it only has effect if set before
		/// the container is created.
		/// </summary>
		private uint						        m_uiMaximumCallLength;
		/// <summary>
		/// Last status code handled by either status method. Start sets it to -1 so the first
		/// status received is always acted on.
		/// </summary>
		private int							        m_iStatus;
		private uint						        m_uiCallAuthLicensed;
		/// <summary>
		/// True until a licensing chunk or workspace info says otherwise. Like the other settings
		/// it is read when a container is built.
		/// </summary>
		private bool								m_bDoCallAuthentication;
        private uint						        m_uiNumAnnotationFields;
        /// <summary>
        /// Fixed 90-slot buffer. GetAnnotationDetails stops parsing at this length and lowers the
        /// field count to match.
        /// </summary>
        private sAnnotationField[]			        m_AnnotationFields = new sAnnotationField [89 + (int)CALLSAFE_FIELDS];
		private bool						        m_bCallAnnotation;
		private bool						        m_bCallExportAllowed;
		private bool						        m_bCallDeletionAllowed;

        private System.Resources.ResourceManager    m_rmSampleResources;
        private ReplayClasses.CRegistry             m_Registry;

        /// <summary>
        /// One volume per timeline, indexed by timeline ID. A value of -1 means unset, so
        /// containers fall back to the local and remote volumes.
        /// </summary>
        private double[]                            m_dTimelineVolsArray;
		private int							        m_audioDurationModifierPercent;
        /// <summary>
        /// Lazy-load flag for annotation data. GetRecorderCall and SetAnnotationForWorkspaceCall
        /// clear it, and it is set only after a valid annotation chunk is parsed, so a failed fetch
        /// is retried on the next property read.
        /// </summary>
        private bool                                m_bAnnotationDetailsObtained;
        private List<UInt32>                        m_hiddenDBFieldIDs;
        /// <summary>
        /// Starts unsignalled and is reset at the start of each recorder download. It is signalled
        /// when ProcessCalls finishes or Reset runs, and GetAnnotationDetails and
        /// DeleteSelectedCall block on it.
        /// </summary>
        private ManualResetEvent                    m_callDataReceived = new ManualResetEvent(false);

        private CultureInfo                         m_CultureInfo;
        private ResourceManager                     m_ResourceManager;
        /// <summary>
        /// Errors accumulate here across calls; SetError also writes each one to the console.
        /// </summary>
        public List<string>                         m_aErrors;
        #region VariableSettings
		private bool						        m_bHighPrecision;
		/// <summary>
		/// Filled by GetAudioStream and serialised into 44 bytes by WriteWaveHeader.
		/// </summary>
		ReplayClasses.CCallContainer.WAVEHEADER     m_waveHdr;
		private bool						        m_bMono;
		private bool						        m_bAVC;
		private bool						        m_bLocalMuted;
		private bool						        m_bRemoteMuted;
		private double						        m_dLocalVolume;
		private double						        m_dRemoteVolume;
		private bool						        m_bSilentSuppression;
        private bool                                m_bIsHighQuality;	// Setting for which audio quality will be used if a call container is built
		private bool						        m_bAudioBoost;
        private float						        m_fReplaySpeed;
        private double						        m_dSpokenTimeVolume;
        private bool                                m_bSpokenTimeLocalChan;
        private bool                                m_bSpokenTimeRemoteChan;
        private bool                                m_bSpokenTimeIntroOnly;
        
        // Setting used to determine audio file format model for MCR replay
        private eMCRExportType                      m_eMCRExportType;  
		#endregion
        #endregion

        public bool CallExportAllowed
        {
            get
            {
                return m_bCallExportAllowed;
            }
        }

        public bool CallDeletionAllowed
        {
            get
            {
                return m_bCallDeletionAllowed;
            }
        }

		public uint CallAuthLicensed
        {
            get
            {
                return m_uiCallAuthLicensed;
            }
        }

		public double LocalVolume
        {
            get
            {
                return m_dLocalVolume;
            }
        }

		public double RemoteVolume
        {
            get
            {
                return m_dRemoteVolume;
            }
        }

		public bool Mono
        {
            get
            {
                return m_bMono;
            }
        }

		public bool SilenceSuppression
		{
			get
			{
				return m_bSilentSuppression;
			}
			set
			{
				m_bSilentSuppression = value;
			}
		}

		public bool AudioBoost
		{
			get
			{
				return m_bAudioBoost;
			}
			set
			{
				m_bAudioBoost = value;
			}
		}

        public bool AVC
		{
			get
			{
				return m_bAVC;
			}
		}

        public double SpokenTimeVolume
        {
            get
            {
                return m_dSpokenTimeVolume;
            }
        }

        public bool SpokenTimeLocalChan
        {
            get
            {
                return m_bSpokenTimeLocalChan;
            }
            set
            {
                m_bSpokenTimeLocalChan = value;
            }
        }

        public bool SpokenTimeRemoteChan
        {
            get 
            { 
                return m_bSpokenTimeRemoteChan; 
            }
            set
            {
                m_bSpokenTimeRemoteChan = value;
            }
        }

        public bool SpokenTimeIntroOnly
        {
            get
            {
                return m_bSpokenTimeIntroOnly;
            }
            set
            {
                m_bSpokenTimeIntroOnly = value;
            }
        }

        public float ReplaySpeed 
		{
			get
			{
				return m_fReplaySpeed;
			}
			set
			{
				m_fReplaySpeed = value;
			}
		}

		public bool HighQuality
		{
			get
			{
				return m_bIsHighQuality;
			}
			set
			{
				m_bIsHighQuality = value;
			}
		}

        public eMCRExportType MCRExportType
        {
            get
            {
                return m_eMCRExportType;
            }
            set
            {
                m_eMCRExportType = value;
            }
        }

		/// <summary>
		/// Reading this blocks until the worker has finished, because GetAnnotationDetails waits on
		/// m_callDataReceived before requesting the data.
		/// </summary>
		public bool CallAnnotation
		{
			get
			{
                if (!m_bAnnotationDetailsObtained)
                {
                    GetAnnotationDetails();
                }

				return m_bCallAnnotation;
			}
		}

		/// <summary>
		/// Same lazy fetch as CallAnnotation. The value can be lower than the count the server
		/// declared if the response was short.
		/// </summary>
		public uint NumAnnotationFields
		{
			get
			{
                if (!m_bAnnotationDetailsObtained)
                {
                    GetAnnotationDetails();
                }
                return m_uiNumAnnotationFields;
			}
		}

		/// <summary>
		/// Returns the whole 90-slot array; only the first NumAnnotationFields entries hold parsed
		/// data.
		/// </summary>
		public sAnnotationField[] AnnotationFields
		{
			get
			{
                if (!m_bAnnotationDetailsObtained || null == m_AnnotationFields)
                {
                    GetAnnotationDetails();
                }
                return m_AnnotationFields;
			}
		}

        /// <summary>
        /// Created in the constructor and handed to the container when live acquire starts.
        /// </summary>
        public LiveAcquireMultiItemDetails LiveAcquireDetails
        {
            get;
            private set;
        }

		/// <summary>
		/// Stores the session parameters, reads the default settings from the registry and creates
		/// the worker thread without starting it. For workspace replays it also makes a network
		/// request for the hidden field IDs.
		/// </summary>
		public CCallManager(
            string strAddress, string strRecorderID, string strSession, string strCurrentUserID, string strDatabaseID, string strLangID, 
            string strReplayMode, uint uiReplayMode, string strItemID, string strWorkspace, string strCallListID, CultureInfo cultureInfo, ResourceManager resources, ReplayClasses.CCommunications comms, 
			int audioDurationModifierPercent)
		{
			// Store input params
			m_strAddress		= strAddress;
            m_strRecorderID     = strRecorderID;
			m_strSessionID		= strSession;
			m_strCurrentUserID	= strCurrentUserID;
			m_strDatabaseID		= strDatabaseID;
			m_strLangID			= strLangID;
			m_strReplayMode		= strReplayMode;
			m_uiReplayMode		= uiReplayMode;
			m_strItemID			= strItemID;
			m_strWorkspace		= strWorkspace;
			m_strCallListID		= strCallListID;
			m_audioDurationModifierPercent = audioDurationModifierPercent;

			m_CultureInfo = cultureInfo;
			// Only the constructing thread gets this culture here; the worker thread is given the
			// same culture separately before it starts.
			Thread.CurrentThread.CurrentUICulture = m_CultureInfo;
			m_ResourceManager = resources;

			// Create class vars
			m_aErrors = new List<string>();
            m_Registry = new ReplayClasses.CRegistry();

            m_hiddenDBFieldIDs = new List<UInt32>();

            // Create timeline volume array and init to unset value
            m_dTimelineVolsArray = new double[MAX_TIMELINES];
            // Every timeline starts at -1 (unset), so a fresh container uses the plain local and
            // remote volumes.
            for (int i = 0; i < MAX_TIMELINES; i++)
            {
                m_dTimelineVolsArray[i] = -1; 
            }

			// Set user defined variable settings
			m_bIsHighQuality = System.Convert.ToBoolean(((string)m_Registry.Read("CallExportAudioOption", "High Quality Audio") == "High Quality Audio")?1:0);
			m_bMono = System.Convert.ToBoolean(m_Registry.Read("Mono", false));			
			m_bAVC = System.Convert.ToBoolean(m_Registry.Read("AVC", false));
			m_bLocalMuted = System.Convert.ToBoolean(m_Registry.Read("LocalMuted", false));
			m_bRemoteMuted = System.Convert.ToBoolean(m_Registry.Read("RemoteMuted", false));
			m_dLocalVolume = System.Convert.ToDouble(m_Registry.Read("LocalVolume", (double)1));
			m_dRemoteVolume = System.Convert.ToDouble(m_Registry.Read("RemoteVolume", (double)1));
			m_bAudioBoost = System.Convert.ToBoolean(m_Registry.Read("AudioBoost", false));
            m_dSpokenTimeVolume = System.Convert.ToDouble(m_Registry.Read("SpokenTimeVolume", (double)1));
            m_bSpokenTimeLocalChan = System.Convert.ToBoolean(m_Registry.Read("SpokenTimeLocalChannel", false));
            m_bSpokenTimeRemoteChan = System.Convert.ToBoolean(m_Registry.Read("SpokenTimeRemoteChannel", false));
            m_bSpokenTimeIntroOnly = System.Convert.ToBoolean(m_Registry.Read("SpokenTimeIntroOnly", false));
            // Any stored integer is cast straight to the enum, including values that name no
            // member.
            m_eMCRExportType = (eMCRExportType)(Convert.ToInt32(m_Registry.Read("MCRExportType", (int)eMCRExportType.MULTIPLE_WAV)));
			ReloadScreenReplayDisabledSettings();

			// Create streaming filters objects
			m_SilenceSuppression = new ReplayClasses.CSilenceSuppression();
			// A failure to create pitch correction is caught and swallowed, which leaves
			// m_PitchCorrection null.
			try
			{
				m_PitchCorrection = new ReplayClasses.CPitchCorrection();
			}
			catch(Exception e)
			{
				e.ToString();
			}
			m_VolEffects = new ReplayClasses.CVolumeEffects();

            // Setup threads
			m_processCalls = new System.Threading.Thread(ProcessCalls);
            m_processCalls.CurrentUICulture = m_CultureInfo;
			m_callContLock = new object();
			m_Communications = comms;
            usingSslConnection = true;

            // If a workspace replay, need to get the DB field IDs which are hidden (for the current user)
            if( m_strWorkspace != null && m_strWorkspace != "" )
            {
                // A non-empty workspace name marks a workspace replay; only then are the hidden
                // field IDs fetched.
                GetHiddenDBFieldIDs();
            }

            LiveAcquireDetails = new LiveAcquireMultiItemDetails();
        }

        /// <summary>
        /// Reloads the silence-suppression and replay-speed settings. The speed is read as an
        /// integer, default 100, and stored as a float.
        /// </summary>
        public void ReloadScreenReplayDisabledSettings()
        {
            m_bSilentSuppression = System.Convert.ToBoolean(m_Registry.Read("SilentSuppression", false));
            m_fReplaySpeed = System.Convert.ToInt32(m_Registry.Read("ReplaySpeed", 100));
        }

		/// <summary>
		/// Stores the playback inputs, resets all per-call state to its defaults and launches
		/// ProcessCalls. State changed here is read by BuildCallContainer, so it must be reset
		/// before the worker can build a container.
		/// </summary>
		public void Start(ref System.Resources.ResourceManager rmSampleResources, ref WaveOut.WaveFormat format, ref List<sCallInfo> lstCallInfo)
        {
            log.Warn("Starting Call Manager for replay mode - " + m_uiReplayMode.ToString());

			// Store input params
			m_rmSampleResources = rmSampleResources;
			m_Format = format;
			// Copying the list means later changes to the caller's list do not affect timeline
			// lookups.
			m_lstCallInfo = new List<sCallInfo>(lstCallInfo);

            // Set up values before retrieving audio
            m_uiMaximumCallLength   = 1800; // max call length before chunking up a call
			m_iStatus				= -1;
			m_uiCallAuthLicensed	= 0;
			// Call authentication stays on unless the recorder or workspace reports that it is not
			// licensed.
			m_bDoCallAuthentication	= true;
			m_uiNumAnnotationFields = 0;
			m_bCallAnnotation		= false;
            m_bCallExportAllowed    = false;
            m_bCallDeletionAllowed  = false;

            m_bClosingApplication = false;  // Reset the flag indicating the app is shutting down
            // Clears the closing flag on the shared communications object too, since Reset may
            // have set it for the previous call.
            m_Communications.IsApplicationClosing(false);

            // Need to start thread here to ensure that it has a valid state to analyse
			if (m_processCalls != null)
            {
                // Any state other than Unstarted means this Thread object has already run, so a
                // new one is built; Start would throw if called twice on the same Thread.
                if (ThreadState.Unstarted != m_processCalls.ThreadState)
                {
                    // Has completed or stopped, reloading new thread
                    m_processCalls = new System.Threading.Thread(ProcessCalls);
                    m_processCalls.CurrentUICulture = m_CultureInfo;
                }
                m_processCalls.Start();
            }
        }

		/// <summary>
		/// The flag and event are raised before taking the lock so that a worker blocked in a read
		/// loop or a waiter on m_callDataReceived can leave. The join happens after the lock is
		/// released, because the worker takes the same lock for data chunks and would never finish
		/// if Reset held it.
		/// </summary>
		public void Reset()
        {
            m_bClosingApplication = true;       // Singals any threads we're done
            m_callDataReceived.Set();           // In case that is what we're waiting on
            m_Communications.IsApplicationClosing(m_bClosingApplication);

			lock (m_callContLock)
            {
                // Close the call container 
                if (m_callContainer != null)
                {
                    // Tells the container about the shutdown before its converters are cleared and
                    // the reference is dropped.
                    m_callContainer.IsApplicationClosing(m_bClosingApplication);
                    m_callContainer.ClearConverters();
                    m_callContainer = null;
                }
            }

            if (m_processCalls != null)
            {
                try
                {
                    // Join throws if the thread was never started; that is caught and logged like
                    // any other exception.
                    m_processCalls.Join();
                }
                catch (Exception ex)
                {
                    log.Error("Exception waiting for ProcessCalls thread to end - " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Forwards to the current container, if any, without taking m_callContLock.
        /// </summary>
        public void ClearAudioBuffers()
        {
            if (m_callContainer != null)
                m_callContainer.ClearAudioBuffers();
        }


		/// <summary>
		/// Only stored; it takes effect when Start next runs ProcessCalls.
		/// </summary>
		public void SetNextCall(string strItemID)
		{
			m_strItemID = strItemID;
		}

		/// <summary>
		/// The recorder and address are replaced only together with a new session ID. Passing the
		/// current session ID leaves all three unchanged. A change made during a download also lets
		/// GetRecorderCall retry after a login-expired chunk.
		/// </summary>
		public void SetNextSession(string strRecorderID, string strAddress, string strSessionID)
		{
			if(strSessionID != m_strSessionID)
            {
                m_strRecorderID = strRecorderID;
				m_strAddress = strAddress;
				m_strSessionID = strSessionID;
			}
		}

		/// <summary>
		/// Worker body. With no workspace and a mode other than multi-channel it downloads from the
		/// recorder; with a workspace and an item ID it loads from disk. Multi-channel replay
		/// fetches nothing here. In every case except a thread abort it ends by signalling
		/// m_callDataReceived.
		/// </summary>
		private void ProcessCalls()
		{
            try
            {
                if ((m_strWorkspace == null || m_strWorkspace == "") &&
                   (m_uiReplayMode != MULTI_CHANNEL_REPLAY)
                  )
                {
                    GetRecorderCall();

                    // An SMS call carries a text body instead of audio. The body is only logged,
                    // then HaveAudio is called on the container.
                    if (m_callContainer != null && m_callContainer.IsSMS())
                    {
                        log.Warn("SMS Call detected...");

                        // Show the SMS Replay in the Call list and return an empty string as the audio file
                        byte[] body = m_callContainer.GetSMS();
                        string sBody = "";
                        // Each non-zero byte becomes one char of the same code value, so NUL
                        // padding is dropped wherever it appears.
                        for (int i = 0; i < body.Length; i++)
                        {
                            if (body[i] != '\0')
                                sBody += ((char)body[i]).ToString();
                        }
                        log.WarnFormat("SMS Call detected, body {0}", sBody);
                        
                        m_callContainer.HaveAudio();
                    }
                }
                else
                {
                    // Code for retrieving calls for a workspace - multi channel replay not supported
                    if ((m_uiReplayMode != MULTI_CHANNEL_REPLAY) && (null != m_strItemID))
                    {
                        //get the metadata from the workspace for this call (this is necessary ONLY for workspace replay on annotation)
                        //we clear the metadata according to a flag so that we just get it once
                        this.SetAnnotationForWorkspaceCall();
                        
                        // The lock is held for the whole workspace load, including the file waits
                        // and reads, so playback queries block until the call is in memory.
                        lock (m_callContLock)
                        {
                            // Determine whether or not we have an existing timeline volume
                            double dTimelineVol = -1;
                            // Finds the first list entry for the current call and takes its
                            // timeline volume. A timeline ID beyond the array leaves -1, meaning
                            // no timeline volume.
                            if (m_lstCallInfo != null && m_dTimelineVolsArray != null)
                            {
                                // Search the timelines used and calls for that timeline
                                foreach (sCallInfo callInfo in m_lstCallInfo)
                                {
                                    if (m_strItemID == callInfo.strCallID)
                                    {
                                        int iTimelineID = callInfo.iTimelineID;        // Get the ID of the timeline which should be applied to this call

                                        if (m_dTimelineVolsArray.Length <= iTimelineID)
                                            break;

                                        // Check to see if there is a saved value for this timeline
                                        dTimelineVol = m_dTimelineVolsArray[iTimelineID];
                                        break;
                                    }
                                }
                            }
                            log.Info("Single call workspace replay - volume level: " + dTimelineVol.ToString());

                            ReplayClasses.CCallContainer dummyContainer = null;
                            // Passing false makes GetWorkspaceCall fill m_callContainer, so the
                            // out container is not used.
                            GetWorkspaceCall(ref m_strItemID, dTimelineVol, false, out dummyContainer);
                        }
                    }
                }

                // Reset flag used to indicate whether replay has finished processing
                m_callDataReceived.Set();
                log.Info("Process Calls thread finished.");
            }
            catch (ThreadAbortException)
            {
                log.Error("Process Calls thread aborted!");
            }
		}

        /// <summary>
        /// Sets the metadata for a call from a workspace if not already set, giving preference to workspace data from local recorder
        /// </summary>
        private void SetAnnotationForWorkspaceCall()
        {
            // The workspace is built for the current recorder and user. Cached annotation data is
            // discarded only when the workspace config names the current recorder as its creator;
            // otherwise the cached state is kept.
            FileManager m_Workspace = new WorkspaceManager.FileManager();
            if (null != m_Workspace && m_Workspace.ConstructWorkspace(m_strWorkspace, this.m_strRecorderID, this.m_strCurrentUserID, true) &&
                m_Workspace.WorkspaceConfigFile != "" &&
                m_Workspace.ReadWorkspaceConfigLine("General", "CreatedRecID") == m_strRecorderID)
            {
                m_bAnnotationDetailsObtained = false;
            }
        }

        /// <summary>
        /// Records a user-facing error in m_aErrors and echoes it to the console; it does not stop
        /// any processing by itself.
        /// </summary>
        private void SetError(string strError)
        {
            m_aErrors.Add(strError);
			System.Console.WriteLine(strError);
		}

        private void SetLiveAcquireDisplayText(string strDisplayText)
        { }

        private void SetLiveAcquireChannelName(string strChannelName)
        { }

        private void SetStatusText(string strStatusText)
        { }

		/// <summary>
		/// Runs the recorder download. The first Request returns the first chunk, and each later
		/// chunk comes from ReadChunk until an error, a final status, CHUNK_ID_UNDEFINED or
		/// shutdown ends the loop. Status chunks create the container, and data chunks are appended
		/// to it under the lock. Chunks that arrive before the container exists are dropped.
		/// </summary>
		private void GetRecorderCall()
		{
			byte[] byDataStream = null;
			bool bContinue = true;
			string strSession = m_strSessionID;
			bool bSessionOverride = false;
            // Clears cached annotation data so that the next annotation read fetches data for this
            // call.
            m_bAnnotationDetailsObtained = false;
            // From here until ProcessCalls signals again, annotation and delete requests wait for
            // this download.
            m_callDataReceived.Reset();

			//do one request to get the number of request returned
			uint uiChunkId = 0;
            uint uiStatus = 0;
            uint uiVersion = 0;

			// Request call set-up, error checking performed by client
			if (m_uiReplayMode == SINGLE_CALL_REPLAY)
			{
				// Single-call replay asks for the call's data by item and database; live acquire
				// at the next request sends no database ID.
				uiChunkId = m_Communications.Request(out byDataStream, m_strAddress, "quantify", "?id=audiodata&action=getcalldatareplay&SessionID=" + m_strSessionID + "&itemid=" + m_strItemID + "&databaseid=" + m_strDatabaseID);
			}
			else if (m_uiReplayMode == LIVE_ACQUIRE_REPLAY)
			{
				uiChunkId = m_Communications.Request(out byDataStream, m_strAddress, "quantify", "?id=audiodata&action=getliveacquiremultiitem&SessionID=" + m_strSessionID + "&itemid=" + m_strItemID);
			}
			else
			{
				bContinue = false;
			}

			// Error check
			if (!m_Communications.IsAuthenticated())
			{
				SetError(strings.IDS_NOT_AUTHENTICATED);
				bContinue = false;
			}

			while (bContinue && !m_bClosingApplication)
			{
				switch (uiChunkId)
				{
					case CHUNK_ID_LOGINEXPIRED:
					{
						SetError(strings.IDS_LOGIN_EXPIRED);			
						bContinue = false;
						// strSession is the ID this download started with. If SetNextSession has
						// changed the shared ID since then, the expiry is treated as stale, and
						// the download is retried with the new session after the loop.
						if (strSession != m_strSessionID)
						{
							bSessionOverride = true;
						}
						break;
					}
					case CHUNK_ID_ERROR:
					{
						SetError(strings.IDS_COMMS_ERROR);
						bContinue = false;
						break;
					}
                    case CHUNK_ID_ARCHIVE_MEDIA_ERROR:
                    {
                        SetError(strings.IDE_ARCHIVE_MEDIA_NO_LONGER_AVAILABLE);
						bContinue = false;
                        break;
                    }
					// Only affects containers built after this chunk, because the length is copied
					// into the container at construction.
					case CHUNK_ID_MAXCALLLENGTH:
					{
						m_uiMaximumCallLength = System.BitConverter.ToUInt32(byDataStream, 0);
						break;
					}
                    case CHUNK_ID_DELETE_CALL:
                    {
                        // A non-zero value grants deletion. It never clears a grant, but Start
                        // resets the flag to false.
                        if( System.BitConverter.ToUInt32( byDataStream, 0) > 0)
                        {
                            m_bCallDeletionAllowed = true;
                        }
                        break;
                    }
					case CHUNK_ID_CALLSTATUS:
					{
						// update status block
						uiStatus	= System.BitConverter.ToUInt16(byDataStream, 0);
						uiVersion	= System.BitConverter.ToUInt16(byDataStream, 2);

						// update the UI so the user knows whats going on
						bContinue = UpdateReplayStatus(uiStatus, uiVersion);
						break;
					}
					case CHUNK_ID_LIVEACQUIRESTATUS:
					{
						// update status block
						uint uiLiveStatus	= System.BitConverter.ToUInt16(byDataStream, 0);
						uint uiLiveVersion	= System.BitConverter.ToUInt16(byDataStream, 2);

						// update the UI so the user knows whats going on
						bContinue = GetLiveAcquireStatus(uiLiveStatus, uiLiveVersion);
						break;
					}
					// Data is appended under the lock so that playback calls see a consistent
					// container. Transcoding exceptions and a non-zero AddData status stop the
					// loop and set the closing flag, which also skips marking the call complete
					// and replayed.
					case CHUNK_ID_CALLDATA:
					{
                        lock( m_callContLock )
						{
						    if (m_callContainer != null)
						    {
								int iStatus = 0;
								try
								{
									iStatus = m_callContainer.AddData(byDataStream);
								}
								catch (AudioTranscodingServiceNoResourceException ex)
								{
									SetError(strings.IDS_INSUFF_AUDIO_DECODING_RESOURCE_AVAILABLE + "\n\n" + strings.IDS_TRY_AGAIN);
									log.WarnFormat("Failed to acquire P25 audio transcoding session, unable to transcode audio : {0}", ex.Message);
									log.Debug("Failed to acquire P25 audio transcoding session", ex);
									bContinue = false;
									m_bClosingApplication = true;
								}
								catch (AudioTranscodingServiceMissingUrlException)
								{
									SetError(strings.IDS_NO_TRANSCODING_URL);
									bContinue = false;
									m_bClosingApplication = true;
								}

								if (0 != iStatus)
								{
									SetError(string.Format(strings.IDS_CANNOT_REPLAY_THIS_CALL, iStatus, uiVersion));
									bContinue = false;
									m_bClosingApplication = true;
								}
							}
						}
						break;
					}
					case CHUNK_ID_LIVEACQUIREDATA:
					{
                        lock( m_callContLock )
						{
						    if (m_callContainer != null)
						    {
								int iStatus = 0;
								try
								{
									iStatus = m_callContainer.AddData(byDataStream);
								}
								catch (AudioTranscodingServiceNoResourceException ex)
								{
									SetError(strings.IDS_INSUFF_AUDIO_DECODING_RESOURCE_AVAILABLE + "\n\n" + strings.IDS_TRY_AGAIN);
									log.WarnFormat("Failed to acquire P25 audio transcoding session, unable to transcode audio : {0}", ex.Message);
									log.Debug("Failed to acquire P25 audio transcoding session", ex);
									bContinue = false;
									m_bClosingApplication = true;
								}

								if( 0 != iStatus )
								{
									SetError( string.Format( strings.IDS_CANNOT_LIVE_ACQUIRE_THIS, iStatus, uiVersion ) );
									bContinue = false;
									m_bClosingApplication = true;
								}
							}
						}
						break;
					}
					// Keeps the live timeline moving by inserting silence when the recorder has no
					// new audio.
					case CHUNK_ID_NOLIVEACQDATAAVAILABLE:
					{
                        lock( m_callContLock )
						{
						    if (m_callContainer != null)
						    {
								m_callContainer.InsertLiveAcquireSilence();
							}
						}
						break;
					}						
					case CHUNK_ID_LIVEACQUIREDETAILS:
					{
						// Both fields are fixed 40-byte slots; NUL padding is stripped from each.
						SetLiveAcquireDisplayText(Encoding.UTF8.GetString(byDataStream, 0, CHANNEL_NAME_SZ).Replace("\0", ""));
						SetLiveAcquireChannelName(Encoding.UTF8.GetString(byDataStream, CHANNEL_NAME_SZ, CHANNEL_NAME_SZ).Replace("\0", ""));
						break;
					}
					case CHUNK_ID_CALLAUTHENTICATION_LICENSED:
					{
						// Any non-zero value turns call authentication on, and zero turns it off,
						// for containers built after this chunk.
						m_uiCallAuthLicensed = System.BitConverter.ToUInt32(byDataStream, 0);
						 if (m_uiCallAuthLicensed > 0)
						 {
							m_bDoCallAuthentication = true;
						}
						else
						{
							m_bDoCallAuthentication = false;
						}
						break;
					}				
					case CHUNK_ID_CALLEXPORT:
					{
                        if( System.BitConverter.ToUInt32( byDataStream, 0) > 0)
                        {
                            m_bCallExportAllowed = true;
                        }
						break;
					}
					// Ends the loop and cancels any pending session retry.
					case CHUNK_ID_UNDEFINED:
					{
						bSessionOverride = false;
						bContinue = false;
						break;
					}
				}

				// The next chunk is read only while the loop is continuing, so a stop never
				// consumes another chunk.
				if (bContinue && !m_bClosingApplication)
				{
					uiChunkId = m_Communications.ReadChunk(out byDataStream);
				}
			}

            // After the loop, the container is marked complete and the call marked replayed only
            // on a normal finish. Its converters are released either way.
            lock (m_callContLock)
            {
                if (m_callContainer != null)
                {
                    if (!m_bClosingApplication)
                    {
                        m_callContainer.SetCallComplete();
                        this.MarkCallReplayed(m_strItemID);
                    }

                    //Since we've done with the download, it's safe to unregister the converters.
                    m_callContainer.ClearConverters();
                }
            }

			// Recursive retry with the session ID set meanwhile by SetNextSession; the retry
			// captures that ID as its own starting session.
			if (bSessionOverride)
			{
				GetRecorderCall();
			}
		}

        /// <summary>
        /// Tells the recorder that the call was exported. Success is a call-status chunk whose
        /// first 16-bit value is 1; any other reply is only logged.
        /// </summary>
        private void LogCallExport(string strItemId)
        {
            log.InfoFormat("Logging call export. Call {0}, databaseId {1}", strItemId, this.m_strDatabaseID);

            byte[] byDataStream;
            uint uiChunkID = m_Communications.Request(out byDataStream, m_strAddress, "quantify", "?id=audiodata&action=calldataexported&SessionID=" + m_strSessionID + "&itemid=" + strItemId + "&databaseid=" + m_strDatabaseID);

            if (uiChunkID == CHUNK_ID_CALLSTATUS && byDataStream.Length >= 2)
            {
                if (BitConverter.ToUInt16(byDataStream, 0) == 1)
                {
                    log.Info("Exported ok");
                }
                else
                {
                    log.Warn("Unknown response to exporting call");
                }
            }
            else
            {
                log.Error("Unknown response to exporting call");
            }
        }

        /// <summary>
        /// Loads a call from the workspace folder. It reads licence info from the workspace, waits
        /// for the call file to be complete, builds a container from the stored format version,
        /// then streams the file into it. With bSuppliedCallContainer true the result goes to the
        /// out parameter; otherwise it goes to m_callContainer. Any failure adds
        /// IDS_FAILED_WORKSPACE_CALL_RETRIEVAL, so an invalid mode produces two errors.
        /// </summary>
        private void GetWorkspaceCall(ref string strCallID, double dTLVolume, bool bSuppliedCallContainer, out ReplayClasses.CCallContainer callContainer)
        {
			bool bRetVal = false;

            // Set up return value incase exiting function early
            callContainer = null;

			// If its a workspace
			if (m_uiReplayMode == SINGLE_CALL_REPLAY || m_uiReplayMode == MULTI_CHANNEL_REPLAY)
			{
				if (m_strCurrentUserID == null || m_strCurrentUserID == "")
				{
                    log.Fatal("Unable to determine current user");
				}
                else
				{
					// construct the workspace for the recorder
					FileManager m_Workspace = new FileManager();
					if (null != m_Workspace )
					{
						if (m_Workspace.ConstructWorkspace(m_strWorkspace, m_strRecorderID, m_strCurrentUserID, true ) == true)
						{
							//save off the config based riff info
							m_uiMaximumCallLength		= m_Workspace.ReadExtraInfo(FileManager.ExtraInfoType.MaxCallLength);
							m_uiCallAuthLicensed		= m_Workspace.ReadExtraInfo(FileManager.ExtraInfoType.CallAuthLicensed);
							// Authentication and export are enabled only when the stored value is
							// exactly 1.
							m_bDoCallAuthentication     = (m_uiCallAuthLicensed == 1);
                            m_bCallExportAllowed        = (m_Workspace.ReadExtraInfo(FileManager.ExtraInfoType.CallExportLicensed) == 1);

							if(IsWorkspaceCallAvailable(ref m_Workspace, ref strCallID) && !m_bClosingApplication)
							{
								log.Info("Call(" + strCallID + ") available, retrieving from workspace");
                                Console.WriteLine("Call(" + strCallID + ") available, retrieving from workspace");

								uint uiVersion = 0;
								// A version of zero skips building a container; StoreWorkspaceCall
								// then still runs against whatever container is current.
								ushort usFormat = m_Workspace.ReadCallVersion(strCallID);
								if(usFormat != 0)
								{
									uiVersion = (uint)usFormat;
                                    if (bSuppliedCallContainer)
                                    {
                                        // Build and return the supplied container
                                        BuildCallContainer(strCallID, dTLVolume, uiVersion, out callContainer);
                                    }
                                    else
                                    {
                                        // Build the local call container
                                        BuildCallContainer(strCallID, dTLVolume, uiVersion);
                                    }
								}

								// store the call in the mem structure
								bRetVal = StoreWorkspaceCall(ref m_Workspace, ref strCallID, bSuppliedCallContainer, ref callContainer);
							}
						}
						else
						{
							log.Fatal("Unable to construct workspace");
						}
					}
				}
			}
			else
			{
				SetError(strings.IDS_INVALID_REPLAY_MODE);
			}

			if (!bRetVal)
			{
				SetError(strings.IDS_FAILED_WORKSPACE_CALL_RETRIEVAL);
			}
		}

        /// <summary>
        /// Converts seconds since 1970 into the CExtDandT string form. The DateTime has unspecified
        /// kind, so ToLocalTime treats it as UTC; 0 becomes midnight 1 January 1970 UTC, shifted to
        /// local time.
        /// </summary>
        public ReplayClasses.CExtDandT FromUnixTime(long m_lFirstAudioSecond)
		{
			System.DateTime theDate = new System.DateTime(1970,1,1,0,0,0,0) ;             // unixtime is seconds since 1970
			theDate = theDate.AddSeconds(m_lFirstAudioSecond);
			//convert to local date and time 
			theDate = theDate.ToLocalTime();

			string sDateTime = theDate.ToString("dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);

			// The date is written as "dd/MM/yyyy HH:mm:ss" whatever the culture. For 05/03/2024 14:07:09 it
			// builds "2024030514:07:09" plus "00", and the colons are then removed.
			string sConcat = sDateTime.Substring(6, 4) + sDateTime.Substring(3, 2) + sDateTime.Substring(0, 2) + sDateTime.Substring(11, 8) + "00";

			// Dropping the two colons leaves 16 digits in the form yyyyMMddHHmmss followed by
			// "00".
			string sCleaned = sConcat.Replace(":", "");

			return new ReplayClasses.CExtDandT(sCleaned);
		}

        /// <summary>
        /// Loads the call if it overlaps the buffer window at all. For a window of 10:00 to 10:02,
        /// a call from 09:59 to 10:01 matches the second test, and one from 09:58 to 10:05 matches
        /// the third. A call that ends exactly at 10:00 or starts exactly at 10:02 does not match.
        /// The method returns true whenever a load was attempted, even if it failed.
        /// </summary>
        private bool GetCallInRange(string strCallID, int iTimelineID, bool bWaveGraph, ref ReplayClasses.CExtDandT callStartTime, ref ReplayClasses.CExtDandT callEndTime,
                                    ref ReplayClasses.CExtDandT bufferStartTime, ref ReplayClasses.CExtDandT bufferEndTime)
        {
            bool bRetVal = false;

            // Make a call if the call is within the range, or the call overlaps the range at one end or another
            if ( (callStartTime >= bufferStartTime && callStartTime < bufferEndTime) || //                 call range		    time range
                (callEndTime > bufferStartTime && callEndTime <= bufferEndTime) || //                      call range		    time range
                (callStartTime < bufferStartTime && callEndTime > bufferEndTime)   // time range    call range     	time range     
               )
            {
                log.Info("Found call(" + strCallID + ") within time period between " + bufferStartTime.GetFormattedString(false) + " and " + bufferEndTime.GetFormattedString(false) + ", retrieving from workspace");

                // Determine whether or not we have an existing timeline volume
                double dTimelineVol = -1;
                // Wave-graph loads ignore timeline volumes and keep -1, so the container uses the
                // plain channel volumes.
                if (!bWaveGraph && m_dTimelineVolsArray != null && m_dTimelineVolsArray.Length > iTimelineID)
                {
                    // Check to see if there is a saved value for this timeline
                    dTimelineVol = m_dTimelineVolsArray[iTimelineID];
                }

                //Not supplying a call container here   
                ReplayClasses.CCallContainer dummyContainer = null;
				GetWorkspaceCall(ref strCallID, dTimelineVol, false, out dummyContainer);
                bRetVal = true;
            }

            return bRetVal;
        }

        /// <summary>
        /// Integer samples-per-millisecond is computed first. At 8000 Hz, 250 ms gives (8000 /
        /// 1000) x 250 = 2000 samples. At 22050 Hz the factor truncates to 22, so 1000 ms gives
        /// 22000.
        /// </summary>
        private long ConvertMilliSecsToSamples(long lMilliSecs)
        {
            return ((m_Format.nSamplesPerSec / MAX_TIMELINES) * lMilliSecs);
        }

        /// <summary>
        /// Inverse of the above with the same truncated factor: 16000 samples at 8000 Hz give 16000
        /// / 8 = 2000 ms.
        /// </summary>
        private long ConvertSamplesToMilliSecs(long lSamples)
        {
            return (lSamples / (m_Format.nSamplesPerSec / MAX_TIMELINES));
        }

        /// <summary>
        /// At 8000 Hz, 250 ms gives 2000 frames, which is 2000 x 4 = 8000 bytes.
        /// </summary>
        private long ConvertMilliSecsToBytes(long lMilliSecs)
        {
            return (ConvertSamplesToBytes(ConvertMilliSecsToSamples(lMilliSecs)));
        }

        private long ConvertBytesToMilliSecs(long lBytes)
        {
            return (ConvertSamplesToMilliSecs(ConvertBytesToSamples(lBytes)));
        }

        /// <summary>
        /// Divides by 4 bytes per frame and drops any remainder: 8001 bytes give 2000 frames.
        /// </summary>
        private long ConvertBytesToSamples(long lBytes)
        {
            return ((lBytes / BYTES_PER_CHANNEL) / NUM_CHANNELS);
        }

        private long ConvertSamplesToBytes(long lSamples)
        {
            return ((lSamples * BYTES_PER_CHANNEL) * NUM_CHANNELS);
        }

        /// <summary>
        /// A file named after the call ID means the call is complete, and the same name with a
        /// trailing underscore means it is still being copied. While the server reports an
        /// operation in progress, the partial file remains and no shutdown is requested, the method
        /// polls every 5 seconds and sends a status request each time. It then returns true only if
        /// the complete file exists.
        /// </summary>
        private bool IsWorkspaceCallAvailable(ref FileManager fileMgr, ref string strCallID)
        {
			bool bRetVal = true;

            // Detect if call exists or specific call container is required
			if( !File.Exists( fileMgr.CallsFolder + "\\" + strCallID ) )
			{
				// check to see if the call is there, but currently copingied in
				if( File.Exists( fileMgr.CallsFolder + "\\" + strCallID + "_" ) )
				{
					// in process, so wait for the operation to complete
                    while (WorkspaceOpInProgress() && File.Exists(fileMgr.CallsFolder + "\\" + strCallID + "_") && !m_bClosingApplication)
					{
						Thread.Sleep(WORKSPACE_WAIT_TIME);
					}

                    if (!File.Exists(fileMgr.CallsFolder + "\\" + strCallID))
                    {
                        bRetVal = false;
                        log.Error("Call " + strCallID + " appears to not be complete, but no workspace operation is in progress");
                    }
				}
                // If it doesnt exist, then there is a problem here because we shouldn't be thinking this was true
                else
                {
					bRetVal = false;
                    log.Error("Call " + strCallID + " does not exist in workspace");
                }

			}
			return bRetVal;
		}

        /// <summary>
        /// Reads the call file in 32768-byte pieces until the file manager reports no more data or
        /// a read fails. Only the manager's own container is marked replayed with the recorder; a
        /// supplied container is just marked complete.
        /// </summary>
        private bool StoreWorkspaceCall(ref FileManager fileMgr, ref string strCallID, bool bSuppliedCallContainer, ref ReplayClasses.CCallContainer callContainer)
		{
			bool bRetVal = false;
            bool bMoreToRead = false;
            
            // Copy in data off of the hard drive and store it 
            do
            {
                bRetVal = StoreWorkspaceDataChunk(ref fileMgr, ref strCallID, 32768, out bMoreToRead, bSuppliedCallContainer, ref callContainer);
            } while (bMoreToRead && bRetVal);

            // Update container if data was read correctly
            if (((!bSuppliedCallContainer && m_callContainer != null) || (bSuppliedCallContainer && callContainer != null)) && bRetVal)
            {
                log.Info("Call(" + strCallID + ") stored in Call Container");
                if (!bSuppliedCallContainer)
                {
                    m_callContainer.SetCallComplete();
                    MarkCallReplayed(strCallID);
                }
                else
                {
                    callContainer.SetCallComplete();
                }
            }
            else
            {
                log.Error("Failed to store workspace call in Call Container");
                bRetVal = false;
            }

			return bRetVal;
		}

        /// <summary>
        /// Allocates a new buffer for each piece. Whatever array ReadCallData leaves in byReadData
        /// is passed whole to AddData when the read succeeds.
        /// </summary>
        private bool StoreWorkspaceDataChunk(ref FileManager fileMgr, ref string strCallID, int iReadLen, out bool bMoreToRead, bool bSuppliedCallContainer, ref ReplayClasses.CCallContainer callContainer)
		{
			bool bRetVal = false;

			byte[] byReadData = new byte[iReadLen];
			bMoreToRead = false;
			
			bRetVal = fileMgr.ReadCallData(strCallID, ref byReadData, out bMoreToRead );

			// Add read data to the call container
            if (((!bSuppliedCallContainer && m_callContainer != null) || (bSuppliedCallContainer && callContainer != null)) && bRetVal)
			{
                if (!bSuppliedCallContainer)
                {
                    m_callContainer.AddData(byReadData);
                }
                else
                {
                    callContainer.AddData(byReadData);
                }
			}

			return bRetVal;
		}

		/// <summary>
		/// Asks the recorder whether a workspace operation is running. A failed request, an
		/// unauthenticated session or an unexpected chunk all give false, which ends the wait loop
		/// in IsWorkspaceCallAvailable. Spaces are the only characters escaped in the workspace
		/// name.
		/// </summary>
		private bool WorkspaceOpInProgress()
		{
			byte[] data = null;
			bool bInProgress = false;
			uint uiChunkID = 0;
			try
			{
                uiChunkID = m_Communications.Request(out data, m_strAddress, "quantify", "?id=workspace&action=status&SessionID=" + m_strSessionID + "&Workspace=" + m_strWorkspace.Replace(" ", "%20"));
			}
			catch (Exception ex)
			{
				log.Error("Exception requesting workspace status: " + ex.Message);
				log.Debug(ex.StackTrace.ToString());
			}

			// Error check
			if(!m_Communications.IsAuthenticated())
			{
                SetError(strings.IDS_NOT_AUTHENTICATED);
			}
			else
			{
				// if we have data and its what we expected
				if( data != null && data.Length != 0 && uiChunkID ==  CHUNK_ID_WORKSPACE_STATUS )
				{
					// Any non-zero Int32 at the start of the reply counts as in progress.
					bInProgress = Convert.ToBoolean(BitConverter.ToInt32(data, 0));
				}
			}

			return bInProgress;
		}

        /// <summary>
        /// Sends the replayed mark on a BackgroundWorker and does not wait for it. The lambda reads
        /// m_strAddress and m_strSessionID when it runs, not when it is queued, and exceptions are
        /// only logged.
        /// </summary>
        private void MarkCallReplayed(string strCallID)
        {
            BackgroundWorker getListWorker = new BackgroundWorker();
            getListWorker.DoWork += (object sender, DoWorkEventArgs e) =>
            {
                //mark the call as played
                log.InfoFormat("Marking call ({0}) as replayed", strCallID);

                try
                {
                    m_Communications.Send(m_strAddress, "quantify", "?id=configuration&action=markcallreplayed&SessionID=" + m_strSessionID + "&callid=" + strCallID);
                }
                catch (Exception ex)
                {
                    log.Error("Exception marking call as replayed: " + ex.Message);
                    log.Debug(ex.StackTrace.ToString());
                }
            };
            getListWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Deletes the currently viewed call
        /// </summary>
        /// <param name="strCallID"></param>
        /// <returns></returns>
        private bool DeleteSelectedCall(string strCallID)
        {
            // wait until call data has arrived before proceeding
            this.m_callDataReceived.WaitOne();

            bool bRetVal = false;

            // send the call control message to the server
            byte[] data = null;
            uint uiChunkID = 0;
            try
            {
                uiChunkID = m_Communications.Request(out data, m_strAddress, "quantify", "?id=audiodata&action=deletecall&SessionID=" + m_strSessionID + "&callid=" + strCallID);
            }
            catch (Exception ex)
            {
                log.Error("Exception deleting call: " + ex.Message);
                log.Debug(ex.StackTrace.ToString());
            }

            // Error check
            if (!m_Communications.IsAuthenticated())
            {
                this.SetError(strings.IDS_NOT_AUTHENTICATED);
            }
            else
            {
                // if we have data and its what we expected
                if (data != null && data.Length != 0 && uiChunkID == CHUNK_ID_DELETE_CALL)
                {
                    switch (BitConverter.ToUInt32(data, 0))
                    {
                        case 0:
                            {
                                // Deleted OK
                                bRetVal = true;
                                break;
                            }
                        case 7:
                            {
                                // Wasn't deleted!
                                break;
                            }
                    }
                }
            }
            return bRetVal;
        }

        /// <summary>
        /// Releases the old container's converters before the out call replaces the field with the
        /// new container. A failed build leaves the field null.
        /// </summary>
        public void BuildCallContainer(string strCallID, double dTLVolume, uint uiVersion)
		{
            if (m_callContainer != null)
            {
                m_callContainer.ClearConverters();
            }

            BuildCallContainer(strCallID, dTLVolume, uiVersion, out m_callContainer);
        }

        /// <summary>
        /// Creates a container from a snapshot of the current settings. A timeline volume other
        /// than -1 replaces both channel volumes; for example, 0.5 sets local and remote to 0.5.
        /// Convert.ToUInt32 throws on a non-numeric call ID, and that throw, like any constructor
        /// failure, is logged and leaves the out value null.
        /// </summary>
        public void BuildCallContainer(string strCallID, double dTLVolume, uint uiVersion, out ReplayClasses.CCallContainer callContainer)
        {
            // Ensure return param is initialised
            callContainer = null;
            
            double dLocalVol = m_dLocalVolume;
			double dRemoteVol = m_dRemoteVolume;
			// If a timeline volume is to be used,  apply this instead of the locally set values
			if (dTLVolume != -1)
			{
				dLocalVol = dTLVolume;
				dRemoteVol = dTLVolume;
			}

			try
			{
                callContainer = new ReplayClasses.CCallContainer(
                (ushort)uiVersion, m_bMono, m_bAVC, m_bLocalMuted, m_bRemoteMuted, dLocalVol, dRemoteVol,
                m_bDoCallAuthentication, m_bSilentSuppression, m_bAudioBoost, m_uiMaximumCallLength, m_fReplaySpeed, m_dSpokenTimeVolume, m_bSpokenTimeLocalChan, m_bSpokenTimeRemoteChan, m_bSpokenTimeIntroOnly,
                m_rmSampleResources, m_uiReplayMode, "WAV", m_strAddress, System.Convert.ToUInt32(strCallID), m_CultureInfo,
                m_ResourceManager, false, m_audioDurationModifierPercent);

                callContainer.BaseUri = new Uri((usingSslConnection ? "https" : "http") + "://" + m_strAddress + "/");
                // The container calls back into GetSRTPEncryptionKey when it needs the key.
                callContainer.getSRTPEncryptionKey += GetSRTPEncryptionKey;
			}
			catch(Exception ex)
			{
				log.Error("Failed to construct call container! - " + ex.Message + " - Trace: " + ex.StackTrace);
			}
        }

		/// <summary>
		/// Acts only when the code differs from the last one handled, and returns true only to keep
		/// reading. For example, QUEUED followed by IN_PROGRESS keeps the loop going, but a
		/// repeated IN_PROGRESS returns false and ends it. Codes not listed below also return
		/// false, without an error.
		/// </summary>
		private bool UpdateReplayStatus(uint uiStatus, uint uiVersion)
		{
			bool bRetVal = false;

			if( uiStatus != m_iStatus )
			{
				m_iStatus = (int)uiStatus;

                //  Replay in progress, non callcon, real status
                if (uiStatus == RS_IN_PROGRESS)
                {
                    // The recorder's in-progress status is what creates the container, with no
                    // timeline volume and the format version from the same chunk.
                    BuildCallContainer(m_strItemID, -1, uiVersion);
					bRetVal = true;
				}
				else if (uiStatus == RS_REPLAY_QUEUED)
				{
					// do nothing, this isn't actually an error
					SetStatusText(strings.IDS_ARCHIVE_MEDIA_REQUEST_QUEUED);
					bRetVal = true;
				}
				else if (uiStatus == RS_TOO_MANY_REQUESTS)
				{
					SetError(strings.IDS_ARCHIVE_MEDIA_TO_MANY_REQUESTS);
					bRetVal = false;
				}
				else if( uiStatus == RS_NOT_LICENSED )
				{
					SetError(strings.IDS_INSUFF_REPLAY_LICENSES_AVAILABLE + "\n\n" + strings.IDS_CONTACT_ADMIN);
					bRetVal = false;
				}
				else if( uiStatus == RS_LOGIN_EXPIRED )
				{
					// invalid login expire
					SetError(strings.IDS_LOGIN_EXPIRED_DESC);
					bRetVal = false;
				}
				else if( uiStatus == RS_REPLAY_COMPLETE )
				{
					// done, make application shut down
					bRetVal = false;
                    log.Info("Process Calls thread closed because Replay data requesting has finished");
				}
                else if (uiStatus == RS_CALL_NOT_AVAILABLE)
				{
					// call not availabel
					SetError(strings.IDS_CALL_UNAVAILABLE);					
					bRetVal = false;
				}
                else if (uiStatus == RS_NAS_NOT_CONNECTED)
				{
					// nas not available
					SetError(strings.IDS_NAS_UNAVAILABLE + "\n\n" + strings.IDS_CONTACT_ADMIN);
					bRetVal = false;
				}
                else if (uiStatus == RS_RECORDER_NOT_LICENSED)
				{
					// recorder not licensed
					SetError(strings.IDS_RECORDER_NOT_LICENSED + "\n\n" + strings.IDS_CONTACT_ADMIN);
					bRetVal = false;
				}
                else if (uiStatus == RS_NO_PERMISSION)
				{
					// no replay permissions
					SetError(strings.IDS_NO_REPLAY_PERMISSION + "\n\n" + strings.IDS_CONTACT_ADMIN);
					bRetVal = false;
				}
			}
			return bRetVal;
		}

		/// <summary>
		/// Live-acquire version of UpdateReplayStatus, sharing m_iStatus with it. It ends the loop
		/// on a repeated status and on any code not listed below.
		/// </summary>
		private bool GetLiveAcquireStatus(uint uiStatus, uint uiVersion)
		{
			bool bRetVal = false;

			if( uiStatus != m_iStatus )
			{
				m_iStatus = (int)uiStatus;

                //  Live Acquire in progress
                if (uiStatus == LAS_IN_PROGRESS)
                {
                    log.Info("Starting live acquire");

                    BuildCallContainer(m_strItemID, -1, uiVersion);
                    // The null check covers a container whose construction failed and was logged.
                    this.m_callContainer?.SetLiveAcquireMultiItemDetails(LiveAcquireDetails);

                    bRetVal = true;
                }
                else if (uiStatus == LAS_NO_AUDIO)
                {
                    // Do nothing, this is not an error
                    bRetVal = true;
                }
				else if( uiStatus == LAS_NOT_LICENSED )
				{
					SetError(strings.IDS_INSUFF_REPLAY_LICENSES_AVAILABLE + "\n\n" + strings.IDS_CONTACT_ADMIN);
					bRetVal = false;
				}
				else if( uiStatus == LAS_LOGIN_EXPIRED )
				{
					// invalid login expire
					SetError(strings.IDS_LOGIN_EXPIRED_DESC);
					bRetVal = false;
				}
                else if (uiStatus == LAS_COMPLETE)
                {
                    // done, make application shut down
                    bRetVal = false;
                    log.Info("SendRequest thread closed because Live Acquire data requesting is complete.");
                }
                else if (uiStatus == LAS_ITEM_NOT_AVAILABLE)
				{
					// call not available
					SetError(strings.IDS_LIVE_ACQUIRE_UNAVAILABLE);					
                    bRetVal = false;
				}
                else if (uiStatus == LAS_RECORDER_NOT_LICENSED)
				{
					// recorder not licensed
					SetError(strings.IDS_RECORDER_NOT_LICENSED + "\n\n" + strings.IDS_CONTACT_ADMIN);
					bRetVal = false;
				}
                else if (uiStatus == LAS_NO_PERMISSION)
				{
					// no replay permissions
					SetError(strings.IDS_NO_LIVE_ACQUIRE_PERMISSIONS + "\n\n" + strings.IDS_CONTACT_ADMIN);
					bRetVal = false;
				}
			}
			return bRetVal;
		}

		public bool IsCallComplete()
		{
			bool bRetVal = false;
			lock(m_callContLock)
			{
                if (m_callContainer != null)
                {
                    bRetVal = m_callContainer.IsCallComplete();
                }
			}
			return bRetVal;
		}

		/// <summary>
		/// True until the ProcessCalls thread has finished with the call
		/// </summary>
		public bool IsProcessingCalls()
		{
			// False before Start and once ProcessCalls returns.
			return m_processCalls.IsAlive;
		}

		public bool IsPreambleAvailable()
		{
			bool bRetVal = false;
            lock (m_callContLock)
            {
                if (m_callContainer != null)
                {
                    bRetVal = m_callContainer.PreambleAvailable();
                }
            }
			return bRetVal;
		}

		public long GetReadPosition()
		{
			long lRetVal = 0;
            lock (m_callContLock)
            {
                if (m_callContainer != null)
                {
                    lRetVal = m_callContainer.GetReadPosition();
                }
            }
            return lRetVal;
		}

		public string GetCallStartTime()
		{
			string szRetVal = "";
            lock (m_callContLock)
            {
                if (m_callContainer != null)
                {
                    szRetVal = m_callContainer.GetCallStartTime();
                }
            }
			return szRetVal;
		}

		public string GetCallEndTime()
		{
			string szRetVal = "";
            lock (m_callContLock)
            {
                if (m_callContainer != null)
                {
                    szRetVal = m_callContainer.GetCallEndTime();
                }
            }
			return szRetVal;
		}

		/// <summary>
		/// Pulls up to the requested number of samples from the container under the lock. For
		/// workspace replays the manager's own volumes and mono setting are then applied, because
		/// SetVolume does not forward them to the container in that mode. Returns 0 with a null
		/// buffer when there is no container.
		/// </summary>
		public long GetAudio(long lNumOutputSamples, out byte[] byOutputBuffer)
		{
			long lRetVal = 0;
			byOutputBuffer = null;
			lock (m_callContLock)
			{
				if (m_callContainer != null)
				{
					lRetVal = m_callContainer.GetAudio(lNumOutputSamples, out byOutputBuffer);
				}
			}

			// Apply volume changes if necessary (no effect will result if the required levels are already set)
			// Note: this is currently necessary for the single call workspace replay
			if (m_strWorkspace != null && m_strWorkspace != "")
			{
				m_VolEffects.ApplyEffect(byOutputBuffer, m_dLocalVolume, m_dRemoteVolume, m_bMono, false);
			}
			return lRetVal;
		}

		public long GetCallDuration()
		{
			long lRetVal = 0;
			lock(m_callContLock)
			{
                if (m_callContainer != null)
                {
                    lRetVal = m_callContainer.GetCallDuration(false);
                }
			}
			return lRetVal;
		}


		public long MoveToStart()
		{
			long lRetVal = 0;
			lock(m_callContLock)
			{
                if (m_callContainer != null)
                {
                    lRetVal = m_callContainer.MoveToStart();
                }
			}
			return lRetVal;
		}

		public long MoveReplayPosition(long lNumSamples)
		{
			long lRetVal = 0;
			lock(m_callContLock)
			{
                if (m_callContainer != null)
                {
                    lRetVal = m_callContainer.MoveReplayPosition(lNumSamples);
                }
			}
			return lRetVal;
		}

		public long MoveToEnd()
		{
			long lRetVal = 0;
			lock(m_callContLock)
			{
                if (m_callContainer != null)
                {
                    lRetVal = m_callContainer.MoveToEnd();
                }
			}
			return lRetVal;
		}

		public bool DeleteCall()
		{
			bool bRetVal = false;
			if (DeleteSelectedCall(m_strItemID))
			{
				bRetVal = true;
			}
			return bRetVal;
		}

		/// <summary>
		/// Stores the mute for containers built later and applies it to the current one.
		/// </summary>
		public void SetMute(bool bLocal, bool bMute)
		{
			// Store the values for future call containers
			if (bLocal)
			{
				m_bLocalMuted = bMute;
			}
			else
			{
				m_bRemoteMuted = bMute;
			}
			lock (m_callContLock)
			{
                if (m_callContainer != null)
                {
                    m_callContainer.SetMute(bLocal, bMute);
                }
			}
		}

		/// <summary>
		/// In workspace replays the value is only stored, and GetAudio applies it to each buffer.
		/// Otherwise the container applies it itself.
		/// </summary>
		public void SetVolume(bool bLocal, double dVolumeLevel)
		{
			// Store the values for future call containers
			if (bLocal)
			{
				m_dLocalVolume = dVolumeLevel;
			}
			else
			{
				m_dRemoteVolume = dVolumeLevel;
			}
			lock (m_callContLock)
			{
				if (null != m_callContainer && (null == m_strWorkspace || m_strWorkspace == ""))
				{
					m_callContainer.SetVolume(bLocal, dVolumeLevel);
				}
			}
		}

		public void SetMono(bool bMono)
		{
			// Store the values for future call containers
			m_bMono = bMono;
			lock (m_callContLock)
			{
                if (m_callContainer != null)
                {
                    m_callContainer.SetMono(bMono);
                }
			}
		}

        public void SetSpokenTimeVolume(double dVolumeLevel)
        {
            // Store the values for future call containers
            m_dSpokenTimeVolume = dVolumeLevel;
            lock (m_callContLock)
            {
                if( m_callContainer != null )
                {
                    m_callContainer.SetSpokenTimeVolume(dVolumeLevel);
                }
            }
        }

		/// <summary>
		/// Only the current container changes; m_fReplaySpeed keeps its value, so later containers
		/// use the ReplaySpeed property or registry value.
		/// </summary>
		public void SetReplaySpeed(float fReplaySpeed)
		{
			lock (m_callContLock)
			{
                if (m_callContainer != null)
                {
                    m_callContainer.SetReplaySpeed(fReplaySpeed);
                }
			}
		}

		/// <summary>
		/// Positions are narrowed to int without a check, so values above int.MaxValue wrap.
		/// </summary>
		public void SetLoopReplayPositions(long lLoopReplay_Start, long lLoopReplay_End, bool bIsForExport)
		{
			lock(m_callContLock)
			{
				if (null != m_callContainer)
				{
					m_callContainer.SetLoopReplayPositions((int)lLoopReplay_Start, (int)lLoopReplay_End, bIsForExport);
				}
			}
		}

		public void SetAVC(bool bSetAVC)
		{
			// Store the values for future call containers
			m_bAVC = bSetAVC;
			lock(m_callContLock)
			{
                if (m_callContainer != null)
                {
                    m_callContainer.SetAVC(bSetAVC);
                }
			}
		}

		/// <summary>
		/// In multi-channel mode the value is only stored. Otherwise it goes only to the current
		/// container and the stored value is left alone.
		/// </summary>
		public void SetSilentSuppression(bool bSilentSuppression)
		{
			// We need to swallow this if its an MCR to retain supression toggle button state
            if (m_uiReplayMode == MULTI_CHANNEL_REPLAY)
			{
				m_bSilentSuppression = bSilentSuppression;
			}
			else
			{
				lock (m_callContLock)
				{
                    if (m_callContainer != null)
                    {
                        m_callContainer.SetSilentSuppression(bSilentSuppression);
                    }
				}
			}
		}

		public void SetAudioBoost(bool bAudioBoost)
		{
			// Store the values for future call containers
			m_bAudioBoost = bAudioBoost;
			lock (m_callContLock)
			{
                if (m_callContainer != null)
                {
                    m_callContainer.SetAudioBoost(bAudioBoost);
                }
			}
		}

        /// <summary>
        /// Forwards only; the stored value used for new containers changes through the
        /// SpokenTimeLocalChan property.
        /// </summary>
        public void SetSpokenTimeLocalChannel(bool bSpokenTimeLocalChan)
        {
            lock (m_callContLock)
            {
                if (m_callContainer != null)
                {
                    m_callContainer.SetSpokenTimeLocalChannel(bSpokenTimeLocalChan);
                }
            }
        }

        public void SetSpokenTimeRemoteChannel(bool bSpokenTimeRemoteChan)
        {
            lock (m_callContLock)
            {
                if (m_callContainer != null)
                {
                    m_callContainer.SetSpokenTimeRemoteChannel(bSpokenTimeRemoteChan);
                }
            }
        }

        public void SetSpokenTimeIntroOnly(bool bSpokenTimeIntroOnly)
        {
            lock (m_callContLock)
            {
                if (m_callContainer != null)
                {
                    m_callContainer.SetSpokenTimeIntroOnly(bSpokenTimeIntroOnly);
                }
            }
        }

        /// <summary>
        /// Accepts volumes from -1 to 1 and ignores the same value repeated. For a single-call
        /// workspace replay, if the current call belongs to this timeline, both channels of the
        /// container take the new level at once. For example, setting timeline 3 to 0.5 while
        /// playing a call on timeline 3 sets local and remote to 0.5.
        /// </summary>
        public void SetTimelineVol(int iTimelineID, double dTimelineVol)
        {
            if (m_dTimelineVolsArray != null && 
                m_dTimelineVolsArray.Length > iTimelineID && 
                m_dTimelineVolsArray[iTimelineID] != dTimelineVol &&
                dTimelineVol >= -1 && dTimelineVol <= 1)    // -1 is used to decipher unset values, >0 accounts for mute, 1 is full volume
            {
                m_dTimelineVolsArray[iTimelineID] = dTimelineVol;
                log.Info("Timeline: " + iTimelineID.ToString() + " updated with volume level: " + dTimelineVol.ToString());
				
				// If its a Workspace call
                if (m_uiReplayMode != MULTI_CHANNEL_REPLAY && m_strWorkspace != null && m_strWorkspace != "" && m_lstCallInfo != null)
                {
                    // Search the timelines used and calls for that timeline
                    foreach (sCallInfo callInfo in m_lstCallInfo)
                    {
                        if (m_strItemID == callInfo.strCallID)
                        {
                            if (callInfo.iTimelineID == iTimelineID && m_callContainer != null)
                            {
                                m_callContainer.SetVolume(true, dTimelineVol);
                                m_callContainer.SetVolume(false, dTimelineVol);
                            }
                            break;
                        }
                    }
                }
            }
        }

		public long GetGraphData(out short[] sLocal, out short[] sRemote)
		{
			long lRetVal = 0;
			sLocal = null;
			sRemote = null;
			lock(m_callContLock)
			{
                if (m_callContainer != null)
                {
                    lRetVal = m_callContainer.GetGraphData(out sLocal, out sRemote);
                }
			}
			return lRetVal;
		}

		/// <summary>
		/// Stored only; GetAudioStream sets it to true anyway before use.
		/// </summary>
		public void SetHighPrecision(bool bHighPrecision)
		{
			// Store the values for future call containers
			m_bHighPrecision = bHighPrecision;
		}

		/// <summary>
		/// Multi-channel replay and a missing container report Unknown.
		/// </summary>
		public ReplayClasses.CallAuthenticationStatus GetCallAuthenticationStatus()
		{
			ReplayClasses.CallAuthenticationStatus cStatus = ReplayClasses.CallAuthenticationStatus.Unknown;
			lock(m_callContLock)
			{
                if (m_callContainer != null && m_uiReplayMode != MULTI_CHANNEL_REPLAY)
                {
                    cStatus = m_callContainer.GetCallAuthenticationStatus();
                }
			}
			return cStatus;
		}

		/// <summary>
		/// Multi-channel replay and a missing container report SIG_STANDARD.
		/// </summary>
		public ReplayClasses.REPLAY_AUTH_SIG_TYPE GetCallSignatureType(uint index)
		{
			ReplayClasses.REPLAY_AUTH_SIG_TYPE cStatus = ReplayClasses.REPLAY_AUTH_SIG_TYPE.SIG_STANDARD;
			lock(m_callContLock)
			{
                if (m_callContainer != null && m_uiReplayMode != MULTI_CHANNEL_REPLAY)
                {
                    cStatus = m_callContainer.GetCallSignatureType(index);
                }
			}
			return cStatus;
		}

		public bool IsCompressedNASCall()
		{
			bool bRetVal = false;

			lock(m_callContLock)
			{
                if (m_callContainer != null && m_uiReplayMode != MULTI_CHANNEL_REPLAY)
                {
                    bRetVal = m_callContainer.IsCompressedNASCall();
                }
			}

			return bRetVal;
		}

		public string[] GetCallSignatures()
		{
			string[] strRetVal = null;

			lock(m_callContLock)
			{
                if (m_callContainer != null && m_uiReplayMode != MULTI_CHANNEL_REPLAY)
                {
                    strRetVal = m_callContainer.GetCallSignatures();
                }
			}

			return strRetVal;
		}

		public string[] GetMD5HashCodes()
		{
			string[] strRetVal = null;

			lock(m_callContLock)
			{
                if (m_callContainer != null && m_uiReplayMode != MULTI_CHANNEL_REPLAY)
                {
                    strRetVal = m_callContainer.GetMD5HashCodes();
                }
			}

			return strRetVal;
		}

		/// <summary>
		/// Comparison usable with List.Sort. Both start times are parsed, and the sign of
		/// Difference decides the order.
		/// </summary>
		public static int CompareCallInfo(sCallInfo x, sCallInfo y)
		{
			ReplayClasses.CExtDandT xStart = new ReplayClasses.CExtDandT(x.strStartTime);
			ReplayClasses.CExtDandT yStart = new ReplayClasses.CExtDandT(y.strStartTime);

			return yStart.Difference(xStart, false);
		}

		// For MOTOPATCH
		public void SetAudioStream(System.IO.Stream Stream)
		{
			// Forwards straight to the container, so a container must exist.
			this.m_callContainer.SetAudioStream(Stream);
		}

        /// <summary>
        /// Gets the annotation detail for the call - only for licensed users
        /// </summary>
		private void GetAnnotationDetails()
        {
            // Wait here until call data has arrived because we might still be waiting for authentication details
            this.m_callDataReceived.WaitOne();

			// Each annotation record is a UInt32 field ID, an 81-byte name, a UInt32 data length,
			// a UInt32 edit flag, then the data: 93 fixed bytes plus data. Records start after the
			// 4-byte count.
			byte[] data = null;
            uint uiChunkID;

			uiChunkID = m_Communications.Request(out data, m_strAddress, "quantify", "?id=audiodata&action=getannotation&SessionID=" + m_strSessionID + "&itemid=" + m_strItemID + "&databaseid=" + m_strDatabaseID);

			// checking wrong or no license for call annotation
			if(!m_Communications.IsAuthenticated())
			{
				SetError(strings.IDS_NOT_AUTHENTICATED);
				return;
			}

            // if we have data and its what we expected
            if (data != null && data.Length >= 4 && uiChunkID == CHUNK_ID_CALLANNOTATION)
            {
				
				uint uiOffset = 0;
				m_uiNumAnnotationFields = System.BitConverter.ToUInt32(data, 0);
				// The flag follows the declared count, even if fewer fields turn out to parse.
				if (m_uiNumAnnotationFields > 0)
					m_bCallAnnotation = true;

				for(uint i=0; i < m_uiNumAnnotationFields; i++)
				{
					// The fixed part is checked before the data length is read from it; the
					// short-circuit keeps that read inside the buffer. The loop stops at the first
					// record that does not fit or at the 90-slot limit, and lowers the count to
					// the fields already parsed.
					if (i >= m_AnnotationFields.Length || !IsInBuffer(data, 4L + uiOffset, 93) ||
						!IsInBuffer(data, 97L + uiOffset, System.BitConverter.ToUInt32(data, (int)(89+uiOffset))))
					{
						log.ErrorFormat("getannotation response of {0} bytes does not hold {1} fields", data.Length, m_uiNumAnnotationFields);
						m_uiNumAnnotationFields = i;
						break;
					}

					m_AnnotationFields[i].uiFieldID		= System.BitConverter.ToUInt32(data, (int)(4+uiOffset));
					m_AnnotationFields[i].szFieldName	= System.Text.Encoding.UTF8.GetString( data, (int)(8+uiOffset), MAX_DB_FIELDNAME_LEN ).Replace("\0", "");
					m_AnnotationFields[i].uiFieldDataLen	= System.BitConverter.ToUInt32(data, (int)(89+uiOffset));
					m_AnnotationFields[i].uiAllowManualEdit	= System.BitConverter.ToUInt32(data, (int)(93+uiOffset));
					m_AnnotationFields[i].szFieldData	= System.Text.Encoding.UTF8.GetString( data, (int)(97+uiOffset), (int)m_AnnotationFields[i].uiFieldDataLen ).Replace("\0", "");
					m_AnnotationFields[i].szCurrentField = m_AnnotationFields[i].szFieldData;
					// Next record offset: a field with 10 data bytes advances uiOffset by 103, so
					// the next record starts at byte 107.
					uiOffset += (uint)(93+m_AnnotationFields[i].uiFieldDataLen);
				}

                m_bAnnotationDetailsObtained = true;
			}
		}

		/// <summary>
		/// Forwards without the lock, so a container must exist.
		/// </summary>
		public bool HasLoopReplayRewound()
		{
			return m_callContainer.HasLoopReplayRewound();
		}

		public void ResetLoopReplayRewound()
		{
			m_callContainer.ResetLoopReplayRewound();
		}


        /// <summary>
        ///  Gets a Replay Server domain client's user specified database fields which are hidden from view
        /// </summary>
        private void GetHiddenDBFieldIDs()
        {
            // Reply is a UInt32 count followed by that many UInt32 IDs. Parsing stops at the
            // declared count or at the end of the buffer, whichever comes first. IDs are appended
            // to the list without clearing it.
            byte[] data = null;
            uint uiChunkID = 0;
            
            try
            {
                uiChunkID = m_Communications.Request(out data, m_strAddress, "quantify", "?id=workspace&action=gethiddendbfieldids&SessionID=" + m_strSessionID);
            }
            catch (Exception ex)
            {
                log.Error("Failed to request users hidden DB Field IDs.");
                log.Debug(ex.StackTrace.ToString());
            }

            // Validate response
            if (data != null && data.Length >= 4 && uiChunkID == CHUNK_ID_HIDDEN_DB_FIELD_IDS)
            {
                // Get number of field IDs available
                uint uiNum_FieldIDs = System.BitConverter.ToUInt32(data, 0);

                // Get Field IDs
                if (uiNum_FieldIDs > 0)
                {
                    int intOffset = 4;  //skip past the initial 4 (count) bytes
                    for (int ifld = 0; ifld < uiNum_FieldIDs && intOffset + 4 <= data.Length; ifld++)
                    {
                        this.m_hiddenDBFieldIDs.Add(System.BitConverter.ToUInt32(data, intOffset));
                        intOffset += 4;
                    }
                }
            }
        }
        
        /// <summary>
        /// Requests the SRTP key for the current item through a separate communications object. The
        /// reply is a UInt32 status followed by UTF-8 text, which is the key when the status is OK
        /// and an error message otherwise. Any other outcome returns an empty string.
        /// </summary>
        private string GetSRTPEncryptionKey()
        {
            string key = string.Empty;

            byte[] data = null;
            ReplayClasses.CCommunications communicationsObj = new ReplayClasses.CCommunications("Replay App");
            uint chunkId = communicationsObj.Request(out data, m_strAddress, "quantify", "?id=audiodata&action=getsrtpkey&SessionID=" + m_strSessionID + "&itemid=" + m_strItemID + "&databaseid=" + m_strDatabaseID);
            if (chunkId == CHUNK_ID_SRTP_ENCRYPTION_KEY)
            {
                uint statusCode = BitConverter.ToUInt32(data, 0);
                string statusMessage = System.Text.Encoding.UTF8.GetString(data, 4, data.Length - 4);
                if (statusCode == GET_SRTP_KEY_STATUS_OK)
                {
                    key = statusMessage;
                }
                else
                {
                    log.ErrorFormat("getsrtpkey returned error {0}: {1}", statusCode, statusMessage);
                }
            }

            return key;
        }

        /// <summary>
        /// Builds an in-memory WAV file: the container's audio in high precision behind a 44-byte
        /// PCM header. The stream is returned positioned at its end, so a reader must rewind it
        /// first.
        /// </summary>
        public Stream GetAudioStream()
        {
            ReplayClasses.CCallContainer callContainer = m_callContainer;

            // Change quality if required
            m_bHighPrecision = true;
            callContainer.SetHighPrecision(m_bHighPrecision);

            // Get the wave data
            Stream waveformStream = callContainer.GetAudioStream(true);

            // Populate the wave header data
            m_waveHdr.szChunkID = "RIFF";
            // 36 covers the header bytes after the RIFF size field; the audio length is added
            // below. With 32000 data bytes the size becomes 32036.
            m_waveHdr.uiChunkSize = 36;
            m_waveHdr.szFormat = "WAVE";
            m_waveHdr.szSubChunk1ID = "fmt ";
            m_waveHdr.uiSubChunk1Size = 16;
            m_waveHdr.usAudioFormat = 1;
            m_waveHdr.usNumChannels = 2;
            m_waveHdr.uiSampleRate = m_callContainer != null ? m_callContainer.SamplesPerSecond : 8000;
            m_waveHdr.usBitsPerSample = m_callContainer != null ? m_callContainer.BitsPerSample : (ushort)16;
            // For 16-bit stereo the block is 2 x 2 = 4 bytes, so 8000 Hz gives a byte rate of
            // 32000. Without a container the defaults are 8000 Hz and 16 bits.
            m_waveHdr.usBlockAlign = (UInt16)(m_waveHdr.usNumChannels * (m_waveHdr.usBitsPerSample / 8));
            m_waveHdr.uiByteRate = m_waveHdr.uiSampleRate * m_waveHdr.usBlockAlign;
            m_waveHdr.szSubChunk2ID = "data";
            m_waveHdr.uiSubChunk2Size = 0;

            //Calculate the file length from the actual wave
            m_waveHdr.uiSubChunk2Size += (UInt32)waveformStream.Length;
            m_waveHdr.uiChunkSize += (UInt32)waveformStream.Length;
            //Write the wave header stuff, then the wave after it.
            MemoryStream waveFileStream = new MemoryStream();
            this.WriteWaveHeader(waveFileStream);
            waveformStream.CopyTo(waveFileStream);
            return waveFileStream;
        }

        /// <summary>
        /// Serialises m_waveHdr into exactly 44 bytes (4+4+4+4+4+2+2+4+4+2+2+4+4) and writes them
        /// at the start of the target. BitConverter uses the host byte order, which is
        /// little-endian on common hosts as WAV expects. Errors are logged, not thrown.
        /// </summary>
        private void WriteWaveHeader(System.IO.Stream fileStream)
        {
            Stream headerStream = null;
            try
            {
                byte[] buffHeader = new byte[44];
                headerStream = new MemoryStream(buffHeader);
                headerStream.Write(System.Text.Encoding.ASCII.GetBytes(m_waveHdr.szChunkID), 0, 4);
                headerStream.Write(System.BitConverter.GetBytes(m_waveHdr.uiChunkSize), 0, 4);
                headerStream.Write(System.Text.Encoding.ASCII.GetBytes(m_waveHdr.szFormat), 0, 4);
                headerStream.Write(System.Text.Encoding.ASCII.GetBytes(m_waveHdr.szSubChunk1ID), 0, 4);
                headerStream.Write(System.BitConverter.GetBytes(m_waveHdr.uiSubChunk1Size), 0, 4);
                headerStream.Write(System.BitConverter.GetBytes(m_waveHdr.usAudioFormat), 0, 2);
                headerStream.Write(System.BitConverter.GetBytes(m_waveHdr.usNumChannels), 0, 2);
                headerStream.Write(System.BitConverter.GetBytes(m_waveHdr.uiSampleRate), 0, 4);
                headerStream.Write(System.BitConverter.GetBytes(m_waveHdr.uiByteRate), 0, 4);
                headerStream.Write(System.BitConverter.GetBytes(m_waveHdr.usBlockAlign), 0, 2);
                headerStream.Write(System.BitConverter.GetBytes(m_waveHdr.usBitsPerSample), 0, 2);
                headerStream.Write(System.Text.Encoding.ASCII.GetBytes(m_waveHdr.szSubChunk2ID), 0, 4);
                headerStream.Write(System.BitConverter.GetBytes(m_waveHdr.uiSubChunk2Size), 0, 4);

                //Reset the read pointer.
                fileStream.Position = 0;
                fileStream.Write(buffHeader, 0, buffHeader.Length);
            }
            catch (Exception ex)
            {
                log.Error("Exception thrown while attempting to write wave header to file - " + ex.Message);
            }
            finally
            {
                if (headerStream != null)
                    headerStream.Close();
            }
        }

        /// <summary>
        /// Fetches a call's name/value details. The reply is a UInt32 response code and UInt32
        /// count, then per entry an Int32 field ID, a UInt32 name length, the name, a UInt32 data
        /// length and the data. A truncated reply gives an empty array. A non-OK code with a
        /// non-zero count gives that many default entries.
        /// </summary>
        public ReplayClasses.CCallContainer.sCallDetails[] GetCallDetails(string strCallId)
        {
            byte[] data;
            uint RESPONSE_OK = 1;
            const uint RESPONSE_ERROR_PERMISSION = 6;
            const uint CHUNK_ID_CALLDETAILS = 8;

            ReplayClasses.CCommunications communicationsObj = new ReplayClasses.CCommunications("Replay App");
            ReplayClasses.CCallContainer.sCallDetails[] callDetails = new ReplayClasses.CCallContainer.sCallDetails[0];

            uint chunkId = communicationsObj.Request(out data, m_strAddress, "quantify", "?id=audiodata&action=getcalldetails&SessionID=" + m_strSessionID + "&itemid=" + strCallId + "&databaseid=" + m_strDatabaseID);
            if ((chunkId != RESPONSE_ERROR_PERMISSION) && (chunkId == CHUNK_ID_CALLDETAILS) && data != null && data.Length >= 8)
            {
                uint responseCode = BitConverter.ToUInt32(data, 0);
                uint callDetailsCount = BitConverter.ToUInt32(data, 4);

                // Each entry holds at least a field ID and two length values
                if (callDetailsCount > (uint)((data.Length - 8) / 12))
                {
                    log.ErrorFormat("getcalldetails response of {0} bytes does not hold {1} entries", data.Length, callDetailsCount);
                    return callDetails;
                }
                callDetails = new ReplayClasses.CCallContainer.sCallDetails[callDetailsCount];

                int offset = 4;
                if ((responseCode == RESPONSE_OK) && (callDetailsCount > 0))
                {
                    for (int i = 0; i < callDetails.Length; i++)
                    {
                        // Offsets are shifted by 4 from the data. With a name length of 5 and a
                        // data length of 3, the ID is at byte 8, the name length at 12, the name
                        // at 16–20, the data length at 21, the data at 25–27, and the next ID at
                        // 28.
                        if (!IsInBuffer(data, 4L + offset, 8))
                        {
                            log.ErrorFormat("getcalldetails response of {0} bytes is truncated", data.Length);
                            return new ReplayClasses.CCallContainer.sCallDetails[0];
                        }
                        callDetails[i].iFieldID = BitConverter.ToInt32(data, 4 + offset);
                        offset += 4;

                        uint fieldNameLen = BitConverter.ToUInt32(data, 4 + offset);
                        // The name and the following 4-byte data length are checked together,
                        // before the length is read.
                        if (!IsInBuffer(data, 8L + offset, fieldNameLen) || !IsInBuffer(data, 8L + offset + fieldNameLen, 4))
                        {
                            log.ErrorFormat("getcalldetails response of {0} bytes is truncated", data.Length);
                            return new ReplayClasses.CCallContainer.sCallDetails[0];
                        }
                        callDetails[i].szFieldName = System.Text.Encoding.UTF8.GetString(data, 8 + offset, (int)fieldNameLen).Replace("\0", "");
                        offset += (int)(4 + fieldNameLen);

                        uint fieldDataLen = BitConverter.ToUInt32(data, 4 + offset);
                        if (!IsInBuffer(data, 8L + offset, fieldDataLen))
                        {
                            log.ErrorFormat("getcalldetails response of {0} bytes is truncated", data.Length);
                            return new ReplayClasses.CCallContainer.sCallDetails[0];
                        }
                        callDetails[i].szFieldData = System.Text.Encoding.UTF8.GetString(data, 8 + offset, (int)fieldDataLen).Replace("\0", "");
                        offset += (int)(4 + fieldDataLen);
                    }
                }
            }
            return callDetails;
        }

        /// <summary>
        /// Uses long arithmetic so that start plus a large uint length cannot overflow. With 100
        /// bytes, start 96 and length 4 fit, and length 5 does not.
        /// </summary>
        private static bool IsInBuffer(byte[] data, long start, long length)
        {
            return start >= 0 && length >= 0 && start + length <= data.Length;
        }
    }
}
