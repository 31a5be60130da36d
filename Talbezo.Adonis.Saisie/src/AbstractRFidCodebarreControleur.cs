/*
 * Holds two independent on/off input modes, barcode and RFID, and two lists of TypeUniteParcours
 * for subclasses, which supply the screen through Ihm. Each toggle flips its flag, asks that
 * screen to refresh, then returns the new value.
 */
namespace Talbezo.Adonis.Saisie
{
    using System.Collections.Generic;
    using Talbezo.Adonis.ModeleMetier.NPlateforme;

    public abstract class AbstractRFidCodebarreControleur
    {
        protected abstract IRfidCodebarreIhm Ihm { get; }

        public bool CodebarreMode { get; protected set; }

        public bool RfidMode { get; protected set; }

        public IList<TypeUniteParcours> TypeUnitesParcoursAvecVariables { get; protected set; }

        public IList<TypeUniteParcours> TypeUnitesParcoursAvecMetadonneesASaisir { get; protected set; }

        public bool ChangeCodebarre()
        {
            this.CodebarreMode = !this.CodebarreMode;

            // The refresh comes after the flip so the screen reads the updated flag.
            this.Ihm.MiseAjourCodebarreRfid();

            return this.CodebarreMode;
        }

        public bool ChangeRfid()
        {
            this.RfidMode = !this.RfidMode;

            this.Ihm.MiseAjourCodebarreRfid();

            return this.RfidMode;
        }
    }
}
