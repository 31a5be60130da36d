/*
 * Printer link over a serial port that uses fixed line settings. Open creates the SerialPort only
 * when none is held. Close discards it, so the next Open builds a new one. Writing without an open
 * port raises ConnexionPrinterException instead of dropping the data.
 */
using System.Diagnostics;
using System.IO.Ports;

namespace Talbezo.Adonis.SuiviSaisie
{
	internal class PrinterRS232 : AbstractPrinterConnection
	{
		private SerialPort mSerialPort;

		/// <summary>
		/// Line settings are fixed at 9600 baud with 8 data bits, no parity and one stop bit; only
		/// the port name can vary.
		/// </summary>
		private readonly int baudRate = 9600;
		private readonly int dataBits = 8;
		private readonly Parity parity = Parity.None;
		private readonly StopBits stopBits = StopBits.One;

		internal PrinterRS232(string portName) : base(portName)
		{
		}

		internal override void Open()
		{
			// A port left from an earlier Open is reused, so calling Open twice without Close
			// reopens that same SerialPort object.
			if (mSerialPort == null)
				mSerialPort = new SerialPort(PortName, baudRate, parity, dataBits, stopBits);

			mSerialPort.Open();
		}

		internal override void Close()
		{
			if (mSerialPort != null)
			{
				mSerialPort.Close();
			}
			// Clearing the field even when it was already null makes IsConnected false and forces
			// Open to create a fresh port.
			mSerialPort = null;
		}

		internal override bool IsConnected
		{
			get { return mSerialPort != null && mSerialPort.IsOpen; }
		}

		internal override void Write(byte[] data)
		{
			if (IsConnected)
			{
				mSerialPort.Write(data, 0, data.Length);
			}
			else
			{
				throw new ConnexionPrinterException("Ecriture impossible, pas de connexion s\x00e9rie");
			}
		}
	}
}
