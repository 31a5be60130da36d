/*
 * Lists the channels a communication link can use: serial RS232, USB or Bluetooth.
 */
namespace Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables
{
    [Softeam.CSharp.objingidAttribute("21311bc0-8830-11df-99f6-00238b5ace19")]
    public enum TypeCanalCommunication
    {
        /// <summary>
        /// RS232
        /// </summary>
        RS232,

        /// <summary>
        /// USB
        /// </summary>
        USB,

        /// <summary>
        /// Bluetooth has value 2; adding members after it keeps the existing numeric values
        /// unchanged.
        /// </summary>
        Bluetooth
    }
}
