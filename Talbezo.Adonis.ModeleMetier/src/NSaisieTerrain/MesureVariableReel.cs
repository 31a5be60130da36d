#pragma warning disable 1591

namespace Talbezo.Adonis.ModeleMetier.NSaisieTerrain
{
    public class MesureVariableReel : MesureVariable
    {
        /// <summary>
        /// Valeur mesurée (NaN si vide)
        /// </summary>
        public double Valeur = double.NaN;
    }
}

#pragma warning restore 1591
