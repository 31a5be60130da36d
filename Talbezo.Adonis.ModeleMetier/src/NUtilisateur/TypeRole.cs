/*
 * Roles an Utilisateur can hold. DA_Creation is 0, so an unset Role reads as DA_Creation, and
 * Administrateur is last at 14.
 */
using Softeam.CSharp;

namespace Talbezo.Adonis.ModeleMetier.NUtilisateur
{
    [objingid("20771332-2bd3-11df-b796-001b772d4220")]
    public enum TypeRole
    {
        DA_Creation,
        DA_Gestion,
        DA_Droits,
        DA_Saisie,
        DA_SaisieLigneMultiusers,
        DA_Controle,
        DA_Spatialisation,
        DA_Exploitation,
        DA_Exploitation_1,
        DA_Exploitation_2,
        CFU,
        WAP_1,
        WAP_2,
        WAP2G_1,
        Administrateur
    };
}
