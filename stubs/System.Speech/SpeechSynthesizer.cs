// Stand-in for System.Speech, the host's speech synthesis (SAPI), which Mono does not have: the
// members the Replay Server calls, speaking through Debian's espeak-ng, with sox converting the
// speech to the WAV format the replay's buffers hold (16-bit 8 kHz stereo PCM).
using System;
using System.Diagnostics;
using System.IO;

namespace System.Speech.Synthesis
{
    public enum VoiceGender
    {
        NotSet,
        Male,
        Female,
        Neutral,
    }

    public sealed class SpeechSynthesizer : IDisposable
    {
        private string m_voice = "en";
        private Stream m_output;

        public void SelectVoiceByHints(VoiceGender gender)
        {
            m_voice = gender == VoiceGender.Female ? "en+f3" : gender == VoiceGender.Male ? "en+m3" : "en";
        }

        public void SetOutputToWaveStream(Stream audioDestination)
        {
            m_output = audioDestination;
        }

        public void SetOutputToNull()
        {
            m_output = null;
        }

        /// <summary>
        /// Writes the spoken text as a WAV into the output stream, from its current position
        /// </summary>
        public void Speak(string textToSpeak)
        {
            string speech = Path.GetTempFileName();
            string wave = Path.GetTempFileName();
            try
            {
                Run("espeak-ng", $"-v {m_voice} -w \"{speech}\" --stdin", textToSpeak);
                if (new FileInfo(speech).Length > 0)
                {
                    Run("sox", $"\"{speech}\" -t wav -r 8000 -b 16 -c 2 \"{wave}\"", null);
                }
                else
                {
                    // espeak-ng writes no WAV for empty text: like the host, a WAV with no samples
                    Run("sox", $"-n -t wav -r 8000 -b 16 -c 2 \"{wave}\" trim 0 0", null);
                }
                byte[] data = File.ReadAllBytes(wave);
                m_output?.Write(data, 0, data.Length);
            }
            finally
            {
                File.Delete(speech);
                File.Delete(wave);
            }
        }

        public void Dispose()
        {
            m_output = null;
        }

        private static void Run(string program, string arguments, string input)
        {
            var start = new ProcessStartInfo(program, arguments)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
            };
            using (Process process = Process.Start(start))
            {
                process.StandardInput.Write(input ?? "");
                process.StandardInput.Close();
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException($"{program} failed with exit code {process.ExitCode}");
                }
            }
        }
    }
}
