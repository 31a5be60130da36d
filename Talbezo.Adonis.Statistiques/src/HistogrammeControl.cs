/*
 * Scrollable black panel that draws a bar histogram of one DonneeStatistiques. AfficheValeurs
 * picks a default class count from the scale, the boolean type or the sample size and loads it
 * into the NumericUpDown. calculePlages then bins every value into mDonneesBar, records the
 * tallest bar in mMaxY, widens the scroll area and repaints. Changing the NumericUpDown rebins
 * through the same calculePlages. OnPaint draws bars left to right through traceBar, which
 * advances a shared x position, and then draws the vertical axis and horizontal gridlines labelled
 * with counts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NProtocole;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using MM_V = Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Rectangle = System.Drawing.Rectangle;

namespace Talbezo.Adonis.Statistiques
{
    public class HistogrammeControl : Panel
    {
        private const bool AfficheBarCodeEtat = false;
        const int marginAxe = 60;
        const int Marge = 120;
        const int LargeurBar = 40;
        private const int NbClassesMin = 4;

        private DonneeStatistiques mDonnees = null;
        /// <summary>
        /// One count per class. It is null until a non-empty sample has been binned, and OnPaint
        /// draws nothing while it is null.
        /// </summary>
        private int[] mDonneesBar = null;
        /// <summary>
        /// Bars drawn before the data bars on a separate background. calculePlages leaves this
        /// dictionary empty.
        /// </summary>
        private Dictionary<int, int> mCodeEtatBar = null;
        private int mNbClasse = 0;
        private int mMaxY = 0;
        /// <summary>
        /// Width in value units of one class, used to map a value to its bar index.
        /// </summary>
        private float mLargeurEchantillon;
        /// <summary>
        /// A 1-pixel-wide label placed after the last bar, so AutoScroll makes the panel scrollable
        /// wide enough to reach every bar.
        /// </summary>
        private Label lblScroll;
        private NumericUpDown mNumericNbClasses;
        private Label mTitre;

        public HistogrammeControl()
        {
            BackColor = Color.Black;

            mTitre = new Label();
            mTitre.Text = "Histograme de la variable:";
            mTitre.ForeColor = Color.White;
            mTitre.Height = 70;
            mTitre.Left = 2;
            mTitre.Top = 2;
            mTitre.Width = 600;
            Label lblNbClasse = new Label();
            lblNbClasse.Top = mTitre.Bottom + 2;
            lblNbClasse.Text = "Classes:";
            lblNbClasse.ForeColor = Color.LightCoral;
            mNumericNbClasses = new NumericUpDown();
            mNumericNbClasses.Minimum = NbClassesMin;
            mNumericNbClasses.Maximum = 20;
            mNumericNbClasses.Left = Marge;
            mNumericNbClasses.Top = lblNbClasse.Top + 2;
            mNumericNbClasses.Height = 35;
            lblNbClasse.Height = 35;

            lblScroll = new Label();
            lblScroll.Text = "";
            lblScroll.Width = 1;
            
            Controls.Add(mTitre);
            Controls.Add(lblScroll);
            Controls.Add(lblNbClasse);
            Controls.Add(mNumericNbClasses);
            AutoScroll = true;
            mNumericNbClasses.ValueChanged +=
                delegate(object source, EventArgs arg)
                {
                    // Rebins only when the value really differs, so setting Value to the mNbClasse
                    // already stored by AfficheValeurs does not bin twice.
                    if(mNbClasse!= mNumericNbClasses.Value)
                    {
                        mNbClasse = (int)mNumericNbClasses.Value;
                        calculePlages();
                    }
                };
        }

        internal void AfficheValeurs(MM_V.Variable variableCourante, DonneeStatistiques donnees, TypeNiveau niveauIntegration)
        {
            mDonnees = donnees;
            mDonneesBar = null;
            mNumericNbClasses.Enabled = true;
            if (variableCourante != null)
                mTitre.Text = "Effectifs de la variable '" +
                    variableCourante.Nom + "'\n" +
                    "Niveau intégration:" +niveauIntegration + " (" + donnees.Effectif + ")";

            // With no values the title is still updated, but mDonneesBar stays null and nothing is
            // drawn.
            if (mDonnees.Effectif == 0)
                return;
            if (donnees.Echelle != null)
            {
                // A non-exclusive scale gets one extra class between each pair of notations. For
                // example, 5 notations give 5 + 4 = 9 classes.
                mNbClasse = donnees.Echelle.Notations.Count;
                if (!donnees.Echelle.Exclusif)
                    mNbClasse += mNbClasse - 1;
            }
            else if (donnees.EstBooleen)
            {
                mNbClasse = 2;
                mNumericNbClasses.Enabled = false;
            }
            else
            {
                // The square root of the sample size, with a floor of 8. For example, 100 values
                // give 10 classes and 30 values give 5, which is raised to 8.
                mNbClasse = (int)Math.Sqrt(mDonnees.Effectif);
                if (mNbClasse < 8)
                    mNbClasse = 8;
            }
            // Lowers the minimum below 4 when needed, as for booleans (2 classes). A Value outside
            // Minimum..Maximum makes NumericUpDown throw, and counts above 20 are capped for the
            // same reason.
            if (mNumericNbClasses.Minimum > mNbClasse)
                mNumericNbClasses.Minimum = mNbClasse;
            if (mNbClasse > mNumericNbClasses.Maximum)
                mNbClasse = (int)mNumericNbClasses.Maximum;
            mNumericNbClasses.Value = mNbClasse;
            calculePlages();

            return;
        }

        private void calculePlages()
        {
            if (mDonnees == null || mDonnees.Effectif == 0)
                return;

            // Uses mNbClasse - 1 intervals so the first class is centred on MinX and the last on
            // MaxX. For example, MinX 0, MaxX 14 and 8 classes give a width of 2.
            mLargeurEchantillon = ((float)(MaxX - MinX) / (mNbClasse - 1));
            mDonneesBar = new int[mNbClasse];
            mCodeEtatBar = null;
            mMaxY = 0;
            float vSort;
            int vBar;
            foreach (double val in mDonnees.Valeurs)
            {
                vSort = (float)val;
                // Rounds to the nearest class centre. With width 2, a value of 7 gives 3.5, which
                // rounds to 4, while 5 gives 2.5, which rounds to 2 because Math.Round rounds half
                // to even.
                vBar = (int)Math.Round((vSort - MinX) / mLargeurEchantillon);
                // Clamps values that lie outside the scale range into the first or last class.
                if (vBar < 0)
                    vBar = 0;
                else if (vBar >= mNbClasse)
                    vBar = mNbClasse - 1;
                mDonneesBar[vBar]++;
                if (mMaxY < mDonneesBar[vBar])
                {
                    mMaxY = mDonneesBar[vBar];
                }
            }
            mCodeEtatBar = new Dictionary<int, int>();
            // With no code-state bars and 8 classes this gives (0 + 8 + 1) * 40 = 360, so
            // lblScroll sits at 420 pixels.
            int largeurInvalide = (mCodeEtatBar.Count + mDonneesBar.Length + 1) * LargeurBar;
            lblScroll.Left = largeurInvalide + marginAxe;
            Invalidate();
            Refresh();
        }

        public double MinX
        {
            get
            {
                // Uses the scale bounds when there is a scale, so empty extreme classes still
                // appear. Otherwise it uses the observed minimum and maximum.
                if(mDonnees == null)
                    return 0;
                if (mDonnees.Echelle != null)
                {
                    return mDonnees.Echelle.ValeurMin;
                }
                return mDonnees.Min;
            }
        }

        public double MaxX
        {
            get
            {
                if(mDonnees == null)
                    return 0;
                if (mDonnees.Echelle != null)
                {
                    return mDonnees.Echelle.ValeurMax;
                }
                return mDonnees.Max;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (mDonneesBar == null)
                return;

            // AutoScrollPosition.X is zero or negative, so adding it shifts everything left as the
            // user scrolls.
            int margeXHorsPanel = AutoScrollPosition.X;
            int hautAzonetrace = Height - marginAxe - Marge;
            int axeX = margeXHorsPanel + marginAxe;
            int axeY = Height - marginAxe;
            // Pixels per unit of count. For example, a 640-pixel-high panel gives 640 - 60 - 120 =
            // 460, and with mMaxY = 23 each count takes 20 pixels.
            float pixelPourUnePersonne = (float)hautAzonetrace / mMaxY;
            int lgeurCodeEtat = mCodeEtatBar.Count * LargeurBar ;
            int largeurData = mDonneesBar.Length * LargeurBar;

            int lgeurTotal = lgeurCodeEtat + largeurData;

            int hauteurMax = mMaxY;
            // Because hauteurMax equals mMaxY, this is 1 whenever mMaxY is nonzero, so the loop
            // below considers one gridline per count from 0 to mMaxY.
            int personnesParGraduation = mMaxY / hauteurMax;

            using (Font font = new Font(FontFamily.GenericSansSerif, 8))
            using (Pen penBar = new Pen(Color.LightCoral))
            using (Pen penBlanc = new Pen(Color.White))
            using (Pen penAxe = new Pen(Color.Blue))
            using (Brush blancBrush = new SolidBrush(Color.White))
            using (Brush lightBlueBrush = new SolidBrush(Color.LightBlue))
            using (Brush colBrush = new SolidBrush(Color.LightSalmon))
            using (Brush fondBrush = new SolidBrush(Color.DarkGray))
            {
                int lastLabelX = 0;
                if (mCodeEtatBar.Keys.Count > 0)
                {
                    e.Graphics.FillRectangle(fondBrush, new Rectangle(axeX, Marge, lgeurCodeEtat, hautAzonetrace));
                    foreach (int bar in mCodeEtatBar.Keys)
                    {
                        string label = bar.ToString();
                        traceBar(e, ref axeX, axeY, pixelPourUnePersonne, font, penAxe, blancBrush, colBrush, label, ref lastLabelX, mCodeEtatBar[bar]);
                    }
                    axeX+=10;
                    lgeurTotal += 10;
                }
                // Dark background behind the data bars, 10 pixels wider than the bars themselves.
                e.Graphics.FillRectangle(fondBrush, new Rectangle(axeX, Marge, largeurData + 10, hautAzonetrace));
                double val = MinX;
                foreach (int bar in mDonneesBar)
                {
                    // The label of each bar is its class centre, starting at MinX and stepping by
                    // the class width rounded to one decimal.
                    string label = mDonnees.FormatValue(val);
                    traceBar(e, ref axeX, axeY, pixelPourUnePersonne, font, penAxe, blancBrush, lightBlueBrush, label, ref lastLabelX, bar);
                    val += Math.Round(((MaxX - MinX) / (mNbClasse - 1)), 1);
                }
                penBar.Width = 2;
                e.Graphics.DrawLine(penBlanc, margeXHorsPanel + marginAxe, Marge, margeXHorsPanel + marginAxe, axeY);

                penBar.Width = 1;
                int dernierTiretY = axeY;
                int dernierTiretY_DistanceMin = 30;
                int DernierTiretY_Label = int.MaxValue;
                // Draws a gridline only when it is at least 30 pixels above the last labelled one.
                // With 20 pixels per count, lines are drawn at 0, 2, 4 and so on, because count 1
                // lies only 20 pixels above count 0.
                for (int num = 0; num <= hauteurMax; num += 1)
                {
                    // si le tiret estt assez loi du tiret precedent
                    if ((DernierTiretY_Label - dernierTiretY) >= dernierTiretY_DistanceMin)
                    {
                        penBar.Width = 2;
                        if (num != 0)
                            penBar.DashStyle = DashStyle.Dash;
                        e.Graphics.DrawLine(penBlanc, margeXHorsPanel + marginAxe - 10, dernierTiretY, margeXHorsPanel + marginAxe + lgeurTotal + 10, dernierTiretY);
                        penBar.Width = 1;
                        penBar.DashStyle = DashStyle.Solid;

                        e.Graphics.DrawString((personnesParGraduation * num).ToString(), font, blancBrush, 10 + margeXHorsPanel, dernierTiretY);
                        DernierTiretY_Label = dernierTiretY;
                    }
                    // Computes the y position for the next count, which the next iteration tests
                    // against the spacing rule.
                    dernierTiretY = axeY - (int)((num + 1) * personnesParGraduation * pixelPourUnePersonne);
                }
            }
        }

        private void traceBar(PaintEventArgs e, ref int positionX, int positionAxeY, float hauteurEchantillon, Font font, Pen penBar, Brush brushAxe, Brush brushBar, string legende, ref int lastPositionLabel, int val)
        {
            // Bar height is count times pixels per count, truncated, so a very small count can
            // give a height of 0.
            int hauteurBar = (int)(val * hauteurEchantillon);
            Rectangle rectBar = new Rectangle(positionX, positionAxeY - hauteurBar, LargeurBar, hauteurBar);
            if (hauteurBar > 0)
            {
                e.Graphics.FillRectangle(brushBar, rectBar);
                e.Graphics.DrawRectangle(penBar, rectBar);
                // Draws a label only if it starts to the right of the previous label's end plus 2
                // pixels, so labels never overlap and some bars go unlabelled.
                if (lastPositionLabel < positionX)
                {
                    e.Graphics.DrawString(legende, font, brushAxe, positionX, positionAxeY + 10);
                    lastPositionLabel = (int)(positionX + e.Graphics.MeasureString(legende, font).Width) + 2;
                }
            }
            // Every class advances x by 41 pixels, including empty ones that draw nothing, so bars
            // stay aligned with their classes.
            positionX += LargeurBar + 1;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
        }
    }
}
