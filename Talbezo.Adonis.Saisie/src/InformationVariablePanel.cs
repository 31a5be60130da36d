/*
 * Fills the panel for one measurement. A walk over the measured object's layout units collects the
 * site, block, sub-block, plot and individual labels, plus the plot's treatment, and these are
 * joined into the path and treatment labels. The variable's name goes in its own label. Clicking
 * the details link opens a modal dialog that lists the variable's properties, read from the same
 * measurement at the time of the click.
 */
using System;
using System.Windows.Forms;

using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.Services;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.Variables;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.Ihm;


namespace Talbezo.Adonis.Saisie
{
    public partial class InformationVariablePanel : UserControl
    {
        public InformationVariablePanel()
        {
            InitializeComponent();
        }

        public void AfficheInformationMesure(MesureVariable mesure)
        {

            // Every part starts empty, so a level the walk never reaches is left out of the
            // display.
            string dispoChemin, blocChemin, sousblocChemin, puChemin, indChemin, traitement;
            dispoChemin = blocChemin = sousblocChemin = puChemin = indChemin = traitement = "";

            // Each handler only stores text for its own level; nothing is shown until the walk
            // ends.
            ObjetMetierParcours param = new ObjetMetierParcours();
            param.ParcoursIndividu +=
                (object source, ParcoursUniteParcoursEventArgs<Individu> e) => 
                {
                    indChemin = "Ind (" + e.ObjetParcouru.X
                                    + "," + e.ObjetParcouru.Y + ")";
                };


            param.ParcoursParcelle +=
                 (object source, ParcoursUniteParcoursEventArgs<ParcelleUnitaire> e) =>
                 {
                     puChemin = "PU" + e.ObjetParcouru.Numero;
                     if (e.ObjetParcouru.Traitement != null)
                     {
                         // The line break puts the treatment name on the label's second line.
                         traitement = "Traitement : \n" + e.ObjetParcouru.Traitement.Nom;
                     }
                     else
                     {
                         traitement = "Traitement non affecté";
                     }
                 };

            param.ParcoursSousBloc +=
                 (object sender, ParcoursUniteParcoursEventArgs<SousBloc> e) =>
                 {
                     sousblocChemin = "sB" + e.ObjetParcouru.Numero;
                 };

            param.ParcoursBloc +=
                 (object sender, ParcoursUniteParcoursEventArgs<Bloc> e) =>
                 {

                     blocChemin = "B" + e.ObjetParcouru.Numero;
                 };

            param.ParcoursDispositif +=
                (object sender, ParcoursUniteParcoursEventArgs<Dispositif> e) =>
                {
                    dispoChemin = "Dis" + e.ObjetParcouru.Nom;
                };

            param.ParcoursParent = true;
            // The handlers run during this call, so all the strings are complete when it returns.
            param.Parcours(mesure.ObjetMetier);

            this.lblDispo.Text = dispoChemin;
            // The path label is cleared first and then filled with the parts that were found. With
            // B2, sB1, PU14 and an individual at (3,4), it reads B2 / sB1 / PU14 / Ind (3,4).
            this.lblChemin.Text = "";
            if (blocChemin.Length > 0)
            {
                this.lblChemin.Text = blocChemin;
            }
            if (sousblocChemin.Length > 0)
            {
                this.lblChemin.Text += " / " + sousblocChemin;
            }
            if (puChemin.Length > 0)
            {
                this.lblChemin.Text += " / " + puChemin;
            }
            if (indChemin.Length > 0)
            {
                this.lblChemin.Text += " / " + indChemin;
            }
            if (traitement.Length > 0)
            {
                this.lblTrait.Text = traitement;
            }
            else
            {
                // The treatment is empty only when no plot was reached. The label is not made
                // visible again here.
                this.lblTrait.Visible = false;
            }
            this.lblVar.Text = "" + "Variable : " + mesure.Variable.Nom;

            this.linkLabel1.Click += (object source, EventArgs e) =>
            {
                VariableControl5 detailsVariable = new VariableControl5();
                detailsVariable.Nom = mesure.Variable.Nom;
                detailsVariable.NomCourt = mesure.Variable.NomCourt;
                detailsVariable.TypeVar = mesure.Variable.TypeVariable.ToString();
                detailsVariable.Unite = mesure.Variable.Unite;
                detailsVariable.UniteDeParcours = mesure.Variable.UniteParcoursType.ToString();
                detailsVariable.NBRepetitions = mesure.Variable.NbRepetitionSaisies.ToString(System.Globalization.CultureInfo.CurrentCulture);
                detailsVariable.SaisieObligatoire = (mesure.Variable.SaisieObligatoire ? "vrai" : "faux");
                detailsVariable.Commentaire = mesure.Variable.Commentaire;

                // A default value is filled in only for boolean variables, as vrai or faux.
                if (mesure.Variable.TypeVariable == TypeVariable.Booleen)
                {
                    detailsVariable.ValeurDefaut = (mesure.Variable.ValeurDefaut ? "vrai" : "faux");
                }

                if (mesure.Variable.MotsCles != null)
                {
                    foreach (string motcle in mesure.Variable.MotsCles)
                    {
                        // Each keyword is added after a comma, and the leading comma is cut
                        // afterwards. If the field starts empty, keywords a and b give ,a,b and
                        // then a,b.
                        detailsVariable.MotsCles = detailsVariable.MotsCles + "," + motcle;
                    }
                    if (detailsVariable.MotsCles.Length > 0)
                    {
                        detailsVariable.MotsCles = detailsVariable.MotsCles.Substring(1);
                    }
                }
                detailsVariable.Nature = "";
                string nature = "";
                // Nature is built in two steps. A generator variable gives Génératrice, and a
                // variable that has a generator gets générée appended. A variable that is neither
                // becomes Indépendante. A generator that is also generated reads Génératrice
                // générée, with two spaces.
                if (mesure.Variable is VariableGeneratrice)
                {
                    nature = "Génératrice ";
                }
                if (mesure.Variable.VariableGeneratrice != null)
                {
                    nature += " générée";
                }
                else if (string.IsNullOrEmpty(nature))
                {
                    nature = "Indépendante";
                }

                detailsVariable.Nature = nature;
                // ShowDialog blocks until the details window is closed.
                new NonFullScreenForm("Details Variable", detailsVariable, true) { OkButtonVisible = true }.ShowDialog();
            };
            
        }
    }
}
