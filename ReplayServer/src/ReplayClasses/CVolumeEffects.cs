using System;

namespace ReplayClasses
{
    /// <summary>
    /// Summary description for CVolumeEffects.
    /// </summary>
    public class CVolumeEffects
    {

        // enough to say
        const short MAXSHORT = 32767;


        /// <param name="byAudioBuffer">our transit buffer</param>
        /// <param name="dGainLeft">gain leg</param>
        /// <param name="dGainRight">gain right</param>
        public void ApplyEffect(Byte[] byAudioBuffer, double dGainLeft, double dGainRight, bool bMono, bool bIsSpokenTime)
        {
            // vars for current location in buffer, in bytes
            long lLeftIndex = 0;
            // This is a byte offset: left samples sit at 0, 4, 8 and so on, right samples at 2, 6,
            // 10 and so on.
            long lRightIndex = 2;
            short sSpokenTimeSample;
            Int16 Left, Right;

            // Type of recorded file is when RTP data is recorded or when Spoken Time WAV file is being played.
            if (!bIsSpokenTime)
            {
                // step through our Pulse code modulated audio byte array
                for (int i = 0; i < byAudioBuffer.Length; i += 4)
                {
                    // 16 bit left sample
                    double dLeft = BitConverter.ToInt16(byAudioBuffer, (int)lLeftIndex) * dGainLeft;

                    // left leg clipping
                    if (dLeft < -MAXSHORT)
                    {
                        dLeft = -MAXSHORT;
                    }
                    else if (dLeft > MAXSHORT)
                    {
                        dLeft = MAXSHORT;
                    }
                    Left = (short)dLeft;

                    // 16 bit right sample
                    double dRight = BitConverter.ToInt16(byAudioBuffer, (int)lRightIndex) * dGainRight;
                    // right leg clipping
                    if (dRight < -MAXSHORT)
                    {
                        dRight = -MAXSHORT;
                    }
                    else if (dRight > MAXSHORT)
                    {
                        dRight = MAXSHORT;
                    }
                    Right = (short)dRight;

                    // if playing back a mono channel put the averaged sample into both halves
                    if (bMono)
                    {
                        // our intermediate byte array
                        byte[] bySamples = BitConverter.GetBytes((short)((Left + Right) / 2));

                        // copy the averaged sample into the left half of our transit buffer
                        Array.Copy(bySamples, 0, byAudioBuffer, lLeftIndex, bySamples.Length);

                        // copy the averaged sample into the right half of our transit buffer
                        Array.Copy(bySamples, 0, byAudioBuffer, lRightIndex, bySamples.Length);
                    }
                    // simple add samples into audio byte array
                    else
                    {
                        // our intermediate byte arrays
                        byte[] byLeftSample = BitConverter.GetBytes(Left);
                        byte[] byRightSample = BitConverter.GetBytes(Right);

                        // copy our left intermediate array byte sample into our left transit buffer
                        Array.Copy(byLeftSample, 0, byAudioBuffer, lLeftIndex, byLeftSample.Length);

                        // copy our right intermediate array into our right transit buffer
                        Array.Copy(byRightSample, 0, byAudioBuffer, lRightIndex, byRightSample.Length);
                    }

                    // increment offset by bytes outputted
                    lLeftIndex += 4; //2 bytes per sample x 2 channels
                    lRightIndex += 4;
                }
            }
            else
            {
                long lIndex = 0;
                // Spoken-time audio is mono, 2 bytes per sample, and only the left gain is
                // applied.
                for (int i = 0; i < byAudioBuffer.Length; i += 2)
                {
                    double dSpokenTimeSample = BitConverter.ToInt16(byAudioBuffer, (int)lIndex) * dGainLeft;
                    if (dSpokenTimeSample < -MAXSHORT)
                    {
                        dSpokenTimeSample = -MAXSHORT;
                    }
                    if (dSpokenTimeSample > MAXSHORT)
                    {
                        dSpokenTimeSample = MAXSHORT;
                    }
                    sSpokenTimeSample = (short)dSpokenTimeSample;
                    byte[] byLeftSample = BitConverter.GetBytes(sSpokenTimeSample);
                    Array.Copy(byLeftSample, 0, byAudioBuffer, lIndex, byLeftSample.Length);
                    lIndex += 2; //2 bytes per sample x 1 channel
                }
            }
        }
    }
}
