/*
 * A user control that offers two ways to enter an identifier, a barcode text field and an RFID
 * button, and reports either one through ValiderCodeBarreRfid with a flag saying which. Init
 * stores the message sink and tries to connect an RfidReader. If that works, clicking the button
 * polls the reader; if not, the reader is dropped and the toolbar RFID button is disabled.
 * MiseAjour then shows either part, connecting or disconnecting the reader, and hides the whole
 * control when neither part is shown. Typing a letter, a digit or '#' on the RFID button opens a
 * manual input box instead.
 */
using System;
using System.Windows.Forms;
using Talbezo.Adonis.Communication.Rfid;
using Talbezo.Adonis.Ihm;
using System.Diagnostics;

namespace Talbezo.Adonis.Saisie
{
    public partial class RfidCodebarreControl : UserControl
    {
        /// <summary>
        /// Cancel is copied back only for barcode entries. For RFID entries, a value set by
        /// handlers has no effect.
        /// </summary>
        public class ValiderCodeBarreRfidEventArgs : EventArgs
        {
            public ValiderCodeBarreRfidEventArgs(bool rfid, string code)
            {
                this.Rfid = rfid;
                this.Code = code;
            }
            public bool Rfid { get; private set; }
            public string Code { get; private set; }
            public bool Cancel { get; set; }
        }
        public event EventHandler<ValiderCodeBarreRfidEventArgs> ValiderCodeBarreRfid;

        private RfidReader mRfidReader;
        private IInformationMessage mInfoMessage;
        /// <summary>
        /// Last tag read or typed, used as the starting value of the manual input box.
        /// </summary>
        private string mLastTag;

        public RfidCodebarreControl()
        {
            InitializeComponent();
            // Barcode entries are forwarded only while the field is visible, and a handler's
            // Cancel is passed back to the barcode control.
            mCodebarreTextControl.CodebarreSaisie += (source, evt) =>
            {
                if (this.ValiderCodeBarreRfid != null && mCodebarreTextControl.Visible)
                {
                    ValiderCodeBarreRfidEventArgs e = new ValiderCodeBarreRfidEventArgs(false, mCodebarreTextControl.CodeCourant);
                    ValiderCodeBarreRfid(this, e);
                    evt.Cancel = e.Cancel;
                }
            };

            // Keys typed while the RFID button has focus are routed to this control's OnKeyPress.
            mBtnRfid.KeyPress += (source, e) =>
            {
                OnKeyPress(e);
            };
        }

        public void Clear()
        {
            if (mCodebarreTextControl != null)
            {
                mCodebarreTextControl.Clear();
            }
        }

        public void Init(SaisieBarreOutilControl barreOutilControl, IInformationMessage infoMessage)
        {
            this.mInfoMessage = infoMessage;
            initRfid(barreOutilControl);
        }

        /// <summary>
        /// Has an effect on RFID only after Init has kept a reader; otherwise mRfidReader is null
        /// and the RFID part stays hidden. For example, rfid false with codebarre true disconnects
        /// the reader and shows only the barcode field.
        /// </summary>
        public void MiseAjour(bool rfid, bool codebarre)
        {
            Visible = true;
            if (rfid && mRfidReader != null)
            {
                if(!mRfidReader.IsConnected)
                    mRfidReader.Connect();
                mBtnRfid.Visible = true;
                mBtnRfid.Focus();
            }
            else
            {
                mBtnRfid.Visible = false;
                if (mRfidReader != null)
                {
                    mRfidReader.Deconnecte();
                }
            }

            if (codebarre)
            {
                mCodebarreTextControl.Visible = true;
                mCodebarreTextControl.Focus();
            }
            else
            {
                mCodebarreTextControl.Visible = false;
            }
            // This final assignment overrides the Visible set at the start of the method.
            this.Visible = mCodebarreTextControl.Visible || mBtnRfid.Visible;
        }

        /// <summary>
        /// Hands focus to the visible part, the barcode field first. It returns early if the
        /// control is disposed, both before and after the base call.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }
            base.OnGotFocus(e);
            if (this.IsDisposed)
            {
                return;
            }
            if (mCodebarreTextControl.Visible)
            {
                mCodebarreTextControl.Focus();
            }
            else if (mBtnRfid.Visible)
            {
                mBtnRfid.Focus();
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            char lLetter = e.KeyChar;
            
            if (lLetter == '#' || char.IsLetterOrDigit(lLetter))
            {
                // With no previous tag, typing 'A' opens the box filled with "A" and typing '#'
                // opens it empty. With a previous tag, that tag fills the box and the typed key is
                // not added.
                string lInitValue = mLastTag;

                if (string.IsNullOrEmpty(lInitValue) && char.IsLetterOrDigit(lLetter))
                {
                    lInitValue = "" + e.KeyChar;
                }

                string lValue = TextInputControl.OpenInputBox("Code RFID", "Veuillez saisir le code rfid", lInitValue);

                // An empty or cancelled input leaves mLastTag unchanged.
                if (!string.IsNullOrEmpty(lValue))
                {
                    mLastTag = lValue;
                    if (this.ValiderCodeBarreRfid != null && !String.IsNullOrEmpty(mLastTag))
                    {
                        this.ValiderCodeBarreRfid(this, new ValiderCodeBarreRfidEventArgs(true, mLastTag));
                        mBtnRfid.BackColor = System.Drawing.Color.Green;
                    }
                }
            }
        }

        /// <summary>
        /// Tries Connect twice before giving up. Any exception is reported through mInfoMessage, so
        /// Init must set that field before calling this method.
        /// </summary>
        private void initRfid(SaisieBarreOutilControl barreOutilControl)
        {
            try
            {
                mRfidReader = new RfidReader();
                bool lOk = mRfidReader.Connect();
                if (!lOk)
                {
                    lOk = mRfidReader.Connect();
                }
                if (lOk)
                {
                    mBtnRfid.Click += (source, evt) =>
                    {
                        string lTag = null;

                        // Makes up to 10 reads 70 ms apart, blocking the UI thread for about 700
                        // ms, which is why the red text is drawn first with Refresh. Each read
                        // overwrites mLastTag, including empty ones.
                        int lCountMax = 10;
                        mBtnRfid.ForeColor = System.Drawing.Color.Red;
                        mBtnRfid.Refresh();
                        while (lCountMax > 0 && string.IsNullOrEmpty(lTag))
                        {
                            System.Threading.Thread.Sleep(70);
                            lTag = mRfidReader.LitTag();
                            mLastTag = lTag;
                            lCountMax--;
                        }

                        if (this.ValiderCodeBarreRfid != null && !String.IsNullOrEmpty(lTag))
                        {
                            this.ValiderCodeBarreRfid(this, new ValiderCodeBarreRfidEventArgs(true, lTag));
                            mBtnRfid.BackColor = System.Drawing.Color.Green;
                            mBtnRfid.Refresh();
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(mRfidReader.MessageErreur))
                            {
                                MessageBox.Show("Erreur lors de la lecture du code RFID:\n" + mRfidReader.MessageErreur);
                            }
                            else
                            {
                                MessageBox.Show("Lecture du code impossible");
                            }
                        }
                    };
                    barreOutilControl.BtnRfid.Enabled = true;
                }
                else
                {
                    mRfidReader.Dispose();
                    mRfidReader = null;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("Erreur rfid non disponible: " + e.Message);
                this.mInfoMessage.AfficheMessage("Rfid non disponible", true);
                if (mRfidReader != null)
                {
                    mRfidReader.Dispose();
                }
                mRfidReader = null;
            }
            // The toolbar button is enabled only when a reader is kept.
            barreOutilControl.BtnRfid.Enabled = mRfidReader != null;
        }

        /// <summary>
        /// Also disposes the RFID reader when the control is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
                if (mRfidReader != null)
                {
                    mRfidReader.Dispose();
                    mRfidReader = null;
                }
            }
            base.Dispose(disposing);
        }
    }
}
