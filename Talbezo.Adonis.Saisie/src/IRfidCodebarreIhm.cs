/*
 * Single-method contract that asks an implementer to update its barcode and RFID state.
 */
namespace Talbezo.Adonis.Saisie
{
    public interface IRfidCodebarreIhm
    {
        void MiseAjourCodebarreRfid();
    }
}
