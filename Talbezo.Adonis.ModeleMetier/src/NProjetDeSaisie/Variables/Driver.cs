/*
 * Holds the settings for a communication channel used to read values. These are the channel type,
 * a timeout, a frame size, the start and end markers of a frame, and a CSV separator. DriverCom
 * extends it with serial-port settings.
 */
using System;
using System.Xml.Serialization;
using Softeam.CSharp;

namespace Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables
{
    [objingid("83de3dbe-4e26-11e0-9cd8-00238b5ad06e")]
    public class Driver
    {

        [objingid("e2e1b462-4e26-11e0-9cd8-00238b5ad06e")]
        public TypeCanalCommunication Type;
        /// <summary>
        /// Plain integer; its unit is set by whoever consumes it.
        /// </summary>
        [objingid("6bc3e9be-4e39-11e0-9cd8-00238b5ad06e")]
        public int Timeout;
        [objingid("7e914924-7b16-11e0-9bd8-00238b5ad06e")]
        public int TailleTrame;
        [objingid("1d6973a6-ca6c-11e0-b4e6-00238b5ad039")]
        public string DebutTrame;
        [objingid("23cd00d2-ca6c-11e0-b4e6-00238b5ad039")]
        public string FinTrame;

        [objingid("4d29badd-1f3b-11e1-9edf-001fe183ca0a")]
        public string SeparateurCsv;
    }
}
