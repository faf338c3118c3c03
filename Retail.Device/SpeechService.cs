using System.Speech.Synthesis;

namespace RenraVelSpeech
{
    /// <summary>The speech device: reads the till's messages aloud through the system's speech synthesizer.</summary>
    public class SpeechService
    {
        private readonly SpeechSynthesizer m_Synthesizer = new SpeechSynthesizer();

        /// <summary>Starts reading the text aloud; an earlier text still being read is cut short.</summary>
        public void Speak(string text)
        {
            m_Synthesizer.SpeakAsyncCancelAll();
            m_Synthesizer.SpeakAsync(text);
        }
    }
}
