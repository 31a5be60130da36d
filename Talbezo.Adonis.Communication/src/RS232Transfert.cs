/*
 * Drives one serial link to an instrument. Connect builds and opens a port from a DriverCom's
 * settings; the port's DataReceived handler gathers each burst of bytes into a frame, stores it
 * and raises OnNouvelleTrame; Read polls that stored frame. Write clears the stored frame before
 * sending, so a following Read returns only what arrived after the command. The frame is swapped
 * under lock(this) because the handler runs on a thread other than the caller's. If reading fails,
 * the handler warns the user and reconnects with the same driver.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Parity = Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables.Parity;
using Talbezo.Adonis.Ihm;

namespace Talbezo.Adonis.Communication
{
    public class RS232Transfert : IDisposable
    {
        public event EventHandler<DataEventArgs<string>> OnNouvelleTrame;

        #region Champs Privés
	    private SerialPort mSerialPort;
	    /// <summary>
	    /// Last frame received: null right after a Write, and empty after Connect or once Read has
	    /// taken it.
	    /// </summary>
	    private string mDonneeLue;
        private DriverCom mDriverCom;

	    #endregion

        public DriverCom DriverCom
        {
            get { return mDriverCom; }
        }

        #region Methodes publiques

        public void Connect ( DriverCom driverCom )
        {
            // On simplifie la gestion du driver en ne réutilisant pas le port série, si le driver est réutilisé, il faut fermer le port d'abord
            // comme ça on sait que l'on forcera le driver vers le bon port.
            try
            {
                // On a besoin de supprimer les valeurs pendantes
                mDonneeLue = "";
                mDriverCom = driverCom;
                if ( mSerialPort != null ) mSerialPort.Dispose ();
                mSerialPort = new SerialPort ( driverCom.Port, driverCom.Baudrate );
                mSerialPort.DataBits = driverCom.DatabitsFormat;
                mSerialPort.DataReceived += OnSerialDataReceived;
                mSerialPort.ErrorReceived += OnSerialErrorReceived;
                setPortStopBits ( driverCom.Stopbit );
                setParite ( driverCom.Parity );
                setFlowControl ( driverCom.Flowcontrol );
                mSerialPort.RtsEnable = true;
                mSerialPort.DtrEnable = true;
                mSerialPort.Open ();
                mSerialPort.ReadTimeout = 1000;
                mSerialPort.RtsEnable = true;
                mSerialPort.DtrEnable = true;
                // Mono ne déclenche jamais DataReceived : un thread surveille le port et appelle le même gestionnaire.
                if ( Type.GetType ( "Mono.Runtime" ) != null ) new Thread ( surveillePort ) { IsBackground = true }.Start ( mSerialPort );
            }
            catch ( InvalidOperationException ex )
            {
                // Only these three exception types are wrapped, each after dropping the half-built
                // port; any other exception escapes unchanged with the port still in mSerialPort,
                // and in every case mDriverCom already holds the new driver.
                if(mSerialPort != null) {
                    mSerialPort.Dispose ();
                    mSerialPort = null;
                }
                throw new ConnectionException("Le port serie spécifié est déjà ouvert. " + ex.Message );
            }
            catch ( ArgumentOutOfRangeException ex ) {
                if(mSerialPort != null) {
                    mSerialPort.Dispose ();
                    mSerialPort = null;
                }
                throw new ConnectionException("les propriétés Parity, DataBits ou Handshake n'ont pas des valeurs valides ; BaudRate est inférieure ou égale à zéro.  " + ex.Message );
            }
            catch ( IOException ex ) {
                if(mSerialPort != null) {
                    mSerialPort.Dispose ();
                    mSerialPort = null;
                }
                throw new ConnectionException("L'état du port serie n'est pas valide. " + ex.Message );
            }
        }

        public void Close ()
        {
			// The port is closed only if open, but the field is cleared either way, so later
			// writes do nothing until Connect is called again.
			if ( ( mSerialPort != null ) && mSerialPort.IsOpen ) mSerialPort.Close ();
			mSerialPort = null;
        }

        public void Write ( string text )
        {
            // Text is sent as ASCII, so characters outside it go out as '?'; null or empty text
            // sends nothing.
            if ( ! String.IsNullOrEmpty ( text ) ) Write ( Encoding.ASCII.GetBytes( text ) );
        }

        public void Write ( byte[] donnee )
        {
            if ( mSerialPort != null ) mSerialPort.WriteTimeout = 5000;
            if ( ( mSerialPort != null ) && mSerialPort.IsOpen && donnee != null && donnee.Length > 0 )
            {
                // Clearing the stored frame before sending keeps an earlier frame from being taken
                // as the reply; the write itself blocks for at most 5000 ms.
                lock ( this )
                {
                    mDonneeLue = null;
                }
                mSerialPort.Write ( donnee, 0, donnee.Length );
                mSerialPort.RtsEnable = true;
                mSerialPort.DtrEnable = true;
            }
        }

        public string Read ( int timeout )
        {
            // Polling runs in 100 ms steps plus one: a timeout of 1000 gives 11 checks and up to
            // about 1100 ms of sleeping, and any timeout from 0 to 99 still gives one check.
            int nombreIteration = ( timeout/100 ) + 1;// On ajoute une iteration supplementaire pour compenser le temps d'attente.
            string trameRecu = null;
            for ( int i = 0; i < nombreIteration; ++i )
            {
                lock ( this )
                {
                    // Each check takes the frame and leaves an empty string, so a frame is
                    // returned only once.
                    trameRecu = mDonneeLue;
                    mDonneeLue = "";
                }
                if ( !String.IsNullOrEmpty ( trameRecu ) ) break;
                Thread.Sleep ( 100 );
            }

            // The result is the first non-empty frame; otherwise it is what the last check took,
            // which is empty, or null when a single check ran right after a Write.
            return trameRecu;
        }

        #endregion


        #region Methodes privées

        private void OnSerialDataReceived ( object sender , SerialDataReceivedEventArgs args )
        {
            try
            {
                // On se sert pas de la variable serialPort mais de mSerialPort car celle ci peut etre remplacée par une autre si une saisie par pocket RFID est effectuée.
                // C'est l evenement qui garde son port de communication.
                var donneeLue = new StringBuilder();
                bool continuerLecture = true;
                long tickDebut = Environment.TickCount;
                // The burst is read until no bytes are pending and 2000 ms have passed since the
                // handler started: bytes arriving at 0 and 1500 ms form one frame, and bytes still
                // pending after 2000 ms extend it.
                do
                {
					// Sous Mono, ReadExisting sans octet en attente lève TimeoutException au lieu de rendre "".
					if ( mSerialPort.BytesToRead > 0 ) donneeLue.Append ( mSerialPort.ReadExisting () );
                    continuerLecture = mSerialPort.BytesToRead > 0;
                    if ( !continuerLecture && Environment.TickCount - tickDebut < 2000 ) continuerLecture = true;
                } while ( continuerLecture );

                lock ( this )
                {
                    // A frame that Read has not yet collected is overwritten by the next one.
                    mDonneeLue = donneeLue.ToString ();
                }

				mSerialPort.RtsEnable = true;
                mSerialPort.DtrEnable = true;

                // Subscribers receive the same text on the serial port's event thread, so handlers
                // that touch controls must marshal to the UI thread.
                if ( donneeLue.Length > 0 && OnNouvelleTrame != null ) OnNouvelleTrame ( this , new DataEventArgs<string> ( donneeLue.ToString () ) );

            }
            catch ( Exception ex )
            {
                string texte = string.Format ( CultureInfo.CurrentCulture , "Une erreur est survenue lors du transfert des données. Veuillez réessayer.\n{0}" , ex.Message );
                MessageBox.Show (  texte , "Erreur Liaison Série" , MessageBoxButtons.OK , MessageBoxIcon.Warning );
                // on ré-initialise le port serie suppose que l'autre extrémité a planté. (Oui et Bt)
                try
                {
                    // Reconnecting builds a new port from the same DriverCom; a failed reconnect
                    // is swallowed and the user is not told again.
                    this.Connect ( mDriverCom );
                }
                catch{
                }
            }
        }

        private void surveillePort ( object port )
        {
            SerialPort serie = (SerialPort) port;
            try
            {
                // S'arrête dès que le port est fermé ou remplacé par Close ou Connect.
                while ( serie == mSerialPort && serie.IsOpen )
                {
                    if ( serie.BytesToRead > 0 ) OnSerialDataReceived ( serie , null );
                    Thread.Sleep ( 100 );
                }
            }
            catch ( Exception )
            {
                // Port fermé entre deux lectures : le thread s'arrête.
            }
        }

        private void OnSerialErrorReceived ( object sender , SerialErrorReceivedEventArgs args )
        {
            // Line errors are only traced; they produce no frame and no reconnection.
            Trace.WriteLine ( "ERREUR Port Serie:" , args.EventType.ToString () );
        }

        private void setParite ( Parity parite )
        {
			// Starting from None means any value not matched below gives no parity.
			mSerialPort.Parity = System.IO.Ports.Parity.None;
			if ( parite == Parity.Even ) mSerialPort.Parity = System.IO.Ports.Parity.Even;
			if ( parite == Parity.Odd ) mSerialPort.Parity = System.IO.Ports.Parity.Odd;
			if ( parite == Parity.Mark ) mSerialPort.Parity = System.IO.Ports.Parity.Mark;
			if ( parite == Parity.Space ) mSerialPort.Parity = System.IO.Ports.Parity.Space;
        }

        private void setFlowControl ( FlowControl flowControl )
        {
			// Any value other than XONXOFF or RTSCTS means no handshake.
			mSerialPort.Handshake = System.IO.Ports.Handshake.None;
            if ( flowControl == FlowControl.XONXOFF ) mSerialPort.Handshake = System.IO.Ports.Handshake.XOnXOff;
            if ( flowControl == FlowControl.RTSCTS ) mSerialPort.Handshake = System.IO.Ports.Handshake.RequestToSend;
        }

        private void setPortStopBits ( float stopbits )
        {
            // 1, 1.5 and 2 map to the matching setting; any other value selects None, which
            // SerialPort rejects with ArgumentOutOfRangeException, so Connect reports it as a
            // ConnectionException.
            if ( stopbits == 1 )
				mSerialPort.StopBits = System.IO.Ports.StopBits.One;
            else if ( stopbits == 1.5 )
				mSerialPort.StopBits = System.IO.Ports.StopBits.OnePointFive;
            else if ( stopbits == 2 )
				mSerialPort.StopBits = System.IO.Ports.StopBits.Two;
            else
				mSerialPort.StopBits = System.IO.Ports.StopBits.None;
        }

        #endregion

        #region


        #region IDisposable Membres

        ~RS232Transfert ()
        {
            // The finalizer only drops the reference; the port itself is disposed only through
            // Dispose().
            Dispose ( false );
        }

        public void Dispose ()
        {
            Dispose ( true );
            GC.SuppressFinalize ( this );
        }

        private void Dispose ( bool disposing )
        {
            if ( disposing )
            {
                if ( mSerialPort != null ) mSerialPort.Dispose ();
            }
            mSerialPort = null;
        }
        #endregion

        #endregion
    }
}
