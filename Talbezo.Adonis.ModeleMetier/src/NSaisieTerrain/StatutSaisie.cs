namespace Talbezo.Adonis.ModeleMetier.NSaisieTerrain
{
    /// <summary>
    /// Statuts de Saisie
    /// </summary>
    [Softeam.CSharp.objingidAttribute("7fce469f-e1a0-11df-bd34-06242b3e76de")]
    public enum StatutSaisie
    {
        /// <summary>
        /// Non commencée : <code>0</code>
        /// </summary>
        NON_COMMENCEE,

        /// <summary>
        /// En cours : <code>1</code>
        /// </summary>
        EN_COURS,

        /// <summary>
        /// Suspendue : <code>2</code>
        /// </summary>
        SUPSPENDUE,

        /// <summary>
        /// Terminée : <code>3</code>
        /// </summary>
        TERMINEE,

        /// <summary>
        /// Abandonnée : <code>4</code>
        /// </summary>
        ABANDONEE,

        /// <summary>
        /// Déchargée dans la base : <code>5</code>
        /// </summary>
        DECHARGEE_PC,

        /// <summary>
        /// Fusionnée : <code>6</code>
        /// </summary>
        FUSIONNEE,

        /// <summary>
        /// Importée : <code>7</code>
        /// </summary>
        IMPORTEE
    }
}
