using System.Xml.Serialization;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NProtocole;

#pragma warning disable 1591

namespace Talbezo.Adonis.ModeleMetier.NPlateforme
{
    /// <summary>
    /// Parcelle unitaire (PU) d'un bloc ou d'un sous-bloc
    /// </summary>
    public abstract class ParcelleUnitaire : UniteDeParcours
    {
        /// <summary>
        /// Bloc ou sous-bloc contenant la parcelle (relation inverse de AbstractBloc.ParcellesUnitaire)
        /// </summary>
        public AbstractBloc AbstractBloc;

        /// <summary>
        /// Traitement appliqué à la parcelle
        /// </summary>
        public Traitement Traitement;

        [XmlIgnore]
        public override ObjetMetier Parent
        {
            get { return AbstractBloc; }
            set
            {
                AbstractBloc parent = value as AbstractBloc;

                if (parent != null || value == null)
                    AbstractBloc = parent;
            }
        }

        [XmlIgnore]
        public override TypeUniteParcours? TypeUnite { get { return TypeUniteParcours.Parcelle; } }
    }
}

#pragma warning restore 1591
