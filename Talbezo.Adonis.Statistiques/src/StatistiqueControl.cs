/*
 * Fills a DataGrid with per-group statistics of one variable and lets the user open a row's
 * histogram. The constructor builds a DataTable once, with one DataColumn per statistic, and keeps
 * the same DataColumn objects in two lists so they can be removed from the table and added back as
 * the variable kind and grouping level change. Init and ChangeVariable load the site and variable
 * combo boxes, keeping each backing list index-aligned with its combo. The stats button asks
 * Controleur for results and copies them into rows by matching each column name to a property of
 * DonneeStatistiques. Controleur must be set before Init or any handler runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Talbezo.Adonis.Variables;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.NCheminement;
using Talbezo.Adonis.Services;

namespace Talbezo.Adonis.Statistiques
{

    /// <summary>
    /// Description résumée de StatistiqueControl.
    /// </summary>
    public partial class StatistiqueControl : UserControl
    {
		private const string COLONNE_BLOC = "Bloc";
		private const string COLONNE_PU = "PU";
		private const string COLONNE_TRAITEMENT = "Trait";
		private const string COLONNE_EFFECTIF = "Effectif";
		private const string COLONNE_MIN = "Min";
		private const string COLONNE_MAX = "Max";
		private const string COLONNE_MIN_STR = "MinStr";
		private const string COLONNE_MAX_STR = "MaxStr";
		private const string COLONNE_MOY = "Moy";
		private const string COLONNE_MOY_STR = "MoyStr";
		private const string COLONNE_ECARTTYPE = "Ecart";
		private const string COLONNE_HISTOGRAMME = "Histo";
		private const int HauteurLigne = 40;
		/// <summary>
		/// Columns shown for every variable kind, plus the histogram column; they are filled on
		/// every row.
		/// </summary>
		private List<DataColumn> mColonnesNonQuantitative = new List<DataColumn>();
		/// <summary>
		/// Min, max, mean and deviation columns; they stay in the table only when the variable is
		/// quantitative.
		/// </summary>
		private List<DataColumn> mColonnesQuantitative = new List<DataColumn>();
		private DataGridTableStyle mTableStyle = new DataGridTableStyle();
		/// <summary>
		/// Every column style in creation order.
		/// </summary>
		private List<DataGridColumnStyle> mStyles = new List<DataGridColumnStyle>();
		private DataTable mDonnees = new DataTable();
		/// <summary>
		/// Copy of the last results in insertion order, so table row N maps to element N; null means
		/// there is nothing to show a histogram for.
		/// </summary>
		private IList<DonneeStatistiques> mDonneesStats = new List<DonneeStatistiques>();
		private IList<Dispositif> mDispositifs;
		private IList<Variable> mVariables;
		internal ControleurStatistiques Controleur{ get; set; }

		/// <summary>
        /// Constructeur.
        /// </summary>
        public StatistiqueControl()
        {
            //
            // Requis pour la prise en charge du Concepteur Windows Forms
            //
            InitializeComponent();
            
            // The items are boxed TypeNiveau values; the selection handler casts them back.
            mCbNiveauIntegration.Items.Add(TypeNiveau.Dispositif);
			mCbNiveauIntegration.Items.Add(TypeNiveau.Bloc);
			mCbNiveauIntegration.Items.Add(TypeNiveau.Parcelle);
			mCbNiveauIntegration.Items.Add(TypeNiveau.Traitement);

			mDatagrid.DataSource = mDonnees;
			mDatagrid.PreferredRowHeight = HauteurLigne;
			mDonnees.Locale = System.Globalization.CultureInfo.CurrentUICulture;
			// Its style is added first, so it is the first column style, which the mouse handler
			// tests as column 0.
			creerColonneHistogramme();
			creerColonne(COLONNE_BLOC, COLONNE_BLOC, 50, false, "System.String");
			creerColonne(COLONNE_PU, COLONNE_PU, 50, false, "System.String");
			creerColonne(COLONNE_TRAITEMENT, COLONNE_TRAITEMENT, 150, false, "System.String");
			creerColonne(COLONNE_EFFECTIF, COLONNE_EFFECTIF, 100, false, "System.Int32");
			// Pour les tri des colonnes, je considerait les colonnes comme des strings
			creerColonne(COLONNE_MIN, COLONNE_MIN_STR, 60, true, "System.String");
			creerColonne(COLONNE_MAX, COLONNE_MAX_STR, 60, true, "System.String");
			creerColonne(COLONNE_MOY, COLONNE_MOY_STR, 60, true, "System.String");
			creerColonne(COLONNE_ECARTTYPE, COLONNE_ECARTTYPE, 80, true, "System.Double");
			mDatagrid.TableStyles.Add(mTableStyle);
			mStyles.AddRange(mTableStyle.GridColumnStyles.Cast<DataGridColumnStyle>());
        }

		internal void Init(IList<Dispositif> dispositifs, CheminementCalcule cheminCourant)
		{
            
			// mDispositifs stays index-aligned with the combo items, which
			// mCbDispositifs_SelectedIndexChanged relies on.
			mDispositifs = new List<Dispositif>();
			mCbDispositifs.Items.Clear();
			foreach (Dispositif dispo in dispositifs)
			{
				// With no current path or an empty one, every site is offered; otherwise only
				// sites that are the parent of at least one object on the path.
				if (cheminCourant == null || cheminCourant.Objets == null || cheminCourant.Objets.Count == 0)
				{
					mCbDispositifs.Items.Add(dispo.Nom);
					mDispositifs.Add(dispo);
				}
				else
				{
					foreach (ObjetMetier om in cheminCourant.Objets)
					{
						if (ModelMetierServices.ChercheParent<Dispositif>(om) == dispo)
						{
							mCbDispositifs.Items.Add(dispo.Nom);
							mDispositifs.Add(dispo);
							// Stops at the first matching object so a site with several objects on
							// the path is added only once.
							break;
						}
					}
				}
			}
			if (mDispositifs.Count == 1)
			{
				// A single site is selected automatically; this raises SelectedIndexChanged, which
				// sets Controleur.DispositifCourant.
				mCbDispositifs.SelectedIndex = 0;
			}
            
			// If this changes the selection, the level handler runs and calls
			// Controleur.ChangeNiveau.
			mCbNiveauIntegration.SelectedItem = Controleur.NiveauCourant;

			mCbDispositifs.Enabled = mCbDispositifs.Items.Count > 1;
			// A null argument only clears the rows and sets the columns for the current level.
			remplirDataGrid(null);
		}

		internal void ChangeVariable(IList<Variable> variables)
		{
			Variable varSave = null;
			// Remembers the selected Variable so the selection survives the refresh when it is
			// still in the new list.
			if (mVariables != null && mCbVariables.SelectedIndex != -1 && mCbVariables.SelectedIndex < mVariables.Count)
			{
				varSave = mVariables[mCbVariables.SelectedIndex];
			}
			mVariables = variables;
			mCbVariables.Items.Clear();
			int newIndex = -1;
			foreach (Variable variable in variables)
			{
				int index = mCbVariables.Items.Add(VariablesUtils.Symbol(variable));
				// Example: old list [A, B] with B selected and new list [C, B]: B is found at
				// index 1 and selected again. If it is not found, the combo keeps no selection.
				if (varSave == variable)
				{
					newIndex = index;
				}
			}
			if (newIndex != -1)
			{
				mCbVariables.SelectedIndex = newIndex;
			}
		}

		private DataGridHistoColumnStyle creerColonneHistogramme()
		{
			DataGridHistoColumnStyle col = new DataGridHistoColumnStyle();
			DataColumn dcol = new DataColumn(COLONNE_HISTOGRAMME, typeof(bool));
			mDonnees.Columns.Add(dcol);
			col.MappingName = COLONNE_HISTOGRAMME;
			col.HeaderText = "";
			col.NullText = "";
			col.Width = 50;
			mColonnesNonQuantitative.Add(dcol);
			mTableStyle.GridColumnStyles.Add(col);
			return col;
		}

		/// <summary>
		/// Adds a typed DataColumn named by mappingName and a text style with header name, then
		/// files the column in the quantitative or non-quantitative list.
		/// </summary>
		private DataGridTextBoxColumn creerColonne(string name, string mappingName, int largeur, bool quantitative, string typeColonne)
		{
			DataGridTextBoxColumn col = new DataGridTextBoxColumn();
			DataColumn dcol = new DataColumn(mappingName, Type.GetType(typeColonne));
			mDonnees.Columns.Add(dcol);
			col.MappingName = mappingName;
			col.HeaderText = name;
			col.NullText = "";
			col.Width = largeur;
			if ( typeColonne.Equals("System.Single") )
			{
				col.Format="0.0";
			}
			if (quantitative)
			{
				mColonnesQuantitative.Add(dcol);
			}
			else
			{
				mColonnesNonQuantitative.Add(dcol);
			}
			mTableStyle.GridColumnStyles.Add(col);
			return col;
		}

		private void filtreColonne()
		{			
			// Quantitative columns are added or removed as a group; the level then decides which
			// key columns appear.
			bool estQuantitative = Controleur.VariableEstQuantitative;
			foreach (var col in mColonnesQuantitative)
			{
				ajouteSupprimerColonne(col, estQuantitative);
			}
			
			if (!estQuantitative && Controleur.VariableEstBooleen)
			{
				ajouteSupprimerColonne(getColonne(COLONNE_HISTOGRAMME), true);
			}
			TypeNiveau niveau = Controleur.NiveauCourant;
			{
				// Example: at level Bloc, Bloc is kept and PU and Trait are removed; at level
				// Dispositif all three are removed.
				bool ajouter = niveau == TypeNiveau.Parcelle || niveau == TypeNiveau.Bloc;
				ajouteSupprimerColonne(getColonne(COLONNE_BLOC), ajouter);
				ajouter = niveau == TypeNiveau.Parcelle;
				ajouteSupprimerColonne(getColonne(COLONNE_PU), ajouter);
				ajouter = niveau == TypeNiveau.Parcelle || niveau == TypeNiveau.Traitement;
				ajouteSupprimerColonne(getColonne(COLONNE_TRAITEMENT), ajouter);
			}
			// Mono's DataGrid counts only the styles that have a column but paints them by index:
			// the styles left without a column go last, or they hide the last columns (Ecart).
			mTableStyle.GridColumnStyles.Clear();
			foreach (var style in mStyles.OrderBy(s => !mDonnees.Columns.Contains(s.MappingName)))
			{
				mTableStyle.GridColumnStyles.Add(style);
			}
		}

		private DataColumn getColonne(string name)
		{
			// Looks in the non-quantitative list first; returns null when neither list has the
			// name.
			return mColonnesNonQuantitative.FirstOrDefault(c => name.Equals(c.ColumnName))
				?? mColonnesQuantitative.FirstOrDefault(c => name.Equals(c.ColumnName));
		}

		private void ajouteSupprimerColonne(DataColumn col, bool ajouter)
		{
			// The name check prevents adding a column twice, which DataTable rejects with an
			// exception.
			if (ajouter && !mDonnees.Columns.Contains(col.ColumnName))
			{
				mDonnees.Columns.Add(col);
			}
			else if (!ajouter)
			{
				// CanRemove is false for a column that is not in the table, so removing it again
				// does nothing.
				if (mDonnees.Columns.CanRemove(col))
				{
					mDonnees.Columns.Remove(col);
				}
			}
		}

		private void mBtnFiltrer_Click(object sender, EventArgs e)
		{
			Controleur.Filtrer();
			// on lance le calcul des stats apres le filtrage.
			mBtnStats_Click(mBtnStats, System.EventArgs.Empty);
		}

		private void mCbDispositifs_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The index is checked against mDispositifs; an out-of-range selection clears the
			// current site.
			if (mCbDispositifs.SelectedIndex > -1 && mDispositifs != null && mDispositifs.Count > mCbDispositifs.SelectedIndex)
			{
				Controleur.DispositifCourant = mDispositifs[mCbDispositifs.SelectedIndex];
			}
			else
			{
				Controleur.DispositifCourant = null;
			}
		}

		private void mBtnStats_Click(object sender, System.EventArgs e)
		{
			// Without a selected variable the grid keeps its current content.
			if (mCbVariables.SelectedIndex == -1 || mVariables == null || mVariables.Count == 0)
			{
				return;
			}
			var varCourante = mVariables[mCbVariables.SelectedIndex];			
			remplirDataGrid(Controleur.CalculeStats(varCourante));
		}

		private void remplirDataGrid(ICollection<DonneeStatistiques> donnees)
		{
			mDonnees.Clear();
			// Cleared first so a histogram request made during the refresh finds no data.
			mDonneesStats = null;
			// Runs before rows are added, so cells of removed columns are skipped by
			// remplirCellule.
			filtreColonne();
			if (donnees == null)
			{
				return;
			}
			mDonneesStats = new List<DonneeStatistiques>(donnees);
			var estQuantitative = Controleur.VariableEstQuantitative;
            
			// Insertion des donnees dans le dataTable et garde le tri effectué
			mDonnees.BeginInit();			
			foreach (var donnee in mDonneesStats)
			{
				var ligne = mDonnees.NewRow();
				// Each cell takes the value of the DonneeStatistiques property named like the
				// column.
				foreach (var col in mColonnesNonQuantitative)
				{
					remplirCellule(ligne, col.ColumnName, donnee);
				}
				if (estQuantitative)
				{
					foreach (var col in mColonnesQuantitative)
					{
						remplirCellule(ligne, col.ColumnName, donnee);
					}					
				}
				mDonnees.Rows.Add(ligne);
			}
			// Marks the new rows as unchanged.
			mDonnees.AcceptChanges();
		}

		private void remplirCellule(DataRow row, string nomColonne, DonneeStatistiques donnee)
		{
			// Columns removed for the current level or variable kind are left out.
			if (!mDonnees.Columns.Contains(nomColonne))
			{
				return;
			}
			try
			{
				// A missing property leaves the cell empty, which shows the NullText "".
				var propriete = donnee.GetType().GetProperty(nomColonne);
				if ( propriete != null )
				{
					row[nomColonne] = propriete.GetValue(donnee, null);
				}
			}
			catch (Exception ex)
			{
				// A failing value, such as one the column type cannot hold, is reported and leaves
				// that cell empty; filling continues.
				MessageBox.Show("Erreur :remplirCellule" + ex.Message);
			}
		}
        
		private void mCbNiveauIntegration_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (mCbNiveauIntegration.SelectedItem != null)
			{
				Controleur.ChangeNiveau((TypeNiveau)mCbNiveauIntegration.SelectedItem);
			}
		}

		private void afficheHistogramme()
		{
			// Guards against a missing Controleur, an empty grid or a row index past the stored
			// results.
			if (Controleur == null || mDatagrid.CurrentRowIndex < 0 || mDonneesStats == null
				|| mDonneesStats.Count <= mDatagrid.CurrentRowIndex
			)
			{
				return;
			}
			var stats = mDonneesStats[mDonnees.Rows.IndexOf(mDonnees.DefaultView[mDatagrid.CurrentRowIndex].Row)];
			// Only rows whose Histo flag is set open a histogram.
			if (stats.Histo)
			{
				Controleur.AfficheHistogramme(stats);
			}
		}

		private void mDatagrid_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Enter opens the histogram of the current row.
			if (e.KeyChar == '\r')
			{
				afficheHistogramme();
			}
		}

		private void mDatagrid_MouseDown(object sender, MouseEventArgs e)
		{
			var hi = mDatagrid.HitTest(e.X, e.Y);
			if (hi != null && hi.Column == 0 && hi.Type == DataGrid.HitTestType.Cell)
			{
				// Moves the current cell to the clicked row first, because afficheHistogramme
				// reads CurrentRowIndex.
				mDatagrid.CurrentCell = new DataGridCell(hi.Row, hi.Column);
				afficheHistogramme();
			}
		}
    }
}
