#pragma warning disable 1591

namespace Talbezo.Adonis.ModeleMetier.NUtilisateur
{
    /// <summary>
    /// Droit d'accès: une action permise sur des entités
    /// </summary>
    public abstract class Action
    {
    }
}

#pragma warning restore 1591
