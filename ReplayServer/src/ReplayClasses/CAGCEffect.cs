/*
 * Applies automatic gain control in place to interleaved 16-bit stereo PCM, left then right in
 * each 4-byte frame. Each channel keeps its own gain and hold-off counter across calls, so an
 * instance carries state from one buffer to the next. A loud sample cuts the gain at once, while
 * the gain rises slowly only after a run of quiet samples. Muted channels are written as zero, and
 * in mono mode both slots receive the average of the two.
 */
using System;

namespace ReplayClasses
{
    public class CAGCEffect
    {
        /// <summary>
        /// From 1.0, about 11,514 quiet samples after the hold-off (ln 10 / ln 1.0002) lift the
        /// gain to MAX_GAIN.
        /// </summary>
        private const double GAIN_STEP = 1.0002;
        /// <summary>
        /// Consecutive samples with scaled level at or below MIN_THRESHOLD needed before the gain
        /// starts rising.
        /// </summary>
        private const ushort HOLDOFF = 80;
        private const ushort MAX_THRESHOLD = 32767;
        private const ushort MIN_THRESHOLD = 10000;
        private const ushort MAX_GAIN = 10;
        private int m_iHoldoffLeft = HOLDOFF;
        private int m_iHoldoffRight = HOLDOFF;
        private double m_fGainLeft = 1.0;
        private double m_fGainRight = 1.0;

        private int Abs(int value)
        {
            // MinValue is lifted to -32767 so its negation fits in Int16; -32768 thus gives 32767.
            if (value <= Int16.MinValue)
            {
                value = Int16.MinValue + 1;
            }
            else if (value >= Int16.MaxValue)
            {
                value = Int16.MaxValue;
            }

            if (value < 0)
            {
                value = (Int16)(-value);
            }

            return value;
        }

        public void AddEffect(byte[] byAudioBuffer, bool bMono, bool bLocalMuted, bool bRemoteMuted)
        {
            int iIndexLeft = 0;
            int iIndexRight = 2;
            // These reads need at least 4 bytes, and the loop reads whole frames, so buffer length
            // is expected to be a multiple of 4.
            Int16 iSampleLeft = BitConverter.ToInt16(byAudioBuffer, iIndexLeft);
            Int16 iSampleRight = BitConverter.ToInt16(byAudioBuffer, iIndexRight);

            for (long i = 0; i < byAudioBuffer.Length; i += 4)
            {
                // A muted channel skips the gain update, so its gain and hold-off stay frozen
                // until it is unmuted.
                if (bLocalMuted == false)
                {
                    int iAmplitudeLeft = BitConverter.ToInt16(byAudioBuffer, iIndexLeft);
                    iAmplitudeLeft = Abs(iAmplitudeLeft);

                    // A sample that would clip sets the gain so it lands at full scale: level
                    // 20000 with gain 2.0 gives 40000, so gain becomes 32767 / 20000 ≈ 1.638.
                    if ((iAmplitudeLeft * m_fGainLeft) > Int16.MaxValue)
                    {
                        m_fGainLeft = ((double)Int16.MaxValue / iAmplitudeLeft);
                    }
                    else if ((iAmplitudeLeft * m_fGainLeft) > MIN_THRESHOLD)
                    {
                        m_iHoldoffLeft = HOLDOFF;
                    }
                    else
                    {
                        m_iHoldoffLeft--;
                        if (m_iHoldoffLeft <= 0)
                        {
                            m_iHoldoffLeft = 0;

                            // Growth is checked before the multiply, so the final step can leave
                            // the gain slightly above 10.
                            if (m_fGainLeft < MAX_GAIN)
                            {
                                m_fGainLeft = m_fGainLeft * GAIN_STEP;
                            }
                        }
                    }

                    iSampleLeft = (Int16)(BitConverter.ToInt16(byAudioBuffer, iIndexLeft) * m_fGainLeft);
                }

                if (bRemoteMuted == false)
                {
                    int iAmplitudeRight = BitConverter.ToInt16(byAudioBuffer, iIndexRight);
                    iAmplitudeRight = Abs(iAmplitudeRight);

                    if ((iAmplitudeRight * m_fGainRight) > Int16.MaxValue)
                    {
                        m_fGainRight = ((double)Int16.MaxValue / iAmplitudeRight);
                    }
                    else if ((iAmplitudeRight * m_fGainRight) > MIN_THRESHOLD)
                    {
                        m_iHoldoffRight = HOLDOFF;
                    }
                    else
                    {
                        m_iHoldoffRight--;
                        if (m_iHoldoffRight <= 0)
                        {
                            m_iHoldoffRight = 0;

                            if (m_fGainRight < MAX_GAIN)
                            {
                                m_fGainRight = m_fGainRight * GAIN_STEP;
                            }
                        }
                    }

                    iSampleRight = (Int16)(BitConverter.ToInt16(byAudioBuffer, iIndexRight) * m_fGainRight);
                }

                if (bMono)
                {
                    iSampleLeft = bLocalMuted ? (Int16)0 : (Int16)iSampleLeft;
                    iSampleRight = bRemoteMuted ? (Int16)0 : (Int16)iSampleRight;

                    // The sum is computed as int before halving, so 30000 + 30000 gives 30000
                    // without overflow; a muted side adds 0 and halves the other.
                    byte[] byTemp = BitConverter.GetBytes((Int16)((iSampleLeft + iSampleRight) / 2));

                    Array.Copy(byTemp, 0, byAudioBuffer, iIndexLeft, byTemp.Length);
                    Array.Copy(byTemp, 0, byAudioBuffer, iIndexRight, byTemp.Length);
                }
                else
                {
                    iSampleLeft = bLocalMuted ? (Int16)0 : (Int16)iSampleLeft;
                    iSampleRight = bRemoteMuted ? (Int16)0 : (Int16)iSampleRight;

                    byte[] byTempLeft = BitConverter.GetBytes(iSampleLeft);
                    byte[] byTempRight = BitConverter.GetBytes(iSampleRight);

                    Array.Copy(byTempLeft, 0, byAudioBuffer, iIndexLeft, byTempLeft.Length);
                    Array.Copy(byTempRight, 0, byAudioBuffer, iIndexRight, byTempRight.Length);

                }

                iIndexLeft += 4;
                iIndexRight += 4;
            }
        }
    }
}
