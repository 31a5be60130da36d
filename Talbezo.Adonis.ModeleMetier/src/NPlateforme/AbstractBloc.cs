/*
 * Adds to a unit of travel the plot lists and treatment lists shared by block-like units. Both
 * lists start empty, so they are never null after construction.
 */
using System.Xml.Serialization;
using Talbezo.Adonis.ModeleMetier.NProtocole;
using System.Collections.Generic;
using Softeam.CSharp;

namespace Talbezo.Adonis.ModeleMetier.NPlateforme
{
    /// <summary>
    /// Bloc d'un dispositif expérimental
    /// </summary>
    [objingid("fd683fee-423e-11df-ba73-001b772d4220")]
    public abstract class AbstractBloc:UniteDeParcours
    {
        [objingid("8132ce3e-423f-11df-ba73-001b772d4220")]
        public List<ParcelleUnitaire> ParcellesUnitaire = new List<ParcelleUnitaire>();

        [objingid("727f2d7b-dde3-11df-ae82-00238b5ad06e")]
        public List<Traitement> Traitements = new List<Traitement>();
    }
}
