/*
 * Event data carrying a Fonctionnalite, plus a StopPropagation flag that starts false and that
 * handlers may set.
 */
using System;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;

namespace Talbezo.Adonis.Services
{
    public class RaccourcisEventArgs : EventArgs
    {
        public RaccourcisEventArgs(Fonctionnalite fonction)
        {
            this.Fonction = fonction;
        }
        public Fonctionnalite Fonction { get; private set; }
        public bool StopPropagation { get; set; }
    }
}
