/*
 * A unit plot with no individuals of its own, holding dates, an identifier and a dead flag, and
 * sent to the visitor's area-plot method.
 */
using System;
using Talbezo.Adonis.ModeleMetier.Utils;

#pragma warning disable 1591

namespace Talbezo.Adonis.ModeleMetier.NPlateforme
{
    /// <summary>
    /// Parcelle unitaire mesurée comme une surface, sans individus
    /// </summary>
    public class PUSurfacique : ParcelleUnitaire
    {
        /// <summary>
        /// Left at DateTime.MinValue until assigned.
        /// </summary>
        public DateTime DateApparition;

        public DateTime DateDisparition;

        public string IdRFIDCodeBarre;

        public bool Mort;

        public override void Accept(IObjetMetierVisiteur visiteur)
        {
            visiteur.VisiterPuSurfacique(this);
        }
    }
}

#pragma warning restore 1591
