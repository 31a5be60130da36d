/*
 * Lists the computed routes of the chosen project by name, with the experimenter of the selected
 * one below. The host fills it through InitCheminements, and CheminementCalculeAOuvrir gives the
 * selected route, null when none is selected. The routes expose fields, not properties, so the
 * list holds their names and the routes are kept beside it in the same order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.NCheminement;

namespace Talbezo.Adonis.Accueil
{
    /// <summary>
    /// handles the choice of the computed route of the project on the home page
    /// </summary>
    internal class ChoixCheminementControl : UserControl, IAccueilContenu
    {
        private ListBox mListBoxCheminement;
        private Label mLblCommentaire;
        private IList<CheminementCalcule> mCheminements = new List<CheminementCalcule>();

        internal ChoixCheminementControl()
        {
            InitializeComponent();
        }

        #region IAccueilContenu Membres
        public string Titre
        {
            get { return "Sélectionner le cheminement"; }
        }
        #endregion

        /// <summary>
        /// Shows the routes, the first one selected
        /// </summary>
        internal void InitCheminements(IList<CheminementCalcule> cheminements)
        {
            mCheminements = cheminements;
            mListBoxCheminement.Items.Clear();
            foreach (CheminementCalcule cheminement in cheminements)
            {
                mListBoxCheminement.Items.Add(cheminement.Nom);
            }
            if (mListBoxCheminement.Items.Count > 0)
            {
                mListBoxCheminement.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The selected route, null when none is selected
        /// </summary>
        internal CheminementCalcule CheminementCalculeAOuvrir
        {
            get
            {
                int index = mListBoxCheminement.SelectedIndex;
                return index < 0 ? null : mCheminements[index];
            }
        }

        private void mListBoxCheminement_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheminementCalcule cheminement = CheminementCalculeAOuvrir;
            if (cheminement != null && cheminement.Utilisateur != null)
            {
                mLblCommentaire.Text = "- Expérimentateur : " + cheminement.Utilisateur.Prenom + " " + cheminement.Utilisateur.Nom;
            }
            else
            {
                mLblCommentaire.Text = "Selectionner un cheminement";
            }
        }

        private void InitializeComponent()
        {
            this.mListBoxCheminement = new ListBox();
            this.mLblCommentaire = new Label();
            this.SuspendLayout();
            //
            // mListBoxCheminement
            //
            this.mListBoxCheminement.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mListBoxCheminement.Location = new Point(12, 14);
            this.mListBoxCheminement.Name = "mListBoxCheminement";
            this.mListBoxCheminement.Size = new Size(276, 118);
            this.mListBoxCheminement.TabIndex = 0;
            this.mListBoxCheminement.SelectedIndexChanged += new EventHandler(this.mListBoxCheminement_SelectedIndexChanged);
            //
            // mLblCommentaire
            //
            this.mLblCommentaire.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mLblCommentaire.Location = new Point(12, 151);
            this.mLblCommentaire.Name = "mLblCommentaire";
            this.mLblCommentaire.Size = new Size(276, 132);
            //
            // ChoixCheminementControl
            //
            this.AutoScaleDimensions = new SizeF(192F, 192F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.mLblCommentaire);
            this.Controls.Add(this.mListBoxCheminement);
            this.Name = "ChoixCheminementControl";
            this.Size = new Size(300, 300);
            this.ResumeLayout(false);
        }
    }
}
