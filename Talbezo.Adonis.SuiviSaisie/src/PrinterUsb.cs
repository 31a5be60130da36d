/*
 * Printer on the device's USB/parallel port (LPT1, LPT2 in the connection dialog). The port name
 * is opened for writing as a file, relative to the working directory: under Linux a link named
 * LPT1 there, to the printer's device (e.g. /dev/usb/lp0) or to a file, is the printer. A port that
 * can't be opened gives ConnexionPrinterException, as writing without a connection does.
 */
using System;
using System.IO;

namespace Talbezo.Adonis.SuiviSaisie
{
	internal class PrinterUsb : AbstractPrinterConnection
	{
		private FileStream mPort;

		internal PrinterUsb(string portName) : base(portName)
		{
		}

		internal override void Open()
		{
			try
			{
				mPort = new FileStream(PortName, FileMode.Open, FileAccess.Write);
			}
			catch (Exception ex)
			{
				throw new ConnexionPrinterException("Ouverture impossible du port " + PortName, ex);
			}
			// Un fichier ordinaire est complete, pas reecrit.
			if (mPort.CanSeek)
				mPort.Seek(0, SeekOrigin.End);
		}

		internal override void Close()
		{
			if (mPort != null)
			{
				mPort.Close();
			}
			mPort = null;
		}

		internal override bool IsConnected
		{
			get { return mPort != null; }
		}

		internal override void Write(byte[] data)
		{
			if (IsConnected)
			{
				mPort.Write(data, 0, data.Length);
				mPort.Flush();
			}
			else
			{
				throw new ConnexionPrinterException("Ecriture impossible, pas de connexion USB");
			}
		}
	}
}
