/*
 * A measure whose value is a date and time.
 */
#pragma warning disable 1591

namespace Talbezo.Adonis.ModeleMetier.NSaisieTerrain
{
    public class MesureVariableDate : MesureVariable
    {
        public System.DateTime Valeur;
    }
}

#pragma warning restore 1591
