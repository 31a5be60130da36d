namespace Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables
{
    /// <summary>
    /// Parcours de génération
    /// </summary>
    [Softeam.CSharp.objingidAttribute("b29cc07a-50a2-11e0-b6ae-00238b5ad06e")]
    public enum ParcoursGeneration
    {
        /// <summary>
        /// Linéaire horizontal
        /// </summary>
        LineaireHorizontal,

        /// <summary>
        /// Linéaire vertical
        /// </summary>
        LineaireVertical
    }
}
