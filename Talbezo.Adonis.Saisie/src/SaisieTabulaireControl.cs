using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.Services;
using Talbezo.Adonis.Services.Dao;
using Talbezo.Adonis.Variables;

namespace Talbezo.Adonis.Saisie
{
    /// <summary>
    /// Controle de saisie tabuilaire. Ce control est alimenté par le SaisieForm
    /// </summary>
    public class SaisieTabulaireControl : UserControl
    {
        /// <summary>
        /// titre colonne x
        /// </summary>
        private const string X = "X";

        /// <summary>
        /// titre colonne y
        /// </summary>
        private const string Y = "Y";

        /// <summary>
        /// titre colonne numero
        /// </summary>
        private const string Numero = "Num";

        /// <summary>
        /// taille colonne variable par default
        /// </summary>
        private const int TailleColonneVariable = 249;

        /// <summary>
        /// taille hauteur d'une ligne
        /// </summary>
        private const int HauteurLigne = 44;

        #region Composants Windows.NET

        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// grille de saisie
        /// </summary>
        private DataGrid mDataGrid;

        #endregion

        #region Proprietes

        /// <summary>
        /// indique si l'unité courante est repérée par ses coordonnées X/Y
        /// </summary>
        private bool mFeuille = true;

        /// <summary>
        /// dictionnaire unitéparcours / donnees saisies
        /// </summary>
        private Dictionary<TypeUniteParcours, DataTable> mTypeUniteDonnees = new Dictionary<TypeUniteParcours, DataTable>();

        /// <summary>
        /// La table des données courantes
        /// </summary>
        private DataTable mDonneesCourantes;

        /// <summary>
        /// Les styles des colonnes
        /// </summary>
        private List<DataGridColumnStyle> mColonnesStyle = new List<DataGridColumnStyle>();

        private DataGridTableStyle mTableStyle = new DataGridTableStyle();

        private BindingSource mBindingSourceDonnes;

        private int mLigne = -1;

        /// <summary>
        /// indice de la barre de defilement dans les controles de la grille
        /// </summary>
        private int mIndiceScrollbar = -1;

        /// <summary>
        /// type de l'unite de parcours courant
        /// </summary>
        private TypeUniteParcours mTypeUnite;

        /// <summary>
        /// dictionnaire entre les row et les objets metiers correspondants
        /// </summary>
        private Dictionary<DataRow, ObjetMetier> mDicoRowObjetMetier;
        private Dictionary<ObjetMetier, List<DataRow>> mDicoObjetMetierRow;

        private Dictionary<Variable, string> mDicoVariableMappingName;

        private bool mEditionEnCours;

        private ControleurSaisie mControleurSaisie;

        private MesureVariableListe mMesureListe;

        private ControleurCheminement mControleurCheminement;

        #endregion Proprietes

        /// <summary>
        /// constructeur
        /// </summary>
        public SaisieTabulaireControl()
        {
            InitializeComponent();
            // hauteur des lignes
            mDataGrid.PreferredRowHeight = HauteurLigne;

            mDataGrid.RowHeadersVisible = false;

            // gestion du style
            mDataGrid.TableStyles.Add(mTableStyle);

            mBindingSourceDonnes = new BindingSource();

            // recuperation du scroll bar de la grille pour pouvoir suivre le défilement
            int j = 0;
            foreach (Control child in mDataGrid.Controls)
            {
                ScrollBar scroll = child as ScrollBar;
                if (scroll != null)
                {
                    scroll.ValueChanged += scroll_ValueChanged;
                    mIndiceScrollbar = j;
                }
                j++;
            }

            mDataGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(mDataGrid_MouseUp);
            mDataGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(mDataGrid_MouseDown);
        }

        /// <summary>
        /// Initialisation
        /// </summary>
        /// <param name="controleurSaisie">le controleur de saisie</param>
        /// <param name="mesureListe">lien vers la liste de mesures</param>
        public void Init(ControleurSaisie controleurSaisie, MesureVariableListe mesureListe)
        {
            mControleurSaisie = controleurSaisie;
            mControleurCheminement = controleurSaisie.ControleurCheminement;
            if (mMesureListe != mesureListe)
            {
                if (mMesureListe != null)
                {
                    mMesureListe.PanelPrendFocus -= mMesureListe_PanelPrendFocus;
                }
                mMesureListe = mesureListe;
                mMesureListe.PanelPrendFocus += mMesureListe_PanelPrendFocus;
            }
        }

        /// <summary>
        /// gestion de changement de variable courante dans la mMesureListe
        /// </summary>
        /// <param name="sender">mesureVariablePanel</param>
        /// <param name="e">Empty</param>
        private void mMesureListe_PanelPrendFocus(object sender, EventArgs e)
        {
            try
            {
                MesureVariablePanel mvp = sender as MesureVariablePanel;
                if (mEditionEnCours && mLigne >= 0 && mvp != null)
                {
                    int indice = mMesureListe.MesureVariablePanels.IndexOf(mvp);
                    if (indice >= 0)
                    {
                        DataGridCell currentCell = mDataGrid.CurrentCell;
                        currentCell.ColumnNumber = indice + 1;
                        if (mFeuille)
                        {
                            currentCell.ColumnNumber += 1;
                        }
                        mDataGrid.CurrentCell = currentCell;
                        // la grille de Mono ouvre alors l'éditeur de la cellule, qui prend le focus à la ligne
                        mvp.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur:" + ex.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// actualise la grille aprés la modif d'une variable
        /// </summary>
        /// <param name="variable"></param>
        internal void VariableChanged(Variable variable)
        {
            if (variable != null && variable.UniteParcoursType == mTypeUnite)
            {
                InitialiseGrille(variable.UniteParcoursType);
                if (mEditionEnCours && mLigne >= 0)
                {
                    EditRow(mLigne);
                }
            }
        }

        internal void EditObjetMetier(ObjetMetier objetMetier)
        {
            if (!objetMetier.TypeUnite.HasValue)
            {
                return;
            }
            mEditionEnCours = true;
            mLigne = -1;
            List<DataRow> listeDataRow = null;
            if (objetMetier.TypeUnite.Value != mTypeUnite)
            {
                AfficheObjetMetiers(objetMetier.TypeUnite.Value);
            }

            if (mDicoObjetMetierRow != null && mDicoObjetMetierRow.TryGetValue(objetMetier, out listeDataRow))
            {
                try
                {
                    if (listeDataRow.Count == 1)
                    {
                        EditRow(mBindingSourceDonnes.List.Cast<DataRowView>().ToList().FindIndex(vue => vue.Row == listeDataRow[0]));
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show("Une erreur est survenue lors l'edition de l'objet \n" + e.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }
            mMesureListe.Visible = true;
        }

        internal void TermineEditionEncours()
        {
            try
            {
                if (mMesureListe.MesureVariablePanels.Count() > 0)
                {
                    List<MesureVariable> listeMesures = new List<MesureVariable>();
                    foreach (IMesureVariablePanel mesureVariablePanel in mMesureListe.MesureVariablePanels)
                    {
                        listeMesures.Add(mesureVariablePanel.Mesure);
                    }
                    if (mEditionEnCours && mLigne >= 0)
                    {
                        mettreAjourLigne(((DataRowView)mBindingSourceDonnes[mLigne]).Row, listeMesures, null);
                    }
                    else
                    {
                        // trouver l'object associé à la mesure en cours
                        ObjetMetier objet = mMesureListe.MesureVariablePanels[0].Mesure.ObjetMetier;
                        List<DataRow> listeDataRow = null;
                        if (mDicoObjetMetierRow.TryGetValue(objet, out listeDataRow) && listeDataRow.Count == 1)
                        {
                            mettreAjourLigne(listeDataRow[0], listeMesures, null);
                        }
                    }
                }
                mEditionEnCours = false;
                mMesureListe.Visible = false;
            }
            catch (Exception e)
            {
                MessageBox.Show("Une erreur est survenue lors la validation des données \n" + e.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Creation de la grille
        /// </summary>
        /// <param name="typeUnite">type d'unité</param>
        internal void AfficheObjetMetiers(TypeUniteParcours typeUnite)
        {
            try
            {
                if (mDicoRowObjetMetier == null)
                {
                    mDicoRowObjetMetier = new Dictionary<DataRow, ObjetMetier>();
                    mDicoObjetMetierRow = new Dictionary<ObjetMetier, List<DataRow>>();
                }

                mDataGrid.DataSource = null;
                mFeuille = false;
                if (typeUnite == TypeUniteParcours.Individu
                    || ((typeUnite == TypeUniteParcours.Parcelle
                        && ModelMetierDao.Instance.ModePuSurfacique)))
                    mFeuille = true;

                if (!mTypeUniteDonnees.TryGetValue(typeUnite, out mDonneesCourantes))
                {
                    // calcul
                    IList<ObjetMetier> listeMetiers = null;
                    if (mControleurCheminement != null && mControleurCheminement.CheminementCourant != null)
                    {
                        if (mFeuille)
                        {
                            listeMetiers = new List<ObjetMetier>(mControleurCheminement.CheminementCourant.Objets);
                        }
                        else
                        {
                            // Ajout pour recuperer seulement les objets metier de l'unite de parcours demandé dans le
                            //  cas de l'origine d'un objet metier stocké exemple au niveau saisie des individus
                            // on a pas passé par l'ecran dendro donc l'objet metier est stocké mais pas un niveau au dessous de l'unité
                            listeMetiers = new List<ObjetMetier>();
                            foreach (ObjetMetier item in mControleurCheminement.CheminementCourant.Objets)
                            {
                                ObjetMetier unite = ModelMetierServices.ChercheUniteParcours(typeUnite, item);
                                if (!listeMetiers.Contains(unite))
                                {
                                    listeMetiers.Add(unite);
                                }
                            }
                        }
                    }
                    else
                    {
                        listeMetiers = ModelMetierServices.GetObjetsMetiers(typeUnite);
                    }

                    mDonneesCourantes = new DataTable();
                    mDonneesCourantes.Locale = CultureInfo.CurrentCulture;
                    mTypeUniteDonnees[typeUnite] = mDonneesCourantes;

                    // la grille n'a pas deja ete initialise
                    InitialiseGrille(typeUnite);
                    mDonneesCourantes.BeginInit();
                    if (listeMetiers != null)
                    {
                        foreach (ObjetMetier metier in listeMetiers)
                        {
                            ajouterLigne(metier);
                        }
                    }
                    mDonneesCourantes.EndInit();
                }
                else
                {
                    // on a deja donnees pour cette variable et ce chemin
                    if (mColonnesStyle.Count == 0 || typeUnite != mTypeUnite)
                        InitialiseGrille(typeUnite);
                }

                // affectation des donnees
                mBindingSourceDonnes.Filter = "";
                mBindingSourceDonnes.DataSource = mDonneesCourantes;
                mDataGrid.DataSource = mBindingSourceDonnes;
            }
            catch (Exception e)
            {
                mDicoRowObjetMetier = null;
                mDicoObjetMetierRow = null;
                mColonnesStyle.Clear();
                MessageBox.Show("Une erreur est survenue lors la construction de la grille \n" + e.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        internal void ModeAttenteCoordonnee()
        {
            mMesureListe.Visible = false;
            mEditionEnCours = false;
            mDataGrid.TabStop = true;
            if (Parent != null)
            {
                mDataGrid.Focus();
            }
        }

        #region Initialisation de la grille

        /// <summary>
        /// initialisation de la grille de saisie
        /// </summary>
        /// <param name="typeUnite">type d'unité</param>
        private void InitialiseGrille(TypeUniteParcours typeUnite)
        {
            mDicoVariableMappingName = new Dictionary<Variable, string>();
            mColonnesStyle.Clear();
            mTableStyle.GridColumnStyles.Clear();
            if (mFeuille)
            {
                creerColonne(X, 40);
                creerColonne(Y, 40);
            }
            else
            {
                creerColonne(Numero, 40);
            }
            mTypeUnite = typeUnite;
            IEnumerable<Variable> variables = SaisieDao.Instance.Variables;
            foreach (Variable var in variables)
            {
                if (var.UniteParcoursType == typeUnite)
                {
                    int taille = TailleColonneVariable;
                    if (!var.Active)
                        taille = 0;

                    if (var.VariableConnectee != null)
                    {
                        // affiche les variables pré chargées pour les variables connectees
                        int i = 0;
                        foreach (Variable vConnectee in var.VariableConnectee)
                        {
                            for (int j = 0; j < vConnectee.NbRepetitionSaisies; j++)
                            {
                                // ajout colonne + construction de la liste variable / colonne
                                creerColonne(calculeNomVariable(vConnectee, j, true, i), taille);
                            }
                            i++;
                        }
                    }
                    for (int i = 0; i < var.NbRepetitionSaisies; i++)
                    {
                        // ajout colonne + construction de la liste variable / colonne
                        creerColonne(calculeNomVariable(var, i), taille);
                    }
                }
            }
        }

        private string calculeNomVariable(Variable variable, int i)
        {
            return calculeNomVariable(variable, i, false, 0);
        }

        private string calculeNomVariable(Variable variable, int i, bool precharge, int prechargeIndex)
        {
            string nomVariableRepetee = variable.NomCourt + (i == 0 ? "" : i.ToString(CultureInfo.CurrentCulture));
            if (precharge)
            {
                nomVariableRepetee += "(p";
                if (prechargeIndex > 0)
                {
                    nomVariableRepetee += (prechargeIndex + 1).ToString();
                }
                nomVariableRepetee += ")";
            }
            // ajout colonne + construction de la liste variable / colonne (celle de la première répétition;
            // une variable aussi préchargée pour une autre garde sa propre colonne)
            if (i == 0 && !(precharge && mDicoVariableMappingName.ContainsKey(variable)))
                mDicoVariableMappingName[variable] = nomVariableRepetee;
            return nomVariableRepetee;
        }

        private void EditRow(int indiceRow)
        {
            mLigne = indiceRow;
            mDataGrid.CurrentRowIndex = mLigne;
            int col = 1;
            if (mFeuille)
            {
                col++;
            }
            System.Drawing.Rectangle rect = mDataGrid.GetCellBounds(indiceRow, col);
            mMesureListe.Left = rect.Left;
            mMesureListe.Top = rect.Top;

            mDataGrid.Controls.Add(mMesureListe);
            mDataGrid.Controls.SetChildIndex(mMesureListe, mIndiceScrollbar + 1);
            mMesureListe.Focus();
            mMesureListe_PanelPrendFocus(mMesureListe.ActiveSelection, EventArgs.Empty);
            mDataGrid.TabStop = false;
        }

        /// <summary>
        /// cree une colonne dans la grille et l'ajoute au style
        /// </summary>
        /// <param name="mappingName">nom de la colonne</param>
        /// <param name="largeur">largeur</param>
        private DataGridTextBoxColumn creerColonne(string mappingName, int largeur)
        {
            DataGridTextBoxColumn colonne = new DataGridTextBoxColumn();
            colonne.MappingName = mappingName;
            colonne.HeaderText = mappingName;

            //doc de la colonne
            colonne.NullText = "";
            colonne.Width = largeur;

            mColonnesStyle.Add(colonne);
            mTableStyle.GridColumnStyles.Add(colonne);
            if (!mDonneesCourantes.Columns.Contains(mappingName))
            {
                mDonneesCourantes.Columns.Add(new DataColumn(mappingName, Type.GetType("System.String")));
            }
            return colonne;
        }

        /// <summary>
        /// Ajoute une ligne dans la grille de saisie
        /// </summary>
        /// <param name="sujet">l'objet métier à ajouter</param>
        private void ajouterLigne(ObjetMetier sujet)
        {
            DataRow ligne = mDonneesCourantes.NewRow();
            // ajout sujet
            if (sujet is Individu || sujet is PUSurfacique)
            {
                ligne[X] = sujet.X;
                ligne[Y] = sujet.Y;
            }
            else
            {
                ligne[Numero] = sujet.Numero;
            }

            IEnumerable<MesureVariable> mesures = SaisieDao.Instance.GetMesureVariable(sujet);
            IEnumerable<MesureVariable> mesuresPrechargees = SaisieDao.Instance.ChercheMesuresPrechargees(sujet);

            mettreAjourLigne(ligne, mesures, mesuresPrechargees);

            mDonneesCourantes.Rows.Add(ligne);
            List<DataRow> dataRowAssocieObjetMetier = null;
            if (!mDicoObjetMetierRow.TryGetValue(sujet, out dataRowAssocieObjetMetier))
            {
                dataRowAssocieObjetMetier = new List<DataRow>();
                mDicoObjetMetierRow[sujet] = dataRowAssocieObjetMetier;
            }
            dataRowAssocieObjetMetier.Add(ligne);
            mDicoRowObjetMetier[ligne] = sujet;
        }

        /// <summary>
        /// met à jour les valeurs de la ligne
        /// </summary>
        /// <param name="row"></param>
        /// <param name="mesures"></param>
        /// <param name="mesuresPrechargees"></param>
        private void mettreAjourLigne(DataRow row, IEnumerable<MesureVariable> mesures, IEnumerable<MesureVariable> mesuresPrechargees)
        {
            mettreAjourLigne(row, mesures, false);
            mettreAjourLigne(row, mesuresPrechargees, true);
        }

        /// <summary>
        /// met à jour les valeurs de la ligne
        /// </summary>
        /// <param name="row"></param>
        /// <param name="mesures"></param>
        /// <param name="prechargee"></param>
        private void mettreAjourLigne(DataRow row, IEnumerable<MesureVariable> mesures, bool prechargee)
        {
            if (mesures != null && mesures.Count() > 0)
            {
                Dictionary<Variable, int> nbMesureParVariables = new Dictionary<Variable, int>();
                foreach (MesureVariable mesure in mesures)
                {
                    // chercher la numero de la repetition
                    int repetition = 0;
                    if (mesure.Variable.NbRepetitionSaisies > 1)
                    {
                        // quel est le numero de cette mesure
                        if (nbMesureParVariables.ContainsKey(mesure.Variable))
                        {
                            repetition = nbMesureParVariables[mesure.Variable];
                        }
                        repetition++;
                        nbMesureParVariables[mesure.Variable] = repetition;
                    }
                    mettreAjourCelluleLigne(row, repetition, mesure, prechargee);
                }
            }
        }

        /// <summary>
        /// met à jour la cellule row de la mesures
        /// </summary>
        /// <param name="row"></param>
        /// <param name="repetition"></param>
        /// <param name="mesure"></param>
        /// <param name="prechargee"></param>
        private String mettreAjourCelluleLigne(DataRow row, int repetition, MesureVariable mesure, bool prechargee)
        {
            string valeur = calculeValeur(mesure);
            // les mesures générées par une variable génératrice n'ont pas de colonne; la répétition n
            // (comptée à partir de 1) est dans la colonne nommée par calculeNomVariable pour i = n - 1
            string nomColonne;
            if (mDicoVariableMappingName.TryGetValue(mesure.Variable, out nomColonne) && repetition > 1)
                nomColonne = nomColonne.Insert(mesure.Variable.NomCourt.Length, (repetition - 1).ToString(CultureInfo.CurrentCulture));
            if (nomColonne != null && mDonneesCourantes.Columns.Contains(nomColonne))
            {
                row[nomColonne] = valeur;
            }
            else
            {
                Trace.WriteLine("Erreur :" + nomColonne + " colonne inconnue");
            }
            return nomColonne;
        }

        #endregion Initialisation de la grille

        /// <summary>
        /// calcule la valeur string pour la saisie dans la grille
        /// </summary>
        /// <param name="mesure"></param>
        /// <returns></returns>
        private static string calculeValeur(MesureVariable mesure)
        {
            if (mesure.CodeEtat != null)
            {
                return mesure.CodeEtat.Code.ToString(CultureInfo.CurrentCulture);
            }

            return VariablesUtils.ValeurMesure(mesure);
        }

        /// <summary>
        /// traite le scroll de la grille pour placer l'edition en cours
        /// </summary>
        /// <param name="sender">scrollBar</param>
        /// <param name="e">empty</param>
        private void scroll_ValueChanged(object sender, EventArgs e)
        {
            if (!Visible)
                return;

            try
            {
                if (mEditionEnCours && mLigne >= 0 && mMesureListe !=null &&
                    !mMesureListe.IsDisposed && mDataGrid.Controls.Contains(mMesureListe))
                {
                    int col = 1;
                    if (mFeuille)
                    {
                        col++;
                    }
                    System.Drawing.Rectangle rect = mDataGrid.GetCellBounds(mLigne, col);
                    mMesureListe.Left = rect.Left;
                    mMesureListe.Top = rect.Top;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Erreur scroll_ValueChanged:" + ex.Message);
            }
        }

        private int mDataGridColumnResizeNumber = -1;

        private void mDataGrid_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r' && !mEditionEnCours && mControleurSaisie != null && mDataGrid.CurrentRowIndex >= 0 && mDataGrid.CurrentRowIndex < mDonneesCourantes.Rows.Count)
            {
                mEditionEnCours = true;
                // valeur entree
                // chercher l'objet metier associé (la grille, qui peut être triée, montre la vue de la table)
                DataRow dataRow = ((DataRowView)mBindingSourceDonnes[mDataGrid.CurrentRowIndex]).Row;
                mControleurSaisie.ChangeObjetMetierCourant(mDicoRowObjetMetier[dataRow], true);
            }
        }

        /// <summary>
        /// Entrée sur la ligne choisie: la grille de Mono (dont l'éditeur de cellule a le focus) prend la touche
        /// avant son KeyPress
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Return && !mEditionEnCours)
            {
                mDataGrid_KeyPress(mDataGrid, new KeyPressEventArgs('\r'));
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// L'aperçu des touches de la liste posée sur la grille, passé au formulaire sans la grille
        /// </summary>
        internal bool ApercuTouche(ref Message m)
        {
            return ProcessKeyPreview(ref m);
        }

        private void mDataGrid_MouseUp(object sender, MouseEventArgs e)
        {
            if (mDataGridColumnResizeNumber >= 0 && mDataGridColumnResizeNumber < this.mTableStyle.GridColumnStyles.Count)
            {
                // on ne peut pas redimensionner les colonnes des variables
                this.mTableStyle.GridColumnStyles[mDataGridColumnResizeNumber].Width = TailleColonneVariable;
                mDataGrid.Refresh();
            }
            mDataGridColumnResizeNumber = -1;
        }

        private void mDataGrid_MouseDown(object sender, MouseEventArgs e)
        {
            DataGrid.HitTestInfo hitTest = mDataGrid.HitTest(e.X, e.Y);
            mDataGridColumnResizeNumber = -1;
            if (hitTest != null && hitTest.Type == DataGrid.HitTestType.ColumnResize && hitTest.Column >= 2)
            {
                mDataGridColumnResizeNumber = hitTest.Column;
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private void InitializeComponent()
        {
            this.mDataGrid = new System.Windows.Forms.DataGrid();
            this.SuspendLayout();
            //
            // mDataGrid
            //
            this.mDataGrid.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.mDataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mDataGrid.Location = new System.Drawing.Point(0, 0);
            this.mDataGrid.Name = "mDataGrid";
            this.mDataGrid.Size = new System.Drawing.Size(690, 355);
            this.mDataGrid.TabIndex = 0;
            this.mDataGrid.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.mDataGrid_KeyPress);
            //
            // SaisieTabulaireControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mDataGrid);
            this.Name = "SaisieTabulaireControl";
            this.Size = new System.Drawing.Size(690, 355);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
