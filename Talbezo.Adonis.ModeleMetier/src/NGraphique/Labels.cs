/*
 * Names the kinds of label that can be shown, 44 members numbered 0 to 43 in the order they are
 * declared.
 */
using Softeam.CSharp;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;

namespace Talbezo.Adonis.ModeleMetier.NGraphique
{
    [objingid("308c3236-64df-11e0-b28c-00238b5ad06e")]
    public enum Labels
    {
        /// <summary>
        /// Members that share a prefix are not contiguous: IND_X is 5 but IND_TRAITEMENT is 16. A
        /// prefix therefore cannot be tested with a numeric range.
        /// </summary>
        DISPO_NOM,
        BLOC_NUM,
        SOUSBLOC_NUM,
        PU_NUM,
        PU_TRAITEMENT,
        IND_X,
        IND_Y,
        IND_NUM,
        PU_FACT_1,
        PU_FACT_2,
        PU_FACT_3,
        PU_TRAIT_COURT,
        DISPO_ETAT,
        DISPO_NB_BLOCS,
        BLOC_NB_PU,
        PU_NB_IND,
        IND_TRAITEMENT,
        IND_PU,
        IND_SOUS_BLOC,
        IND_BLOC,
        CODE_ETAT_VALEUR,
        FACTEUR_NB_MODALITES,
        VAR_NOM_LONG,
        VAR_TYPE,
        VAR_ECHELLE,
        MATERIEL_NOM_LONG,
        MATERIEL_PORT,
        MATERIEL_NB_VAR,
        PROTOCOLE_NOM,
        PROTOCOLE_ALGORITHME,
        PROTOCOLE_NB_FACTEURS,
        PROTOCOLE_NB_TRAITEMENTS,
        PROJET_SAISIE_NOM,
        PROJET_SAISIE_NB_VAR,
        PROJET_SAISIE_PLATEFORME,
        PROJET_SAISIE_DISPOSITIF,
        PROJET_SAISIE_ETAT,
        SAISIE_DATE_FIN,
        SAISIE_PROJET_SAISIE,
        SAISIE_DISPO,
        SAISIE_PLATEFORME,
        /// <summary>
        /// These three are declared after the SAISIE group, so they take the values 41, 42 and 43.
        /// </summary>
        VAR_UNITE_PARCOURS,
        PU_CODE_ID,
        IND_CODE_ID
    }
}
