/*
 * A Windows Forms control that shows a summary grid of the objects placed through a
 * ControleurSpatialisation, one row per object with its type symbol, dispositif, bloc, sous-bloc,
 * PU, treatment and X/Y. Assigning the controller subscribes to its spatialized and removed
 * events, which only queue objects into two pending lists. MettreAJour then builds the table and
 * column styles if needed, fills or updates rows for queued additions, removes rows for queued
 * removals, and clears both queues. Two dictionaries keep a one-to-one link between rows and
 * objects, so updates reuse rows and deletions made in the grid reach the controller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using System.Globalization;
using Talbezo.Adonis.Services;

namespace Talbezo.Adonis.Spatialisation
{
    public class RecapitulatifControl : UserControl
    {
        #region class
        /// <summary>
        /// Column style that paints every cell with a fixed background, except cells whose
        /// background brush has the grid's selection color, so selected rows keep their highlight.
        /// </summary>
        class DataGridTextBoxColumnWidthBackground : DataGridTextBoxColumn
        {
            /// <summary>
            /// Brush created by this column and disposed in Dispose.
            /// </summary>
            Brush mBackground;
            System.Drawing.Color mCouleurSelection;
            internal DataGridTextBoxColumnWidthBackground(Color couleur, Color couleurSelection)
            {
                mBackground = new SolidBrush(couleur);
                mCouleurSelection = couleurSelection;
            }

            protected override void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle bounds, System.Windows.Forms.CurrencyManager source, int rowNum, System.Drawing.Brush backBrush, System.Drawing.Brush foreBrush, bool alignToRight)
            {
                SolidBrush brush = backBrush as SolidBrush;
                // A non-solid brush, or a solid one of any color other than the selection color,
                // is replaced; e.g. a normal white row brush becomes mBackground, while the
                // selection brush passes through unchanged.
                if (brush == null || brush.Color != mCouleurSelection)
                {
                    backBrush = mBackground;
                }
                base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
            }
            protected override void Dispose(bool disposing)
            {
                base.Dispose(disposing);
                if (disposing && mBackground != null)
                {
                    mBackground.Dispose();
                }
                // Nulling the field makes a second Dispose call skip the brush.
                mBackground = null;
            }

        }
        #endregion

        private const string NULL_TEXT = "";
        /// <summary>
        /// These names serve as DataTable column names, as style mapping names and as header text.
        /// </summary>
        const string DISPO = "Dis";
        const string BLOC = "B";
        const string SBLOC = "sB";
        const string TRAITEMENT = "Trait";
        const string PU = "PU";
        const string X = "X";
        const string Y = "Y";
        const string TYPE_OBJ = "Type";

        /// <summary>
        /// changeVisilite gives this width to the sous-bloc column when it is shown, in place of
        /// its initial 70.
        /// </summary>
        private const int TailleColonneVariable = 80; //taille des colonnes qui deviennent visibles

        private System.ComponentModel.IContainer components;
        private DataGrid mDataGrid;
        private Button mBtnSupprimer;
        private DataTable mDonnees;
        private BindingSource mBindingSourceDonnes;
        /// <summary>
        /// Styles in creation order; changeVisilite looks them up by mapping name.
        /// </summary>
        List<DataGridColumnStyle> mColonnesStyle = new List<DataGridColumnStyle>();

        /// <summary>
        /// Set by the sous-bloc handler while rows are filled during one MettreAJour pass; it
        /// decides whether the SBLOC column is shown.
        /// </summary>
        private bool mSousBlocPresent=false;
        /// <summary>
        /// Row-to-object map used by grid deletion; kept in step with mObjRowAssoc by
        /// remplirAjouterLigne and supprimerLigne.
        /// </summary>
        private Dictionary<DataRow, ObjetMetier> mRowObjAssoc = new Dictionary<DataRow, ObjetMetier>();
        private Dictionary<ObjetMetier, DataRow> mObjRowAssoc = new Dictionary<ObjetMetier, DataRow>();
        private DataGridTableStyle mTableStyle = new DataGridTableStyle();
        /// <summary>
        /// Set when a new controller is assigned so the next InitialiserGrille discards the table,
        /// styles and maps.
        /// </summary>
        private bool mForceRafraichissement;
        private string mErreurs; 
        /// <summary>
        /// Pending queues filled by controller events; ajouteUnique keeps an object out of one list
        /// when it enters the other.
        /// </summary>
        private List<ObjetMetier> mObjetSpatialiseAAjouter = new List<ObjetMetier>();
        private List<ObjetMetier> mObjetSpatialiseASupprimer = new List<ObjetMetier>();
        private ControleurSpatialisation mControleurSpatialisation;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.mDataGrid = new DataGrid();
            this.mBtnSupprimer = new Button();
            this.SuspendLayout();
            // 
            // mDataGrid
            // 
            this.mDataGrid.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Right) 
            | AnchorStyles.Left) 
            | AnchorStyles.Top)); 
            this.mDataGrid.BackgroundColor = Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.mDataGrid.Location = new System.Drawing.Point(3, 3);
            this.mDataGrid.Name = "mDataGrid";
            this.mDataGrid.RowHeadersVisible = false;
            this.mDataGrid.Size = new System.Drawing.Size(476, 387);
            this.mDataGrid.TabIndex = 0;
            this.mDataGrid.MouseUp += new MouseEventHandler(dgDataGrid_MouseUp);
            this.mDataGrid.KeyPress += new KeyPressEventHandler(mDataGrid_KeyPress);
            // 
            // mBtnSupprimer
            // 
            this.mBtnSupprimer.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.mBtnSupprimer.Font = new Font("Tahoma", 8F, FontStyle.Regular); 
            this.mBtnSupprimer.Location = new System.Drawing.Point(3, 396);
            this.mBtnSupprimer.Name = "mBtnSupprimer";
            this.mBtnSupprimer.Size = new System.Drawing.Size(219, 41);
            this.mBtnSupprimer.TabIndex = 6;
            this.mBtnSupprimer.Text = "Supprimer";
            this.mBtnSupprimer.Click += new EventHandler(mBtnSupprimer_Click);
            // 
            // RecapitulatifControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White; 
            this.Controls.Add(this.mBtnSupprimer);
            this.Controls.Add(this.mDataGrid);
            this.Name = "RecapitulatifControl";
            this.Size = new System.Drawing.Size(482, 440);
            this.ResumeLayout(false);

        }


        public RecapitulatifControl()
        {
            this.InitializeComponent(); 
            // The table starts without columns; InitialiserGrille adds them on the first
            // MettreAJour.
            this.mDonnees = new DataTable();
            this.mDonnees.Locale = CultureInfo.CurrentUICulture;
        }



        public ControleurSpatialisation ControleurSpatialisation
        {
            get { return this.mControleurSpatialisation; }
            set
            {
                // Reassigning the same controller does nothing, including no resynchronisation.
                if (this.mControleurSpatialisation != value)
                {
                    // Unsubscribing keeps the previous controller's events from queueing objects
                    // into this grid.
                    if (this.mControleurSpatialisation != null)
                    {
                        this.mControleurSpatialisation.ObjetMetierSpatialized -= new EventHandler<ObjetMetierEventArgs>(mControleurSpatialisation_ObjetMetierSpatialized);
                        this.mControleurSpatialisation.ObjetMetierRemoved -= new EventHandler<ObjetMetierEventArgs>(mControleurSpatialisation_ObjetMetierRemoved);
                    }
                    this.mControleurSpatialisation = value;
                    if (this.mControleurSpatialisation != null)
                    {
                        this.mControleurSpatialisation.ObjetMetierSpatialized += new EventHandler<ObjetMetierEventArgs>(mControleurSpatialisation_ObjetMetierSpatialized);
                        this.mControleurSpatialisation.ObjetMetierRemoved += new EventHandler<ObjetMetierEventArgs>(mControleurSpatialisation_ObjetMetierRemoved);
                        // Queues are cleared and a rebuild is forced so the grid holds only the
                        // new controller's objects; Initialise then refreshes at once.
                        this.mForceRafraichissement = true;
                        this.mObjetSpatialiseASupprimer.Clear();
                        this.mObjetSpatialiseAAjouter.Clear();
                        this.Initialise(this.mControleurSpatialisation.CalculeObjetSpatialise());
                    }
                }
            }
        }

        /// <summary>
        /// Events only queue the objects; the grid changes on the next MettreAJour.
        /// </summary>
        void mControleurSpatialisation_ObjetMetierRemoved(object sender, ObjetMetierEventArgs e)
        {
            ajouteUnique(e.ObjetMetiers, this.mObjetSpatialiseASupprimer, this.mObjetSpatialiseAAjouter);
        }

        void mControleurSpatialisation_ObjetMetierSpatialized(object sender, ObjetMetierEventArgs e)
        {
            ajouteUnique(e.ObjetMetiers, this.mObjetSpatialiseAAjouter, this.mObjetSpatialiseASupprimer);
        }

        /// <summary>
        /// Each source object is added once to the first list and taken out of the second, so the
        /// latest event wins: an object spatialized then removed ends up only in the removal list.
        /// </summary>
        private static void ajouteUnique(ICollection<ObjetMetier> listeSource, ICollection<ObjetMetier> listeDestinationToAdd, ICollection<ObjetMetier> listeDestinationToRemove)
        {
            foreach (ObjetMetier lObjetMetier in listeSource)
            {
                if (!listeDestinationToAdd.Contains(lObjetMetier))
                {
                    listeDestinationToAdd.Add(lObjetMetier);
                }
                listeDestinationToRemove.Remove(lObjetMetier);
            }
        }

        /// <summary>
        /// Met à jour le tableau
        /// </summary>
        public void MettreAJour()
        {
            // Errors are reset so a message is shown only for a failure in this call.
            this.mErreurs = null;
            try
            {
                // Runs before the early return so the table, styles and binding exist, and a
                // forced rebuild happens, even when nothing is queued.
                this.InitialiserGrille();

                if ((this.mObjetSpatialiseAAjouter.Count == 0) && (this.mObjetSpatialiseASupprimer.Count == 0))
                    return;
                
                // Recomputed from the objects filled in this pass.
                this.mSousBlocPresent = false;
                this.mDonnees.BeginInit();

                // Additions run before removals; because ajouteUnique keeps the queues disjoint,
                // no object is both added and removed here.
                foreach (ObjetMetier lObjetMetier in this.mObjetSpatialiseAAjouter)
                {
                    this.remplirAjouterLigne(lObjetMetier);
                }
                foreach (ObjetMetier lObjetMetier in this.mObjetSpatialiseASupprimer)
                {
                    this.supprimerLigne(lObjetMetier);
                }
                // On cache la colonne du sous-bloc, si il n'y a pas de ssbloc
                this.changeVisilite(RecapitulatifControl.SBLOC, this.mSousBlocPresent);

                this.mDonnees.EndInit();

                // Reached only when no exception occurred, so after a failure the queued objects
                // stay for the next call.
                this.mObjetSpatialiseASupprimer.Clear();
                this.mObjetSpatialiseAAjouter.Clear();
                
            }
            catch (Exception e)
            {
                // The exception message is appended and shown below in a warning box instead of
                // being rethrown.
                this.mErreurs = "Une erreur est survenue. \nImpossible d'afficher le tableau.\n" + e.Message;
                
            }

            if (!string.IsNullOrEmpty(this.mErreurs))
            {
                MessageBox.Show(this.mErreurs, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            } 
        }

        public void Initialise(ICollection<ObjetMetier> objetsSpatialises)
        {
            // Objects are merged into the pending queues, not substituted for them.
            ajouteUnique(objetsSpatialises, mObjetSpatialiseAAjouter, mObjetSpatialiseASupprimer);
           
            this.MettreAJour();
        }

        private void supprimerLigne(ObjetMetier sujet)
        {
            // An object with no row is ignored.
            if (mObjRowAssoc.ContainsKey(sujet))
            {
                DataRow ligne = mObjRowAssoc[sujet];
                this.mObjRowAssoc.Remove(sujet);
                this.mRowObjAssoc.Remove(ligne);
                this.mDonnees.Rows.Remove(ligne); 
            }   
        }

        #region Ajout Ligne

        /// <summary>
        /// Ajoute une ligne au resume
        /// </summary>
        /// <param name="sujet"></param>
        private void remplirAjouterLigne(ObjetMetier sujet)
        {
            // When the object already has a row, it is overwritten in place; columns no handler
            // sets in this pass keep their former values.
            DataRow ligne = null;
            if (mObjRowAssoc.ContainsKey(sujet))
            {
                ligne = mObjRowAssoc[sujet]; //on met a jour la ligne                 
            }
            else
            {
                ligne = this.mDonnees.NewRow(); //ajout d'une nouvelle ligne
            }

            // The handlers below capture ligne and sujet; each one writes the columns for the
            // level whose event the walk raises.
            ObjetMetierParcours parcours = new ObjetMetierParcours();

            parcours.Declenchement = ParcoursTypeDeclenchement.Fin;
            parcours.ParcoursParent = true; //on cherche l'info sur les parents

            parcours.ParcoursZhe += delegate(object source, ParcoursUniteParcoursEventArgs<ZHEAvecEpaisseur> eventargs)
            {
                ligne[X] = sujet.X;
                ligne[Y] = sujet.Y;
                // Only an unknown treatment is written here; otherwise the treatment column is
                // left to the parcelle handler or its previous value.
                if (eventargs.ObjetParcouru.NatureZHE.IsTraitementInconnu())
                {
                    ligne[TRAITEMENT] = "Inconnu";
                }
            };

            parcours.ParcoursIndividu += delegate(object source, ParcoursUniteParcoursEventArgs<Individu> eventargs)
            {
                ligne[X] = sujet.X;
                ligne[Y] = sujet.Y;
            };

            parcours.ParcoursParcelle += delegate(object source, ParcoursUniteParcoursEventArgs<ParcelleUnitaire> eventargs)
            {

                ligne[PU] = eventargs.ObjetParcouru.Numero;

                // A parcelle without treatment shows "NonAffecté" rather than an empty cell.
                if (eventargs.ObjetParcouru.Traitement != null)
                {
                    ligne[TRAITEMENT] = eventargs.ObjetParcouru.Traitement.Nom;
                }
                else
                {
                    ligne[TRAITEMENT] = "NonAffecté";
                }
                // Coordinates are taken at the parcelle level only when the subject itself is a
                // PUSurfacique.
                if (sujet is PUSurfacique)
                {
                    ligne[X] = sujet.X;
                    ligne[Y] = sujet.Y;
                }
            };

            parcours.ParcoursSousBloc += delegate(object source, ParcoursUniteParcoursEventArgs<SousBloc> eventargs)
            {

                ligne[SBLOC] = eventargs.ObjetParcouru.Numero;
                this.mSousBlocPresent = true;
            };

            parcours.ParcoursBloc += delegate(object source, ParcoursUniteParcoursEventArgs<Bloc> eventargs)
            {

                ligne[BLOC] = eventargs.ObjetParcouru.Numero;

            };

            parcours.ParcoursDispositif += delegate(object source, ParcoursUniteParcoursEventArgs<Dispositif> eventargs)
            {

                ligne[DISPO] = eventargs.ObjetParcouru.Nom;

            };

            // The type symbol is written before the walk, whatever levels the walk reaches.
            ligne[TYPE_OBJ] = ModelMetierServices.CalculeSymbol(sujet);
            parcours.Parcours(sujet);

            // Only new rows are registered in both maps and added to the table; a reused row is
            // already there.
            if (!this.mObjRowAssoc.ContainsKey(sujet))
            {
                this.mRowObjAssoc[ligne] = sujet;
                this.mObjRowAssoc[sujet] = ligne;
                this.mDonnees.Rows.Add(ligne); 
            }
        }
        #endregion

        /// <summary>
        /// Init grille
        /// </summary>
        private void InitialiserGrille()
        {
            // A forced refresh creates a new DataTable and empties the styles and maps, so the
            // column block below runs again for it.
            if (this.mForceRafraichissement)
            {
                this.mForceRafraichissement = false;
                this.mDonnees = new DataTable();
                this.mDonnees.Locale = CultureInfo.CurrentUICulture;
                this.mColonnesStyle.Clear();
                this.mRowObjAssoc.Clear();
                this.mObjRowAssoc.Clear();
                this.mTableStyle.GridColumnStyles.Clear();
            }

            // Columns and styles are created once per table, in the same order, which is the
            // display order in the grid.
            if (this.mDonnees.Columns.Count == 0)
            {
                this.mDonnees.Columns.Add(new DataColumn(RecapitulatifControl.TYPE_OBJ, Type.GetType("System.String")));
                this.mDonnees.Columns.Add(new DataColumn(RecapitulatifControl.DISPO, Type.GetType("System.String")));
                this.mDonnees.Columns.Add(new DataColumn(RecapitulatifControl.BLOC, Type.GetType("System.Int32")));
                this.mDonnees.Columns.Add(new DataColumn(RecapitulatifControl.SBLOC, Type.GetType("System.Int32")));
                this.mDonnees.Columns.Add(new DataColumn(RecapitulatifControl.PU, Type.GetType("System.Int32")));
                this.mDonnees.Columns.Add(new DataColumn(RecapitulatifControl.TRAITEMENT, Type.GetType("System.String")));
                this.mDonnees.Columns.Add(new DataColumn(RecapitulatifControl.X, Type.GetType("System.Int32")));
                this.mDonnees.Columns.Add(new DataColumn(RecapitulatifControl.Y, Type.GetType("System.Int32")));

                this.creerColonneStyle(RecapitulatifControl.TYPE_OBJ, 70);
                this.creerColonneStyle(RecapitulatifControl.DISPO, 90); 
                this.creerColonneStyle(RecapitulatifControl.BLOC, 70); 
                this.creerColonneStyle(RecapitulatifControl.SBLOC, 70); 
                this.creerColonneStyle(RecapitulatifControl.PU, 50); 
                this.creerColonneStyle(RecapitulatifControl.TRAITEMENT, 90); 
                this.creerColonneStyle(RecapitulatifControl.X, 40); 
                this.creerColonneStyle(RecapitulatifControl.Y, 40); 

                
                // A new binding source is pointed at the current table each time columns are
                // created, so the grid follows a rebuilt table.
                this.mBindingSourceDonnes = new BindingSource();
                this.mBindingSourceDonnes.DataSource = this.mDonnees;
                this.mDataGrid.DataSource = this.mBindingSourceDonnes;
                // The shared table style is added to the grid only once; on a rebuild its column
                // styles were cleared above and are refilled here.
                if (!this.mDataGrid.TableStyles.Contains(this.mTableStyle)) this.mDataGrid.TableStyles.Add(this.mTableStyle);

                
            }
        }

        /// <summary>
        /// Shows a column by giving it TailleColonneVariable width or hides it with width 0,
        /// returning true only when shown; First throws if no style has that mapping name.
        /// </summary>
        private bool changeVisilite(string nomColonne, bool visible)
        {

            DataGridColumnStyle colonneStyle = this.mColonnesStyle.First(colone => colone.MappingName == nomColonne);

            if (colonneStyle != null)
            {
                if (visible)
                {
                    colonneStyle.Width = RecapitulatifControl.TailleColonneVariable;
                    return true;
                }
                else
                {
                    colonneStyle.Width = 0;
                }
            }
            return false;
        }

        /// <summary>
        /// Crée et initialise une nouvelle colonne
        /// </summary>
        /// <param name="mappingName"></param>
        /// <param name="largeur"></param>
        /// <returns></returns>
        private DataGridTextBoxColumn creerColonneStyle(string mappingName, int largeur)
        {
            // Without a background color a plain DataGridTextBoxColumn is created.
            return this.creerColonneStyle(mappingName, largeur, null);
        }
        private DataGridTextBoxColumn creerColonneStyle(string mappingName, int largeur, Color? backColor)
        {
            DataGridTextBoxColumn lColonneStyle;
            if (backColor != null)
            {
                // The grid's selection color is read when the style is created and stored in the
                // column.
                lColonneStyle = new DataGridTextBoxColumnWidthBackground(backColor.Value, this.mDataGrid.SelectionBackColor);
            }
            else
            {
                lColonneStyle = new DataGridTextBoxColumn();
            }
            lColonneStyle.MappingName = mappingName;
            lColonneStyle.HeaderText = mappingName;
            // NULL_TEXT makes DBNull cells show as empty text.
            lColonneStyle.NullText = NULL_TEXT;
            lColonneStyle.Width = largeur;

            // The style is registered both for changeVisilite lookup and in the grid's table
            // style.
            this.mColonnesStyle.Add(lColonneStyle);
            this.mTableStyle.GridColumnStyles.Add(lColonneStyle);
            return lColonneStyle;
        }

        /// <summary>
        /// Permet de trier en fonction de l'entête grace a la souris
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgDataGrid_MouseUp(object sender, MouseEventArgs e)
        {
            // With no rows visible nothing is sorted and the row reselection below is skipped too.
            if (this.mDataGrid.VisibleRowCount == 0)
                return;
            //on ne réagit qu'au click gauche souris
            if (e.Button == MouseButtons.Left)
            {
                DataGrid.HitTestInfo hit;
                hit = this.mDataGrid.HitTest(e.X, e.Y);
                //si l'on clique sur l'entête
                if (hit.Type == DataGrid.HitTestType.ColumnHeader)
                {

                    DataView myDataView = mDonnees.DefaultView;
                    string strSort="";
                    // hit.Column is the displayed column index, so the mapping name of the
                    // matching style gives the sort column.
                    if (this.mDataGrid.TableStyles.Count == 0)
                    {
                        strSort = this.mDonnees.Columns[hit.Column].ColumnName;
                    }
                    else
                    {
                        strSort = this.mDataGrid.TableStyles[0].GridColumnStyles[hit.Column].MappingName;
                    }

                    // Clicking the same header toggles direction: "PU" becomes "PU DESC", and
                    // since "PU DESC" differs from "PU" the next click goes back to "PU".
                    if (myDataView.Sort == strSort)
                        myDataView.Sort = strSort + " DESC";
                    else
                        myDataView.Sort = strSort;

                }
            }

            // The current row is reselected after the click so the highlighted row matches
            // CurrentRowIndex.
            this.mDataGrid.Select(this.mDataGrid.CurrentRowIndex); //pour rafraichir le bon element

        }


        private void mBtnSupprimer_Click(object sender, EventArgs e)
        {
            // Deletion is ignored while the controller waits for input.
            if (!this.ControleurSpatialisation.ModeAttenteSaisie)
            {
                deleteCurrentRow();
            }
        }
        private void deleteCurrentRow()
        {
            // CurrentRowIndex is a position in the default view, so the DataRow is read through
            // DefaultView to get the right row after sorting.
            if (this.mDataGrid.CurrentRowIndex >= 0 && this.mDataGrid.CurrentRowIndex < this.mDonnees.Rows.Count)
            {
                DataRow ligneSelect = this.mDonnees.DefaultView[this.mDataGrid.CurrentRowIndex].Row;

                // The grid refreshes only when the row is linked to an object and the controller's
                // Delete returns true; the row leaves the table only if an ObjetMetierRemoved
                // event queued that object.
                if (mRowObjAssoc.ContainsKey(ligneSelect) && mControleurSpatialisation.Delete(this.mRowObjAssoc[ligneSelect],true))
                {                    
                    this.MettreAJour();
                }
            }
        }

        void mDataGrid_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                // '.' and Backspace both delete the current row and are marked handled; this path
                // does not check ModeAttenteSaisie, unlike the button.
                case '.': //suppression...
                case '\b':
                    e.Handled = true;
                    this.deleteCurrentRow();
                    break;
            }
        }
    }
}
