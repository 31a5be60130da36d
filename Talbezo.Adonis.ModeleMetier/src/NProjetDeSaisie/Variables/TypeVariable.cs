namespace Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables
{
    /// <summary>
    /// Les differents types de variables
    /// </summary>
    [Softeam.CSharp.objingidAttribute("e89b8b03-ab89-11df-b846-00238b5ace19")]
    public enum TypeVariable
    {
        Alphanumerique,

        Reel,

        Booleen,

        Entiere,

        Date,

        Heure
    }
}
