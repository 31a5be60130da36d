// Stand-in for the handheld's microphone recorder (PInvokeLibrary.WaveIn, native wave-in calls),
// used by the sound metadata of ControleurMetadonnee. Record writes a short silent recording
// (1 s, 8 kHz, 16-bit mono WAV) to the given path and reports whether the file could be written.
using System;
using System.IO;
using System.Text;

namespace PInvokeLibrary
{
    public static class WaveIn
    {
        private const int Frequence = 8000;
        private const int OctetsParEchantillon = 2;

        public static bool Record(string path)
        {
            int donnees = Frequence * OctetsParEchantillon;
            try
            {
                using (BinaryWriter wav = new BinaryWriter(File.Create(path)))
                {
                    wav.Write(Encoding.ASCII.GetBytes("RIFF"));
                    wav.Write(36 + donnees);
                    wav.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                    wav.Write(16);
                    wav.Write((short)1);
                    wav.Write((short)1);
                    wav.Write(Frequence);
                    wav.Write(Frequence * OctetsParEchantillon);
                    wav.Write((short)OctetsParEchantillon);
                    wav.Write((short)(8 * OctetsParEchantillon));
                    wav.Write(Encoding.ASCII.GetBytes("data"));
                    wav.Write(donnees);
                    wav.Write(new byte[donnees]);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
