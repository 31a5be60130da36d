namespace Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables
{
    /// <summary>
    /// Operateur de test entre variable
    /// </summary>
    [Softeam.CSharp.objingidAttribute("dbff3f1a-3d89-11df-abf6-001fe183ca0a")]
    public enum OperateurDeTest
    {
        /// <summary>
        /// Addition
        /// </summary>
        Addition,

        /// <summary>
        /// Soustraction
        /// </summary>
        Soustraction,

        /// <summary>
        /// Multiplication
        /// </summary>
        Multiplication,

        /// <summary>
        /// Division
        /// </summary>
        Division
    }
}
