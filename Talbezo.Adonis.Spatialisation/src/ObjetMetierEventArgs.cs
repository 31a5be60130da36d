/*
 * Event payload that hands subscribers a list of business objects; the list starts empty, and only
 * this class can replace it.
 */
using System;
using System.Collections.Generic;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;

namespace Talbezo.Adonis.Spatialisation
{
    public class ObjetMetierEventArgs : EventArgs
    {
        #region Constructeur

        public ObjetMetierEventArgs()
        {
            ObjetMetiers = new List<ObjetMetier>();
        }

        #endregion

        #region Proprietes publiques

        public List<ObjetMetier> ObjetMetiers { get; private set; }

        #endregion
    }
}
