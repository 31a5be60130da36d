/*
 * Lists every failed validation check of a data-entry session in one read-only text box. For each
 * failure it writes the location of the measured object, the variable name with its recorded state
 * code or value, and the name of the failed test, then a blank line. Description finds the
 * location by running an ObjetMetierParcours from the object and capturing each survey unit it
 * reports.
 */
namespace Talbezo.Adonis.Visualisation
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie;
    using Talbezo.Adonis.ModeleMetier.NPlateforme;
    using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
    using Talbezo.Adonis.Services;
    using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
    using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
    using Talbezo.Adonis.Variables;

    public class SituatTestsEchouesControl : UserControl
    {
        private IContainer components;
        private TextBox textBox1;


        public SituatTestsEchouesControl(Saisie saisie)
        {
            InitializeComponent();

            foreach (TestEchoue test in saisie.TestsEchoues)
            {
                this.textBox1.Text += " - ";
                this.textBox1.Text += Description(test.MesureVariable.ObjetMetier);
                this.textBox1.Text += System.Environment.NewLine;
                this.textBox1.Text += test.MesureVariable.NomVariable + " : ";
                // A state code on the measurement wins over one on the measured object; only when
                // neither exists is the measured value itself shown.
                if (test.MesureVariable.CodeEtat != null)
                    this.textBox1.Text += test.MesureVariable.CodeEtat.Code;
                else if (test.MesureVariable.ObjetMetier.CodeEtat != null)
                    this.textBox1.Text += test.MesureVariable.ObjetMetier.CodeEtat.Code;
                else
                    this.textBox1.Text += VariablesUtils.ValeurMesure(test.MesureVariable);
                this.textBox1.Text += System.Environment.NewLine;
                this.textBox1.Text += "Echec : " + test.Test.Nom;
                this.textBox1.Text += System.Environment.NewLine;
                this.textBox1.Text += System.Environment.NewLine;
            }


            
        }

        private String Description(ObjetMetier obj)
        {
            Bloc bloc = null;
            SousBloc sousbloc = null;
            ParcelleUnitaire pu = null;
            Individu ind = null;

            // Traversal reports each unit as it is reached and follows parents, so the units above the
            // object can be reported to the handlers below.
            ObjetMetierParcours om = new ObjetMetierParcours();
            om.Declenchement = ParcoursTypeDeclenchement.Debut;
            om.ParcoursParent = true;

            // Each handler keeps the last unit of its kind reported; kinds never reported stay
            // null.
            om.ParcoursBloc += (source, e) => { bloc = e.ObjetParcouru; };
            om.ParcoursSousBloc += (source, e) => { sousbloc = e.ObjetParcouru; };
            om.ParcoursParcelle += (source, e) => { pu = e.ObjetParcouru; };
            om.ParcoursIndividu += (source, e) => { ind = e.ObjetParcouru; };

            om.Parcours(obj);

            // Only the units found appear, e.g. a plant with no sub-block gives "B 1 / PU 3 / Ind
            // (2,5)"; with no block the text starts with " / ".
            String retour = "";
            if (bloc != null) 
                retour += "B " + bloc.Numero;
            if (sousbloc != null)
                retour += " / sB " + sousbloc.Numero;
            if (pu != null)
                retour += " / PU " + pu.Numero;
            if (ind != null)
                retour += " / Ind (" + ind.X + "," + ind.Y + ")";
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
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.White;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.textBox1.Location = new System.Drawing.Point(0, 0);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox1.Size = new System.Drawing.Size(327, 316);
            this.textBox1.TabIndex = 0;
            // 
            // SituatTestsEchouesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.textBox1);
            this.Name = "SituatTestsEchouesControl";
            this.Size = new System.Drawing.Size(327, 316);
            this.ResumeLayout(false);

        }
    }
}
