/*
 * Does-nothing ILiveAcquireDetails: call id is always 0, no call change is ever reported, and the
 * RTP map is always empty. The notifications and SetRtpmap are ignored.
 */
namespace ReplayClasses
{
    public class LiveAcquireDetailsNullImplementation : ILiveAcquireDetails
    {
        public uint CurrentCallId
        {
            get { return 0; }
        }

        public void CallStarting(uint callId)
        {
        }

        public void CallActive(uint callId)
        {
        }

        public void CallEnded(uint callId)
        {
        }

        public bool HasCallChangedToCallId(uint callId)
        {
            return false;
        }

        public byte[] GetRtpmap(uint callId, uint party)
        {
            return new byte[0];
        }

        public void SetRtpmap(uint callId, uint party, byte[] rtpPayloadMap)
        {
        }
    }
}
