/*
 * Presents a list of choices under an optional title, with a text box that receives the chosen
 * value. Remplir binds the values and preselects the first one. Selecting an item in the list
 * copies it into the text box and into mValeur, and Valider reads the text box back into mValeur.
 * Key presses go to the optional BoutonControleur. In the list, '.' or Backspace raises
 * SupprimerValeur and Enter raises ValiderValeur.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Talbezo.Adonis.Spatialisation
{
    /// <summary>
    /// combobox auto complete prennant la totalité du controle parant utilisée par les menus élégants
    /// </summary>
    public class ListeChoixControl : UserControl
    {
        #region Composants

        private IContainer components;
        private Label mLblTitre;
        private Panel mPanelContent;
        private TextBox mTxtboxChoix;
        private Label label1;
        private ListBox mListBoxChild;
        internal CheckBox mChkSpatialise;

        /// <summary>
        /// Builds the layout. mChkSpatialise starts hidden and is internal, so code outside this
        /// class decides whether it is shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.mLblTitre = new Label();
            this.mPanelContent = new Panel();
            this.mTxtboxChoix = new TextBox();
            this.label1 = new Label();
            this.mListBoxChild = new ListBox();
            this.mChkSpatialise = new CheckBox();
            this.mPanelContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // mLblTitre
            // 
            this.mLblTitre.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mLblTitre.Location = new Point(4, 2);
            this.mLblTitre.Name = "mLblTitre";
            this.mLblTitre.Size = new Size(460, 41);
            this.mLblTitre.Text = "label1";
            // 
            // mPanelContent
            // 
            this.mPanelContent.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mPanelContent.Controls.Add(this.mTxtboxChoix);
            this.mPanelContent.Controls.Add(this.label1);
            this.mPanelContent.Controls.Add(this.mListBoxChild);
            this.mPanelContent.Location = new Point(3, 35);
            this.mPanelContent.Name = "mPanelContent";
            this.mPanelContent.Size = new Size(461, 198);
            // 
            // mTxtboxChoix
            // 
            this.mTxtboxChoix.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mTxtboxChoix.Location = new Point(180, 150);
            this.mTxtboxChoix.Name = "mTxtboxChoix";
            this.mTxtboxChoix.Size = new Size(260, 41);
            this.mTxtboxChoix.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label1.Location = new Point(1, 153);
            this.label1.Name = "label1";
            this.label1.Size = new Size(201, 40);
            this.label1.Text = "Saisir un objet:";
            // 
            // mListBoxChild
            // 
            this.mListBoxChild.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mListBoxChild.Location = new Point(0, 2);
            this.mListBoxChild.Name = "mListBoxChild";
            this.mListBoxChild.Size = new Size(461, 147);
            this.mListBoxChild.TabIndex = 0;
            this.mListBoxChild.SelectedIndexChanged += new EventHandler(this.mListBoxChild_SelectedIndexChanged);
            // 
            // mChkSpatialise
            // 
            this.mChkSpatialise.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.mChkSpatialise.Location = new Point(261, 0);
            this.mChkSpatialise.Name = "mChkSpatialise";
            this.mChkSpatialise.Size = new Size(200, 33);
            this.mChkSpatialise.TabIndex = 2;
            this.mChkSpatialise.Text = "Spatialisé";
            this.mChkSpatialise.Visible = false;
            // 
            // ListeChoixControl
            // 
            this.AutoScaleDimensions = new SizeF(192F, 192F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.mChkSpatialise);
            this.Controls.Add(this.mPanelContent);
            this.Controls.Add(this.mLblTitre);
            this.Name = "ListeChoixControl";
            this.Size = new Size(467, 236);
            this.mPanelContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Composants

        #region Evènements déclenchés

        public event EventHandler SupprimerValeur;

        public event EventHandler ValiderValeur;

        #endregion Evènements déclenchés

        #region Initialisation

        public ListeChoixControl()
        {
            this.InitializeComponent();

            // These handlers are attached after InitializeComponent because the fields are only
            // created there.
            mListBoxChild.KeyPress += new KeyPressEventHandler(this.mListBoxChild_KeyPress);
            this.mTxtboxChoix.KeyPress += new KeyPressEventHandler(this.mTxtboxChoix_KeyPress);
        }

        #endregion Initialisation

        #region Déclarations

        /// <summary>
        /// When true, Valider accepts only text that exactly matches a list item, and typing in the
        /// text box changes its background colour to show whether any item starts with the text.
        /// </summary>
        internal bool ListeOnlySelection
        {
            get;
            set;
        }

        /// <summary>
        /// Optional. When set, it sees key presses before this control acts on them.
        /// </summary>
        internal BoutonControleur BoutonControleur
        {
            get;
            set;
        }

        private ICollection<String> mValeursPossible;

        /// <summary>
        /// The current value. It is set when the list selection changes and again by Valider from
        /// the text box, so it can hold text that is not in the list.
        /// </summary>
        private string mValeur;

        #endregion Déclarations

        #region Evènements

        protected override void OnGotFocus(EventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }

            base.OnGotFocus(e);
            // Focus is passed on to the list rather than kept by the user control.
            Talbezo.Adonis.Ihm.FormUtil.DonneFocusAvecTimer(mListBoxChild);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (BoutonControleur != null)
            {
                BoutonControleur.HandleKeyPress(this, e);
            }

            base.OnKeyPress(e);
        }

        #endregion Evènements

        #region Méthodes

        /// <summary>
        /// Remplit le composant
        /// </summary>
        internal void Remplir(string titre, ICollection<string> valeursPossible)
        {
            this.mValeursPossible = valeursPossible;
            this.mListBoxChild.DataSource = valeursPossible;

            if (string.IsNullOrEmpty(titre))
            {
                mLblTitre.Text = "";
                // With no title, the panel moves up into the label's space.
                this.mPanelContent.Top = this.mLblTitre.Top;
            }
            else
            {
                mLblTitre.Text = titre;
            }

            if (this.mValeursPossible != null && this.mValeursPossible.Count > 0)
            {
                // The handler is called directly after selecting the first item, so mValeur and
                // the text box are filled as soon as Remplir returns.
                this.mListBoxChild.SelectedIndex = 0;
                this.mListBoxChild_SelectedIndexChanged(this.mListBoxChild, EventArgs.Empty);
            }
        }

        #endregion Méthodes

        #region Propriétés

        internal string ValeurChoisie
        {
            get
            {
                return mValeur;
            }
        }

        internal int IndiceValeur
        {
            get
            {
                // Returns -1 for an empty value. IndexOf also returns -1 for typed text that is
                // not a list item.
                if (String.IsNullOrEmpty(mValeur))
                {
                    return -1;
                }

                return this.mListBoxChild.Items.IndexOf(mValeur);
            }
        }

        #endregion Propriétés

        #region Méthodes publiques

        /// <summary>
        /// Vide la selection
        /// </summary>
        public void ClearSelection()
        {
            this.mListBoxChild.SelectedIndex = -1;
            this.mTxtboxChoix.Text = "";
        }

        /// <summary>
        /// Controle la saisie et valide l'écran
        /// </summary>
        public bool Valider()
        {
            // Example: for items {"Pin","Chêne"} with ListeOnlySelection set, the text "pin" fails
            // because Contains compares case-sensitively, while "Pin" passes. An empty text box
            // always fails.
            mValeur = this.mTxtboxChoix.Text;
            return (!String.IsNullOrEmpty(mValeur) && (!ListeOnlySelection || this.mListBoxChild.Items.Contains(mValeur)));
        }

        #endregion
        
        #region Gestion des événements

        private void mListBoxChild_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no selection, both the value and the text box are reset to empty.
            if (this.mListBoxChild.SelectedIndex == -1)
            {
                mValeur = "";
                this.mTxtboxChoix.Text = mValeur;
                return;
            }

            // With a string DataSource, SelectedValue is the item string itself.
            if (!String.IsNullOrEmpty(this.mListBoxChild.SelectedValue.ToString()))
            {
                mValeur = this.mListBoxChild.SelectedValue.ToString();
                mTxtboxChoix.Text = mValeur;
            }
        }

        #endregion Gestion des événements

        private void mTxtboxChoix_KeyPress(object sender, KeyPressEventArgs e)
        {
            // If the controller marks the key as handled, the colour check is skipped.
            if (BoutonControleur != null) BoutonControleur.HandleKeyPress(sender, e);
            
            if (!e.Handled && ListeOnlySelection)
            {
                // KeyPress fires before the typed character is inserted, so the check uses the
                // text as it was before this key.
                string requeteEnCours = this.mTxtboxChoix.Text;
                Color couleurTexte = Color.White;

                if (!String.IsNullOrEmpty(requeteEnCours))
                {
                    couleurTexte = Color.Red;

                    // Example: for items {"Parcelle","Individu"}, "par" matches the first item and
                    // leaves the box white, while "xy" matches nothing and turns it red.
                    foreach (string trouve in mListBoxChild.Items)
			        {
                        if (trouve.StartsWith(requeteEnCours, StringComparison.InvariantCultureIgnoreCase))
                        {
                            couleurTexte = Color.White;
                            break;
                        }
			        }
                }

                this.mTxtboxChoix.BackColor = couleurTexte;
            }
        }

        private void mListBoxChild_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Char 8 is Backspace. The key is consumed, the text box is re-synced from the current
            // selection, and then listeners are told to remove the value.
            if (e.KeyChar == '.' || e.KeyChar == (char)8)
            {
                e.Handled = true;
                mListBoxChild_SelectedIndexChanged(this.mListBoxChild, EventArgs.Empty);
                if (SupprimerValeur != null)
                {
                    SupprimerValeur(this, EventArgs.Empty);
                }
            }
            else if (BoutonControleur != null)
            {
                BoutonControleur.HandleKeyPress(sender, e); 
            }

            // Enter is checked separately, so it reaches the controller first and then raises
            // ValiderValeur.
            if (ValiderValeur != null && e.KeyChar == (char)13)
            {
              ValiderValeur(this, EventArgs.Empty);
            }
        }

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
