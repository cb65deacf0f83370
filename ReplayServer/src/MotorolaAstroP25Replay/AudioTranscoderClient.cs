/*
 * Client for a remote audio transcoding service, reached over a basic HTTP binding. The service
 * proxy is created on first use unless one is injected. Before each decode the session id is
 * checked with the service, and a new session is opened with up to 15 attempts when it is not
 * valid. If no valid session results, decoding throws the no-resource exception. Disposing closes
 * a still-valid session, while finalization does nothing.
 */
using System;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using log4net;
using WCFShared;

namespace MotorolaAstroP25Replay
{
    public class AudioTranscoderClient : IAudioTranscoderClient
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly uint codecType;
        private IAudioTranscoderService service;
        private string sessionId;

        public AudioTranscoderClient(Uri baseUri, uint codecType)
        {
            this.codecType = codecType;
            // The segment is joined as text: a base URI ending in a slash gains a new path
            // segment, and one without the slash has the text appended to its last segment.
            ServiceUri = new Uri(baseUri + "audiotranscoderservice");
        }

        /// <summary>
        /// With an injected service, ServiceUri stays null and CreateServiceEndpoint is never
        /// reached, because the proxy field is already set.
        /// </summary>
        public AudioTranscoderClient(IAudioTranscoderService service, uint codecType)
        {
            this.codecType = codecType;
            this.service = service;
        }

        ~AudioTranscoderClient()
        {
            Dispose(false);
        }

        public Uri ServiceUri { get; }

        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        private IAudioTranscoderService Service => service ?? (service = CreateServiceEndpoint());

        private string SessionId
        {
            get
            {
                // Each access asks the service whether the current id is valid, so every decode
                // costs at least one extra call; the second check tells whether the retries
                // succeeded.
                if (!IsSessionIdValid()) OpenDecodingSession();
                if (!IsSessionIdValid())
                {
                    Log.Error("Failed to open decoding session for Motorola Astro P25. No audio dongles free.");
                    throw new AudioTranscodingServiceNoResourceException("No Audio Dongles Free.");
                }

                return sessionId;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public byte[] TranscodeAudio(byte[] encodeBytes)
        {
            return Service.DecodeAudioBytes(SessionId, encodeBytes);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Finalizer calls pass false, so the remote session is closed only by an explicit
            // Dispose.
            if (disposing && IsSessionIdValid())
            {
                service.CloseDecodingSession(sessionId);
            }
        }


        private bool IsSessionIdValid()
        {
            try
            {
                return Service.IsSessionValid(sessionId);
            }
            catch (Exception ex)
            {
                // A service that can't be reached holds no valid session
                Log.InfoFormat("Unable to reach the audio transcoder service: {0}", ex.Message);
                return false;
            }
        }

        private void OpenDecodingSession()
        {
            uint retryCount = 0;
            // The loop makes at most 15 failed attempts, one second apart, and stops as soon as
            // the service reports the session as valid. An attempt fails when it throws or when
            // the session it opened is not valid.
            while (!IsSessionIdValid() && retryCount < 15)
            {
                // The post-increment compares the old count, so only the first attempt runs
                // without the one-second wait.
                if (retryCount++ > 0) Thread.Sleep(1000);
                try
                {
                    sessionId = Service.OpenDecodingSession(codecType);
                    Log.InfoFormat("Opened session \"{0}\"", sessionId);
                }
                catch (Exception ex)
                {
                    Log.InfoFormat("Unable to open decoding session for Motorola Astro P25, calls may not be replayable: {0}", ex);
                }
            }
        }

        private IAudioTranscoderService CreateServiceEndpoint()
        {
            var binding = new BasicHttpBinding();
            // Only https gets transport security; any other scheme keeps the binding's default
            // mode, which has no security.
            if (ServiceUri.Scheme == "https") binding.Security.Mode = BasicHttpSecurityMode.Transport;
            Log.InfoFormat("Creating service endpoint for \"{0}\"", ServiceUri);
            return new ChannelFactory<IAudioTranscoderService>(binding, new EndpointAddress(ServiceUri))
                .CreateChannel();
        }
    }
}
