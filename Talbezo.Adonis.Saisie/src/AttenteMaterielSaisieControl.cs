/*
 * Hosts a WinForms panel that waits for a serial device to send a frame, then decodes it and
 * closes the parent dialog. AttachConnection receives the transfer object, driver settings and
 * decoder, selects the driver's port, which triggers connect, and subscribes one handler to
 * incoming frames. connect opens the port and, in push mode, sends the configured request, which a
 * one-second timer then repeats until a frame arrives. mEcouteSuspendue is shared between the UI
 * thread and the frame event: frames are ignored while it is true. CloseConnection or Dispose must
 * run to unsubscribe the handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Talbezo.Adonis.Communication;
using Talbezo.Adonis.Ihm;
using Talbezo.Adonis.Ihm.Configuration;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using System.IO.Ports;

namespace Talbezo.Adonis.Saisie
{
    public class AttenteMaterielSaisieControl : UserControl
    {			
        #region Gestion du port de communication

        /// <summary>
        /// Snapshot of the serial port names taken once in the constructor; ports plugged in later
        /// are not listed.
        /// </summary>
        private String []mPortNames;

        #endregion Gestion du port de communication

        #region Membres privés

        private RS232Transfert mTransfert = null;
        private DriverCom mDriverCom = null;
        private ITrameDecode mTrameDecoder = null;
        /// <summary>
        /// Volatile because the frame handler reads it on the thread that raises OnNouvelleTrame,
        /// while the UI thread writes it; it starts true and only connect sets it to false.
        /// </summary>
        private volatile bool mEcouteSuspendue = false;
        /// <summary>
        /// WinForms timer, so Tick runs on the UI thread; each tick resends the request until a
        /// received frame disables it.
        /// </summary>
        private Timer mTimer;
        /// <summary>
        /// Kept so the handler is subscribed only once across repeated AttachConnection calls and
        /// can be removed later.
        /// </summary>
        private EventHandler<DataEventArgs<string>> mNouvelleTrameDelegate = null;
        /// <summary>
        /// Counts sends: incremented by each sendRequest, reset by AttachConnection and by the send
        /// button.
        /// </summary>
        private int mNbTentative = 0;
        private Button mBtnSendWrite;

        internal interface ITrameDecode
        {
            /// <summary>
            /// Returns the decoded fields of a frame; the handler treats null as a decoding
            /// failure.
            /// </summary>
            string[] DecodeTrame(string trame, bool withEntete);
        }

        #endregion Membres privés

        #region Constructeur

        public AttenteMaterielSaisieControl()
        {         
            // Initialisation des controles
            InitializeComponent();

            mPortNames = SerialPort.GetPortNames();
            mCbPorts.DataSource = mPortNames;        

            mEcouteSuspendue = true;
            mTimer = new System.Windows.Forms.Timer();
            mTimer.Interval = 1000;
            // Each tick calls sendRequest again, which increments mNbTentative and re-enables the
            // timer after a successful write.
            mTimer.Tick += delegate(Object source, EventArgs e) { sendRequest(); };

            // The send button is not added to Controls here; switchBoutonValiderSend swaps it with
            // mBtnValider when a request is pending or decoding failed.
            mBtnSendWrite = new Button();
            mBtnSendWrite.Text = "Envoie";
            mBtnSendWrite.BackColor = mBtnValider.BackColor;
            PlacementUtil.CopiePositionnement(mBtnValider, mBtnSendWrite);
            mBtnSendWrite.Click += delegate(Object source, EventArgs e) {
                mNbTentative = 0;
                sendRequest();
            };
            

            mBtnValider.Click += delegate(Object source, EventArgs e) { mBtnValider_Click(); };
            mBtnAnnuler.Click += delegate(Object source, EventArgs e) { mBtnAnnuler_Click(); };
        }
      
        #endregion Constructeur

        #region Gestion des evenements sur les boutons annuler/valider

        private void mBtnValider_Click()
        {            
            // Stops reacting to frames so nothing arriving while the dialog closes overwrites the
            // accepted frame.
            mEcouteSuspendue = true;
        }

        private void mBtnAnnuler_Click()
        {
            mEcouteSuspendue = true;
        }       
        #endregion Gestion des evenements sur les boutons annuler/valider

        #region Méthodes utilisées par le framework Adonis

        /// <summary>
        /// Attache les evenements ressourçant au formulaire
        /// Les évenemenst sont :
        /// - la gestion du clavier
        /// </summary>
        public void AttacheFormulaire(Form form)
        {
            // KeyPreview lets the form see Enter and Escape before the focused child control does.
            form.KeyPreview = true;
            form.KeyDown += new KeyEventHandler(form_KeyDown);
        }

        void form_KeyDown(object sender, KeyEventArgs e)
        {            
            // Gestion de la touche [Entree]=> Valider
            if (e.KeyCode == Keys.Enter)
            {
                // Enter validates only when Valider is usable; otherwise it resends the request if
                // the send button is usable.
                if (mBtnValider.Enabled && mBtnValider.Visible)
                {
                    mBtnValider_Click();

                    // Fermeture du form
                    FormUtil.CloseParentDialog(this, DialogResult.OK);
                }
                else if (mBtnSendWrite.Enabled && mBtnSendWrite.Visible)
                {
                    sendRequest();
                }
            }
            // Gestion de la touche [ESC]=> Annuler
            else if (e.KeyCode == Keys.Escape)
            {
                mBtnAnnuler_Click();

                // Fermeture du form
                FormUtil.CloseParentDialog(this, DialogResult.Cancel);
            }                        
        }

        /// <summary>
        /// Detache les evenements ressourçant au formulaire
        /// Les évenemenst sont :
        /// - la gestion du clavier
        /// </summary>
        public void DetacheFormulaire(Form form)
        {
            // Delegate equality compares target and method, so a new KeyEventHandler on the same
            // method removes the one added in AttacheFormulaire.
            form.KeyDown -= new KeyEventHandler(form_KeyDown);
        }        
              
        #endregion Méthodes utilisées par le framework Adonis

        #region Méthodes pour la gestion du RS232

        internal void AttachConnection(RS232Transfert transfert, DriverCom driverCom, ITrameDecode trameDecoder)
        {
            mDriverCom = driverCom;
            mTransfert = transfert;

            // le port retenu, déjà choisi (premier de la liste), ne change pas le choix: l'écoute commence ici
            bool portDejaChoisi = Object.Equals(mCbPorts.SelectedItem, mDriverCom.Port);
            mCbPorts.SelectedItem = mDriverCom.Port;            
            if (portDejaChoisi)
            {
                connect();
            }
            
            mTrameDecoder = trameDecoder;

            // Valider stays disabled until a frame has been decoded successfully.
            mBtnValider.Enabled = false;

            mNbTentative = 0;

            if (mNouvelleTrameDelegate == null)
            {
                mNouvelleTrameDelegate = delegate(object source, DataEventArgs<string> evt)
                {
                    // Ne tient pas compte de l'evenement si le control est en cours de destruction
                    // Ne tient pas compte de l'evenement si l'on n'est pas en mode attente d'écoute des evenements
                    if (IsDisposed == false && mEcouteSuspendue == false)
                    {
                        // Utilisé pour ecrire dans le thread du control                    
                        Invoke((IhmInvoke)delegate()
                        {
                            mTxtTrame.Text = evt.Value;

                            String msg = "Trame reçue";                            
                            afficheMessage(msg, false);

                            // Any received frame stops the periodic resend, whether or not it
                            // decodes.
                            mTimer.Enabled = false;
                            // With no decoder the frame is only displayed and the dialog stays
                            // open.
                            if (mTrameDecoder != null)
                            {
                                String[] ret = mTrameDecoder.DecodeTrame(evt.Value, true);
                                if (ret == null)
                                {
                                    afficheMessage("Erreur de décodage de la trame", true);
                                    mBtnValider.Enabled = false;
                                    switchBoutonValiderSend(true);
                                }
                                else
                                {
                                    // For example, fields {"A","B"} give "Trame
                                    // reçue\r\n-A\r\n-B".
                                    foreach (string s in ret)
                                        msg += "\r\n-" + s;

                                    afficheMessage(msg, true);
                                    mBtnValider.Enabled = true;
                                    switchBoutonValiderSend(false);

                                    // Suspends listening before closing, so later frames are
                                    // ignored.
                                    mBtnValider_Click();
                                    FormUtil.CloseParentDialog(this, DialogResult.OK);
                                }
                            }

                        });
                    }
                };

                // Ajout du delegate dans la liste des écouteurs
                mTransfert.OnNouvelleTrame += mNouvelleTrameDelegate;
            }
        }

        /// <summary>
        /// Supprime le delegaté sur la reception de trame du port série
        /// Ferme le port de communication
        /// </summary>
        public void CloseConnection()
        {
            // Unsubscribe first so no frame reaches the handler once the port is closed.
            if (mNouvelleTrameDelegate != null)
            {
                mTransfert.OnNouvelleTrame -= mNouvelleTrameDelegate;
                mNouvelleTrameDelegate = null;
            }

            if (mTransfert != null)
                mTransfert.Close();            
        }
        
        /// <summary>
        /// Text of the last frame shown; connect clears it to an empty string.
        /// </summary>
        public String Trame { get { return mTxtTrame.Text; } }

        #endregion Méthodes utilisées par le framework Adonis

        #region Méthodes pour la gestion du RS232
        private void connect()
        {
            if (mTransfert != null)
            {
                try
                {                    
                    // Identifie Choix du port
                    if (mCbPorts.SelectedItem == null)
                    {
                        afficheMessage("Veuillez choisir un port de communication", true);
                        return;
                    }

                    // The combo choice overrides the driver's port before connecting.
                    mDriverCom.Port = mCbPorts.SelectedItem.ToString();

                    mTransfert.Connect(mDriverCom);
                        
  
                    String txt = "En attente de données du port:" + mDriverCom.Port;

                    // Lets the UI repaint before the status message and any request send.
                    Application.DoEvents();

                    mTxtTrame.Text = "";
                                        
                    afficheMessage(txt, false);

                    // In push mode the request is sent at once and then repeated by the timer.
                    if (mDriverCom.Push == true && !String.IsNullOrEmpty(mDriverCom.Request))
                    {                       
                        sendRequest();
                    }

                    // Listening is enabled only after a successful connect; if Connect throws, the
                    // flag keeps its previous value.
                    mEcouteSuspendue = false;
                }
                catch (Exception e)
                {
                    afficheMessage("Erreur port" + mDriverCom.Port + ":" + e.Message, true);
                }
            }
        }

        /// <summary>
        /// Warnings are shown in red, plain status in blue.
        /// </summary>
        private void afficheMessage(String msg, bool warn)
        {
            mResultat.Text = msg;
            if (warn == true)
                mResultat.ForeColor = Color.Red;
            else
                mResultat.ForeColor = Color.Blue;
        }

        private void sendRequest()
        {            
            // Nothing happens without a connection, driver or non-empty request, so the timer is
            // not restarted either.
            if (mTransfert != null && mDriverCom != null && !String.IsNullOrEmpty(mDriverCom.Request))
            {
                // While a request is pending, the send button replaces Valider.
                switchBoutonValiderSend(true);

                mNbTentative++;

                afficheMessage("Envoie de la trame\r\n" + mDriverCom.Request, false);                
                byte[] buffer = convertToByte(mDriverCom.Request);

                // Relache le thread en cours
                Application.DoEvents();

                try
                {
                    mTransfert.Write(buffer);
                    // The timer is started only after a successful write; a failed write leaves it
                    // as it was.
                    mTimer.Enabled = true;
                    mBtnSendWrite.Enabled = true;
                }
                catch (Exception e)
                {
                    afficheMessage("Erreur lors de l'ecriture:" + e.Message, true);
                }
            }
        }

        /// <summary>
        /// Returns the request after escape conversion as an ASCII string, or "" for null or empty
        /// input; bytes above 127 come back as '?'.
        /// </summary>
        public static string ConvertCaractereSpeciaux(String requete)
        {
            if (String.IsNullOrEmpty(requete))
                return "";

            byte[] buffer = convertToByte(requete);
            if (buffer != null && buffer.Length > 0)
            {                
                return Encoding.ASCII.GetString(buffer, 0, buffer.Length);
            }

            return "";
        }
        
        private static byte[] convertToByte(String requete)
        {
            // Remplace les [ESC] dans la requete
            List<byte> list = new List<byte>();

            // The literal two-character sequences backslash n, r and t become real control
            // characters before numeric tokens are searched.
            requete = requete.Replace("\\n", "\n");
            requete = requete.Replace("\\r", "\r");
            requete = requete.Replace("\\t", "\t");

            // Tokens like "&#13;" stand for one byte with that decimal value.
            MatchCollection matches = Regex.Matches(requete, @"&#[0-9]+;");

            Encoding enc = Encoding.ASCII;
            int courant = 0;

            String s;
            foreach (Match match in matches)
            {
                // Text between tokens is copied as ASCII, so non-ASCII characters become '?'.
                if (match.Index != courant)
                {
                    s = requete.Substring(courant, match.Index - courant);
                    list.AddRange(enc.GetBytes(s));
                }

                // Moves past the token, so the next chunk of plain text starts right after the
                // semicolon.
                courant = match.Index + match.Length;

                s = match.Value;
                s = s.Replace("&#", "");
                s = s.Replace(";", "");
                try
                {
                    // Values above 255 throw OverflowException and the token is dropped with no
                    // byte emitted, e.g. "&#300;" yields nothing.
                    list.Add(Byte.Parse(s));
                }
                catch (FormatException ) {}                
                catch (OverflowException ) {}
            }

            // On complete si necessaire
            if (courant < requete.Length)
            {
                // Trailing text after the last token; e.g. "AB&#13;C" gives 65, 66, 13, then 67
                // from this tail.
                s = requete.Substring(courant);
                list.AddRange(enc.GetBytes(s));
            }

            return list.ToArray();
        }
        private void switchBoutonValiderSend(bool afficheBtnSend)
        {
            // Can be reached from non-UI threads, so it re-invokes itself on the UI thread.
            if (InvokeRequired)
            {
                Invoke((IhmInvoke1Param<bool>)switchBoutonValiderSend, new object[] { afficheBtnSend });
                return;
            }

            if (afficheBtnSend == true)
            {
                // The Contains check makes repeated calls with the same argument do nothing.
                if (Controls.Contains(mBtnSendWrite) == false)
                {
                    Controls.Add(mBtnSendWrite);
                    Controls.Remove(mBtnValider);                    
                }
            }
            else
            {
                if (Controls.Contains(mBtnSendWrite) == true)
                {
                    Controls.Add(mBtnValider);
                    Controls.Remove(mBtnSendWrite);                                        
                }
            }
        }
        #endregion Méthodes pour la gestion du RS232

        #region Gestion des evenements

        /// <summary>
        /// Every selection change reconnects on the new port; before AttachConnection it does
        /// nothing because mTransfert is null.
        /// </summary>
        private void mCbPorts_SelectedIndexChanged(object sender, EventArgs e)
        {
            connect();
        }
        #endregion Gestion des evenements

        #region ~ Gestion du control

        protected override void Dispose(bool disposing)
        {
            // Removes the frame handler so the transfer object stops calling into a disposed
            // control; closing the port is left to CloseConnection.
            if (mNouvelleTrameDelegate != null)
            {
                mTransfert.OnNouvelleTrame -= mNouvelleTrameDelegate;
                mNouvelleTrameDelegate = null;
            }

            if (mTimer != null)
            {
                mTimer.Dispose();
            }

            mTimer = null;

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion ~ Gestion du control
        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #region Fenêtres Windows Form

        private System.Windows.Forms.Label mLblMessage;
        private System.Windows.Forms.Button mBtnAnnuler;
        private System.Windows.Forms.TextBox mTxtTrame;
        private System.Windows.Forms.Button mBtnValider;
        private System.Windows.Forms.ComboBox mCbPorts;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox mResultat;
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// Designer-built layout; Valider and Annuler carry DialogResult OK and Cancel, so clicking
        /// either also sets the parent form's result, and only mCbPorts gets an event handler here.
        /// </summary>
        private void InitializeComponent()
        {
            this.mLblMessage = new System.Windows.Forms.Label();
            this.mBtnAnnuler = new System.Windows.Forms.Button();
            this.mTxtTrame = new System.Windows.Forms.TextBox();
            this.mBtnValider = new System.Windows.Forms.Button();
            this.mCbPorts = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.mResultat = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mLblMessage
            // 
            this.mLblMessage.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.mLblMessage.Location = new System.Drawing.Point(36, 5);
            this.mLblMessage.Name = "mLblMessage";
            this.mLblMessage.Size = new System.Drawing.Size(322, 45);
            this.mLblMessage.Text = "Connectez le matériel";
            // 
            // mBtnAnnuler
            // 
            this.mBtnAnnuler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mBtnAnnuler.BackColor = System.Drawing.Color.Red;
            this.mBtnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mBtnAnnuler.ForeColor = System.Drawing.Color.Yellow;
            this.mBtnAnnuler.Location = new System.Drawing.Point(223, 279);
            this.mBtnAnnuler.Name = "mBtnAnnuler";
            this.mBtnAnnuler.Size = new System.Drawing.Size(129, 40);
            this.mBtnAnnuler.TabIndex = 3;
            this.mBtnAnnuler.Text = "Annuler";
            // 
            // mTxtTrame
            // 
            this.mTxtTrame.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mTxtTrame.Location = new System.Drawing.Point(12, 110);
            this.mTxtTrame.Name = "mTxtTrame";
            this.mTxtTrame.Size = new System.Drawing.Size(358, 41);
            this.mTxtTrame.TabIndex = 6;
            // 
            // mBtnValider
            // 
            this.mBtnValider.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mBtnValider.BackColor = System.Drawing.Color.Green;
            this.mBtnValider.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mBtnValider.ForeColor = System.Drawing.Color.Yellow;
            this.mBtnValider.Location = new System.Drawing.Point(36, 279);
            this.mBtnValider.Name = "mBtnValider";
            this.mBtnValider.Size = new System.Drawing.Size(129, 40);
            this.mBtnValider.TabIndex = 7;
            this.mBtnValider.Text = "Valider";
            // 
            // mCbPorts
            // 
            this.mCbPorts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mCbPorts.Location = new System.Drawing.Point(167, 37);
            this.mCbPorts.Name = "mCbPorts";
            this.mCbPorts.Size = new System.Drawing.Size(203, 41);
            this.mCbPorts.TabIndex = 8;
            this.mCbPorts.SelectedIndexChanged += new System.EventHandler(this.mCbPorts_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 77);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(178, 30);
            this.label1.Text = "Trame";
            // 
            // mResultat
            // 
            this.mResultat.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mResultat.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.mResultat.Location = new System.Drawing.Point(12, 159);
            this.mResultat.Multiline = true;
            this.mResultat.Name = "mResultat";
            this.mResultat.ReadOnly = true;
            this.mResultat.Size = new System.Drawing.Size(358, 114);
            this.mResultat.TabIndex = 10;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(101, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 30);
            this.label2.Text = "Port";
            // 
            // AttenteMaterielSaisieControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.mResultat);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.mCbPorts);
            this.Controls.Add(this.mBtnValider);
            this.Controls.Add(this.mTxtTrame);
            this.Controls.Add(this.mBtnAnnuler);
            this.Controls.Add(this.mLblMessage);
            this.Name = "AttenteMaterielSaisieControl";
            this.Size = new System.Drawing.Size(388, 334);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion Code généré par le Concepteur de composants
    }
}
