/*
 * Provides the content of the network waiting screen: a red status label naming the server being
 * waited for, a fixed instruction text and a cancel button. BureauImportExportReseau fills the
 * status through SetMessageServeur and places the control in its modal form. The cancel button's
 * Cancel result is what ends that dialog without a connection.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Talbezo.Adonis.Communication
{
    
    public partial class AttenteReseauControl : UserControl
    {

        private const string MsgAttenteConnection = "En attente de connexion";
        private const string MsgAttente2 = "Veuillez connecter l'application de bureau. Et réaliser le transfert.";

        public AttenteReseauControl ()
        {
            // Both constants are written to the status label in turn, so the second one remains
            // until SetMessageServeur replaces it.
            InitializeComponent ();
            mLblConnection.Text = MsgAttenteConnection;
            mLblConnection.Text = MsgAttente2;
        }

        internal void SetMessageServeur(string msgAttenteServeur ) {
            // The argument is appended as given, e.g. "'station d'accueil':9050" gives "En attente
            // de connexion sur 'station d'accueil':9050".
            mLblConnection.Text = "En attente de connexion sur " + msgAttenteServeur;
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose ( bool disposing )
        {
            // InitializeComponent never assigns components, so it stays null here and only the
            // base class disposes the child controls.
            if ( disposing && ( components != null ) )
            {
                components.Dispose ();
            }
            base.Dispose ( disposing );
        }



        #region Composant Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent ()
        {
            this.mLblConnection = new System.Windows.Forms.Label();
            this.mLblMessage = new System.Windows.Forms.Label();
            this.mBtnAnnuler = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // mLblConnection
            // 
            this.mLblConnection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            // Anchored top, left and right, the status label widens with the control, while the
            // instruction label keeps its fixed 316-pixel width.
            this.mLblConnection.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.mLblConnection.ForeColor = System.Drawing.Color.Red;
            this.mLblConnection.Location = new System.Drawing.Point(0, 13);
            this.mLblConnection.Name = "mLblConnection";
            this.mLblConnection.Size = new System.Drawing.Size(388, 71);
            this.mLblConnection.Text = "En attente de connexion.";
            this.mLblConnection.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // mLblMessage
            // 
            this.mLblMessage.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.mLblMessage.Location = new System.Drawing.Point(36, 84);
            this.mLblMessage.Name = "mLblMessage";
            this.mLblMessage.Size = new System.Drawing.Size(316, 88);
            this.mLblMessage.Text = "Veuillez connecter l\'application de bureau. Et réaliser le transfert.";
            // 
            // mBtnAnnuler
            // 
            this.mBtnAnnuler.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.mBtnAnnuler.BackColor = System.Drawing.Color.Red;
            // DialogResult.Cancel makes a click close the hosting modal form with Cancel, which
            // InitialiseCommunication treats as abandoning the connection.
            this.mBtnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mBtnAnnuler.ForeColor = System.Drawing.Color.Yellow;
            this.mBtnAnnuler.Location = new System.Drawing.Point(36, 220);
            this.mBtnAnnuler.Name = "mBtnAnnuler";
            this.mBtnAnnuler.Size = new System.Drawing.Size(316, 40);
            this.mBtnAnnuler.TabIndex = 3;
            this.mBtnAnnuler.Text = "Annuler connexion";
            // 
            // AttenteReseauControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.mBtnAnnuler);
            this.Controls.Add(this.mLblMessage);
            this.Controls.Add(this.mLblConnection);
            this.Name = "AttenteReseauControl";
            this.Size = new System.Drawing.Size(388, 275);
            // ResumeLayout(false) ends the suspension begun above without forcing an immediate
            // layout pass.
            this.ResumeLayout(false);
        }

        #endregion



        private IContainer components;
        private Label mLblConnection;
        private Label mLblMessage;
        private Button mBtnAnnuler;
    }
}
