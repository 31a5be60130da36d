/*
 * Carries an import or an export over TCP to the device on the docking link. InitialiseImport or
 * InitialiseExport records which handshake byte to expect, then InitialiseCommunication shows a
 * modal waiting screen while a background thread keeps trying to connect. When the peer answers
 * with the matching byte, the thread closes the screen with OK and the client's stream becomes the
 * transfer stream. Cancelling the screen disposes the object, which stops the retry loop through
 * mCancel. TerminerTransfert and LoadProjetSaisie both dispose, so an instance serves a single
 * transfer.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Talbezo.Adonis.Ihm;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie;
using Talbezo.Adonis.Transfert;

namespace Talbezo.Adonis.Communication
{
	public class BureauImportExportReseau : IBureauImport, IBureauExport
	{
		#region Constantes

		private const int PortActiveSync = 9050;
		private const string HostActiveSync = "PPP_Peer";

		/// <summary>
		/// The first byte the peer sends must equal the current mode, so 1 is accepted only for an
		/// import and 2 only for an export.
		/// </summary>
		private const byte IMPORTMODE_MODE = 1;
		private const byte EXPORTMODE_MODE = 2;

		#endregion

		#region Champs

		private TcpClient mClient;
		private NonFullScreenForm mEcranAttente;
		private int mPort = PortActiveSync;
		private IPHostEntry mEntry;
		private string mHostIP = HostActiveSync;
		private bool mCancel;
		private byte mTypeTransfert;
		private readonly object mVerrou = new object ();

		#endregion

		#region Constructeurs

		public BureauImportExportReseau ()
		{
		}

		public BureauImportExportReseau ( string hostIP, int port )
		{
			mPort = port;
			mHostIP = hostIP;
		}

		#endregion

		#region IBureauImport Membres

		public bool InitialiseImport ()
		{
			mTypeTransfert = IMPORTMODE_MODE;

			return InitialiseCommunication ();
		}

		public bool InitialiseExport ( string nom )
		{
			mTypeTransfert = EXPORTMODE_MODE;

			return InitialiseCommunication ();
		}

		#endregion

		public ProjetDeSaisie LoadProjetSaisie ()
		{
			var importManager = new ImportManager ();
			var reader = new StreamReader ( mClient.GetStream () );
			// The whole stream is read as text until the peer closes it and then parsed; the
			// object is disposed afterwards and cannot be reused.
			var projetSaisie = importManager.LoadProjetSaisie ( reader.ReadToEnd () );
			Dispose ();
			return projetSaisie;
		}

		public Stream CreerFluxDEntree ()
		{
			return mClient.GetStream ();
		}

		public Stream CreerFluxSortie ()
		{
			return mClient.GetStream ();
		}

		public void TerminerTransfert ()
		{
			Dispose ();
		}

		private bool InitialiseCommunication ()
		{
			mEntry = Dns.GetHostEntry ( mHostIP );
			var attenteReseau = new AttenteReseauControl ();
			string libelleServeur = mHostIP;
			// With the default constructor the message shows a readable label instead of the host
			// name, giving "'station d'accueil':9050".
			if ( HostActiveSync.Equals ( mHostIP )) libelleServeur = "'station d'accueil'";
			libelleServeur += ":" + mPort;
			attenteReseau.SetMessageServeur ( libelleServeur );
			mEcranAttente = new NonFullScreenForm ( "Connexion bureau", attenteReseau, true );
			var attenteThread = new Thread ( () => ecouteSocket () );
			// The thread starts once the screen exists, so that it cannot close it before it is shown.
			mEcranAttente.Load += delegate { attenteThread.Start (); };
			// ShowDialog blocks until the listening thread closes the screen with OK or the cancel
			// button closes it with Cancel.
			if ( mEcranAttente.ShowDialog () != DialogResult.OK )
			{
				Dispose ();
				return false;
			}
			return true;
		}

		private void ecouteSocket ()
		{
			try
			{
				do
				{
					try
					{
						TcpClient client;
						lock ( mVerrou )
						{
							if ( mClient != null )
							{
								mClient.Close ();
							}
							if ( mCancel )
							{
								return;
							}
							client = new TcpClient ();
							mClient = client;
						}
						client.Connect ( mEntry.AddressList[0], mPort );
						var buffer = new byte[1];
						int readBufferLen = client.GetStream ().Read ( buffer, 0, 1 );
						if ( readBufferLen == 1 && buffer[0] == mTypeTransfert )
						{
							if ( mTypeTransfert == IMPORTMODE_MODE )
							{
								// In import mode the remaining bytes are discarded until ReadByte
								// returns 0 or end of stream (-1), and only then is the screen
								// closed.
								while ( client.GetStream ().ReadByte () > 0 )
								{
									// on attend que la connection sur l'apareil mobile se ferme
									// voir l'ecran de la boite de dialogue de la WAP lors du debut d'export
								}
							}
							break;
						}
					}
						// ReSharper disable EmptyGeneralCatchClause
					catch
						// ReSharper restore EmptyGeneralCatchClause
					{
						// Rien
					}
					// A refused connection, a wrong byte or any other failure waits one second and
					// retries, until Dispose sets mCancel.
					Thread.Sleep ( 1000 );
				} while ( mCancel == false );

				FormUtil.CloseDialog (mEcranAttente, DialogResult.OK );
			}
				// ReSharper disable EmptyGeneralCatchClause
			catch
				// ReSharper restore EmptyGeneralCatchClause
			{
				// Rien
			}
		}

		#region IDisposable Membres

		public void Dispose ()
		{
			Dispose ( true );
			GC.SuppressFinalize ( this );
		}

		private void Dispose ( bool disposing )
		{
			// Setting mCancel lets the listening thread leave its loop, and closing the client
			// makes a pending Read on it fail.
			mCancel = true;
			if ( disposing )
			{
				lock ( mVerrou )
				{
					if ( mClient != null )
					{
						mClient.Close ();
						mClient = null;
					}
				}
				if ( mEcranAttente != null )
				{
					mEcranAttente.Close ();
					mEcranAttente = null;
				}
			}
		}
		#endregion
	}
}
