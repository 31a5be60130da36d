/*
 * Shows the plants and surface plots visited along one computed survey route as read-only text,
 * one line each, located by block, sub-block and parcel. The constructor walks the route's
 * objects, keeps only Individu and PUSurfacique entries, and builds each line through Description,
 * which asks ModelMetierServices for the enclosing survey units. The disabled combo box holds at
 * most the label of the route's first object, so it acts as a caption.
 */
namespace Talbezo.Adonis.Visualisation
{
    using System;
    using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
    using Talbezo.Adonis.ModeleMetier.NPlateforme;
    using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.NCheminement;
    using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
    using Talbezo.Adonis.Services;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Text;
    using System.Collections.Generic;

    public class SituatCheminementsControl : UserControl
    {
        private IContainer components;
        private ComboBox comboBox1;
        private Label label1;
        private TextBox textBox1;

        private Dictionary<string, CheminementCalcule> mCheminements = new Dictionary<string, CheminementCalcule>();

        public SituatCheminementsControl(CheminementCalcule cheminement)
        {
            InitializeComponent();
            if (cheminement != null)
            {
                try
                {
                    // The route gets a combo entry only when its first object is an Individu or
                    // PUSurfacique; otherwise the combo box stays empty.
                    if (cheminement.Objets != null && cheminement.Objets.Count > 0)
                    {
                        ObjetMetier objet = cheminement.Objets[0];
                        if ((objet is Individu) || (objet is PUSurfacique))
                            this.mCheminements.Add(Description(objet), cheminement);
                    }
                    StringBuilder t_Description = new StringBuilder();
                    foreach (ObjetMetier om in cheminement.Objets)
                        if ((om is Individu) || (om is PUSurfacique))
                        {
                            t_Description.AppendLine(Description(om));
                        }
                    this.textBox1.Text = this.textBox1.Text + t_Description.ToString();
                }
                catch (System.Exception ex)
                {
                    // An exception from the lookups ends the listing before the text box is
                    // touched, and it is reported in a message box instead of escaping the
                    // constructor.
                    MessageBox.Show("Erreur lors de la récupération de la description du cheminement:" + ex.Message);
                }
            }

            // Selecting index 0 on the first add shows the single label.
            foreach (String key in this.mCheminements.Keys)
            {
                this.comboBox1.Items.Add(key);
                if (this.comboBox1.SelectedItem == null)
                    this.comboBox1.SelectedIndex = 0;
            }

            this.comboBox1.Enabled = false;
        }

        /// <summary>
        /// Builds "B 2 / sB 1 / PU 5 / Ind (3,4)" for a plant, or "B 2 / PU (3,4)" for a surface
        /// plot, whose own coordinates replace the parcel number; the sub-block part is dropped
        /// when none is found.
        /// </summary>
        private String Description(ObjetMetier objet)
        {
            String retour = "";


            Bloc bloc = ModelMetierServices.ChercheUniteParcours(TypeUniteParcours.Bloc , objet) as Bloc;
            SousBloc sousbloc = ModelMetierServices.ChercheUniteParcours(TypeUniteParcours.SousBloc, objet) as SousBloc;
            ParcelleUnitaire pu = ModelMetierServices.ChercheUniteParcours(TypeUniteParcours.Parcelle, objet) as ParcelleUnitaire;


            retour = "B " + bloc.Numero;
            if (sousbloc != null)
                retour += " / sB " + sousbloc.Numero;

            if (objet is Individu)
            {
                retour += " / PU " + pu.Numero;
                retour += " / Ind (" + objet.X + "," + objet.Y + ")";
            }
            else if (objet is PUSurfacique)
            {
                retour += " / PU (" + objet.X + "," + objet.Y + ")";
            }
            return retour;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.comboBox1 = new ComboBox();
            this.label1 = new Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            base.SuspendLayout();
            this.comboBox1.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.comboBox1.Location = new Point(3, 3);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new Size(0x141, 0x2e);
            this.comboBox1.TabIndex = 0;
            this.label1.Font = new Font("Tahoma", 8f, FontStyle.Underline);
            this.label1.Location = new Point(3, 0x31);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x141, 0x23);
            this.label1.Text = "Objets parcourus :";
            this.textBox1.BackColor = Color.White;
            this.textBox1.BorderStyle = BorderStyle.None;
            this.textBox1.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.textBox1.Location = new Point(3, 0x57);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = ScrollBars.Both;
            this.textBox1.Size = new Size(0x141, 0xe5);
            this.textBox1.TabIndex = 2;
            base.AutoScaleDimensions = new SizeF(240f, 240f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            base.Controls.Add(this.textBox1);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.comboBox1);
            base.Name = "SituatCheminementsControl";
            base.Size = new Size(0x147, 0x13c);
            base.ResumeLayout(false);
        }
    }
}
