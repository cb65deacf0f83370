/*
 * Bundles the settings an export needs into one object whose constructor copies each argument into
 * a public field.
 */
namespace ReplayClasses
{
    public class ExportOptions
    {
        public bool UseReplaySettings;
        public bool IsCompressedNasCall;
        /// <summary>
        /// Holds the caller's CallAuthentication object itself, so hashing and status changes made
        /// through either reference are shared.
        /// </summary>
        public CallAuthentication Authentication;
        public CExtDandT LoopReplayEndTime;
        public CExtDandT LoopReplayStartTime;
        public bool IsExportingCallSelection;
        public string CallEndTime;
        public string CallStartTime;
        public CCallContainer.ReplaySettings ReplayExportSettings;

        /// <summary>
        /// Parameter order differs from field order, and callStartTime and callEndTime are adjacent
        /// strings, so swapping them in a positional call compiles unnoticed.
        /// </summary>
        public ExportOptions(bool useReplaySettings, CCallContainer.ReplaySettings replayExportSettings, string callStartTime, string callEndTime, bool isExportingCallSelection, CExtDandT loopReplayStartTime, CExtDandT loopReplayEndTime, CallAuthentication authentication, bool isCompressedNasCall)
        {
            UseReplaySettings = useReplaySettings;
            ReplayExportSettings = replayExportSettings;
            CallStartTime = callStartTime;
            CallEndTime = callEndTime;
            IsExportingCallSelection = isExportingCallSelection;
            LoopReplayStartTime = loopReplayStartTime;
            LoopReplayEndTime = loopReplayEndTime;
            Authentication = authentication;
            IsCompressedNasCall = isCompressedNasCall;
        }
    }
}
