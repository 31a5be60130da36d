/*
 * Gives the statistics grouping levels explicit values 0 to 3, so their numbers stay fixed if the
 * members are reordered.
 */
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;

namespace Talbezo.Adonis.Statistiques
{
    internal enum TypeNiveau
    {
        Dispositif = 0,
        Bloc = 1,
        Parcelle = 2,
        Traitement = 3,
    }
}
