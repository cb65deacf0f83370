using System;
using System.Runtime.InteropServices;

namespace ReplayClasses
{
    /// <summary>
    /// The enum order sets the values 0 and 1, which cross the interop boundary in the struct
    /// below.
    /// </summary>
    public enum REPLAY_AUTH_SIG_TYPE { SIG_STANDARD, SIG_NAS_COMPRESS };

    //See RB-282 Replay Background Queuing Facility and Message Types
    [StructLayout(LayoutKind.Sequential)]
    struct REPLAY_AUTHENTICATION_DATA
    {
        /// <summary>
        /// The layout is sequential and the fields are marshalled in this exact order, so
        /// reordering them changes the native layout.
        /// </summary>
        public uint callID;
        public uint deviceID;
        public String startTime;
        public String signature;
        public REPLAY_AUTH_SIG_TYPE signatureType;
    };

    /// <summary>
    /// The values run from 0 (Unknown) to 3 (AudioSuppressed) and are stored as int.
    /// </summary>
    public enum CallAuthenticationStatus : int { Unknown, Valid, Invalid, AudioSuppressed };


    /// <summary>
    /// See RB-282
    /// Interface for updating or getting details for the currently acquiring call
    /// </summary>
    public interface ILiveAcquireDetails
    {
        /// <summary>
        /// The callId which is currently being acquired
        /// </summary>
        uint CurrentCallId { get; }

        /// <summary>
        /// Indicate the call has started to be acquired
        /// </summary>
        void CallStarting(uint callId);

        /// <summary>
        /// Indicate the call is now active
        /// </summary>
        void CallActive(uint callId);

        /// <summary>
        /// Indicate that the call has finished
        /// </summary>
        void CallEnded(uint callId);

        /// <summary>
        /// Determine if the call in progress has the specified call id
        /// </summary>
        bool HasCallChangedToCallId(uint callId);

        byte[] GetRtpmap(uint callId, uint party);

        void SetRtpmap(uint callId, uint party, byte[] rtpPayloadMap);
    }
}
