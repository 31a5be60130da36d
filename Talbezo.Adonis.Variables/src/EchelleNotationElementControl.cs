/*
 * Shows one rating-scale entry as three side-by-side parts: its text, an optional picture and its
 * value. The picture is loaded from an "echelles" folder under the current working directory of
 * ModelMetierDao. AttacheNotation must be called to fill the display, and each call disposes the
 * previous bitmap. Clicking the control or its picture selects it. Selecting paints the three
 * children with the configured selection colour, takes focus and raises ActiveSelection.
 * Deselecting restores the background colour captured at construction.
 */
using System;
using System.IO;
using System.Windows.Forms;

using Talbezo.Adonis.Ihm.Configuration;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.Services.Dao;

namespace Talbezo.Adonis.Variables
{
    internal class EchelleNotationElementControl : UserControl
    {
        /// <summary>
        /// Read once from the configuration singleton when the control is built, so later
        /// configuration changes do not reach existing entries.
        /// </summary>
        private readonly System.Drawing.Color mColorSelection = AdonisConfiguration.Instance.SaisieSelectionListeCouleur;
        /// <summary>
        /// Holds the designer background colour. It is captured before the control's own BackColor
        /// is turned black and is used to repaint the children on deselection.
        /// </summary>
        private readonly System.Drawing.Color mColorNonSelection;

        public EchelleNotationElementControl()
        {
            this.InitializeComponent();
            // Must be read before the next line, which overwrites BackColor. The black background
            // then shows through the gaps left by the layout (447 to 453 and 586 to 592), drawing
            // dark separators between the parts.
            this.mColorNonSelection = this.BackColor;
            this.BackColor = System.Drawing.Color.Black;
            this.changeCouleurFond(this.mColorNonSelection);
            mLblTexte.Capture = false;
            mLblValeur.Capture = false;
            // Clicks on the picture box do not reach this control's OnClick, so the picture box
            // gets its own handler that selects the entry.
            this.mPictureBox.Click += (source, evt) => { this.Selected = true; };
            this.mLblTexte.Click += (source, evt) => { this.Selected = true; };
            this.mLblValeur.Click += (source, evt) => { this.Selected = true; };
        }

        public Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables.Notation Notation
        {
            get;
            private set;
        }

        /// <summary>
        /// Raised only on a change to selected, never on deselection, with this control as sender.
        /// </summary>
        internal event EventHandler ActiveSelection;

        /// <summary>
        /// The notation must not be null because it is read at once. The value is formatted with
        /// the current culture, so the decimal separator follows the user's locale.
        /// </summary>
        public void AttacheNotation(Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables.Notation notation)
        {
            this.Notation = notation;
            this.mLblValeur.Text = notation.Valeur.ToString(System.Globalization.CultureInfo.CurrentCulture);
            this.mLblTexte.Text = notation.Texte;
            // The old bitmap is released before being replaced, so calling this again on the same
            // control does not pile up GDI handles.
            if (this.mBitmap != null)
            {
                this.mBitmap.Dispose();
            }
            this.mBitmap = null;
            if (notation.Image != null)
            {
                // Builds RepertoireCourant/echelles/Image. A missing file leaves the picture empty
                // instead of throwing, and a Bitmap built from a path keeps that file locked while
                // the bitmap lives.
                string chemin = Path.Combine(ModelMetierDao.Instance.RepertoireCourant, "echelles");
                chemin = Path.Combine(chemin, notation.Image);
                if (File.Exists(chemin))
                {
                    this.mBitmap = new System.Drawing.Bitmap(chemin);
                }
            }
            this.mPictureBox.Image = this.mBitmap;
        }

        private System.Drawing.Bitmap mBitmap;

        /// <summary>
        /// Setting the current value again does nothing, and so does setting any value after
        /// disposal. Setting true twice therefore raises ActiveSelection only once.
        /// </summary>
        internal bool Selected
        {
            get
            {
                return this.mSelected;
            }
            set
            {
                if (this.mSelected != value)
                {
                    if (!this.IsDisposed)
                    {
                        this.mSelected = value;
                        if (this.mSelected)
                        {
                            this.changeCouleurFond(this.mColorSelection);
                            this.Focus();
                            if (this.ActiveSelection != null)
                            {
                                this.ActiveSelection(this, EventArgs.Empty);
                            }
                        }
                        else
                        {
                            this.changeCouleurFond(this.mColorNonSelection);
                        }
                    }
                }
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            this.Selected = true;
        }

        /// <summary>
        /// Only the three children are recoloured. The control's own background stays black.
        /// </summary>
        private void changeCouleurFond(System.Drawing.Color color)
        {
            this.mLblTexte.BackColor = color;
            this.mPictureBox.BackColor = color;
            this.mLblValeur.BackColor = color;
        }

        private bool mSelected;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (null != components)
                {
                    components.Dispose();
                }
                if (this.mBitmap != null)
                {
                    this.mBitmap.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label mLblTexte;
        private System.Windows.Forms.PictureBox mPictureBox;
        private System.Windows.Forms.Label mLblValeur;

        private void InitializeComponent()
        {
            this.mLblTexte = new System.Windows.Forms.Label();
            this.mPictureBox = new System.Windows.Forms.PictureBox();
            this.mLblValeur = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mLblTexte
            // 
            this.mLblTexte.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mLblTexte.BackColor = System.Drawing.Color.FromArgb(128, 192, 255);
            this.mLblTexte.Location = new System.Drawing.Point(0, 0);
            this.mLblTexte.Name = "mLblTexte";
            this.mLblTexte.Size = new System.Drawing.Size(447, 52);
            this.mLblTexte.Text = "TEXTE";
            // 
            // mPictureBox
            // 
            this.mPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mPictureBox.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.mPictureBox.Location = new System.Drawing.Point(453, 0);
            this.mPictureBox.Name = "mPictureBox";
            this.mPictureBox.Size = new System.Drawing.Size(133, 52);
            this.mPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // mLblValeur
            // 
            this.mLblValeur.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mLblValeur.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            this.mLblValeur.Location = new System.Drawing.Point(592, 0);
            this.mLblValeur.Name = "mLblValeur";
            this.mLblValeur.Size = new System.Drawing.Size(93, 52);
            this.mLblValeur.Text = "Valeur";
            // 
            // EchelleNotationElementControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.mLblValeur);
            this.Controls.Add(this.mPictureBox);
            this.Controls.Add(this.mLblTexte);
            this.Name = "EchelleNotationElementControl";
            this.Size = new System.Drawing.Size(688, 52);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
