/*
 * Base class for a printer link tied to a port name. Each transport implements how it opens,
 * closes, reports whether it is connected and writes raw bytes.
 */
namespace Talbezo.Adonis.SuiviSaisie
{
	internal abstract class AbstractPrinterConnection
	{
		internal AbstractPrinterConnection(string portName)
		{
			PortName = portName;
		}

		internal string PortName { get; set; }

		abstract internal void Open();
		abstract internal void Close();
		abstract internal bool IsConnected { get; }
		abstract internal void Write(byte[] data);
	}
}
