/*
 * Serial flow-control choices: none, XON/XOFF software handshaking, or RTS/CTS hardware
 * handshaking.
 */
using Softeam.CSharp;


namespace Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables {
    [objingid("90392b2a-4e29-11e0-9cd8-00238b5ad06e")]
    public enum FlowControl {
        None,
        XONXOFF,
        RTSCTS
    }
}
