using System.ServiceModel;

namespace WCFShared
{
    /// <summary>
    /// The contract of the remote audio transcoder: a decoding session is opened for a codec type,
    /// encoded audio is decoded within it, and the session is closed when done.
    /// </summary>
    [ServiceContract]
    public interface IAudioTranscoderService
    {
        [OperationContract]
        string OpenDecodingSession(uint codecType);

        [OperationContract]
        bool IsSessionValid(string sessionId);

        [OperationContract]
        byte[] DecodeAudioBytes(string sessionId, byte[] encodedBytes);

        [OperationContract]
        void CloseDecodingSession(string sessionId);
    }
}
