/*
 * Pairs a warning kind (Beep, Image or SonMP3) with an MP3 file name string that stays null unless
 * set.
 */
using Softeam.CSharp;

namespace Talbezo.Adonis.ModeleMetier.NProjetDeSaisie {
    [objingid("83e4f837-d93f-11e0-8e51-06242b3e76de")]
    public class Avertissement
    {
        [objingid("cecf0dcb-d93f-11e0-8e51-06242b3e76de")]
        public TypeAvertissement TypeAvertissement;
        [objingid("19186a1c-d940-11e0-8e51-06242b3e76de")]
        public string FichierMP3;
    }
}
