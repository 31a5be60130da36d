/*
 * Builds a read-only grid of the current input's measures for one course level chosen in a
 * drop-down, rebuilding the whole table each time the level is drawn. InitialiseNiveauParcours
 * fills the drop-down. MettreAjour either selects the level, letting the SelectedIndexChanged
 * handler draw it, or draws it directly. AfficheNiveau lays out identifier columns, then one
 * column per repetition of each active variable of the level, then fills one row per unit from
 * Unites, adding generated-measure columns as it meets them. ColonneCouleur paints columns in the
 * configured colours and keeps the grid's own brushes when a colour is empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Talbezo.Adonis.Ihm.Configuration;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.NCheminement;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.Services;
using Talbezo.Adonis.Services.Dao;
using Talbezo.Adonis.Variables;

namespace Talbezo.Adonis.Visualisation
{
    /// <summary>
    /// Onglet "Visu": les mesures de la saisie en cours pour un niveau de parcours, une ligne par unité
    /// de ce niveau et une colonne par variable active du niveau, en lecture seule
    /// </summary>
    public class VisualisationControle : UserControl
    {
        private const string X = "X";
        private const string Y = "Y";
        private const string Numero = "Num";

        /// <summary>
        /// choix du niveau de parcours
        /// </summary>
        private readonly ComboBox mCbNiveau = new ComboBox();

        /// <summary>
        /// grille des mesures
        /// </summary>
        private readonly DataGrid mDataGrid = new DataGrid();

        public VisualisationControle()
        {
            SuspendLayout();
            mCbNiveau.DropDownStyle = ComboBoxStyle.DropDownList;
            mCbNiveau.Dock = DockStyle.Top;
            mCbNiveau.SelectedIndexChanged += (source, e) =>
            {
                // SelectedItem is null once MettreAjour has cleared the selection with index -1;
                // in that case the handler draws nothing and MettreAjour draws the level itself.
                if (mCbNiveau.SelectedItem != null)
                {
                    AfficheNiveau((TypeUniteParcours)mCbNiveau.SelectedItem);
                }
            };
            mDataGrid.Dock = DockStyle.Fill;
            mDataGrid.ReadOnly = true;
            mDataGrid.CaptionVisible = false;
            mDataGrid.BackgroundColor = AdonisConfiguration.Instance.VisualisationCouleurCouleurDeFond;
            Controls.Add(mDataGrid);
            Controls.Add(mCbNiveau);
            ResumeLayout(false);
        }

        /// <summary>
        /// Les niveaux de parcours proposés
        /// </summary>
        public void InitialiseNiveauParcours(IList<TypeUniteParcours> niveaux)
        {
            mCbNiveau.Items.Clear();
            foreach (TypeUniteParcours niveau in niveaux)
            {
                mCbNiveau.Items.Add(niveau);
            }
        }

        /// <summary>
        /// Affiche les mesures du niveau <paramref name="niveau"/>
        /// </summary>
        public void MettreAjour(TypeUniteParcours niveau)
        {
            // Selecting a listed but unselected level raises SelectedIndexChanged, and that
            // handler draws it, so returning here keeps the grid from being built twice.
            if (mCbNiveau.Items.Contains(niveau) && !niveau.Equals(mCbNiveau.SelectedItem))
            {
                // l'affichage suit le changement de choix
                mCbNiveau.SelectedItem = niveau;
                return;
            }
            // A level missing from the list clears the selection so the drop-down shows no other
            // level, and the grid is still drawn for it. A level that is already selected is
            // simply redrawn.
            if (!mCbNiveau.Items.Contains(niveau))
            {
                mCbNiveau.SelectedIndex = -1;
            }
            AfficheNiveau(niveau);
        }

        private void AfficheNiveau(TypeUniteParcours niveau)
        {
            AdonisConfiguration configuration = AdonisConfiguration.Instance;
            // The DataGrid matches a table style to a table by name, so the style's MappingName
            // must equal this table name.
            DataTable donnees = new DataTable(niveau.ToString());
            donnees.Locale = CultureInfo.CurrentCulture;
            DataGridTableStyle style = new DataGridTableStyle();
            style.MappingName = donnees.TableName;
            style.ReadOnly = true;
            style.RowHeadersVisible = false;

            // les unités repérées par leurs coordonnées X/Y, les autres par leur numéro
            bool feuille = niveau == TypeUniteParcours.Individu
                || (niveau == TypeUniteParcours.Parcelle && ModelMetierDao.Instance.ModePuSurfacique);
            foreach (string nom in feuille ? new[] { X, Y } : new[] { Numero })
            {
                AjouteColonne(donnees, style, nom, 30, Color.Empty, Color.Empty);
            }
            foreach (Variable variable in SaisieDao.Instance.Variables.Where(v => v.Active && v.UniteParcoursType == niveau))
            {
                // Each variable gets at least one column, even when NbRepetitionSaisies is zero or
                // negative. With 3 repetitions, NomColonne gives NomCourt, NomCourt1 and
                // NomCourt2.
                for (int i = 0; i < Math.Max(1, variable.NbRepetitionSaisies); i++)
                {
                    // Generating variables get the configured background and text colours. Every
                    // other variable column passes Color.Empty and keeps the grid defaults.
                    if (variable is VariableGeneratrice)
                    {
                        AjouteColonne(donnees, style, NomColonne(variable, i), 70, configuration.VisualisationGrilleGeneratrice, configuration.VisualisationGrilleNomGeneratrice);
                    }
                    else
                    {
                        AjouteColonne(donnees, style, NomColonne(variable, i), 70, Color.Empty, Color.Empty);
                    }
                }
            }

            foreach (ObjetMetier unite in Unites(niveau))
            {
                DataRow ligne = donnees.NewRow();
                if (feuille)
                {
                    ligne[X] = unite.X.ToString(CultureInfo.CurrentCulture);
                    ligne[Y] = unite.Y.ToString(CultureInfo.CurrentCulture);
                }
                else
                {
                    ligne[Numero] = unite.Numero.ToString(CultureInfo.CurrentCulture);
                }
                // Counts, per variable of this unit, the non-generated measures seen so far, so
                // the nth measure goes into the nth repetition column. The first measure gives
                // repetition 0 and column NomCourt; the second gives NomCourt1.
                Dictionary<Variable, int> repetitions = new Dictionary<Variable, int>();
                foreach (MesureVariable mesure in SaisieDao.Instance.GetMesureVariable(unite))
                {
                    string nom;
                    if (mesure.MesureGeneratrice != null)
                    {
                        // une colonne par mesure générée, nommée d'après ses génératrices ("NbEpis2:LEP")
                        nom = VariableGeneratriceUtils.CalculeIdGeneratrice(mesure).Substring(1) + ":" + mesure.Variable.NomCourt;
                        // A generated column is created the first time such a measure appears and
                        // only for an active variable. The set of these columns therefore depends
                        // on the measures of the units shown. Substring(1) drops the first
                        // character of the computed id.
                        if (mesure.Variable.Active && !donnees.Columns.Contains(nom))
                        {
                            AjouteColonne(donnees, style, nom, 80, Color.Empty, configuration.VisualisationGrilleVariableGeneree);
                        }
                    }
                    else
                    {
                        int repetition;
                        // TryGetValue leaves repetition at 0 for a variable not yet met on this
                        // unit.
                        repetitions.TryGetValue(mesure.Variable, out repetition);
                        repetitions[mesure.Variable] = repetition + 1;
                        nom = NomColonne(mesure.Variable, repetition);
                    }
                    // A measure with no column, such as an inactive variable or a repetition
                    // beyond Math.Max(1, count), is skipped rather than written.
                    if (donnees.Columns.Contains(nom))
                    {
                        ligne[nom] = VariablesUtils.ValeurMesure(mesure);
                    }
                }
                donnees.Rows.Add(ligne);
            }

            // The source is cleared first and set last, so the grid binds the new table only after
            // the new style, matched by table name, is in place.
            mDataGrid.DataSource = null;
            mDataGrid.TableStyles.Clear();
            mDataGrid.TableStyles.Add(style);
            mDataGrid.DataSource = donnees;
        }

        /// <summary>
        /// Les unités du niveau le long du cheminement de la saisie, toutes en parcours libre
        /// </summary>
        private static IEnumerable<ObjetMetier> Unites(TypeUniteParcours niveau)
        {
            // With no current path, every business object of the level is listed, or none if the
            // service returns null. With a path, each object on it is mapped to its unit of this
            // level, unmatched objects are dropped and Distinct keeps each unit once.
            CheminementCalcule cheminement = SaisieDao.Instance.CheminementCourant;
            if (cheminement == null)
            {
                return ModelMetierServices.GetObjetsMetiers(niveau) ?? new List<ObjetMetier>();
            }
            return cheminement.Objets.Select(objet => ModelMetierServices.ChercheUniteParcours(niveau, objet)).Where(unite => unite != null).Distinct();
        }

        /// <summary>
        /// Le nom de la colonne de la répétition <paramref name="repetition"/> d'une variable, comme dans la saisie tabulaire
        /// </summary>
        private static string NomColonne(Variable variable, int repetition)
        {
            // Repetition 0 gives NomCourt alone and repetition 2 gives NomCourt2, so measure
            // columns line up with those built in AfficheNiveau.
            return variable.NomCourt + (repetition == 0 ? "" : repetition.ToString(CultureInfo.CurrentCulture));
        }

        private static void AjouteColonne(DataTable donnees, DataGridTableStyle style, string nom, int largeur, Color fond, Color texte)
        {
            // Every column holds strings. Adding a name the table already has throws
            // DuplicateNameException, which the generated-column path avoids by checking Contains
            // first.
            donnees.Columns.Add(nom, typeof(string));
            DataGridTextBoxColumn colonne = new ColonneCouleur { Fond = fond, Texte = texte };
            colonne.MappingName = nom;
            colonne.HeaderText = nom;
            // An empty NullText shows cells without a measure as blank.
            colonne.NullText = "";
            colonne.Width = largeur;
            style.GridColumnStyles.Add(colonne);
        }

        /// <summary>
        /// Colonne peinte dans les couleurs de la configuration (génératrices, variables générées)
        /// </summary>
        private class ColonneCouleur : DataGridTextBoxColumn
        {
            public Color Fond;

            public Color Texte;

            protected override void Paint(Graphics g, System.Drawing.Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
            {
                using (Brush fond = new SolidBrush(Fond))
                using (Brush texte = new SolidBrush(Texte))
                {
                    // An empty colour keeps the brush the grid passes in. Both brushes are created
                    // for every painted cell and disposed right after, even when only the grid's
                    // brushes are used.
                    base.Paint(g, bounds, source, rowNum, Fond.IsEmpty ? backBrush : fond, Texte.IsEmpty ? foreBrush : texte, alignToRight);
                }
            }
        }
    }
}
