/*
 * The list screen of the metadata dialog: the notes of the subject (a unit or a measure), one line
 * each, with three buttons that hand the chosen note to the shared ControleurMetadonnee to add a
 * note, edit it or delete it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie;

namespace Talbezo.Adonis.Saisie
{
    public class MetadonneeControl0 : UserControl
    {
        /// <summary>
        /// Line i of the list box shows element i of this list, which MetadonneeSelected relies on
        /// to map a selection back to a note.
        /// </summary>
        private IList<Metadonnee> mItems = new List<Metadonnee>();

        public MetadonneeControl0()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Les métadonnées affichées, une ligne chacune (nom et nature)
        /// </summary>
        public IList<Metadonnee> Items
        {
            get { return mItems; }
            set
            {
                // A null value becomes an empty list so the getter and MetadonneeSelected never
                // dereference null. The list box is cleared before refilling so lines do not pile
                // up across assignments.
                mItems = value ?? new List<Metadonnee>();
                this.mListBoxMetadonnees.Items.Clear();
                foreach (Metadonnee metadonnee in mItems)
                {
                    // Each line is the name followed by the nature's text in parentheses, for
                    // example "Auteur (Texte)".
                    this.mListBoxMetadonnees.Items.Add(metadonnee.Nom + " (" + metadonnee.Nature + ")");
                }
            }
        }

        public Metadonnee MetadonneeSelected
        {
            get
            {
                // SelectedIndex is -1 when nothing is chosen, which yields null. Otherwise the
                // same index picks the note, since the lines and mItems share their order.
                int index = this.mListBoxMetadonnees.SelectedIndex;
                return index < 0 ? null : mItems[index];
            }
        }

        private void mBtnAjouter_Click(object sender, EventArgs e)
        {
            // The three handlers only start an action on the shared ControleurMetadonnee instance
            // and pass no argument.
            ControleurMetadonnee.Instance.DemarrerAjouterMetadonnee();
        }

        private void mBtnModifier_Click(object sender, EventArgs e)
        {
            ControleurMetadonnee.Instance.DemarrerModifierMetadonnee();
        }

        private void mBtnSupprimer_Click(object sender, EventArgs e)
        {
            ControleurMetadonnee.Instance.DemarrerSupprimerMetadonnee();
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so the null check skips this branch;
            // the child controls are disposed by base.Dispose.
            if (disposing && (null != components))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox mListBoxMetadonnees;
        private System.Windows.Forms.Button mBtnAjouter;
        private System.Windows.Forms.Button mBtnModifier;
        private System.Windows.Forms.Button mBtnSupprimer;

        /// <summary>
        /// The list sits at y 38 and the three 138-wide buttons at y 294, at x 3, 146 and 289,
        /// inside a 430 by 350 control. Everything is scaled by DPI from a 192 dpi design.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.mListBoxMetadonnees = new System.Windows.Forms.ListBox();
            this.mBtnAjouter = new System.Windows.Forms.Button();
            this.mBtnModifier = new System.Windows.Forms.Button();
            this.mBtnSupprimer = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline);
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(424, 35);
            this.label1.Text = "Métadonnées :";
            // 
            // mListBoxMetadonnees
            // 
            this.mListBoxMetadonnees.BackColor = System.Drawing.Color.White;
            this.mListBoxMetadonnees.Location = new System.Drawing.Point(3, 38);
            this.mListBoxMetadonnees.Name = "mListBoxMetadonnees";
            this.mListBoxMetadonnees.Size = new System.Drawing.Size(424, 246);
            this.mListBoxMetadonnees.TabIndex = 0;
            // 
            // mBtnAjouter
            // 
            this.mBtnAjouter.BackColor = System.Drawing.SystemColors.ControlLight;
            this.mBtnAjouter.Location = new System.Drawing.Point(3, 294);
            this.mBtnAjouter.Name = "mBtnAjouter";
            this.mBtnAjouter.Size = new System.Drawing.Size(138, 50);
            this.mBtnAjouter.TabIndex = 1;
            this.mBtnAjouter.Text = "Ajouter";
            this.mBtnAjouter.Click += new System.EventHandler(this.mBtnAjouter_Click);
            // 
            // mBtnModifier
            // 
            this.mBtnModifier.BackColor = System.Drawing.SystemColors.ControlLight;
            this.mBtnModifier.Location = new System.Drawing.Point(146, 294);
            this.mBtnModifier.Name = "mBtnModifier";
            this.mBtnModifier.Size = new System.Drawing.Size(138, 50);
            this.mBtnModifier.TabIndex = 2;
            this.mBtnModifier.Text = "Modifier";
            this.mBtnModifier.Click += new System.EventHandler(this.mBtnModifier_Click);
            // 
            // mBtnSupprimer
            // 
            this.mBtnSupprimer.BackColor = System.Drawing.SystemColors.ControlLight;
            this.mBtnSupprimer.Location = new System.Drawing.Point(289, 294);
            this.mBtnSupprimer.Name = "mBtnSupprimer";
            this.mBtnSupprimer.Size = new System.Drawing.Size(138, 50);
            this.mBtnSupprimer.TabIndex = 3;
            this.mBtnSupprimer.Text = "Supprimer";
            this.mBtnSupprimer.Click += new System.EventHandler(this.mBtnSupprimer_Click);
            // 
            // MetadonneeControl0
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.mBtnSupprimer);
            this.Controls.Add(this.mBtnModifier);
            this.Controls.Add(this.mBtnAjouter);
            this.Controls.Add(this.mListBoxMetadonnees);
            this.Controls.Add(this.label1);
            this.Name = "MetadonneeControl0";
            this.Size = new System.Drawing.Size(430, 350);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
