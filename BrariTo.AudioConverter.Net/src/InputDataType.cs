/*
 * Byte-sized codes naming the kind of audio given to InputFrame and InputData. The values go to
 * native code as they are, so the gaps stay and no code may change. Obsolete members keep their
 * codes.
 */
namespace BrariTo.AudioConverter.Net
{
    using System;

    public enum InputDataType : byte
    {
        NotUsed = 0,
        RTP = 1,
        PCMU = 2,
        ADPCM_NBX = 3,
        ADPCM_NBX_VOICEMAIL = 4,
        PCMA = 6,
        GSM_Microsoft = 10,
        G729 = 11,
        ADPCM_SYNWAY = 13,
        G723 = 14,
        GSM = 15,
        GSM_NASCompression = 16,
        TETRA_Generic = 17,
        G728 = 23,
        ADPCM_TelexRadioDispatch = 25,
        TETRA = 26,
        [Obsolete("use RTP instead")] SRTP = 27,
        Attributes = 28,
        Opus = 30,
        [Obsolete("use Attributes instead")] CryptoParameters = 31,
    }
}
