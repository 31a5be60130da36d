namespace Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables
{
    /// <summary>
    /// Enumere les valeurs possibles du parity bit
    /// </summary>
    [Softeam.CSharp.objingidAttribute("776932da-4e28-11e0-9cd8-00238b5ad06e")]
    public enum Parity
    {
        /// <summary>
        /// Odd
        /// </summary>
        Odd,

        /// <summary>
        /// Even
        /// </summary>
        Even,

        /// <summary>
        /// None
        /// </summary>
        None,

        /// <summary>
        /// Mark
        /// </summary>
        Mark,

        /// <summary>
        /// Space
        /// </summary>
        Space
    }
}
