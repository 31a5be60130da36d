/*
 * The first page of the home wizard: a login and a password. The page validates itself, through
 * the "Valider" item that it puts on the form's menu while it is shown, or Enter in the password
 * box. With a login and a password, the user must be an experimenter of a project on the device
 * (AuthentificationDao.Authentifier); a wrong password is told and the page stays. With a login
 * alone the user goes on identified, with nothing not authenticated. ConnectionRealisee then
 * lets the wizard go on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Talbezo.Adonis.Services.Dao;

namespace Talbezo.Adonis.Accueil
{
    /// <summary>
    /// handles the connection of the user on the home page
    /// </summary>
    internal class AccueilAuthentificationControl : UserControl, IAccueilContenu
    {
        private Label mLblLogin;
        private TextBox mTxtLogin;
        private Label mLblMotDePasse;
        private TextBox mTxtMotDePasse;
        private Label mLblDescription;
        private MenuItem mMenuValider;
        private AccueilForm mAccueilForm;

        /// <summary>
        /// Raised once the user is connected, whatever the type of connection
        /// </summary>
        public event EventHandler ConnectionRealisee;

        internal AccueilAuthentificationControl()
        {
            InitializeComponent();
            // Enter goes from the login to the password, and validates from the password
            mTxtLogin.KeyPress += delegate(object sender, KeyPressEventArgs e)
            {
                if (e.KeyChar == '\r')
                    mTxtMotDePasse.Focus();
            };
            mTxtMotDePasse.KeyPress += delegate(object sender, KeyPressEventArgs e)
            {
                if (e.KeyChar == '\r')
                    Valider();
            };
        }

        /// <summary>
        /// The form's menu gets the validate item while this page is on the form
        /// </summary>
        internal void Init(AccueilForm form)
        {
            mAccueilForm = form;
            mMenuValider = new MenuItem();
            mMenuValider.Text = "Valider";
            mMenuValider.Click += delegate(object sender, EventArgs e) { Valider(); };
            ParentChanged += delegate(object sender, EventArgs e)
            {
                if (Parent == mAccueilForm)
                    mAccueilForm.Menu.MenuItems.Add(mMenuValider);
                else
                    mAccueilForm.Menu.MenuItems.Remove(mMenuValider);
            };
        }

        #region IAccueilContenu Membres
        public string Titre
        {
            get { return "Authentification"; }
        }
        #endregion

        private void Valider()
        {
            string login = mTxtLogin.Text.Trim();
            if (login.Length == 0)
            {
                AuthentificationDao.Instance.ConnecterNonAuthentifie();
            }
            else if (mTxtMotDePasse.Text.Length == 0)
            {
                AuthentificationDao.Instance.Identifier(login);
            }
            else if (!AuthentificationDao.Instance.Authentifier(login, mTxtMotDePasse.Text))
            {
                MessageBox.Show("Login ou mot de passe incorrect.", "Authentification",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                mTxtMotDePasse.Text = "";
                mTxtMotDePasse.Focus();
                return;
            }
            if (ConnectionRealisee != null)
            {
                ConnectionRealisee(this, EventArgs.Empty);
            }
        }

        private void InitializeComponent()
        {
            this.mLblLogin = new Label();
            this.mTxtLogin = new TextBox();
            this.mLblMotDePasse = new Label();
            this.mTxtMotDePasse = new TextBox();
            this.mLblDescription = new Label();
            this.SuspendLayout();
            //
            // mLblLogin
            //
            this.mLblLogin.Location = new Point(28, 23);
            this.mLblLogin.Name = "mLblLogin";
            this.mLblLogin.Size = new Size(391, 36);
            this.mLblLogin.Text = "Login :";
            //
            // mTxtLogin
            //
            this.mTxtLogin.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mTxtLogin.Location = new Point(28, 63);
            this.mTxtLogin.Name = "mTxtLogin";
            this.mTxtLogin.Size = new Size(391, 41);
            this.mTxtLogin.TabIndex = 0;
            //
            // mLblMotDePasse
            //
            this.mLblMotDePasse.Location = new Point(28, 123);
            this.mLblMotDePasse.Name = "mLblMotDePasse";
            this.mLblMotDePasse.Size = new Size(391, 36);
            this.mLblMotDePasse.Text = "Mot de passe :";
            //
            // mTxtMotDePasse
            //
            this.mTxtMotDePasse.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mTxtMotDePasse.Location = new Point(28, 163);
            this.mTxtMotDePasse.Name = "mTxtMotDePasse";
            this.mTxtMotDePasse.PasswordChar = '*';
            this.mTxtMotDePasse.Size = new Size(391, 41);
            this.mTxtMotDePasse.TabIndex = 1;
            //
            // mLblDescription
            //
            this.mLblDescription.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mLblDescription.BackColor = SystemColors.ControlLight;
            this.mLblDescription.ForeColor = SystemColors.InfoText;
            this.mLblDescription.Location = new Point(3, 237);
            this.mLblDescription.Name = "mLblDescription";
            this.mLblDescription.Size = new Size(449, 172);
            this.mLblDescription.Text = "Login et mot de passe : connexion authentifiée\nLogin seul : connexion identifiée\nSans login : connexion non authentifiée";
            //
            // AccueilAuthentificationControl
            //
            this.AutoScaleDimensions = new SizeF(192F, 192F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.mLblDescription);
            this.Controls.Add(this.mTxtMotDePasse);
            this.Controls.Add(this.mLblMotDePasse);
            this.Controls.Add(this.mTxtLogin);
            this.Controls.Add(this.mLblLogin);
            this.Name = "AccueilAuthentificationControl";
            this.Size = new Size(455, 409);
            this.ResumeLayout(false);
        }
    }
}
