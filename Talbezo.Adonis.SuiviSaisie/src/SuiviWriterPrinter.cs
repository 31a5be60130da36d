/*
 * Sends tracking text to a printer over either a serial or a USB link chosen in a modal connection
 * dialog. Init shows that dialog. Choosing a port in either combo builds or reuses the matching
 * connection, closes the previous one if it differs, and opens the new one on a thread-pool
 * thread, which reports status back to the panel. WriteBuffer strips some accented letters,
 * encodes the text as UTF-8 and writes it. mCurrentConnection is shared between the UI thread and
 * the worker, and disconnect resets it to null.
 */
using System;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Talbezo.Adonis.Ihm;

namespace Talbezo.Adonis.SuiviSaisie
{
	internal class SuiviWriterPrinter : ISuiviSaisieWriter
	{
		private ConnectionPanel mConnectionPanel;

		private AbstractPrinterConnection mCurrentConnection;

		private PrinterUsb mConnectionUsb;
		private PrinterRS232 mConnectionRs232;

		public void WriteLine(string line)
		{
			// Text is sent exactly as given; no line terminator is added here.
			WriteBuffer(new StringBuilder(line));
		}

		public void WriteBuffer(StringBuilder message)
		{
			// With no current connection the message is discarded without any error.
			if (mCurrentConnection != null)
			{
				try
				{
					// The listed accented letters are replaced before encoding, so they leave as
					// single ASCII bytes instead of multi-byte UTF-8 sequences.
					removeSpecialChar(message);

					byte[] bytes = Encoding.UTF8.GetBytes(message.ToString());
					mCurrentConnection.Write(bytes);
				}
				catch (Exception e)
				{
					MessageBox.Show(e.Message, "Printer error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					// After a write error the connection dialog opens again. The exception
					// propagates only if the user cancels it; otherwise the failed message is not
					// resent.
					if (!Init())
					{
						throw e;
					}
				}
			}
		}

		/// <summary>
		/// Returns false only when the dialog is closed with Cancel. Connecting happens through the
		/// combo selection handlers while the dialog is open.
		/// </summary>
		public bool Init()
		{
			bool result = true;

			mConnectionPanel = new ConnectionPanel();
			var nsff = new NonFullScreenForm("Connexion imprimante", mConnectionPanel, true);

			mConnectionPanel.PortNamesCombo.SelectedValueChanged += SerialPortNameCombo_SelectedValueChanged;
			mConnectionPanel.UsbPortNameCombo.SelectedValueChanged += UsbPortNameCombo_SelectedValueChanged;
			if (nsff.ShowDialog() == DialogResult.Cancel)
			{
				result = false;
			}
			// With the panel cleared, later status updates from UpdateUI and
			// updateGuiFromWorkerThread do nothing.
			mConnectionPanel = null;
			return result;
		}


		public void Close()
		{
			disconnect();
		}


		private void SerialPortNameCombo_SelectedValueChanged(object sender, EventArgs e)
		{
			connectSerial(mConnectionPanel.SerialComPortName);
		}

		private void UsbPortNameCombo_SelectedValueChanged(object sender, EventArgs e)
		{
			connectUsb(mConnectionPanel.UsbPortName);
		}

		private void removeSpecialChar(StringBuilder message)
		{
			// Only these lowercase forms are mapped; uppercase accented letters and any others
			// pass through to UTF-8 unchanged.
			message.Replace("\x00e9", "e");
			message.Replace("\x00e8", "e");
			message.Replace("\x00ea", "e");
			message.Replace("\x00e0", "a");
			message.Replace("\x00fb", "u");
			message.Replace("\x00fc", "u");
			message.Replace("\x00ee", "i");
			message.Replace("\x00ef", "i");
			message.Replace("\x00e7", "c");
		}

		private void connectSerial(string portName)
		{
			// The existing serial connection object is kept when the port name is unchanged, so
			// picking the same port again reuses it.
			if (mConnectionRs232 == null || mConnectionRs232.PortName != portName)
			{
				mConnectionRs232 = new PrinterRS232(portName);
			}
			connectPrinter(mConnectionRs232, portName);
		}

		private void connectUsb(string usbPort)
		{
			if (mConnectionUsb == null || mConnectionUsb.PortName != usbPort)
			{
				mConnectionUsb = new PrinterUsb(usbPort);
			}
			connectPrinter(mConnectionUsb, usbPort);
		}

		private void connectPrinter(AbstractPrinterConnection printerConnexion, string portName)
		{
			UpdateUI("Connexion en cours...", Color.Goldenrod);
			if (mCurrentConnection != null)
			{
				// The previous link is closed only when it is a different object or a different
				// port; re-selecting the current connection leaves it open.
				if (mCurrentConnection != printerConnexion || mCurrentConnection.PortName != portName)
				{
					if (mCurrentConnection.IsConnected)
						mCurrentConnection.Close();
				}
			}
			mCurrentConnection = printerConnexion;
			// Opening runs on a pool thread so a slow port open does not block the dialog's UI
			// thread.
			ThreadPool.QueueUserWorkItem(doThreadConnexion);
		}

		// A thread is required to not use by GUI THREAD
		private void doThreadConnexion(object state)
		{
			try
			{
				mCurrentConnection.Open();
				// The one-second pause after Open gives the link time to settle before IsConnected
				// is checked below.
				Thread.Sleep(1000);
			}
			catch (Exception ex)
			{
				updateGuiFromWorkerThread("Erreur de connexion" + ex.Message, Color.Red);
				// disconnect sets mCurrentConnection to null, which the null check below relies on
				// to skip the success path.
				disconnect();
			}

			if (mCurrentConnection != null)
			{
				if (mCurrentConnection.IsConnected)
				{
					try
					{
						updateGuiFromWorkerThread("Connect\x00e9", Color.Green);
						if (mConnectionPanel != null && mConnectionPanel.BtnConnexion != null)
						{
							if (mConnectionPanel.InvokeRequired)
							{
								// BtnConnexion is enabled only once the link reports connected,
								// and the change is marshalled onto the panel's UI thread when
								// needed.
								mConnectionPanel.Invoke((MethodInvoker) (() => mConnectionPanel.BtnConnexion.Enabled = true));
							}
							else
							{
								mConnectionPanel.BtnConnexion.Enabled = true;
							}
						}
					}
					catch (Exception)
					{
						updateGuiFromWorkerThread("Erreur de connexion", Color.Red);
						if (mConnectionPanel != null && mConnectionPanel.BtnConnexion != null)
						{
							if (mConnectionPanel.InvokeRequired)
							{
								mConnectionPanel.Invoke((MethodInvoker) (() => mConnectionPanel.BtnConnexion.Enabled = false));
							}
							else
							{
								mConnectionPanel.BtnConnexion.Enabled = false;
							}
						}
						disconnect();
					}
				}
			}
			Thread.Sleep(1000);
		}

		public void updateGuiFromWorkerThread(String message, Color color)
		{
			// Calls from a thread other than the panel's own are routed through Invoke, which
			// blocks the worker until the UI has updated.
			if (mConnectionPanel != null && mConnectionPanel.InvokeRequired)
			{
				mConnectionPanel.Invoke(new StatusEventHandler(UpdateUI),
				                       new object[] {new StatusArguments(message, color)});
				return;
			}
			this.UpdateUI(message, color);
		}

		private void UpdateUI(StatusArguments arg)
		{
			UpdateUI(arg.message, arg.color);
		}

		private void UpdateUI(string message, Color color)
		{
			if (mConnectionPanel == null)
				return;
			mConnectionPanel.SetStatus("Etat: " + message, color);
		}

		private void disconnect()
		{
			try
			{
				// Close is called only on a link that reports connected.
				if (mCurrentConnection != null)
				{
					if (mCurrentConnection.IsConnected)
					{
						updateGuiFromWorkerThread("D\x00e9connexion", Color.Honeydew);
						mCurrentConnection.Close();
					}
				}
			}
			catch (Exception)
			{
				updateGuiFromWorkerThread("Erreur! D\x00e9connect\x00e9", Color.Red);
			}

			// The wait and the final status and null reset happen in every case, even when Close
			// threw.
			Thread.Sleep(1000);
			updateGuiFromWorkerThread("Non Connect\x00e9", Color.Red);
			mCurrentConnection = null;
		}

		/// <summary>
		/// Inside this class the casts to MethodInvoker refer to this nested delegate, not the one
		/// in System.Windows.Forms.
		/// </summary>
		private delegate void MethodInvoker();

		private delegate void StatusEventHandler(StatusArguments e);

		/// <summary>
		/// Bundles a status message and its color into the single argument that StatusEventHandler
		/// passes through Invoke.
		/// </summary>
		private class StatusArguments : EventArgs
		{
			public string message;
			public Color color;

			public StatusArguments(string message, Color color)
			{
				this.message = message;
				this.color = color;
			}
		}
	}
}
