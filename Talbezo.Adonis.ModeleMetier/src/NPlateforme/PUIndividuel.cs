/*
 * A unit plot made of individuals, which sends itself to the visitor's individual-plot method and
 * exposes its Individus list as its children.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using Talbezo.Adonis.ModeleMetier.Utils;

#pragma warning disable 1591

namespace Talbezo.Adonis.ModeleMetier.NPlateforme
{
    /// <summary>
    /// Parcelle unitaire composée d'individus
    /// </summary>
    public class PUIndividuel : ParcelleUnitaire
    {
        public List<Individu> Individus = new List<Individu>();

        /// <summary>
        /// Nombre d'individus prévus dans la parcelle
        /// </summary>
        public int NbIndividus;

        public override void Accept(IObjetMetierVisiteur visiteur)
        {
            visiteur.VisiterPuIndividuel(this);
        }

        /// <summary>
        /// Returns the Individus list itself; it is kept out of XML so the individuals are written
        /// only once.
        /// </summary>
        [XmlIgnore]
        public override IList Fils { get { return Individus; } }
    }
}

#pragma warning restore 1591
