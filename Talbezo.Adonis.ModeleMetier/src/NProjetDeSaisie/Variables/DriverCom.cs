/*
 * Adds the settings of a serial-port link to the common Driver settings. These are the port name,
 * baud rate, stop bits, parity, flow control, data-bit format, an optional request string and a
 * push flag.
 */
using System;
using System.Xml.Serialization;
using Softeam.CSharp;

namespace Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables
{
    [objingid("51f11ec4-4e27-11e0-9cd8-00238b5ad06e")]
    public class DriverCom:Driver
    {

        ///////////COM

        [objingid("7d7b3052-4e27-11e0-9cd8-00238b5ad06e")]
        public int Baudrate;
        /// <summary>
        /// Stop bits are stored as a float so that fractional values can be represented.
        /// </summary>
        [objingid("0fddd22e-4e28-11e0-9cd8-00238b5ad06e")]
        public float Stopbit;
        [objingid("aea83052-4e28-11e0-9cd8-00238b5ad06e")]
        public Parity Parity;
        [objingid("e1386eb4-4e29-11e0-9cd8-00238b5ad06e")]
        public FlowControl Flowcontrol;
        /// <summary>
        /// Flag read together with Request. Their exact protocol is set by the code that consumes
        /// this driver.
        /// </summary>
        [objingid("e944b3a6-4e38-11e0-9cd8-00238b5ad06e")]
        public Boolean Push;
        [objingid("6ff3a252-4f1c-11e0-9cd8-00238b5ad06e")]
        public string Request;
        [objingid("91881ef4-4f1f-11e0-9cd8-00238b5ad06e")]
        public Int32 DatabitsFormat;

        [objingid("11518984-50a3-11e0-b6ae-00238b5ad06e")]
        public string Port;
    }
}
