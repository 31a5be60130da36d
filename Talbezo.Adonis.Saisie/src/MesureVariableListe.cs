/*
 * The scrolling list of the measures of the current unit: one MesureVariablePanel row per active
 * variable and repetition, the preloaded values after them, read-only. In form mode the rows are
 * stacked, each with its label; in tabular mode they stand side by side, without label, over the
 * row of the grid being edited. Enter in a row validates it through MesureValidateur and moves to
 * the next row; after the last one the list raises ValideMesures. The rows' button events are
 * raised again with the row as sender.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Talbezo.Adonis.Ihm.Configuration;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;

namespace Talbezo.Adonis.Saisie
{
    public class MesureVariableListe : Panel
    {
        /// <summary>
        /// Valide les mesures saisies dans les lignes
        /// </summary>
        public interface IMesureValidateur
        {
            bool ValideMesure(IMesureVariablePanel mesurePanel, out bool valeurChange);
            bool ValideMesuresCourantes(IEnumerable<IMesureVariablePanel> mesurePanels, out bool valueChanged);
            bool HasChanged(IEnumerable<IMesureVariablePanel> mesurePanels);
            void AffecteDonneesManquantes(IEnumerable<IMesureVariablePanel> mesurePanels);
        }

        /// <summary>
        /// hauteur d'une ligne, largeur d'une colonne en mode tabulaire (écran à 192 dpi, comme la grille)
        /// </summary>
        private const int HauteurLigne = 44;
        private const int LargeurColonne = 250;

        private readonly List<IMesureVariablePanel> mPanels = new List<IMesureVariablePanel>();
        private Label mLblInformation;
        private bool mModeFormulaire = true;
        private DockStyle mDockFormulaire;
        private int mTopPositionFormulaire;
        private float mFacteur = 1F;

        public event EventHandler ValideMesures;
        public event EventHandler PanelPrendFocus;
        public event EventHandler PanelLostFocus;
        public event EventHandler InfoMesureVariable;
        public event EventHandler MetadonneeMesureVariable;
        public event EventHandler EchelleMesureVariable;
        public event EventHandler SaisieSemiAutoMesureVariable;
        public event EventHandler SaisieVariableGeneratrice;
        public event EventHandler CodeEtatMesureVariable;
        public event EventHandler RemoveCodeEtat;
        public event EventHandler<MesureVariablePanel.DenombrementVariableGeneratriceEventArgs> DenombrementVariableGeneratrice;

        public MesureVariableListe()
        {
            SetStyle(ControlStyles.Selectable, true);
            TabStop = true;
        }

        public IMesureValidateur MesureValidateur { get; set; }

        public IList<IMesureVariablePanel> MesureVariablePanels
        {
            get { return mPanels; }
        }

        /// <summary>
        /// Une des lignes a changé
        /// </summary>
        public bool Changed
        {
            get { return mPanels.Exists(panel => panel.Changed); }
        }

        /// <summary>
        /// Une des lignes des nouvelles mesures (pas les préchargées) a changé
        /// </summary>
        public bool NewMesureChanged
        {
            get { return mPanels.Exists(panel => panel.Changed && !panel.IsMesurePrecharge); }
        }

        /// <summary>
        /// Position haute de la liste en mode formulaire
        /// </summary>
        public int TopPositionFormulaire
        {
            set { mTopPositionFormulaire = value; }
        }

        /// <summary>
        /// La ligne sélectionnée
        /// </summary>
        public MesureVariablePanel ActiveSelection { get; private set; }

        public void AfficheVariables(IEnumerable<MesureVariable> mesures, IList<MesureVariable> mesuresPrechargees)
        {
            SuspendLayout();
            ActiveSelection = null;
            mPanels.Clear();
            AutoScrollPosition = new Point(0, 0);
            foreach (Control control in ToArray(Controls))
            {
                if (control != mLblInformation || mesures != null)
                {
                    Controls.Remove(control);
                    if (control != mLblInformation)
                    {
                        control.Dispose();
                    }
                }
            }

            if (mesures != null)
            {
                AjoutePanels(0, mesures, mesuresPrechargees);
            }
            Disposer();
            ResumeLayout();
        }

        public void AfficheInformation(string message)
        {
            if (mLblInformation == null)
            {
                mLblInformation = new Label();
            }
            mLblInformation.Text = message;
            mLblInformation.Location = new Point(2, 2);
            mLblInformation.Size = new Size(ClientSize.Width - 4, Font.Height * 4);
            mLblInformation.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            if (!Controls.Contains(mLblInformation))
            {
                Controls.Add(mLblInformation);
            }
        }

        /// <summary>
        /// Après le changement d'une variable ou d'un test: retire les lignes des variables suspendues et
        /// celles de la variable changée, insère les nouvelles lignes après celles de <paramref name="variablePrecedente"/>
        /// </summary>
        public void RafraichirVariables(IList<MesureVariable> mesuresAAjouter, List<MesureVariable> mesuresPrechargeesAAjouter, Variable variablePrecedente)
        {
            SuspendLayout();
            Variable variableChangee = mesuresAAjouter != null && mesuresAAjouter.Count > 0 ? mesuresAAjouter[0].Variable : null;
            foreach (MesureVariablePanel panel in new List<IMesureVariablePanel>(mPanels))
            {
                if (!panel.Mesure.Variable.Active || panel.Mesure.Variable == variableChangee)
                {
                    mPanels.Remove(panel);
                    Controls.Remove(panel);
                    if (panel == ActiveSelection)
                    {
                        ActiveSelection = null;
                    }
                    panel.Dispose();
                }
            }
            if (variableChangee != null)
            {
                int index = variablePrecedente == null ? 0 : mPanels.FindLastIndex(panel => panel.Mesure.Variable == variablePrecedente) + 1;
                AjoutePanels(index, mesuresAAjouter, mesuresPrechargeesAAjouter);
            }
            foreach (MesureVariablePanel panel in mPanels)
            {
                panel.MettreAjourChangementVariable(Font);
            }
            Disposer();
            ResumeLayout();
        }

        /// <summary>
        /// Mode formulaire (lignes empilées avec leur libellé) ou tabulaire (lignes côte à côte sur la ligne de la grille)
        /// </summary>
        public void ModeFormulaire(bool formulaire)
        {
            if (mModeFormulaire && !formulaire)
            {
                mDockFormulaire = Dock;
                Dock = DockStyle.None;
            }
            else if (!mModeFormulaire && formulaire)
            {
                Dock = mDockFormulaire;
                Top = mTopPositionFormulaire;
            }
            mModeFormulaire = formulaire;
            Disposer();
        }

        private static Control[] ToArray(Control.ControlCollection controls)
        {
            Control[] tableau = new Control[controls.Count];
            controls.CopyTo(tableau, 0);
            return tableau;
        }

        /// <summary>
        /// Taille à l'échelle de la liste: les lignes créées avant que l'écran ne soit mis à l'échelle le sont avec lui
        /// </summary>
        private int Echelle(int taille)
        {
            return (int)(taille * mFacteur);
        }

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
            mFacteur *= factor.Height;
        }

        private void AjoutePanels(int index, IEnumerable<MesureVariable> mesures, IEnumerable<MesureVariable> mesuresPrechargees)
        {
            List<KeyValuePair<MesureVariable, bool>> lignes = new List<KeyValuePair<MesureVariable, bool>>();
            foreach (MesureVariable mesure in mesures)
            {
                lignes.Add(new KeyValuePair<MesureVariable, bool>(mesure, false));
            }
            if (mesuresPrechargees != null)
            {
                foreach (MesureVariable mesure in mesuresPrechargees)
                {
                    lignes.Add(new KeyValuePair<MesureVariable, bool>(mesure, true));
                }
            }

            int largeurLabel = 0;
            using (Graphics graphics = CreateGraphics())
            {
                foreach (KeyValuePair<MesureVariable, bool> ligne in lignes)
                {
                    string nom = ligne.Key.Variable.NbRepetitionSaisies > 1 ? ligne.Key.Variable.NomCourt + " [" + ligne.Key.Variable.NbRepetitionSaisies + "]" : ligne.Key.Variable.NomCourt;
                    largeurLabel = Math.Max(largeurLabel, (int)graphics.MeasureString(nom, Font).Width + 2);
                }
            }
            largeurLabel = Math.Min(largeurLabel, ClientSize.Width / 3);

            Dictionary<Variable, int> repetitions = new Dictionary<Variable, int>();
            foreach (KeyValuePair<MesureVariable, bool> ligne in lignes)
            {
                MesureVariablePanel panel = new MesureVariablePanel(this, ligne.Value);
                panel.Width = ClientSize.Width;
                panel.Height = Echelle(HauteurLigne);
                panel.AttacheMesureVariable(ligne.Key, largeurLabel, Font);
                int repetition = 0;
                if (!ligne.Value && ligne.Key.Variable.NbRepetitionSaisies > 1)
                {
                    repetitions.TryGetValue(ligne.Key.Variable, out repetition);
                    repetitions[ligne.Key.Variable] = ++repetition;
                }
                panel.AffecteRepetition(repetition);
                AttacheEvenements(panel);
                mPanels.Insert(index++, panel);
                Controls.Add(panel);
            }
        }

        private void AttacheEvenements(MesureVariablePanel panel)
        {
            panel.ActiveSelection += (source, e) => ChangeSelection(panel);
            panel.ValideMesureVariable += (source, e) => ValideLigne(panel);
            panel.InfoMesureVariable += (source, e) => Relaie(InfoMesureVariable, source);
            panel.MetadonneeMesureVariable += (source, e) => Relaie(MetadonneeMesureVariable, source);
            panel.EchelleMesureVariable += (source, e) => Relaie(EchelleMesureVariable, source);
            panel.SaisieSemiAutoMesureVariable += (source, e) => Relaie(SaisieSemiAutoMesureVariable, source);
            panel.SaisieVariableGeneratrice += (source, e) => Relaie(SaisieVariableGeneratrice, source);
            panel.CodeEtatMesureVariable += (source, e) => Relaie(CodeEtatMesureVariable, source);
            panel.RemoveCodeEtat += (source, e) => Relaie(RemoveCodeEtat, source);
            panel.DenombrementVariableGeneratrice += (source, e) =>
            {
                if (DenombrementVariableGeneratrice != null)
                {
                    DenombrementVariableGeneratrice(source, e);
                }
            };
        }

        private static void Relaie(EventHandler evenement, object panel)
        {
            if (evenement != null)
            {
                evenement(panel, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Place les lignes: empilées en mode formulaire, côte à côte en mode tabulaire
        /// </summary>
        private void Disposer()
        {
            int hauteur = Echelle(HauteurLigne);
            int largeur = ClientSize.Width;
            if (mModeFormulaire && mPanels.Count * hauteur > ClientSize.Height)
            {
                largeur -= SystemInformation.VerticalScrollBarWidth;
            }
            if (!mModeFormulaire)
            {
                Height = HauteurLigne;
                Width = Math.Max(Width, mPanels.Count * LargeurColonne);
            }
            int position = 0;
            foreach (MesureVariablePanel panel in mPanels)
            {
                panel.BackColor = position % 2 == 0 ? AdonisConfiguration.Instance.SaisieMesureVariableListeCouleurNormal : AdonisConfiguration.Instance.SaisieMesureVariableListeCouleurAlternatif;
                if (mModeFormulaire)
                {
                    panel.Location = new Point(AutoScrollPosition.X, AutoScrollPosition.Y + position * hauteur);
                    panel.Height = hauteur;
                    panel.Etendre(true, largeur);
                }
                else
                {
                    panel.Location = new Point(position * LargeurColonne, 0);
                    panel.Height = HauteurLigne;
                    panel.Etendre(false, LargeurColonne - 1);
                }
                panel.Selected = panel == ActiveSelection;
                position++;
            }
        }

        private void ChangeSelection(MesureVariablePanel panel)
        {
            MesureVariablePanel precedente = ActiveSelection;
            if (precedente == panel)
            {
                return;
            }
            ActiveSelection = panel;
            if (precedente != null && !precedente.IsDisposed)
            {
                precedente.Selected = false;
                if (PanelLostFocus != null)
                {
                    PanelLostFocus(precedente, EventArgs.Empty);
                }
            }
            if (mModeFormulaire)
            {
                ScrollControlIntoView(panel);
            }
            if (PanelPrendFocus != null)
            {
                PanelPrendFocus(panel, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Entrée sur une ligne: la valide puis passe à la ligne suivante, ou valide toutes les mesures après la dernière
        /// </summary>
        private void ValideLigne(MesureVariablePanel panel)
        {
            bool valeurChange;
            if (MesureValidateur != null && !MesureValidateur.ValideMesure(panel, out valeurChange))
            {
                return;
            }
            for (int i = mPanels.IndexOf(panel) + 1; i < mPanels.Count; i++)
            {
                MesureVariablePanel suivant = (MesureVariablePanel)mPanels[i];
                if (suivant.IsSelectionable)
                {
                    suivant.Selected = true;
                    return;
                }
            }
            if (ValideMesures != null)
            {
                ValideMesures(this, EventArgs.Empty);
            }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return keyData == Keys.Return || base.IsInputKey(keyData);
        }

        /// <summary>
        /// Posée sur la ligne de la grille (mode tabulaire), la liste garde l'Entrée et les touches de ses lignes
        /// pour leur KeyDown: la grille de Mono les prendrait avant; l'aperçu des touches passe au-dessus de la
        /// grille, au formulaire et à ses raccourcis
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            return (mModeFormulaire || keyData != Keys.Return) && base.ProcessDialogKey(keyData);
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            SaisieTabulaireControl tabulaire = Parent == null ? null : Parent.Parent as SaisieTabulaireControl;
            return mModeFormulaire ? base.ProcessKeyPreview(ref m) : tabulaire != null && tabulaire.ApercuTouche(ref m);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            MesureVariablePanel panel = ActiveSelection;
            if (panel == null || panel.IsDisposed)
            {
                panel = (MesureVariablePanel)mPanels.Find(ligne => ((MesureVariablePanel)ligne).IsSelectionable);
            }
            if (panel != null)
            {
                panel.Selected = false;
                panel.Selected = true;
            }
        }
    }
}
