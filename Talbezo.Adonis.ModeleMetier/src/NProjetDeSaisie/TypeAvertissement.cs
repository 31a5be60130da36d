/*
 * Three warning kinds; Beep is 0 and is the value of unset fields.
 */
using Softeam.CSharp;
namespace Talbezo.Adonis.ModeleMetier.NProjetDeSaisie
{
    [objingid("a8e53699-d93f-11e0-8e51-06242b3e76de")]
    public enum TypeAvertissement
    {
        Beep,
        Image,
        SonMP3
    }
}
