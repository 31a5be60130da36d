namespace Talbezo.Adonis.ModeleMetier.NSaisieTerrain
{
    /// <summary>
    /// Fonctionnalité
    /// </summary>
    [Softeam.CSharp.objingidAttribute("a785dde9-e2c5-11e0-b4d9-06242b3e76de")]
    public enum Fonctionnalite
    {
        /// <summary>
        /// Niveau d'information des variables générées
        /// </summary>
        NIV_INF_VGEN,

        /// <summary>
        /// Niveau d'information des variables générées
        /// </summary>
        NIV_SUP_VGEN,

        /// <summary>
        /// Basculer entre les onglets
        /// </summary>
        TOGGLE_ONGLET,

        /// <summary>
        /// Ouvrir le meta
        /// </summary>
        OPEN_META,

        /// <summary>
        /// Afficher le chemin
        /// </summary>
        SWITCH_CHEMIN,

        /// <summary>
        /// Afficher la saisie
        /// </summary>
        SWITCH_SAISIE,

        /// <summary>
        /// Acquisition semi-automatique
        /// </summary>
        ACQ_SEMIAUTO,

        /// <summary>
        /// Acquisition scan rfid
        /// </summary>
        SWITCH_RFID,

        /// <summary>
        /// Acquisition scan code barre
        /// </summary>
        SWITCH_CODEBARRE,

        /// <summary>
        /// Afficher la carte
        /// </summary>
        SHOW_MAP,

        /// <summary>
        /// Afficher la saisie
        /// </summary>
        SHOW_SAISIE,

        /// <summary>
        /// Afficher les stats
        /// </summary>
        SHOW_STATS,

        /// <summary>
        /// Suspendre la saisie
        /// </summary>
        SUSP_SAISIE
    }
}
