using System;
using System.Collections.Generic;
using ReplayClasses;

namespace ReplayPlugin.Classes
{
    /// <summary>
    /// The record of the calls the recorder is acquiring on a live item. The first call made known
    /// becomes the current call; when the current call ends, the next known call takes its place.
    /// The rtpmap of each party is kept per call, so that it can be applied when that call becomes
    /// current.
    /// </summary>
    public class LiveAcquireMultiItemDetails : ILiveAcquireDetails
    {
        private readonly List<uint> m_knownCalls = new List<uint>();
        private readonly Dictionary<uint, Dictionary<uint, byte[]>> m_rtpmaps = new Dictionary<uint, Dictionary<uint, byte[]>>();
        private bool m_bCallChanged;

        /// <summary>
        /// Raised when a call becomes known or is forgotten
        /// </summary>
        public event EventHandler OnKnownCallsChanged;

        public uint CurrentCallId { get; private set; }

        public void CallStarting(uint callId)
        {
            CallActive(callId);
        }

        public void CallActive(uint callId)
        {
            if (m_knownCalls.Contains(callId))
            {
                return;
            }

            m_knownCalls.Add(callId);
            if (CurrentCallId == 0)
            {
                SetCurrentCall(callId);
            }

            OnKnownCallsChanged?.Invoke(this, EventArgs.Empty);
        }

        public void CallEnded(uint callId)
        {
            m_rtpmaps.Remove(callId);
            if (!m_knownCalls.Remove(callId))
            {
                return;
            }

            if (CurrentCallId == callId)
            {
                SetCurrentCall(m_knownCalls.Count > 0 ? m_knownCalls[0] : 0);
            }

            OnKnownCallsChanged?.Invoke(this, EventArgs.Empty);
        }

        public bool HasCallChangedToCallId(uint callId)
        {
            if (m_bCallChanged && CurrentCallId == callId)
            {
                m_bCallChanged = false;
                return true;
            }

            return false;
        }

        public byte[] GetRtpmap(uint callId, uint party)
        {
            Dictionary<uint, byte[]> partyRtpmaps;
            byte[] rtpmap;
            if (m_rtpmaps.TryGetValue(callId, out partyRtpmaps) && partyRtpmaps.TryGetValue(party, out rtpmap))
            {
                return rtpmap;
            }

            return new byte[0];
        }

        public void SetRtpmap(uint callId, uint party, byte[] rtpPayloadMap)
        {
            if (!m_rtpmaps.ContainsKey(callId))
            {
                m_rtpmaps[callId] = new Dictionary<uint, byte[]>();
            }

            m_rtpmaps[callId][party] = rtpPayloadMap;
        }

        private void SetCurrentCall(uint callId)
        {
            CurrentCallId = callId;
            m_bCallChanged = callId != 0;
        }
    }
}
