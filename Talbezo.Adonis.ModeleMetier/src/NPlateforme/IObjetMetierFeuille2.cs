/*
 * Internal interface, visible only inside its assembly, that requires a readable and writable
 * RFIDCodeBarre string plus integer Numero, X and Y.
 */
using Softeam.CSharp;


namespace Talbezo.Adonis.ModeleMetier.NPlateforme
{
    internal interface IObjetMetierFeuille2
    {
        string RFIDCodeBarre
        {
            get;
            set;
        }
        int Numero
        {
            get;
            set;
        }

        int X
        {
            get;
            set;
        }

        int Y
        {
            get;
            set;
        }
    }
}
