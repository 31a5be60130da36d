/*
 * Edits a comparison test between variables, plus a value to assign to an attached variable. The
 * first variable is picked by name in mCbVariableAComparer, and the operator through five
 * checkboxes that act as one exclusive group. The second operand comes from comboBox2, whose last
 * entry "--Valeur--" stands for a literal value typed in the editor shown in mPanelCompariason.
 * Each value editor is built by VariablesUtils from a MesureVariable and kept as the single child
 * of its panel. Two code-state buttons can swap an editor for a disabled TextBox holding a chosen
 * CodeEtat. The measure properties create their measures lazily and refresh them from the current
 * editors on every read, and EstValide checks the selections in a fixed order and marks the first
 * gap in red.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.Services.Dao;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.Ihm.Configuration;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;

namespace Talbezo.Adonis.Variables
{
    public class TestVariableControl2D : UserControl
    {
        #region Variables
        /// <summary>
        /// Keyed by Nom, and filled in the same order as the items of both combo boxes, so a
        /// selected combo string maps back to its Variable through this dictionary.
        /// </summary>
        private Dictionary<string, Variable> variablesComparaison = new Dictionary<string, Variable>();
        /// <summary>
        /// Target of the assignment; the editor in panel2 and mMesureAAffecter are both derived
        /// from it.
        /// </summary>
        private Variable mVariableAttache;
        /// <summary>
        /// Holds the Text of the last checkbox that became checked, so it only ever takes one of
        /// the five designer labels: "&gt;", "&lt;", "=", "&gt;=" or "&lt;=".
        /// </summary>
        private string operateur;
        /// <summary>
        /// Created lazily by MesureAAffecter or the code-state button, and shared with the context
        /// menu handlers that set its CodeEtat.
        /// </summary>
        private MesureVariable mMesureAAffecter;
        /// <summary>
        /// Reset to null whenever the first variable changes, so the next access rebuilds it for
        /// the newly selected variable.
        /// </summary>
        private MesureVariable mMesureAComparer;
        #endregion // Variables

        #region Constructeurs
        public TestVariableControl2D()
        {
            InitializeComponent();

            // Replaces the designer resource image with the configured code-state image; the cast
            // assumes the configuration value is an Image.
            imageButtonCodeEtatAAffecter.Image = (Image)AdonisConfiguration.Instance.CodeEtatImage;
            imageButtonCodeEtatAComparer.Image = (Image)AdonisConfiguration.Instance.CodeEtatImage;
            // Aligns the comparison code-state button vertically with mPanelCompariason and
            // horizontally with the assignment button, overriding the designer location.
            imageButtonCodeEtatAComparer.Top = mPanelCompariason.Top;
            imageButtonCodeEtatAComparer.Left = imageButtonCodeEtatAAffecter.Left;
            // The designer leaves the "=" box checked, so the initial operator matches what is
            // displayed.
            operateur = mCheckBoxEgal.Text;
        }
        #endregion // Constructeurs

        #region Evenements
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Fenetres
        /// <summary>
        /// Fires when the first variable changes and rebuilds the comparison editor for it.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mCbVariableAComparer.SelectedItem != null)
            {
                // Dropping the old measure forces MesureAComparer and the code-state button to
                // create one for the new variable instead of reusing the previous variable's
                // measure.
                mMesureAComparer = null;
                MesureVariable mesure = VariablesUtils.CreerMesureVariable(VariableComparaisonSelected);
                mesure.CodeEtat = null;
                // The setter disposes the previous editor, so no earlier reference to it stays
                // usable.
                ValeurComparaisonSelected = VariablesUtils.CreerIhm(mesure);
            }
        }

        /// <summary>
        /// Selecting a real variable (index below the dictionary count) disables the literal-value
        /// panel. Selecting the trailing "--Valeur--" entry, or clearing the selection, enables it.
        /// For example, with 3 variables, index 3 is "--Valeur--" and enables the panel.
        /// </summary>
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox2.SelectedItem != null && comboBox2.SelectedIndex < variablesComparaison.Count)
            {
                this.mPanelCompariason.Enabled = false;
            }
            else
            {
                this.mPanelCompariason.Enabled = true;
            }
        }

        /// <summary>
        /// Each of the five handlers acts only on becoming checked. Unchecking the other boxes
        /// fires their handlers too, but those return without effect. Unchecking the current box by
        /// hand leaves operateur at its last value.
        /// </summary>
        private void checkBox1_CheckStateChanged(object sender, EventArgs e)
        {
            if (this.mCheckBoxSup.CheckState == CheckState.Checked)
            {
                operateur = this.mCheckBoxSup.Text;
                this.mCheckBoxInf.Checked = false;
                this.mCheckBoxEgal.Checked = false;
                this.mCheckBoxSupEgal.Checked = false;
                this.mCheckBoxInfEgal.Checked = false;
            }
        }

        private void checkBox2_CheckStateChanged(object sender, EventArgs e)
        {
            if (this.mCheckBoxInf.CheckState == CheckState.Checked)
            {
                operateur = this.mCheckBoxInf.Text;
                this.mCheckBoxSup.Checked = false;
                this.mCheckBoxEgal.Checked = false;
                this.mCheckBoxSupEgal.Checked = false;
                this.mCheckBoxInfEgal.Checked = false;
            }
        }

        private void checkBox3_CheckStateChanged(object sender, EventArgs e)
        {
            if (this.mCheckBoxEgal.CheckState == CheckState.Checked)
            {
                operateur = this.mCheckBoxEgal.Text;
                this.mCheckBoxInf.Checked = false;
                this.mCheckBoxSup.Checked = false;
                this.mCheckBoxSupEgal.Checked = false;
                this.mCheckBoxInfEgal.Checked = false;
            }
        }

        private void checkBox4_CheckStateChanged(object sender, EventArgs e)
        {
            if (this.mCheckBoxSupEgal.CheckState == CheckState.Checked)
            {
                operateur = this.mCheckBoxSupEgal.Text;
                this.mCheckBoxInf.Checked = false;
                this.mCheckBoxEgal.Checked = false;
                this.mCheckBoxSup.Checked = false;
                this.mCheckBoxInfEgal.Checked = false;
            }
        }

        private void checkBox5_CheckStateChanged(object sender, EventArgs e)
        {
            if (this.mCheckBoxInfEgal.CheckState == CheckState.Checked)
            {
                operateur = this.mCheckBoxInfEgal.Text;
                this.mCheckBoxInf.Checked = false;
                this.mCheckBoxEgal.Checked = false;
                this.mCheckBoxSupEgal.Checked = false;
                this.mCheckBoxSup.Checked = false;
            }
        }
        #endregion // Fenetres

        #region Evenements IHM
        #region Code etat
        /// <summary>
        /// Requires an attached variable; the measure is created before the menu opens because
        /// gereCodeEtat_Click reads its CodeEtat.
        /// </summary>
        private void imageButtonCodeEtatAAffecter_Click(object sender, EventArgs ev)
        {
            if (VariableAttache == null)
            {
                return;
            }

            if (mMesureAAffecter == null)
            {
                mMesureAAffecter = VariablesUtils.CreerMesureVariable(VariableAttache);
                mMesureAAffecter.CodeEtat = null;
            }
            gereCodeEtat_Click(true);
        }

        /// <summary>
        /// Same guard as the assignment button, but for the selected first variable.
        /// </summary>
        private void imageButtonCodeEtatAComparer_Click(object sender, EventArgs ev)
        {
            if (VariableComparaisonSelected == null)
            {
                return;
            }
            if (mMesureAComparer == null)
            {
                mMesureAComparer = VariablesUtils.CreerMesureVariable(VariableComparaisonSelected);
                mMesureAComparer.CodeEtat = null;
            }
            gereCodeEtat_Click(false);
        }

        /// <summary>
        /// Builds and shows a context menu of every CodeEtat known to ModelMetierDao, with the
        /// current one ticked. The affectation flag picks which button anchors the menu and which
        /// measure is edited. The caller must have created that measure first.
        /// </summary>
        private void gereCodeEtat_Click(bool affectation)
        {
            ContextMenu codeEtatMenu = new ContextMenu();
            MenuItem item;
            // Copied into a local list so the click handlers can search the same snapshot the menu
            // was built from.
            List<CodeEtat> codeEtats = new List<CodeEtat>(ModelMetierDao.Instance.CodeEtats);
            Control place = imageButtonCodeEtatAComparer;
            MesureVariable mesure = mMesureAComparer;
            if (affectation)
            {
                place = imageButtonCodeEtatAAffecter;
                mesure = mMesureAAffecter;
            }
            foreach (CodeEtat code in codeEtats)
            {
                item = new MenuItem();
                item.Text = code.Intitule;
                // Ticks the entry whose Code equals the measure's current code; no entry is ticked
                // when the measure has no code.
                if (mesure.CodeEtat != null
                    && mesure.CodeEtat.Code == code.Code)
                {
                    item.Checked = true;
                }
                // The handler captures mesure and affectation, so a menu edits the measure that
                // was current when it was opened, even if the field is replaced later.
                item.Click += delegate(object source, EventArgs e)
                {
                    MenuItem sourceMenuItem = source as MenuItem;
                    // Ignores clicks from items that do not belong to this menu.
                    if (sourceMenuItem != null && codeEtatMenu.MenuItems.Contains(sourceMenuItem))
                    {
                        // The code is found again by its displayed Intitule, so when two codes
                        // share a label the first one in the list wins.
                        mesure.CodeEtat = codeEtats.Find(delegate(CodeEtat c) { return c.Intitule.Equals(sourceMenuItem.Text); });
                        if (affectation)
                        {
                            CreerIhmAAffecter(mesure);
                        }
                        else
                        {
                            CreerIhmAComparer(mesure);
                        }
                    }
                };
                codeEtatMenu.MenuItems.Add(item);
            }
            // Adds a separator line.
            item = new MenuItem();
            item.Text = "-";
            codeEtatMenu.MenuItems.Add(item);
            // "Aucun" clears the code and restores the normal value editor; it is ticked when the
            // measure has no code.
            item = new MenuItem();
            item.Text = "Aucun";
            if (mesure.CodeEtat == null)
            {
                item.Checked = true;
            }
            item.Click += delegate(object source, EventArgs e)
            {
                mesure.CodeEtat = null;
                if (affectation)
                {
                    CreerIhmAAffecter(mesure);
                }
                else
                {
                    CreerIhmAComparer(mesure);
                }
            };
            codeEtatMenu.MenuItems.Add(item);
            if (codeEtatMenu.MenuItems.Count > 0)
            {
                // Opens the menu at the top-left corner of the button that was clicked.
                codeEtatMenu.Show(place, new Point(0, 0));
            }
        }
        #endregion // Code etat
        #endregion // Evenements IHM

        #region Tests IHM

        /// <summary>
        /// A measure with a code shows a disabled TextBox holding the numeric code; otherwise it
        /// gets a regular editable editor. The editor is replaced first, so the MesureAAffecter
        /// read on the last line refreshes the measure from the new control before the code is
        /// copied onto it. That read is null without an attached variable.
        /// </summary>
        internal void CreerIhmAAffecter(MesureVariable mesure)
        {
            if (mesure.CodeEtat != null)
            {
                TextBox result = new TextBox();
                result.Text = mesure.CodeEtat.Code.ToString();
                ControlAffectationSelected = result;
                this.ControlAffectationSelected.Enabled = false;
            }
            else
            {
                ControlAffectationSelected = VariablesUtils.CreerIhm(mesure);
                this.ControlAffectationSelected.Enabled = true;
            }
            this.MesureAAffecter.CodeEtat = mesure.CodeEtat;
        }

        /// <summary>
        /// Mirror of CreerIhmAAffecter for the comparison side. It writes through MesureAComparer,
        /// which needs a selected first variable.
        /// </summary>
        internal void CreerIhmAComparer(MesureVariable mesure)
        {
            if (mesure.CodeEtat != null)
            {
                TextBox result = new TextBox();
                result.Text = mesure.CodeEtat.Code.ToString();
                ValeurComparaisonSelected = result;
                this.ValeurComparaisonSelected.Enabled = false;
            }
            else
            {
                ValeurComparaisonSelected = VariablesUtils.CreerIhm(mesure);
                ValeurComparaisonSelected.Enabled = true;
            }
            this.MesureAComparer.CodeEtat = mesure.CodeEtat;
        }

        /// <summary>
        /// Checks in order: first variable, comparison editor, type compatibility when a second
        /// variable is chosen, then the assignment editor. The first failure is painted red and
        /// returns false. Only full success resets every highlight to white.
        /// </summary>
        internal bool EstValide()
        {
            if (VariableComparaisonSelected == null)
            {
                this.SouligneVariableComparaison();
                return false;
            }
            if (ValeurComparaisonSelected == null)
            {
                this.SouligneValeurComparaison();
                return false;
            }

            Variable variable1 = VariableComparaisonSelected;
            Variable variable2 = VariableComparaison2Selected;

            // No compatibility check is made when "--Valeur--" is selected, because no variable
            // matches it.
            if (variable2 != null && !VariablesUtils.EstComparable(variable1, variable2))
            {
                MessageBox.Show("Attention les variables à comparer ne sont pas de type compatible!");
                this.SouligneVariableComparaison();
                this.SouligneVariableAffectation();
                return false;
            }

            if (ControlAffectationSelected == null)
            {
                this.SouligneValeurAffectation();
                return false;
            }

            this.DesouligneTout();

            return true;
        }
        #endregion // Tests IHM

        #region Accesseurs
        /// <summary>
        /// The getter returns a new list, so callers cannot change the dictionary through it.
        /// </summary>
        public IEnumerable<Variable> VariablesComparaison
        {
            get { return new List<Variable>(variablesComparaison.Values); }
            // Rebuilds the dictionary and both combo boxes from scratch, which clears any current
            // selection. A repeated Nom makes Dictionary.Add throw after the earlier entries have
            // been added.
            set
            {
                variablesComparaison.Clear();
                mCbVariableAComparer.Items.Clear();
                comboBox2.Items.Clear();
                foreach (Variable v in value)
                {
                    variablesComparaison.Add(v.Nom, v);
                    comboBox2.Items.Add(v.Nom);
                    mCbVariableAComparer.Items.Add(v.Nom);
                }
                // Added only to comboBox2 and always last, which is what its handler and the null
                // branch of VariableComparaison2Selected rely on.
                comboBox2.Items.Add("--Valeur--");
            }
        }

        public Variable VariableAttache
        {
            get { return mVariableAttache; }
            // Rebuilds the assignment editor. A pushed assignment code-state button yields a
            // code-state editor; otherwise it yields an editor for a fresh measure with no code.
            // The existing mMesureAAffecter is kept as it is.
            set
            {
                this.mVariableAttache = value;
                if (this.imageButtonCodeEtatAAffecter.Pushed)
                {
                    ControlAffectationSelected = VariablesUtils.CreerIhmCodeEtat();
                }
                else
                {
                    MesureVariable mesure = VariablesUtils.CreerMesureVariable(mVariableAttache);
                    mesure.CodeEtat = null;
                    ControlAffectationSelected = VariablesUtils.CreerIhm(mesure);
                }
            }
        }

        public Variable VariableComparaisonSelected
        {
            // Maps the selected name back through the dictionary; null when nothing is selected or
            // the name is not a known variable.
            get
            {
                if (this.mCbVariableAComparer.SelectedItem != null)
                {
                    string nom = (string)this.mCbVariableAComparer.SelectedItem;
                    if (this.variablesComparaison.ContainsKey(nom))
                    {
                        return this.variablesComparaison[nom];
                    }
                }
                return null;
            }
            set
            {
                if (value == null)
                {
                    this.mCbVariableAComparer.SelectedItem = null;
                    return;
                }
                // Selecting by name raises SelectedIndexChanged, which rebuilds the comparison
                // editor.
                this.mCbVariableAComparer.SelectedItem = value.Nom;
            }
        }

        public Variable VariableComparaison2Selected
        {
            get
            {
                // "--Valeur--" is not a dictionary key, so selecting it reads as null, just like
                // no selection.
                if (this.comboBox2.SelectedItem != null)
                {
                    string nom = (string)this.comboBox2.SelectedItem;
                    if (this.variablesComparaison.ContainsKey(nom))
                    {
                        return this.variablesComparaison[nom];
                    }
                }
                return null;
            }
            set
            {
                // A null second variable means a literal value: the last item, "--Valeur--", is
                // selected, and its handler enables the value panel.
                if (value == null)
                {
                    this.comboBox2.SelectedItem = null;
                    this.comboBox2.SelectedIndex = this.comboBox2.Items.Count - 1;
                    return;
                }
                this.comboBox2.SelectedItem = value.Nom;
            }
        }

        public string OperateurSelected
        {
            get { return operateur; }
            // Values other than the five listed ones are ignored and leave the current operator
            // unchanged. The explicit assignment matters when the box is already checked, since no
            // CheckStateChanged event fires then.
            set
            {
                switch(value)
                {
                    case ">":
                        this.mCheckBoxSup.Checked = true;
                        operateur = value;
                        break;
                    case "<":
                        this.mCheckBoxInf.Checked = true;
                        operateur = value;
                        break;
                    case "=":
                        this.mCheckBoxEgal.Checked = true;
                        operateur = value;
                        break;
                    case ">=":
                        this.mCheckBoxSupEgal.Checked = true;
                        operateur = value;
                        break;
                    case "<=":
                        this.mCheckBoxInfEgal.Checked = true;
                        operateur = value;
                        break;
                }
            }
        }

        /// <summary>
        /// The panel holds at most one control, so the editor is its first child, or null when the
        /// panel is empty.
        /// </summary>
        public Control ValeurComparaisonSelected
        {
            get 
            {
                if (this.mPanelCompariason.Controls.Count > 0)
                {
                    return this.mPanelCompariason.Controls[0];
                }
                return null;
            }
            set 
            {
                // The old editor is read before Clear empties the panel. It is disposed only when
                // it differs from the new one, so re-setting the same control keeps it alive.
                Control ancien = ValeurComparaisonSelected;
                this.mPanelCompariason.Controls.Clear();
                this.mPanelCompariason.Controls.Add(value);
                if (ancien != null && ancien != value)
                {
                    ancien.Dispose();
                }
            }
        }

        /// <summary>
        /// Each read has a side effect: it pushes the current content of the assignment editor into
        /// the measure before returning it. It returns null without an attached variable.
        /// </summary>
        public MesureVariable MesureAAffecter
        {
            get
            {
                if (VariableAttache == null)
                {
                    return null;
                }
                if (mMesureAAffecter == null)
                {
                    mMesureAAffecter = VariablesUtils.CreerMesureVariable(mVariableAttache);
                    mMesureAAffecter.CodeEtat = null;
                }
                VariablesUtils.MettreAjourMesureVariable(mMesureAAffecter, ControlAffectationSelected);
                return mMesureAAffecter;
            }
        }

        /// <summary>
        /// Same lazy creation and refresh as MesureAAffecter, using the selected first variable and
        /// the comparison editor.
        /// </summary>
        public MesureVariable MesureAComparer
        {
            get
            {
                if (VariableComparaisonSelected == null)
                {
                    return null;
                }
                if (mMesureAComparer == null)
                {
                    mMesureAComparer = VariablesUtils.CreerMesureVariable(VariableComparaisonSelected);
                    mMesureAComparer.CodeEtat = null;
                }
                VariablesUtils.MettreAjourMesureVariable(mMesureAComparer, ValeurComparaisonSelected);
                return mMesureAComparer;
            }
        }

        /// <summary>
        /// Same single-child pattern as ValeurComparaisonSelected, applied to panel2.
        /// </summary>
        private Control ControlAffectationSelected
        {
            get 
            {
                if (this.panel2.Controls.Count > 0)
                {
                    return this.panel2.Controls[0];
                }
                return null;
            }
            set
            {
                Control ancien = ControlAffectationSelected;
                this.panel2.Controls.Clear();
                this.panel2.Controls.Add(value);
                if (ancien != null && ancien != value)
                {
                    ancien.Dispose();
                }
            }
        }
        #endregion // Accesseurs

        /// <summary>
        /// Focuses the first-variable combo box and paints it red; DesouligneTout restores it.
        /// </summary>
        public void SouligneVariableComparaison()
        {
            this.mCbVariableAComparer.Focus();
            this.mCbVariableAComparer.BackColor = Color.Red;
        }

        /// <summary>
        /// Marks comboBox2, the second-variable combo box, in red; EstValide calls it alongside the
        /// first-variable highlight on a type mismatch.
        /// </summary>
        public void SouligneVariableAffectation()
        {
            this.comboBox2.Focus();
            this.comboBox2.BackColor = Color.Red;
        }

        public void SouligneValeurComparaison()
        {
            this.mPanelCompariason.Focus();
            this.mPanelCompariason.BackColor = Color.Red;
        }

        public void SouligneValeurAffectation()
        {
            this.panel2.Focus();
            this.panel2.BackColor = Color.Red;
        }

        /// <summary>
        /// Restores the white background that the designer gives all four highlighted controls.
        /// </summary>
        public void DesouligneTout()
        {
            this.mCbVariableAComparer.BackColor = Color.White;
            this.comboBox2.BackColor = Color.White;
            this.mPanelCompariason.BackColor = Color.White;
            this.panel2.BackColor = Color.White;
        }
        #endregion // Evenements

        #region Code Genere par le Concepteur de Composants
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox mCheckBoxSupEgal;
        private System.Windows.Forms.CheckBox mCheckBoxEgal;
        private System.Windows.Forms.CheckBox mCheckBoxInf;
        private System.Windows.Forms.CheckBox mCheckBoxSup;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox mCbVariableAComparer;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox mCheckBoxInfEgal;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Its last item is always "--Valeur--" once VariablesComparaison has been set.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Container for the single comparison value editor.
        /// </summary>
        private System.Windows.Forms.Panel mPanelCompariason;
        /// <summary>
        /// Container for the single assignment value editor.
        /// </summary>
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// Toggle button: its Pushed state decides which editor the VariableAttache setter builds.
        /// </summary>
        private Talbezo.Adonis.Ihm.ImageButtonControl imageButtonCodeEtatAAffecter;
        private Talbezo.Adonis.Ihm.ImageButtonControl imageButtonCodeEtatAComparer;

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestVariableControl2D));
            this.label6 = new System.Windows.Forms.Label();
            this.mCheckBoxSupEgal = new System.Windows.Forms.CheckBox();
            this.mCheckBoxEgal = new System.Windows.Forms.CheckBox();
            this.mCheckBoxInf = new System.Windows.Forms.CheckBox();
            this.mCheckBoxSup = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.mCbVariableAComparer = new System.Windows.Forms.ComboBox();
            this.imageButtonCodeEtatAComparer = new Talbezo.Adonis.Ihm.ImageButtonControl();
            this.label2 = new System.Windows.Forms.Label();
            this.mCheckBoxInfEgal = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.mPanelCompariason = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.imageButtonCodeEtatAAffecter = new Talbezo.Adonis.Ihm.ImageButtonControl();
            this.SuspendLayout();
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.White;
            this.label6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Italic);
            this.label6.Location = new System.Drawing.Point(3, 318);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(337, 39);
            this.label6.Text = "Affecter la valeur :";
            // 
            // mCheckBoxSupEgal
            // 
            this.mCheckBoxSupEgal.BackColor = System.Drawing.Color.White;
            this.mCheckBoxSupEgal.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.mCheckBoxSupEgal.Location = new System.Drawing.Point(281, 126);
            this.mCheckBoxSupEgal.Name = "mCheckBoxSupEgal";
            this.mCheckBoxSupEgal.Size = new System.Drawing.Size(88, 45);
            this.mCheckBoxSupEgal.TabIndex = 40;
            this.mCheckBoxSupEgal.Text = ">=";
            this.mCheckBoxSupEgal.CheckStateChanged += new System.EventHandler(this.checkBox4_CheckStateChanged);
            // 
            // mCheckBoxEgal
            // 
            this.mCheckBoxEgal.BackColor = System.Drawing.Color.White;
            this.mCheckBoxEgal.Checked = true;
            this.mCheckBoxEgal.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mCheckBoxEgal.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.mCheckBoxEgal.Location = new System.Drawing.Point(192, 126);
            this.mCheckBoxEgal.Name = "mCheckBoxEgal";
            this.mCheckBoxEgal.Size = new System.Drawing.Size(83, 45);
            this.mCheckBoxEgal.TabIndex = 39;
            this.mCheckBoxEgal.Text = "=";
            this.mCheckBoxEgal.CheckStateChanged += new System.EventHandler(this.checkBox3_CheckStateChanged);
            // 
            // mCheckBoxInf
            // 
            this.mCheckBoxInf.BackColor = System.Drawing.Color.White;
            this.mCheckBoxInf.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.mCheckBoxInf.Location = new System.Drawing.Point(103, 126);
            this.mCheckBoxInf.Name = "mCheckBoxInf";
            this.mCheckBoxInf.Size = new System.Drawing.Size(83, 45);
            this.mCheckBoxInf.TabIndex = 38;
            this.mCheckBoxInf.Text = "<";
            this.mCheckBoxInf.CheckStateChanged += new System.EventHandler(this.checkBox2_CheckStateChanged);
            // 
            // mCheckBoxSup
            // 
            this.mCheckBoxSup.BackColor = System.Drawing.Color.White;
            this.mCheckBoxSup.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.mCheckBoxSup.Location = new System.Drawing.Point(14, 126);
            this.mCheckBoxSup.Name = "mCheckBoxSup";
            this.mCheckBoxSup.Size = new System.Drawing.Size(83, 45);
            this.mCheckBoxSup.TabIndex = 37;
            this.mCheckBoxSup.Text = ">";
            this.mCheckBoxSup.CheckStateChanged += new System.EventHandler(this.checkBox1_CheckStateChanged);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Italic);
            this.label3.Location = new System.Drawing.Point(3, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(337, 42);
            this.label3.Text = "Comparaison :";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(23, 253);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(108, 35);
            this.label1.Text = "Valeur";
            // 
            // mCbVariableAComparer
            // 
            this.mCbVariableAComparer.BackColor = System.Drawing.Color.White;
            this.mCbVariableAComparer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCbVariableAComparer.Location = new System.Drawing.Point(137, 79);
            this.mCbVariableAComparer.Name = "mCbVariableAComparer";
            this.mCbVariableAComparer.Size = new System.Drawing.Size(330, 41);
            this.mCbVariableAComparer.TabIndex = 35;
            this.mCbVariableAComparer.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // imageButtonCodeEtatAComparer
            // 
            this.imageButtonCodeEtatAComparer.BackColor = System.Drawing.Color.White;
            this.imageButtonCodeEtatAComparer.Image = ((System.Drawing.Image)(resources.GetObject("imageButtonControl1.Image")));
            this.imageButtonCodeEtatAComparer.Location = new System.Drawing.Point(351, 244);
            this.imageButtonCodeEtatAComparer.Name = "imageButtonCodeEtatAComparer";
            this.imageButtonCodeEtatAComparer.Size = new System.Drawing.Size(62, 50);
            this.imageButtonCodeEtatAComparer.TabIndex = 65;
            this.imageButtonCodeEtatAComparer.Text = "imageButtonCodeEtatAComparer";
            this.imageButtonCodeEtatAComparer.Toggle = true;
            this.imageButtonCodeEtatAComparer.Click += new System.EventHandler(this.imageButtonCodeEtatAComparer_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(14, 79);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(117, 41);
            this.label2.Text = "Variable1";
            // 
            // mCheckBoxInfEgal
            // 
            this.mCheckBoxInfEgal.BackColor = System.Drawing.Color.White;
            this.mCheckBoxInfEgal.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.mCheckBoxInfEgal.Location = new System.Drawing.Point(375, 126);
            this.mCheckBoxInfEgal.Name = "mCheckBoxInfEgal";
            this.mCheckBoxInfEgal.Size = new System.Drawing.Size(92, 45);
            this.mCheckBoxInfEgal.TabIndex = 49;
            this.mCheckBoxInfEgal.Text = "<=";
            this.mCheckBoxInfEgal.CheckStateChanged += new System.EventHandler(this.checkBox5_CheckStateChanged);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(23, 378);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(108, 35);
            this.label4.Text = "Valeur";
            // 
            // comboBox2
            // 
            this.comboBox2.BackColor = System.Drawing.Color.White;
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.Location = new System.Drawing.Point(137, 191);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(330, 41);
            this.comboBox2.TabIndex = 59;
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(12, 191);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(119, 41);
            this.label5.Text = "Variable2";
            // 
            // mPanelCompariason
            // 
            this.mPanelCompariason.BackColor = System.Drawing.Color.White;
            this.mPanelCompariason.Location = new System.Drawing.Point(137, 244);
            this.mPanelCompariason.Name = "mPanelCompariason";
            this.mPanelCompariason.Size = new System.Drawing.Size(210, 50);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Location = new System.Drawing.Point(137, 370);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(210, 50);
            // 
            // imageButtonCodeEtatAAffecter
            // 
            this.imageButtonCodeEtatAAffecter.BackColor = System.Drawing.Color.White;
            this.imageButtonCodeEtatAAffecter.Image = ((System.Drawing.Image)(resources.GetObject("imageButtonControl1.Image")));
            this.imageButtonCodeEtatAAffecter.Location = new System.Drawing.Point(351, 370);
            this.imageButtonCodeEtatAAffecter.Name = "imageButtonCodeEtatAAffecter";
            this.imageButtonCodeEtatAAffecter.Size = new System.Drawing.Size(62, 50);
            this.imageButtonCodeEtatAAffecter.TabIndex = 65;
            this.imageButtonCodeEtatAAffecter.Text = "imageButtonCodeEtatAAffecter";
            this.imageButtonCodeEtatAAffecter.Toggle = true;
            this.imageButtonCodeEtatAAffecter.Click += new System.EventHandler(this.imageButtonCodeEtatAAffecter_Click);
            // 
            // TestVariableControl2D
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.imageButtonCodeEtatAAffecter);
            this.Controls.Add(this.imageButtonCodeEtatAComparer);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.mPanelCompariason);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.mCheckBoxInfEgal);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.mCheckBoxSupEgal);
            this.Controls.Add(this.mCheckBoxEgal);
            this.Controls.Add(this.mCheckBoxInf);
            this.Controls.Add(this.mCheckBoxSup);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.mCbVariableAComparer);
            this.Controls.Add(this.label2);
            this.Name = "TestVariableControl2D";
            this.Size = new System.Drawing.Size(474, 485);
            this.ResumeLayout(false);

        }
        #endregion // Code Genere par le Concepteur de Composants
    }
}
