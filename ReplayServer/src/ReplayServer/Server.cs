/*
 * Hosts the replay web endpoints either as a Windows service or as a console program. OnStart
 * reads the configuration and builds an http and an https prefix for each of the replay and
 * signature endpoints. It prepares certificates and the netsh port binding unless the registry
 * asks for a custom certificate, sets the service's restart-on-failure actions, and then starts a
 * WebServer that calls SendResponse for every request. Each replay request builds a new Server,
 * which parses the query arguments, queries the quantify endpoint and creates a call manager; the
 * request then runs Start and GetAudio in that order. GetAudio stores the call's signature values
 * in a static dictionary keyed by item id. A later signature request reads those values back from
 * it.
 */
using log4net;
using ReplayClasses;
using ReplayPlugin.WaveOut;
using SimpleWebServer;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceProcess;
using System.Resources;
using System.Security.AccessControl;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;
using System.Windows;
using Microsoft.Win32;

namespace ReplayServer
{
    /// <summary>
    /// An instance holds the state of a single replay request. The static members hold the web
    /// server and the signature values that outlive each request.
    /// </summary>
    class Server
    {
        /// <summary>
        /// ReplayService's constructor assigns this value as its ServiceBase name.
        /// </summary>
        public const string ServiceName = "ReplayService";
        /// <summary>
        /// OnStart creates this and OnStop stops it, so OnStop relies on OnStart having run first.
        /// </summary>
        private static WebServer ws;
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Passed by reference to the call manager in Start. The timelineid argument only changes
        /// it when it already holds exactly one entry.
        /// </summary>
        private List<CCallManager.sCallInfo> m_lstCallInfo;
        private ReplayPlugin.WaveOut.WaveFormat m_WaveFormat;

        private ResourceManager m_rmSampleResources;
        /// <summary>
        /// Only created by SetArguments when the query is non-empty and not an error marker. Start
        /// and GetAudio both need it.
        /// </summary>
        private CCallManager m_CallManager;
        private CCommunications m_Communications;

        private string m_strLangID;
        private System.Globalization.CultureInfo m_CultureInfo;
        /// <summary>
        /// Stays null unless an address argument is given. SendResponse uses that null to decide
        /// whether to replay at all.
        /// </summary>
        private string m_strAddress;
        private string m_strRecorderID;
        private string m_strSessionID;
        private string m_strCurrentUserID;
        private string m_strItemID;
        private string m_strDatabaseID;
        private string m_strReplayMode;
        /// <summary>
        /// Converted from the replaymode text with Convert.ToUInt32, so a non-numeric value throws
        /// out of the constructor.
        /// </summary>
        private uint m_uiReplayMode;
        private string m_strWorkspace;
        private string m_strCallListID;
        private bool m_bUsingSSLConnection;
        private bool m_bHighPrecision;
        /// <summary>
        /// True unless autoplaydisabled=1 is given, but it stays false when the argument is absent
        /// because that is the bool default.
        /// </summary>
        private bool m_StartAutoPlay;

        /// <summary>
        /// Collects errors from argument parsing, the quantify queries and the call manager. Any
        /// entry makes the replay endpoint answer with a 500 error body instead of audio.
        /// </summary>
        public List<string> m_aErrors;
        const int SINGLE_CALL_REPLAY = 0;
        const int LIVE_ACQUIRE_REPLAY = 1;

        /// <summary>
        /// Chunk ids returned by CCommunications.Request. Each quantify query accepts a reply only
        /// when its id matches the one that query expects.
        /// </summary>
        const int CHUNK_ID_CALLANNOTATION_RESPONSE = 5;
        const int CHUNK_ID_LOGINEXPIRED = 6;
        const int CHUNK_ID_CALLDETAILS = 8;
        const int CHUNK_ID_CALL_ID_LIST = 20;
        const int CHUNK_ID_SEARCH_ORDER_PREF = 23;
        const int CHUNK_ID_QUANTIFY_DIRECTORY = 29;
        const int CHUNK_ID_ECHO_SETTING = 30;
        const int CHUNK_ID_REPLAY_AUDIO_OUTSIDE_CTI = 31;

        const int CHUNK_ID_GET_REMOTE_SESSION_FOR_REPLAY = 34;
        const int CHUNK_ID_SESSION_EXPIRED = 35;

        const int CHUNK_ID_AUDIO_DURATION_MODIFIER_PERCENT = 37;
        const int CHUNK_ID_UNDEFINED = 100;

        /// <summary>
        /// Static so that a later signature request can read what a replay request stored. It is
        /// keyed by item id without the time suffix, and each replay of the same item overwrites
        /// the entry.
        /// </summary>
        private static Dictionary<string, Dictionary<string, string>> m_dictCertificates = new Dictionary<string, Dictionary<string, string>>();
        private ResourceManager m_ResourceManager;

        // Context of the creating thread, used to marshal live acquire notifications.
        private SynchronizationContext m_syncContext = null;

        /// <summary>
        /// Set from the screens argument with Convert.ToBoolean, which accepts only true or false
        /// text in any case and throws on anything else.
        /// </summary>
        public bool CallHasScreens { get; private set; }

        /// <summary>
        /// Creates the server for a single request.
        /// </summary>
        /// <remarks>
        /// Constructor,
        /// Capture the synchronisation context.
        /// Create Sample Resources.
        /// Set Arguments.
        /// </remarks>
        public Server(string strArguments)
        {
            // Initialise the snychronisation context to the calling thread for later synchronisation.
            m_syncContext = SynchronizationContext.Current ?? new SynchronizationContext();

            // Starts empty and is shared with the call manager by reference in Start.
            m_lstCallInfo = new List<CCallManager.sCallInfo>();

            m_WaveFormat = new ReplayPlugin.WaveOut.WaveFormat(8000, 16, 2);
            // One communications object per request. SetArguments may switch it to SSL, and both
            // quantify queries go through it.
            m_Communications = new CCommunications("Replay App");

            m_aErrors = new List<string>();

            // Runs before SetArguments, so the language id has not been read yet at this point.
            SetSampleResources();
            // With a null or empty query this leaves the address and call manager null, and
            // SendResponse then skips Start.
            SetArguments(strArguments);
        }

        /// <summary>
        /// Start the call manager.
        /// </summary>
        public void Start()
        {
            // Requires SetArguments to have created the call manager.
            m_CallManager.Start(ref m_rmSampleResources, ref m_WaveFormat, ref m_lstCallInfo);            
        }

        /// <summary>
        /// Returns an empty string for null or empty input, the single entry for one value, and a
        /// fixed placeholder for two or more; for example {"a","b"} gives "(Multiple Signatures)".
        /// </summary>
        public string GetSignatureToDisplay(string[] sSignatures)
        {
            string sSignature = "";

            if (sSignatures != null)
            {
                if (sSignatures.Length == 1)
                {
                    sSignature = sSignatures[0];
                }
                else if (sSignatures.Length > 1)
                {
                    sSignature = "(Multiple Signatures)";
                }

            }

            return sSignature;
        }

        /// <summary>
        /// Blocks the request thread, polling once a second while the call is both incomplete and
        /// still being processed, so either completion or the manager giving up ends the wait.
        /// </summary>
        public ReplayResponseStream GetAudio()
        {
            // wait for the complete audio to be converted, or for the call manager to give up on the call
            do
            {
                Thread.Sleep(1000);
            }
            while (!m_CallManager.IsCallComplete() && m_CallManager.IsProcessingCalls());

            // need to retrieve any errors after we have done the replay as we could get authentication errors
            m_aErrors.AddRange(m_CallManager.m_aErrors);
            // Any error returns an empty result, which SendResponse then replaces with the error
            // JSON.
            if (HasErrors())
            {
                return default(ReplayResponseStream);
            }

            // The cast below requires the call manager to hand back a MemoryStream; any other
            // stream type throws InvalidCastException.
            Stream fileStream = m_CallManager.GetAudioStream();

            SetInfo(string.Format("Responding with audio for call id {0}", m_strItemID));

            ReplayResponseStream audio = default(ReplayResponseStream);
            audio.stream = (MemoryStream)fileStream;

            // Signatures are stored only after the audio is ready, so a signature request for the
            // same item finds them only once a replay of it has completed.
            m_dictCertificates[m_strItemID] = new Dictionary<string, string>() {
                        { "signature_generated", GetSignatureToDisplay(m_CallManager.GetMD5HashCodes()) },
                        { "signature", GetSignatureToDisplay(m_CallManager.GetCallSignatures()) }
            };

            return audio;
        }

        /// <summary>
        /// Wraps the list as {"errors":[...]} with status 500; for example ["x"] becomes
        /// {"errors":["x"]}.
        /// </summary>
        public static ReplayResponseJSON GetErrorResponse(List<string> errors)
        {
            JavaScriptSerializer oSerializer = new JavaScriptSerializer();
            Dictionary<string, List<string>> dict = new Dictionary<string, List<string>>();
            dict.Add("errors", errors);

            return new ReplayResponseJSON
            {
                jsonString = oSerializer.Serialize(dict),
                responseCode = 500
            };
        }

        /// <summary>
        /// Static, so it reads only what earlier replays stored. For example itemid=123_456 looks
        /// up the entry for 123. A missing itemid or an item not yet replayed yields the 500 error
        /// response.
        /// </summary>
        public static ReplayResponseJSON GetSignatureResponse(string strArguments)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            JavaScriptSerializer oSerializer = new JavaScriptSerializer();
            String[] arrArguments = GetArguments(strArguments);
            foreach (string argument in arrArguments)
            {
                String[] arrParams = argument.Split(new Char[] { '=' });
                // When several itemid arguments match stored entries, the last one wins. An itemid
                // with no value throws at the index below.
                if (arrParams[0] == "itemid")
                {
                    String[] id = arrParams[1].Split(new Char[] { '_' });
                    if (m_dictCertificates.ContainsKey(id[0]))
                    {
                        dict = m_dictCertificates[id[0]];
                    }
                }
            }

            ReplayResponseJSON responseObject = default(ReplayResponseJSON);
            if (dict.Count > 0)
            {
                responseObject.jsonString = oSerializer.Serialize(dict);
                responseObject.responseCode = 200;
            }
            else
            {
                List<string> errors = new List<string>();
                errors.Add("Error retrieving certificate values");
                responseObject = GetErrorResponse(errors);
            }

            return responseObject;
        }

        /// <summary>
        /// Converts underscore codes such as pt_BR to culture names such as pt-BR. The codes de,
        /// it, no and gbr, a null id and any unknown code all fall back to en-GB, because switching
        /// on a null string takes the default branch.
        /// </summary>
        private System.Globalization.CultureInfo GetCultureInfo(string strLangID)
        {
            System.Globalization.CultureInfo CultureInfo = new System.Globalization.CultureInfo("en-GB");

            switch (strLangID)
            {
                case "fr": CultureInfo = System.Globalization.CultureInfo.GetCultureInfo("fr-FR"); break;
                case "pt_BR": CultureInfo = System.Globalization.CultureInfo.GetCultureInfo("pt-BR"); break;
                case "es": CultureInfo = System.Globalization.CultureInfo.GetCultureInfo("es-ES"); break;
                case "zh_CN": CultureInfo = System.Globalization.CultureInfo.GetCultureInfo("zh-CN"); break;
                case "zh_TW": CultureInfo = System.Globalization.CultureInfo.GetCultureInfo("zh-TW"); break;
                case "de": case "it": case "no": case "gbr":
                default: CultureInfo = System.Globalization.CultureInfo.GetCultureInfo("en-GB"); break;
            }

            return CultureInfo;
        }

        /// <summary>
        /// Logs the message and records it. Recording it is what makes HasErrors return true.
        /// </summary>
        private void SetError(string strError)
        {
            log.Error(strError);
            m_aErrors.Add(strError);
        }

        /// <summary>
        /// Logs at warn level and echoes the message to the console.
        /// </summary>
        private static void SetInfo(string strInfo)
        {
            // Log
            log.Warn(strInfo);
            Console.WriteLine(strInfo);
        }
        public bool HasErrors()
        {
            return m_aErrors.Count > 0;
        }

        /// <summary>
        /// Trims '?' from both ends and splits on '+'; for example "?a=1+b=2" gives ["a=1","b=2"].
        /// A null argument throws, so callers check for it or pass Url.Query, which is never null.
        /// </summary>
        private static string[] GetArguments(string strArguments)
        {
            strArguments = strArguments.Trim(new Char[] { '?' });
            return strArguments.Split(new Char[] { '+' });
        }
        /// <summary>
        /// Fills the request fields from name=value pairs, then sets up SSL and culture, fetches
        /// the quantify settings and creates the call manager. Each step after the loop depends on
        /// the fields that the loop set.
        /// </summary>
        private void SetArguments(string strArguments)
        {
            log.Warn("Initialised with arguments: " + strArguments);

            if (strArguments != null && strArguments.Length != 0)
            {
                String[] arrArguments = GetArguments(strArguments);

                // There will be a maximum of 8k of args sent, we have a maximum of 3 SR_CALLS values to be sent.
                if ((arrArguments.Length) >= 3 && (arrArguments[0] == "error"))
                {
                    // A first argument of "error" supplies two values to the message, as in
                    // "error+5+3". Parsing stops here, so no address or call manager is set.
                    SetError(string.Format(strings.IDS_TOO_MANY_SR_CALLS, arrArguments[1], arrArguments[2]));
                    return;
                }

                for (int iArg = 0; iArg < arrArguments.Length; iArg++)
                {
                    // A value is cut at any further '=', as "a=b=c" gives "b". A known name
                    // without '=' throws when its value is read, and unknown names are ignored.
                    String[] arrParams = arrArguments[iArg].Split(new Char[] { '=' });

                    switch (arrParams[0])
                    {
                        case "address": m_strAddress = arrParams[1]; break;
                        case "recorderid":
                        // Both names write the same field, so the later one in the query wins.
                        case "hostrecorderid": m_strRecorderID = arrParams[1]; break;
                        case "sessionid": m_strSessionID = arrParams[1]; break;
                        case "userid": m_strCurrentUserID = arrParams[1]; break;
                        case "itemid":
                            {
                                // For example 123_456 stores 123 as the item and 456 as the item
                                // time, while 123 on its own leaves the time null.
                                String[] arrItemidComps = arrParams[1].Split(new Char[] { '_' });
                                m_strItemID = arrItemidComps[0];
                                m_strItemTime = arrItemidComps.Length > 1 ? arrItemidComps[1] : null;
                                break;
                            }
                        case "databaseid": m_strDatabaseID = arrParams[1]; break;
                        case "langid": m_strLangID = arrParams[1]; break;
                        case "replaymode": m_strReplayMode = arrParams[1]; m_uiReplayMode = Convert.ToUInt32(m_strReplayMode); break;
                        // Only %20 is decoded; any other percent escape stays as it is.
                        case "workspace": m_strWorkspace = arrParams[1].Replace("%20", " "); break;
                        case "calllistid": m_strCallListID = arrParams[1]; break;
                        case "timelineid":
                            {
                                // The single entry is copied out, changed and written back at
                                // index 0 for the change to reach the list. A non-numeric id
                                // throws.
                                if ((m_lstCallInfo != null) && (m_lstCallInfo.Count == 1))
                                {
                                    CCallManager.sCallInfo s_CallInfo = m_lstCallInfo[0];
                                    s_CallInfo.iTimelineID = Convert.ToInt32(arrParams[1]);
                                    m_lstCallInfo[0] = s_CallInfo;
                                }
                                break;
                            }
                        case "sslconnection":
                            {
                                String strSSLConnection = arrParams[1];
                                m_bUsingSSLConnection = (strSSLConnection == "1" ? true : false);
                                break;
                            }

                        case "screens":
                            {
                                CallHasScreens = Convert.ToBoolean(arrParams[1]);
                                break;
                            }
                        case "highprecision":
                            {
                                m_bHighPrecision = arrParams[1] == "1";
                                break;
                            }
                        case "autoplaydisabled":
                            {
                                m_StartAutoPlay = arrParams[1] != "1";
                                break;
                            }
                    }
                }

                // Only sslconnection=1 changes the port. The else branch clears only the SSL flag.
                if (m_bUsingSSLConnection)
                {
                    m_Communications.SetPort(m_Communications.SSLPort);
                    m_Communications.UsingSSL = true;

                }
                else
                {
                    // The SSL setting is shared by all requests, so a plain request clears it
                    m_Communications.UsingSSL = false;
                }

                // Setting the UI culture on the request thread makes culture-dependent resource
                // lookups on that thread use the requested language.
                m_CultureInfo = GetCultureInfo(m_strLangID);
                System.Threading.Thread.CurrentThread.CurrentUICulture = m_CultureInfo;

                // Now, create the replay resource manager.
                m_ResourceManager = new ResourceManager("ReplayServer.strings", System.Reflection.Assembly.GetExecutingAssembly());

                // Initialise Quantify Directories
                if (m_strAddress != null)
                {
                    // Queried only when an address is known, because the request is sent to that
                    // address.
                    GetQuantifyDir();
                }
                // A failed authentication here adds an error but does not stop the call manager
                // from being created below.
                GetAudioDurationModifierPercent();

                // Built after both quantify queries so it receives the modifier they fetched. It
                // is created even when errors have been recorded, and only the caller acts on
                // those errors.
                m_CallManager = new CCallManager(m_strAddress, m_strRecorderID, m_strSessionID, m_strCurrentUserID,
                    m_strDatabaseID, m_strLangID, m_strReplayMode, m_uiReplayMode,
                    m_strItemID, m_strWorkspace, m_strCallListID, m_CultureInfo, m_ResourceManager, m_Communications,
                    m_audioDurationModifierPercent);

                if (m_uiReplayMode == (uint)LIVE_ACQUIRE_REPLAY)
                {
                    // In live acquire mode, call-list change events are posted to the context
                    // captured in the constructor rather than handled on the thread that raised
                    // them.
                    m_CallManager.LiveAcquireDetails.OnKnownCallsChanged += (o, args) => m_syncContext.Post(_ => CallManager_OnLiveAcquiredCallsChanged(o, args), null);
                }
            }
        }

        /// <summary>
        /// Reset to 0 before each fetch. Only values from -100 to 100 are ever stored.
        /// </summary>
        int m_audioDurationModifierPercent = 0;
        /// <summary>
        /// UTF-8 text of the quantify directory reply. It stays null when the fetch fails or no
        /// address was given.
        /// </summary>
        String m_strQuantifyDir;
        /// <summary>
        /// The part of the itemid after the first underscore, or null when there is none.
        /// </summary>
        String m_strItemTime;

        // function to retrieve the audio duration modifier percentage to apply
        private void GetAudioDurationModifierPercent()
        {
            // Requests a signed percentage from the quantify endpoint and keeps it only if the
            // reply id is 37 and the value is within ±100. Otherwise the modifier stays 0.
            byte[] inBuff = null;
            uint dw = 0;

            // must set here otherwise it will contain the current modifier
            m_audioDurationModifierPercent = 0;

            // retrieve the audio duration modifier percentage, don't care what type the error is retrieving it, its not important enough
            try
            {
                string strRequest = "?id=audiodata&action=getaudiodurationmodifier&SessionID=" + m_strSessionID;
                // A transport exception is only logged. The authentication check below still runs,
                // and a null buffer leaves the modifier at 0.
                dw = m_Communications.Request(out inBuff, m_strAddress, "quantify", strRequest);
            }
            catch (Exception e)
            {
                log.Error("Exception getting audio duration modifier percentage: " + e.Message);
                log.Debug(e.StackTrace.ToString());
            }

            // Checked even after an exception. An unauthenticated session records an error that
            // later turns the replay into a 500 response.
            if (!m_Communications.IsAuthenticated())
            {
                SetError(strings.IDS_NOT_AUTHENTICATED);
                return;
            }

            // is the response for this request
            if (inBuff is byte[] && inBuff.Length > 0 && dw == CHUNK_ID_AUDIO_DURATION_MODIFIER_PERCENT)
            {
                // Reads the first four bytes in machine byte order. A reply shorter than four
                // bytes throws here.
                Int32 percentModifier = BitConverter.ToInt32(inBuff, 0);

                // For example -25 is kept, while 150 is logged and ignored, leaving 0.
                if (Math.Abs(percentModifier) <= 100)
                {
                    m_audioDurationModifierPercent = percentModifier;
                }
                else
                {
                    log.ErrorFormat("Ignoring invalid audio duration modifier percentage: {0}%", percentModifier);
                }
            }
        }

        /// <summary>
        /// Follows the same request, exception and authentication pattern as the duration modifier
        /// query. It accepts only a reply with id 29 and decodes it as UTF-8.
        /// </summary>
        private void GetQuantifyDir()
        {
            byte[] inBuff = null;
            uint dw = 0;

            try
            {
               string strRequest = "?id=audiodata&action=getquantifydirectory&SessionID=" + m_strSessionID;
                dw = m_Communications.Request(out inBuff, m_strAddress, "quantify", strRequest);
            }
            catch (Exception e)
            {
                log.Error("Exception getting Quantify Directory: " + e.Message);
                log.Debug(e.StackTrace.ToString());
            }

            if (!m_Communications.IsAuthenticated())
            {
                SetError(strings.IDS_NOT_AUTHENTICATED);
                return;
            }

            if (inBuff is byte[] && inBuff.Length > 0 && dw == CHUNK_ID_QUANTIFY_DIRECTORY)
            {
                m_strQuantifyDir = System.Text.Encoding.UTF8.GetString(inBuff);
            }
        }

        /// <summary>
        /// Invoked on the captured synchronisation context through the Post set up in SetArguments.
        /// </summary>
        private void CallManager_OnLiveAcquiredCallsChanged(object sender, EventArgs eventArgs)
        {
        }

        /// <summary>
        /// Creates a resource manager for an embedded sample set and probes it for zero_pcm. If the
        /// lookup throws, it falls back to the Samples_Eng set.
        /// </summary>
        private void SetSampleResources()
        {
            String sampleResource = "Samples_Eng";

            if (m_strLangID == "gbr")
            {
                sampleResource = "Samples_Eng";
            }
            else
            {
                sampleResource = "Samples_Eng";
            }

            Assembly assemblyCallManager = System.Reflection.Assembly.GetExecutingAssembly();

            m_rmSampleResources = new ResourceManager("ReplayServer.Resources." + sampleResource, assemblyCallManager);
            try
            {
                m_rmSampleResources.GetObject("zero_pcm");
            }
            catch
            {
                m_rmSampleResources = new ResourceManager("ReplayServer.Resources.Samples_Eng", assemblyCallManager);
            }
        }

        /// <summary>
        /// Returns the folder of the assembly that Application.ResourceAssembly reports. SetupHTTPS
        /// reads the certificate files from there.
        /// </summary>
        private static String GetDeployedLocation()
        {
            // This uses the App Resource Assy
            FileInfo applicationAssemblyInfo = new FileInfo(Application.ResourceAssembly.Location);
            return applicationAssemblyInfo.DirectoryName;
        }

        /// <summary>
        /// Send Response
        /// Handles a request to the replay or signature endpoint
        /// and returns the object to respond with.
        /// </summary>
        public static object SendResponse(HttpListenerRequest request)
        {
            // Called by the web server for each request. The first path segment selects the
            // endpoint and the query string carries the arguments.
            String arguments = request.Url.Query;

            SetInfo(string.Format("Requested URL: {0}", request.Url));

            // URL is formed: http://localhost:8880/xxxxxxxx or http://localhost:8880/xxxxxxxx/* / where * could be any number of directories
            // Where xxxxxxxx is the endpoint the user is trying to access so we need the 2nd (index 1) segment
            string endpoint = request.Url.Segments[1].Trim('/');
            // Any endpoint other than replay or signature gets this plain object back.
            Object returnStream = new object();

            switch (endpoint)
            {
                case "replay":
                    {
                        // A new Server is built for every replay, so per-request fields are never
                        // shared; only the static fields carry across requests.
                        Server server = new Server(arguments);
                        // The address is null for an empty query, for an error marker, or when no
                        // address argument was given. In those cases the call manager is not
                        // started.
                        if (server.m_strAddress != null)
                        {
                            // start the call manager if an address has been entered
                            server.Start();
                            returnStream = server.GetAudio();
                        }
                        else
                        {
                            server.SetError("Ignoring request");
                        }

                        // display any errors retrieved
                        if (server.HasErrors())
                        {
                            // Errors take precedence over any audio result, including errors
                            // recorded during construction.
                            returnStream = GetErrorResponse(server.m_aErrors);
                        }
                    }
                    break;
                case "signature":
                    {
                        returnStream = GetSignatureResponse(arguments);
                    }
                    break;
            }

            return returnStream;
        }

        /// <summary>
        /// When not interactive, the service control manager runs it through ReplayService.
        /// Otherwise it runs the same OnStart and OnStop as a console program until a key is
        /// pressed.
        /// </summary>
        static void Main(string[] args)
        {
            if (!Environment.UserInteractive)
            {
                // Running as service
                using (var service = new ReplayService())
                {
                    ServiceBase.Run(service);
                }
            }
            else
            {
                OnStart(args);
                // Running as console app
                Console.WriteLine("Press any key to quit.");
                Console.ReadKey();
                OnStop();
            }
        }

        public static void OnStart(string[] args)
        {
            // Each setting falls back to a default when it is empty: port 8880, httpsport 8443,
            // address localhost and platform x64.
            log.Warn("Starting service (" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString() + ")");
            NameValueCollection appSettings = ConfigurationManager.AppSettings;
            String httpPort = String.IsNullOrEmpty(appSettings["port"]) ? "8880" : appSettings["port"];
            String httpsPort = String.IsNullOrEmpty(appSettings["httpsport"]) ? "8443" : appSettings["httpsport"];
            String address = String.IsNullOrEmpty(appSettings["address"]) ? "localhost" : appSettings["address"];
            String platform = String.IsNullOrEmpty(appSettings["platform"]) ? "x64" : appSettings["platform"];

            string[] requestUris = new string[] { "replay", "signature" };
            string[] httpPrefixes = new string[requestUris.Length * 2];

            // use the configured port
            for (int i = 0; i < httpPrefixes.Length; i += 2)
            {
                httpPrefixes[i] = string.Format("http://{0}:{1}/{2}/", address, httpPort, requestUris[i / 2]);
                httpPrefixes[i + 1] = string.Format("https://{0}:{1}/{2}/", address, httpsPort, requestUris[i / 2]);
            }

            // The certificate and port binding are redone on every start unless the registry flag
            // is set.
            if (!UseCustomTlsCertificate(platform))
            {
                log.Info("UseCustomTlsCertificate: false. Setting up Contoso TLS certificate.");
                SetupHTTPS(httpsPort);
            }
            else
            {
                log.Info("UseCustomTlsCertificate: true. Using custom TLS certificate.");
            }

            // Reapplies the service failure actions on every start.
            SetupServiceResilience();

            // start the web server
            ws = new WebServer(SendResponse, httpPrefixes);
            ws.Run();
        }

        public static void OnStop()
        {
            log.Warn("Stopping service.");
            // Throws if OnStart has not created the web server.
            ws.Stop();
        }

        /// <summary>
        /// Returns true only when the registry value's text is exactly "true". A platform other
        /// than x64 reads the 32-bit registry view, and a missing key or value gives false.
        /// </summary>
        private static Boolean UseCustomTlsCertificate(String platform)
        {
            RegistryKey localKey = (platform == "x64") ?
                                    RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64)
                                    : RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);

            RegistryKey innerKey = localKey.OpenSubKey(@"SOFTWARE\Contoso Systems\ReplayServer\AppSettings");

            Object result = innerKey?.GetValue("UseCustomTlsCertificate");

            return result?.ToString() == "true";
        }

        /// <summary>
        /// Imports a root certificate, a key pair and a client certificate into the local machine
        /// stores. It then uses netsh to remove any binding on the HTTPS port and bind a fixed
        /// certificate hash on all IPv4 addresses. Every failure is only logged and startup
        /// continues.
        /// </summary>
        private static void SetupHTTPS(String httpsPort)
        {
            try
            {
                // Add Root Certificate.
                String certCaFile = GetDeployedLocation() + "\\ixviraSecureReplayCA.cer";
                CreateStoreAndAddCert(StoreName.Root, StoreLocation.LocalMachine, certCaFile);

                // Add Key Certificate.
                String certKeyFile = GetDeployedLocation() + "\\ixviraSecureReplayKeyFile.pfx";
                CreateStoreAndAddCert(StoreName.My, StoreLocation.LocalMachine, certKeyFile);

                // Add Client Certificate. This is required at client connection end.
                String certClientFile = GetDeployedLocation() + "\\ixviraSecureReplayClient.cer";
                CreateStoreAndAddCert(StoreName.My, StoreLocation.LocalMachine, certClientFile);

                // Only a numeric port may be passed on to the command line.
                ushort port;
                // Parsing to ushort ensures that only a number from 0 to 65535 reaches the netsh
                // arguments.
                if (!ushort.TryParse(httpsPort, out port))
                {
                    log.Error("Invalid HTTPS port: " + httpsPort);
                    return;
                }

                // Start Command Process.
                Process pCommand = new Process();
                ProcessStartInfo processStartInfo = new ProcessStartInfo();
                processStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                processStartInfo.UseShellExecute = false;
                // Now redirect output to stream rather than console.
                processStartInfo.RedirectStandardOutput = true;

                // Start the Remove SSL Cert.
                processStartInfo.FileName = "netsh.exe";
                // Removes any existing binding first, because netsh does not add a binding for a
                // port that already has one. The delete's output is read and discarded.
                processStartInfo.Arguments = "http delete sslcert ipport = 0.0.0.0:" + port;
                pCommand.StartInfo = processStartInfo;
                pCommand.Start();
                // Reading output to the end before WaitForExit stops a full redirected pipe from
                // stalling the child process.
                String output = pCommand.StandardOutput.ReadToEnd();
                pCommand.WaitForExit();

                // Start the Set SSL port 8443 to certificate in store.
                processStartInfo.Arguments = "http add sslcert ipport = 0.0.0.0:" + port + " certhash = 5fd888782bb13aa7e96e001513c6f4695cc33bd5 appid ={b1beea0b-9b4e-414a-8837-521729a58d4d}";
                // The same Process object is started again with the add arguments. Its result is
                // only logged, so a failed binding does not stop startup.
                pCommand.StartInfo = processStartInfo;
                pCommand.Start();
                output = pCommand.StandardOutput.ReadToEnd();
                log.Error("HTTPS cert port association output: " + output);
                pCommand.WaitForExit();
            }
            catch (Exception e)
            {
                log.Error("Certificate setup error " + e.ToString());
            }
        }

        /// <summary>
        /// A .pfx file is loaded with an empty password into the machine key set and persisted,
        /// while any other file is read as a certificate only. Failures are logged with the file
        /// name and rethrown, so the catch in SetupHTTPS skips the remaining steps. The store
        /// returned is already closed.
        /// </summary>
        private static X509Store CreateStoreAndAddCert(StoreName storeName, StoreLocation storeLocation, String certCaFile)
        {
            try
            {
                // Store For Certificates
                X509Store store = new X509Store(storeName, storeLocation);
                store.Open(OpenFlags.ReadWrite);
                if (certCaFile.EndsWith(".pfx"))
                {
                    store.Add(new X509Certificate2(certCaFile, "", X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.PersistKeySet));
                }
                else
                {
                    store.Add(new X509Certificate2(X509Certificate.CreateFromCertFile(certCaFile)));
                }
                store.Close();

                return store;
            }
            catch (Exception)
            {
                log.Error("Failed to add: " + certCaFile);
                throw;
            }
        }

        /// <summary>
        /// Asks sc.exe to restart the ReplayServer service 2000 ms after each of the first three
        /// failures, resetting the failure count after one second. Failures are only logged.
        /// </summary>
        private static void SetupServiceResilience()
        {
            try
            {
                // Start Command Process.
                Process pCommand = new Process();
                ProcessStartInfo processStartInfo = new ProcessStartInfo();
                processStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                processStartInfo.UseShellExecute = false;

                // Now redirect output to stream rather than console.
                processStartInfo.RedirectStandardOutput = true;
                processStartInfo.FileName = "sc.exe";
                processStartInfo.Arguments = "failure ReplayServer reset= " + 1 + " actions= restart/2000/restart/2000/restart/2000";
                pCommand.StartInfo = processStartInfo;
                pCommand.Start();
                String output = pCommand.StandardOutput.ReadToEnd();
                pCommand.WaitForExit();
            }
            catch (Exception e)
            {
                log.Error("Certificate setup error " + e.ToString());
            }
        }
    }
}
