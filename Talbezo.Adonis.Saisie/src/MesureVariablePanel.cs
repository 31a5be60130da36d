/*
 * Shows one measure as a row in an entry list. The row holds an info button, the variable's name,
 * an optional red "T" marker, the entry control built by VariablesUtils, and a set of action
 * buttons on the right. AttacheMesureVariable builds the whole row and must run before the layout,
 * selection and focus members, which all use the controls it creates. When the measure has a code
 * state, a read-only text box takes the entry control's place. Clicks and keys are turned into the
 * panel's public events, which the container handles, while Changed and Selected track editing and
 * highlighting.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.Ihm.Configuration;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.Variables;
using Talbezo.Adonis.Services;
using Talbezo.Adonis.Ihm;

namespace Talbezo.Adonis.Saisie
{
    /// <summary>
    /// The row lays out its children by absolute Left and Width rather than a layout engine. Items
    /// on the right are anchored Right, and the entry control is anchored on all sides so that it
    /// stretches between them.
    /// </summary>
    public class MesureVariablePanel : Panel, IMesureVariablePanel
    {
        /// <summary>
        /// Gap left after each right-side button when buttons are placed from right to left.
        /// </summary>
        private const int MargeEntreControleX = 3;
        /// <summary>
        /// Width kept for the "T" marker after the name label. It is kept even when no marker
        /// exists, so the entry control starts at the same X on every row.
        /// </summary>
        private const int TailleLabelTest = 30;
        /// <summary>
        /// Top offset shared by the buttons, labels and entry control.
        /// </summary>
        private const int PositionY = 1;
        private bool mSelected;
        private MesureVariable mMesure;
        private Label mTestLabel;
        private Label mLabelVariable;
        private Label mLabelObligatoire;
        /// <summary>
        /// Back colour saved when the row becomes selected and restored when it is deselected. Null
        /// means no colour is waiting to be restored.
        /// </summary>
        private Color? mOldBackColor;
        private Control mCtrlVariable;
        private TextBox mTxtCodeEtat;
        private ImageButtonControl mBoutonCodeEtat;
        private ImageButtonControl mBoutonMetadonnee;
        private ImageButtonControl mBoutonInfo;
        /// <summary>
        /// Index last given to AffecteRepetition. MettreAjourChangementVariable reuses it to
        /// rebuild the name.
        /// </summary>
        private int mRepetition;

        /// <summary>
        /// Raised only when Selected changes from false to true, after the highlight and the focus
        /// are applied.
        /// </summary>
        internal event EventHandler ActiveSelection;

        /// <summary>
        /// Carries the direction of a count change: true for the increment button and the plus or
        /// Up keys, false for the remove button and the Down key.
        /// </summary>
        public class DenombrementVariableGeneratriceEventArgs : EventArgs
        {
            private bool increment;

            public DenombrementVariableGeneratriceEventArgs(bool increment)
            {
                this.increment = increment;
            }

            public bool Increment
            {
                get
                {
                    return increment;
                }
            }
        }

        public event EventHandler CodeEtatMesureVariable;
        public event EventHandler RemoveCodeEtat;
        public event EventHandler EchelleMesureVariable;
        public event EventHandler MetadonneeMesureVariable;
        public event EventHandler SaisieVariableGeneratrice;
        public event EventHandler<DenombrementVariableGeneratriceEventArgs> DenombrementVariableGeneratrice;
        public event EventHandler ValideMesureVariable;
        public event EventHandler SaisieSemiAutoMesureVariable;
        public event EventHandler InfoMesureVariable;

        /// <summary>
        /// Stores only the owning list and the preloaded flag. No child control exists until
        /// AttacheMesureVariable runs.
        /// </summary>
        internal MesureVariablePanel(MesureVariableListe liste, bool precharge)
        {
            AutoScroll = false;
            ListeMesures = liste;
            IsMesurePrecharge = precharge;
        }

        public MesureVariableListe ListeMesures
        {
            get;
            private set;
        }

        /// <summary>
        /// Set to true when the code-state box is created or the entry control's text or check
        /// state changes. It is set back to false only through MettreAJourCodeEtat(false, …) or the
        /// missing-data case in AttacheMesureVariable.
        /// </summary>
        public bool Changed
        {
            get;
            private set;
        }

        public Control ControleSaisie
        {
            get
            {
                return mCtrlVariable;
            }
        }

        public MesureVariable Mesure
        {
            get
            {
                return mMesure;
            }
        }

        internal ImageButtonControl BoutonCodeEtat
        {
            get
            {
                return mBoutonCodeEtat;
            }
        }

        internal bool IsSemiAuto
        {
            get;
            private set;
        }

        internal bool IsVariableGeneratrice
        {
            get;
            private set;
        }

        internal bool IsVariableGeneratriceParIncrementation
        {
            get;
            private set;
        }

        public bool IsMesurePrecharge
        {
            get;
            private set;
        }

        /// <summary>
        /// Preloaded rows can never be selected. Other rows can be selected when they have no code
        /// state or when their code state's propagation is Aucun.
        /// </summary>
        internal bool IsSelectionable
        {
            get
            {
                if (IsMesurePrecharge)
                {
                    return false;
                }

                if (Mesure.CodeEtat == null || Mesure.CodeEtat.Propagation == CodeEtatPropagation.Aucun)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Reads the value from the entry control through VariablesUtils. It is null until
        /// AttacheMesureVariable has created that control.
        /// </summary>
        public object ValeurCourante
        {
            get
            {
                if (mCtrlVariable != null)
                {
                    return VariablesUtils.ValeurSaisie(mMesure, mCtrlVariable);
                }

                return null;
            }
        }

        /// <summary>
        /// Setting the property has no effect once the panel is disposed. A false-to-true change
        /// highlights the row, focuses the entry control or the code-state box, and raises
        /// ActiveSelection.
        /// </summary>
        internal bool Selected
        {
            get
            {
                return mSelected;
            }

            set
            {
                if(IsDisposed)
                {
                    return;
                }

                if (mSelected != value)
                {
                    // The flag is stored before Focus is called. The entry control's GotFocus
                    // handler sets Selected to true again, and it then finds no change, so it does
                    // not run this branch a second time.
                    mSelected = value;
                    if (mSelected)
                    {
                        mOldBackColor = BackColor;
                        BackColor = AdonisConfiguration.Instance.SaisieSelectionListeCouleur;
                        Focus();
                        if (Controls.Contains(mCtrlVariable))
                        {
                            mCtrlVariable.Focus();
                        }
                        else
                        {
                            mTxtCodeEtat.Focus();
                        }

                        // The focus calls come first, so ActiveSelection handlers see the row
                        // already focused.
                        if (ActiveSelection != null)
                        {
                            ActiveSelection(this, EventArgs.Empty);
                        }
                    }
                    else
                    {
                        if (mOldBackColor != null)
                        {
                            BackColor = mOldBackColor.Value;
                            mOldBackColor = null;
                        }
                    }
                }
                else
                {
                    // Setting true again while already selected only restores the highlight if the
                    // back colour has been changed elsewhere. It neither refocuses nor raises the
                    // event.
                    if (mSelected && BackColor != AdonisConfiguration.Instance.SaisieSelectionListeCouleur)
                    {
                        mOldBackColor = BackColor;
                        BackColor = AdonisConfiguration.Instance.SaisieSelectionListeCouleur;
                    }
                }
            }
        }

        /// <summary>
        /// The asterisk label keeps its place and only its text is emptied. Nothing in this panel
        /// writes the asterisk back after it is cleared.
        /// </summary>
        internal void ChangeNom(string nouveauNom, bool enleveObligatoire)
        {
            mLabelVariable.Text = nouveauNom;
            if (enleveObligatoire && mLabelObligatoire != null)
            {
                mLabelObligatoire.Text = "";
            }
        }

        /// <summary>
        /// Resizes the row to the given width. The block of right-side items keeps its own width,
        /// and the entry control takes up whatever space changes. When etendre is false, the info
        /// button, name and marker are hidden and the entry control starts at X 0.
        /// </summary>
        internal void Etendre(bool etendre, int width)
        {
            // Width 0 is only possible before the first sizing. Using the target width here makes
            // the right-side reserve computed below come out as 0.
            if (Width == 0)
            {
                Width = width;
            }

            int minLeft = Width;
            foreach (Control control in Controls)
            {
                // Looks for the leftmost visible item to the right of the entry control, such as a
                // button, the asterisk or the date label. The entry control must already exist.
                if (control.Visible && control != mCtrlVariable && control.Left > mCtrlVariable.Left && control.Left < minLeft)
                {
                    minLeft = control.Left;
                }
            }

            // Turns that left edge into the width taken by the right-side items. For example, with
            // Width 400 and the leftmost button at 340, the reserve is 60.
            minLeft = Width - minLeft;

            mBoutonInfo.Visible = etendre;
            mLabelVariable.Visible = etendre;
            if (mTestLabel != null)
            {
                mTestLabel.Visible = etendre;
            }

            if (etendre)
            {
                // Matches the layout in AttacheMesureVariable: the name label's right edge plus
                // the space kept for the "T" marker.
                mCtrlVariable.Left = mLabelVariable.Right + TailleLabelTest;
            }
            else
            {
                mCtrlVariable.Left = 0;
            }

            Width = width;

            // Continuing the example, a new width of 500 with the name ending at 120 gives Left
            // 150 and a control width of 500 - 150 - 60 = 290.
            mCtrlVariable.Width = Width - mCtrlVariable.Left - minLeft;

            // The code-state box sits over the entry control, so it follows the control's new Left
            // and Width.
            if (mTxtCodeEtat != null && !mTxtCodeEtat.IsDisposed)
            {
                mTxtCodeEtat.Left = mCtrlVariable.Left;
                mTxtCodeEtat.Width = mCtrlVariable.Width;
            }
        }

        /// <summary>
        /// Rebuilds the name for the current repetition, then shows the "T" marker only when at
        /// least one test is active. This is stricter than AttacheMesureVariable, which shows the
        /// marker when any test exists.
        /// </summary>
        internal void MettreAjourChangementVariable(Font font)
        {
            if (mMesure != null)
            {
                AffecteRepetition(mRepetition);

                int positionX = mLabelVariable.Right;

                if (mMesure.Variable.Tests != null)
                {
                    // A new marker replaces any existing one, then the method returns early so the
                    // removal code below does not run.
                    if (mMesure.Variable.Tests.Exists(test => test.Active))
                    {
                        if (mTestLabel != null)
                        {
                            Controls.Remove(mTestLabel);
                            mTestLabel.Dispose();
                        }

                        // The marker uses the given font in italic, two points smaller.
                        Font fontItalic = new Font(font.Name, font.Size - 2, FontStyle.Italic);
                        mTestLabel = creerLabel("T", positionX, TailleLabelTest, fontItalic);
                        mTestLabel.ForeColor = Color.Red;

                        return;
                    }
                }

                if (mTestLabel != null)
                {
                    Controls.Remove(mTestLabel);
                    mTestLabel = null;
                }
            }
        }

        /// <summary>
        /// Builds the displayed name. For example, NomCourt "H" with index 2 gives "H [2]", while
        /// index 0 leaves "H" unchanged. Nothing happens when no measure is attached.
        /// </summary>
        internal void AffecteRepetition(int repetitionIndex)
        {
            if (mMesure == null)
            {
                return;
            }

            mRepetition = repetitionIndex;
            string nom = mMesure.Variable.NomCourt;
            if (mRepetition > 0 && mMesure != null)
            {
                nom = string.Format(CultureInfo.CurrentCulture, "{0} [{1}]", mMesure.Variable.NomCourt, repetitionIndex);
            }

            // The asterisk is cleared for every repetition after the first, or when the variable
            // is not mandatory. For a mandatory variable, indexes 0 and 1 keep it.
            ChangeNom(nom, (mRepetition > 1 || !mMesure.Variable.SaisieObligatoire));
        }

        /// <summary>
        /// Builds the row from an empty control set. Items are placed from the left: info button,
        /// name label of width largeurLabel, then the space kept for the marker. The right-side
        /// items are placed leftwards from the panel width, and the entry control fills the gap
        /// between the two groups. The method then applies the code state and connects the key,
        /// focus and change handlers.
        /// </summary>
        internal void AttacheMesureVariable(MesureVariable mesure, int largeurLabel, Font font)
        {
            int positionX = 0;

            Controls.Clear();
            mMesure = mesure;
            // Must be set before creerLabel runs, because every label takes this height.
            mHauteurControle = Height - 2;

            int wth = Width;

            Font fontItalic = new Font(font.Name, font.Size - 2, FontStyle.Italic);
            // This graphics object is only used to measure the widths of the asterisk and the date
            // text.
            using (Graphics graphics = CreateGraphics())
            {
                mBoutonInfo = new ImageButtonControl();
                mBoutonInfo.Image = AdonisConfiguration.Instance.InformationImage;
                mBoutonInfo.Left = positionX;
                mBoutonInfo.Top = PositionY;
                mBoutonInfo.Width = mBoutonInfo.Image.Width;
                mBoutonInfo.Height = mHauteurControle;
                mBoutonInfo.Click += (source, eventArgs) =>
                    {
                        if (InfoMesureVariable != null)
                        {
                            InfoMesureVariable(this, eventArgs);
                        }
                    };

                Controls.Add(mBoutonInfo);
                // positionX is 0 here, so this sets it to the info button's right edge.
                positionX += mBoutonInfo.Right;

                mLabelVariable = creerLabel(mesure.Variable.NomCourt, positionX, largeurLabel, null);
                positionX = mLabelVariable.Right;
                // At build time the marker depends only on tests existing, whether or not they are
                // active.
                if (mesure.Variable.Tests != null && mesure.Variable.Tests.Count > 0)
                {
                    mTestLabel = creerLabel("T", positionX, TailleLabelTest, fontItalic);
                    mTestLabel.ForeColor = Color.Red;
                }

                // The marker's width is kept whether or not the marker was created.
                positionX += TailleLabelTest;
                largeurLabel += TailleLabelTest;

                // Partie Droite
                if (!IsMesurePrecharge)
                {
                    // For editable rows, wth becomes the left edge of the leftmost right-side
                    // item. A preloaded row with no timestamp (DateTime.MinValue) keeps wth equal
                    // to the full width.
                    wth = creerBoutonsPartieDroite(font, wth, graphics);
                }
                else if (mMesure.Horodatage != System.DateTime.MinValue)
                {
                    // on affiche simplement la date de la mesure
                    string texte = "(" + mMesure.Horodatage.ToString("dd/MM/yyyy HH:mm", CultureInfo.CurrentCulture) + ")";

                    // Calcul de la taille du label à afficher
                    int textWidth = (int)graphics.MeasureString(texte, fontItalic).Width - 5;

                    // dans ce cas on n'a pas de label obligatoire à afficher (forcément pas obligatoire)
                    Label labelInformationps = creerLabel(texte, wth - textWidth, textWidth, fontItalic);
                    // The date label sits flush with the right edge at wth - textWidth and stays
                    // anchored there when the row is resized.
                    labelInformationps.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
                    Controls.Add(labelInformationps);
                    // The entry control's right edge stops at the date label.
                    wth = labelInformationps.Left;
                }

                // Example: an info button 16 wide, a name 100 wide and 30 kept for the marker give
                // positionX 146. With the right items starting at 330, the control is 184 wide.
                int largeurControle = wth - positionX;

                // Contrôle
                mCtrlVariable = VariablesUtils.CreerIhm(mesure);
                // VariablesUtils.CreerIhm chooses the control type for the measure. The code below
                // handles TextBox and CheckBox specially.
                mCtrlVariable.Top = PositionY;
                mCtrlVariable.Left = positionX;
                mCtrlVariable.Height = mHauteurControle;
                mCtrlVariable.Width = largeurControle;
                mCtrlVariable.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

                Controls.Add(mCtrlVariable);

                positionX = mCtrlVariable.Right + MargeEntreControleX;

                // Preloaded rows are display-only. A TextBox is made read-only, any other control
                // is disabled, and neither takes tab focus.
                if (IsMesurePrecharge)
                {
                    if (mCtrlVariable is System.Windows.Forms.TextBox)
                    {
                        ((System.Windows.Forms.TextBox)mCtrlVariable).ReadOnly = true;
                    }
                    else
                    {
                        mCtrlVariable.Enabled = false;
                    }
                    mCtrlVariable.TabStop = false;
                    mCtrlVariable.BackColor = System.Drawing.SystemColors.HighlightText;
                }
            }

            // Calls the overload with changedIfNeeded true and no focus. An existing code state
            // therefore leaves Changed true.
            MettreAJourCodeEtat(false);
            // If the code state's label equals "donnée manquante", ignoring case, on an integer or
            // real variable, Changed goes back to false and the row starts as unchanged.
            if (mMesure.CodeEtat != null && string.Compare("donnée manquante", mMesure.CodeEtat.Intitule, true) == 0)
            {
                if (mMesure.Variable.TypeVariable == TypeVariable.Entiere || mMesure.Variable.TypeVariable == TypeVariable.Reel)
                {
                    Changed = false;
                }
            }

            // Must come after creerBoutonsPartieDroite, which sets
            // IsVariableGeneratriceParIncrementation, and after the entry control exists.
            AttacheEvenementClick();
        }

        /// <summary>
        /// Adds the label to Controls itself. The font is cloned so each label keeps its own font
        /// object, and a null font lets the label inherit the panel's font.
        /// </summary>
        private Label creerLabel(string texte, int positionX, int largeur, Font font)
        {
            Label labelVariable = new Label();
            if (font != null)
            {
                labelVariable.Font = (Font)font.Clone();
            }
            labelVariable.Text = texte;
            labelVariable.Left = positionX;
            labelVariable.Top = PositionY;
            labelVariable.Height = mHauteurControle;
            labelVariable.Width = largeur;
            Controls.Add(labelVariable);

            return labelVariable;
        }

        /// <summary>
        /// Places the buttons from positionRight towards the left in a fixed order: metadata, code
        /// state, scale, generator buttons, semi-auto, then the asterisk. It returns the left edge
        /// of the last item placed. It also sets the generator and semi-auto flags, so on preloaded
        /// rows these flags keep their default false.
        /// </summary>
        private int creerBoutonsPartieDroite(Font font, int positionRight, Graphics graphics)
        {
            Bitmap boutonCodeEtatImage = AdonisConfiguration.Instance.CodeEtatImage;
            Bitmap boutonMetadonneeImage = AdonisConfiguration.Instance.MetadonneImage;

            // Bouton metadonnée
            mBoutonMetadonnee = creerBouton(boutonMetadonneeImage, ref positionRight, PositionY);
            mBoutonMetadonnee.Click += new EventHandler((object source, EventArgs eventArgs) =>
                {
                    if (MetadonneeMesureVariable != null)
                    {
                        MetadonneeMesureVariable(this, eventArgs);
                    }
                });

            // Bouton code état
            mBoutonCodeEtat = creerBouton(boutonCodeEtatImage, ref positionRight, PositionY);
            mBoutonCodeEtat.Click += new EventHandler((object source, EventArgs eventArgs) =>
                {
                    if (CodeEtatMesureVariable != null)
                    {
                        CodeEtatMesureVariable(this, eventArgs);
                    }
                });

            // The scale button is added only when the variable has a scale with at least one
            // notation.
            if (mMesure.Variable.Echelle != null && mMesure.Variable.Echelle.Notations.Count > 0)
            {
                //Bouton Echelle
                ImageButtonControl boutonEchelle = creerBouton(AdonisConfiguration.Instance.EchelleImage, ref positionRight, PositionY);
                boutonEchelle.Click += new EventHandler((object source, EventArgs eventArgs) =>
                    {
                        if (EchelleMesureVariable != null)
                        {
                            EchelleMesureVariable(this, eventArgs);
                        }
                    });
            }

            var varg = mMesure.Variable as VariableGeneratrice;
            if (varg != null)
            {
                // The main generator button raises SaisieVariableGeneratrice. Increment-style
                // generators add two more buttons to its left.
                ImageButtonControl boutonSaisieVariableGeneratrice = creerBouton(AdonisConfiguration.Instance.SaisieVariableGeneratriceImage, ref positionRight, PositionY);
                boutonSaisieVariableGeneratrice.Click += new EventHandler((object source, EventArgs eventArgs) =>
                    {
                        if (SaisieVariableGeneratrice != null)
                        {
                            SaisieVariableGeneratrice(this, eventArgs);
                        }
                    });

                IsVariableGeneratrice = true;
                IsVariableGeneratriceParIncrementation = varg.DenombrementParIncrement;

                // The decrement button is placed first, so it ends up to the right of the
                // increment button.
                if (varg.DenombrementParIncrement)
                {
                    boutonSaisieVariableGeneratrice = creerBouton(AdonisConfiguration.Instance.SaisieVariableGeneratriceRemoveImage, ref positionRight, PositionY);
                    boutonSaisieVariableGeneratrice.Click += new EventHandler((object source, EventArgs eventArgs) =>
                    {
                        if (DenombrementVariableGeneratrice != null)
                        {
                            DenombrementVariableGeneratrice(this, new DenombrementVariableGeneratriceEventArgs(false));
                        }
                    });

                    boutonSaisieVariableGeneratrice = creerBouton(AdonisConfiguration.Instance.SaisieVariableGeneratriceIncImage, ref positionRight, PositionY);
                    boutonSaisieVariableGeneratrice.Click += new EventHandler((object source, EventArgs eventArgs) =>
                    {
                        if (DenombrementVariableGeneratrice != null)
                        {
                            DenombrementVariableGeneratrice(this, new DenombrementVariableGeneratriceEventArgs(true));
                        }
                    });
                }
            }
            else
            {
                IsVariableGeneratrice = false;
                IsVariableGeneratriceParIncrementation = false;
            }

            if (mMesure.Variable is VariableSemiAuto)
            {
                ImageButtonControl boutonSaisieSemiAuto = creerBouton(AdonisConfiguration.Instance.AcquisitionImage, ref positionRight, PositionY);
                boutonSaisieSemiAuto.Click += new EventHandler((object source, EventArgs eventArgs) =>
                    {
                        if (SaisieSemiAutoMesureVariable != null)
                        {
                            SaisieSemiAutoMesureVariable(this, eventArgs);
                        }
                    });

                IsSemiAuto = true;
            }
            else
            {
                IsSemiAuto = false;
            }

            //S'il est obligatoire, mets une *
            if (mMesure.Variable.SaisieObligatoire)
            {
                // The asterisk is measured in the row font, with one extra pixel. It is placed
                // left of the buttons at Top -1, and the entry control's right edge moves to its
                // left.
                mLabelObligatoire = new Label();
                mLabelObligatoire.Text = "*";
                mLabelObligatoire.Width = (int)graphics.MeasureString(mLabelObligatoire.Text, font).Width + 1;
                mLabelObligatoire.Left = positionRight - mLabelObligatoire.Width;
                mLabelObligatoire.Top = -1;
                mLabelObligatoire.ForeColor = Color.Red;
                mLabelObligatoire.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
                this.Controls.Add(mLabelObligatoire);
                positionRight = mLabelObligatoire.Left;
            }

            return positionRight;
        }

        /// <summary>
        /// Places one image button so that its right edge is at positionRight. positionRight then
        /// moves left by the image width plus the gap. For example, at 400 with a 16-pixel image
        /// the button gets Left 384 and positionRight becomes 381.
        /// </summary>
        private ImageButtonControl creerBouton(Image image, ref int positionRight, int positionY)
        {
            // Uses the same Height - 2 as mHauteurControle, computed here from the current height.
            int hauteur = Height - 2;
            ImageButtonControl imageButton = new ImageButtonControl();
            imageButton.Image = image;
            imageButton.Left = positionRight - imageButton.Image.Width;
            imageButton.Top = positionY;
            imageButton.Width = imageButton.Image.Width;
            imageButton.Height = hauteur;
            positionRight = imageButton.Left - MargeEntreControleX;
            imageButton.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            Controls.Add(imageButton);

            return imageButton;
        }

        /// <summary>
        /// Writes the notation's value into the entry control through VariablesUtils.
        /// </summary>
        internal void AffecteNotation(Notation notation)
        {
            VariablesUtils.MettreAjourControle(mMesure, mCtrlVariable, notation.Valeur);
        }

        /// <summary>
        /// Overload that always treats showing a code state as a change.
        /// </summary>
        public void MettreAJourCodeEtat(bool focus)
        {
            MettreAJourCodeEtat(true, focus);
        }

        /// <summary>
        /// On editable rows, a dead Individu first forces the dead code state. Otherwise the
        /// business object's code state, when it has one, replaces the measure's own. A row with a
        /// code state shows the read-only code box instead of the entry control. A row without one
        /// removes the box and puts the entry control back, focusing it if asked.
        /// </summary>
        public void MettreAJourCodeEtat(bool changedIfNeeded, bool focus)
        {
            if (!IsMesurePrecharge)
            {
                // Regarde si l'objet est un objet mort, alors on écrit directement "Individu mort"
                Individu individu = Mesure.ObjetMetier as Individu;
                if (individu != null && ModelMetierServices.EstMort(individu))
                {
                    // The display step below then writes the code of this state into the same box,
                    // since CodeEtat is now set.
                    creerTxtCodeEtat();
                    mTxtCodeEtat.Text = "Individu Mort";
                    Mesure.CodeEtat = ModelMetierServices.CodeEtatMort();
                }
                else if (Mesure.ObjetMetier != null && Mesure.ObjetMetier.CodeEtat != null)
                {
                    // Récupère le code d'état de l'objet métier
                    Mesure.CodeEtat = Mesure.ObjetMetier.CodeEtat;
                }
            }

            // S'il y en a un, affiche cet objet
            if (Mesure.CodeEtat != null)
            {
                creerTxtCodeEtat();
                mTxtCodeEtat.Text = Mesure.CodeEtat.Code.ToString(CultureInfo.CurrentCulture);
                // Overrides the true set by creerTxtCodeEtat, so callers can show a code state
                // without marking the row as changed.
                Changed = changedIfNeeded;
            }
            else
            {
                // Sinon enlève le code état et remet la variable.
                if (mTxtCodeEtat != null && Controls.Contains(mTxtCodeEtat))
                {
                    // The box is disposed and the field cleared, so the next code state builds a
                    // new box.
                    Controls.Remove(mTxtCodeEtat);
                    mTxtCodeEtat.Dispose();
                }
                mTxtCodeEtat = null;
                if (!Controls.Contains(mCtrlVariable))
                {
                    Controls.Add(mCtrlVariable);
                }
                if (focus)
                {
                    mCtrlVariable.Focus();
                }
            }
        }

        /// <summary>
        /// Creates the code-state box only once and places it with the entry control's current
        /// bounds and anchor. On each call it removes the entry control so the box shows in its
        /// place, and it marks the row as changed. Tab focus is allowed only on editable rows.
        /// </summary>
        private void creerTxtCodeEtat()
        {
            if (mTxtCodeEtat == null)
            {
                mTxtCodeEtat = new TextBox();
                mTxtCodeEtat.Bounds = mCtrlVariable.Bounds;
                mTxtCodeEtat.ReadOnly = true;
                mTxtCodeEtat.TabStop = !IsMesurePrecharge;
                mTxtCodeEtat.Anchor = mCtrlVariable.Anchor;
                Controls.Add(mTxtCodeEtat);
                mTxtCodeEtat.KeyPress += new KeyPressEventHandler((object source, KeyPressEventArgs e) =>
                    {
                        if (IsDisposed)
                        {
                            return;
                        }

                        // In the box, Enter validates, '-' asks for a code state, and '.' or
                        // character code 8 asks to remove the code state. A key is marked handled
                        // only when a handler is attached.
                        if (e.KeyChar == '\r' && ValideMesureVariable != null)
                        {
                            e.Handled = true;
                            ValideMesureVariable(this, EventArgs.Empty);
                        }
                        else if (e.KeyChar == '-' && CodeEtatMesureVariable != null)
                        {
                            e.Handled = true;
                            CodeEtatMesureVariable(this, EventArgs.Empty);
                        }
                        else if (e.KeyChar == '.' || e.KeyChar == (char)8)
                        {
                            if (RemoveCodeEtat != null)
                            {
                                e.Handled = true;
                                RemoveCodeEtat(this, EventArgs.Empty);
                            }
                        }
                    });
            }

            if (Controls.Contains(mCtrlVariable))
            {
                Controls.Remove(mCtrlVariable);
            }

            Changed = true;
        }

        /// <summary>
        /// A click on the row's background selects it and focuses whichever of the entry control or
        /// code-state box is currently shown.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Selected = true;

            if (Controls.Contains(mCtrlVariable))
            {
                mCtrlVariable.Focus();
            }
            else
            {
                mTxtCodeEtat.Focus();
            }
        }

        /// <summary>
        /// Passes the panel's focus on to the child that is currently shown. Any exception raised
        /// by the base call or by focusing is swallowed.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            if (IsDisposed)
            {
                return;
            }

            try
            {
                base.OnGotFocus(e);
                if (Controls.Contains(mCtrlVariable) && mCtrlVariable != null)
                {
                    mCtrlVariable.Focus();
                }
                else if (mTxtCodeEtat != null)
                {
                    mTxtCodeEtat.Focus();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Editable rows get these handlers: gaining focus selects the row, and Enter raises
        /// ValideMesureVariable. A TextBox on an increment-style generator becomes read-only and
        /// its keys are mapped to count and code-state events. A control that is not a TextBox gets
        /// the '-' and '#' shortcut for the code state. Every row, preloaded or not, then reports
        /// edits through Changed.
        /// </summary>
        private void AttacheEvenementClick()
        {
            // Evenements pour le focus
            if (!IsMesurePrecharge)
            {
                mCtrlVariable.GotFocus += new EventHandler((object source, EventArgs e) => { Selected = true; });
                mCtrlVariable.KeyDown += new KeyEventHandler((object sender, KeyEventArgs e) =>
                    {
                        if (mCtrlVariable.IsDisposed)
                        {
                            return;
                        }

                        if (e.KeyCode == Keys.Return && ValideMesureVariable != null)
                        {
                            e.Handled = true;
                            ValideMesureVariable(this, EventArgs.Empty);
                        }
                    });

                TextBox txt = mCtrlVariable as TextBox;
                if (IsVariableGeneratriceParIncrementation && txt != null)
                {
                    // Read-only, so the count changes only through the count events and the zero
                    // shortcut below.
                    txt.ReadOnly = true;
                    mCtrlVariable.KeyDown += new KeyEventHandler((object sender, KeyEventArgs e) =>
                        {
                            if (mCtrlVariable.IsDisposed)
                            {
                                return;
                            }

                            // Minus, numeric-keypad subtract or '#' asks for a code state. Plus,
                            // Add or Up increments the count, and Down decrements it.
                            if (e.KeyCode == Keys.OemMinus || e.KeyCode == Keys.Subtract || e.KeyValue == '#')
                            {
                                if (CodeEtatMesureVariable != null)
                                {
                                    e.Handled = true;
                                    CodeEtatMesureVariable(this, EventArgs.Empty);
                                }
                            }
                            else if ((e.KeyCode == Keys.Oemplus || e.KeyCode == Keys.Add || e.KeyCode == Keys.Up) && DenombrementVariableGeneratrice != null)
                            {
                                e.Handled = true;
                                DenombrementVariableGeneratrice(this, new DenombrementVariableGeneratriceEventArgs(true));
                            }
                            else if (e.KeyCode == Keys.Down && DenombrementVariableGeneratrice != null)
                            {
                                e.Handled = true;
                                DenombrementVariableGeneratrice(this, new DenombrementVariableGeneratriceEventArgs(false));
                            }
                            else if (mCtrlVariable.Text.Length == 0)
                            {
                                // Only on an empty field: key value 96 or 48 sets an integer
                                // measure to 0 and shows "0". Setting the text raises TextChanged,
                                // which marks the row as changed.
                                if (e.KeyValue == 96 || e.KeyValue == 48)
                                {
                                    e.Handled = true;
                                    MesureVariableEntiere mesVarEnt = mMesure as MesureVariableEntiere;
                                    if (mesVarEnt != null)
                                    {
                                        mesVarEnt.Valeur = 0;
                                        mCtrlVariable.Text = "0";
                                    }
                                }
                            }
                        });
                }
                else if (txt == null)
                {
                    // A TextBox that is not an increment generator gets no extra key handler here.
                    mCtrlVariable.KeyPress += new KeyPressEventHandler((object sender, KeyPressEventArgs e) =>
                        {
                            if (mCtrlVariable.IsDisposed)
                            {
                                return;
                            }

                            if (e.KeyChar == '-' || e.KeyChar == '#')
                            {
                                if (CodeEtatMesureVariable != null)
                                {
                                    e.Handled = true;
                                    CodeEtatMesureVariable(this, EventArgs.Empty);
                                }
                            }
                        });
                }
            }

            // Event pour dire que c'est changé
            Control control = ControleSaisie;
            // Text-based controls report a change on every text edit, and a CheckBox on every
            // change of its checked state. Other control types never set Changed here.
            if (control is TextBoxBase)
            {
                control.TextChanged += new EventHandler((object source, EventArgs e) => { Changed = true; });
            }
            else
            {
                CheckBox checkControl = control as CheckBox;
                if (checkControl != null)
                {
                    checkControl.CheckedChanged += new EventHandler((object source, EventArgs e) => { Changed = true; });
                }
            }
        }

        /// <summary>
        /// Height of the labels and the info button, set to the panel height minus 2 by
        /// AttacheMesureVariable before any label is created.
        /// </summary>
        private int mHauteurControle;
    }
}
