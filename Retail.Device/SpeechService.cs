using System;

namespace RenraVelSpeech
{
    /// <summary>
    /// The speech device: reads the till's messages aloud through the system's speech synthesizer
    /// (System.Speech, found when the device is made, so that a system without it fails only here).
    /// </summary>
    public class SpeechService
    {
        private const string SynthesizerType = "System.Speech.Synthesis.SpeechSynthesizer, System.Speech, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35";

        private readonly object m_Synthesizer;

        public SpeechService()
        {
            m_Synthesizer = Activator.CreateInstance(Type.GetType(SynthesizerType, true));
        }

        /// <summary>Starts reading the text aloud; an earlier text still being read is cut short.</summary>
        public void Speak(string text)
        {
            Type type = m_Synthesizer.GetType();
            type.GetMethod("SpeakAsyncCancelAll", Type.EmptyTypes).Invoke(m_Synthesizer, null);
            type.GetMethod("SpeakAsync", new[] { typeof(string) }).Invoke(m_Synthesizer, new object[] { text });
        }
    }
}
