namespace ReplayPlugin.WaveOut
{
    /// <summary>
    /// The format of the audio the replay produces.
    /// </summary>
    public class WaveFormat
    {
        public int nSamplesPerSec;

        public WaveFormat(int rate, int bits, int channels)
        {
            nSamplesPerSec = rate;
        }
    }
}
