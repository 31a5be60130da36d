/*
 * Event data carrying the business object reached during a walk over traversal units, exposed
 * read-only to handlers.
 */
using System;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;

namespace Talbezo.Adonis.Services
{
    public class ParcoursUniteParcoursEventArgs<T> : EventArgs where T : ObjetMetier
    {
        public ParcoursUniteParcoursEventArgs(T objetMetier)
        {
            ObjetParcouru = objetMetier;
        }

        public T ObjetParcouru { get; private set; }        
    }
}
