/*
 * Reads one ISO 15693 tag ID per call through a shared handheld RFID driver and serial reader.
 * Connect enables the driver if it is installed and opens the reader on the driver's port. LitTag
 * then switches the RF field on, runs one inventory into a 64-byte buffer and switches the field
 * off. Driver and reader are static, so all instances share them, and whichever instance disposes
 * tears them down for every instance.
 */
using System;
using System.Diagnostics;
using System.Timers;
using System.Threading;

using IxroVex.RFID;
using IxroVex.RFID.TagSYS;

using Timer = System.Threading.Timer;
using System.Globalization;

namespace Talbezo.Adonis.Communication.Rfid
{
    public class RfidReader : IDisposable
    {
        private const int mTaux = 9600;
        /// <summary>
        /// Static and shared: the first constructor creates it, and Dispose resets it to null so
        /// the next constructor creates a new one.
        /// </summary>
        private static RFIDDriver mRfidDriver;
        /// <summary>
        /// Static and shared; while it is non-null, openReader reuses it instead of opening the
        /// link again.
        /// </summary>
        private static S00xReader mReader;
        private Timer mTimer;

        /// <summary>
        /// Cleared at the start of every LitTag call and set to the exception message when a read
        /// throws.
        /// </summary>
        public String MessageErreur { get; private set; }

        public Boolean IsConnected { get; private set; }

        public RfidReader()
        {
            if (mRfidDriver == null)
            {
                mRfidDriver = new RFIDDriver();
            }
        }

        public Boolean Connect()
        {
            // Already open: returns at once without touching the driver.
            if (IsConnected && (mReader != null))
            {
                return true;
            }
            if ((mRfidDriver.IsInstalled) && (!mRfidDriver.IsEnabled))
            {
                mRfidDriver.Enable();
            }
            // If the driver is not installed, Enable is skipped, this check fails and Connect
            // returns false.
            if (mRfidDriver.IsEnabled)
            {
                IsConnected = openReader();
            }
            // Any failure to open leaves the driver disabled.
            if (!IsConnected)
            {
                mRfidDriver.Disable();
            }

            return IsConnected;
        }

        public String LitTag()
        {
            MessageErreur = null;
            // When not connected, returns the empty string rather than null, and MessageErreur
            // stays null.
            if (!IsConnected)
            {
                return "";
            }
            if (mReader == null)
            {
                Connect();
            }
            String idTag = null;
            // Single 64-byte buffer, passed by ref to InventoryISO15693 to receive the response.
            Byte[][] aTagData = new Byte[1][];
            for (int i = 0; i <= aTagData.Length - 1; i++)
            {
                aTagData[i] = new Byte[S00xReader.S00X_ARRAY];
            }
            try
            {
                mReader.SetRf(true);
                try
                {
                    mReader.InventoryISO15693(true, ref aTagData);
                }
                finally
                {
                    mReader.SetRf(false);
                }
                Byte[] rep = aTagData[0];
                // Returns the empty string when the low four bits of byte 0 are non-zero, and null
                // when byte 1 is non-zero or a call throws.
                if ((rep[0] & 0xF) == 0)
                {
                    if (aTagData[0][1] == 0)
                    {
                        // Bytes 10 down to 3 are written in reverse order as two upper-case hex
                        // digits each, giving 16 characters; for example, rep[10]=0xE0 and
                        // rep[9]=0x4 start the ID with "E004".
                        idTag = Convert.ToString(rep[10], 16).ToUpper(CultureInfo.CurrentCulture).PadLeft(2, '0') +
                            Convert.ToString(rep[9], 16).ToUpper(CultureInfo.CurrentCulture).PadLeft(2, '0') +
                            Convert.ToString(rep[8], 16).ToUpper(CultureInfo.CurrentCulture).PadLeft(2, '0') +
                            Convert.ToString(rep[7], 16).ToUpper(CultureInfo.CurrentCulture).PadLeft(2, '0') +
                            Convert.ToString(rep[6], 16).ToUpper(CultureInfo.CurrentCulture).PadLeft(2, '0') +
                            Convert.ToString(rep[5], 16).ToUpper(CultureInfo.CurrentCulture).PadLeft(2, '0') +
                            Convert.ToString(rep[4], 16).ToUpper(CultureInfo.CurrentCulture).PadLeft(2, '0') +
                            Convert.ToString(rep[3], 16).ToUpper(CultureInfo.CurrentCulture).PadLeft(2, '0');
                    }
                }
                else
                {
                    idTag = "";
                }
            }
            catch (Exception e)
            {
                MessageErreur = e.Message;
                Trace.WriteLine("Erreur LitTag:" + e.Message);
                idTag = null;
            }
            return idTag;
        }

        public void Deconnecte()
        {
            if (!IsConnected)
            {
                return;
            }
            closeReader();
            if ((mRfidDriver != null) && (mRfidDriver.IsEnabled))
            {
                mRfidDriver.Disable();
            }
            return;
        }

        private Boolean openReader()
        {
            if (mReader == null)
            {
                mReader = new S00xReader();
                // Opens on the driver's COM port with mTaux; the reader is kept only when Open
                // succeeds.
                Boolean ouvert = mReader.Open(mRfidDriver.ComPort, mTaux);
                if (!ouvert)
                {
                    mReader = null;
                }
                return ouvert;
            }
            else
            {
                return true;

            }
        }

        private void closeReader()
        {
            // Marked disconnected before Close runs.
            IsConnected = false;
            if (mReader != null)
            {
                mReader.Close();
            }

            mReader = null;
        }

        #region methodesIDisposable

        public void Dispose()
        {
            // Implement the IDisposable interface.  
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~RfidReader()
        {
            Dispose(false);
        }

        private void Dispose(Boolean disposing)
        {
            // Are we in a Dispose method call, rather than a finalizer?  If so, clean  
            // up all of our managed resources. 
            IsConnected = false;
            // When called from the finalizer, the reader and driver are left alone, and so is the
            // shared driver field.
            if (disposing)
            {
                if (mReader != null)
                {
                    // Disables the driver once if Close succeeds; the next check disables it if it
                    // is still enabled.
                    if (mReader.Close())
                    {
                        mRfidDriver.Disable();
                    }
                    mReader = null;
                }
                if ((mRfidDriver != null) && (mRfidDriver.IsEnabled))
                {
                    mRfidDriver.Disable();
                }

                if (mTimer != null)
                {
                    mTimer.Dispose();
                }

                mRfidDriver = null;
            }

            mTimer = null;
        }

        #endregion

    }
}
