using System;

namespace Talbezo.Adonis.Services.Dao
{
    /// <summary>
    /// Type d'authentification.
    /// </summary>
    public enum TypeAuthentification
    {
        /// <summary>
        /// Utilisateur authentifié.
        /// </summary>
        Authentifie,
        /// <summary>
        /// L'utilisateur est identifié mais pas authentifié.
        /// </summary>
        Identifie,
        /// <summary>
        /// L'utilisateur n'est pas authentifié.
        /// </summary>
        NonAuthentifie
    }
}
