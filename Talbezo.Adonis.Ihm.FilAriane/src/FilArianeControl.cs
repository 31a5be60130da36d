/*
 * Lays out a horizontal row of label controls, one per FilElement kept in a linked list, each with
 * an optional title label above it that sits over the header band. AjouteElement appends to the
 * list, then AjouteElementIHM builds, sizes and places the labels and calls Repositionne.
 * Repositionne shifts the whole row left when it overflows, so the last step stays visible.
 * RetirerDernier and Clear undo this, and a click on a label goes through Selectionne, which
 * recolours the row and raises FilSelectionChange.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Talbezo.Adonis.Ihm.FilAriane
{
    public partial class FilArianeControl: UserControl
    {
        /// <summary>
        /// Raised by Selectionne only when the given control belongs to a listed element, with that
        /// element as the argument and this control as sender.
        /// </summary>
        public event EventHandler<FilSelectionChangeEventArgs> FilSelectionChange;

        /// <summary>
        /// Pixels added to each measured label width, and also the gap left between labels when
        /// Repositionne lays the row out again.
        /// </summary>
        const int spacing = 10;

        #region Private Fields

        /// <summary>
        /// Kept in display order: First is the leftmost step and Last the newest, which
        /// AjouteElement and Repositionne rely on.
        /// </summary>
        LinkedList<FilElement> elements = new LinkedList<FilElement>();
        private bool mAfficheTitre;

        #endregion Private Fields

        #region Public Constructors

        public FilArianeControl()
        {
            InitializeComponent();
            AutoScroll = false;
            BackColor = Color.Transparent;
            mLblHeader.Text = "";

            mLblHeader.ForeColor = Color.White;
            AfficheTitre = true;
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// Enumerates the live list from first to last, so it reflects later additions and
        /// removals.
        /// </summary>
        public IEnumerable<FilElement> Elements
        {
            get { return this.elements; }
        }

        /// <summary>
        /// Shows or hides the header band; only elements added afterwards get a title label and
        /// start below the band, while existing ones keep their layout.
        /// </summary>
        public bool AfficheTitre
        {
            get
            {
                return this.mAfficheTitre; 
            }
            set 
            {
                this.mLblHeader.Visible = value;
                this.mAfficheTitre =value;
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Returns the removed element, or null when the row is empty; its controls are detached
        /// only if they are still children, and the remaining row is laid out again so it can
        /// scroll back into view.
        /// </summary>
        public FilElement RetirerDernier()
        {
            if (this.elements.Count > 0)
            {
                FilElement element = this.elements.Last.Value;
                this.elements.RemoveLast();
                if (this.Controls.Contains(element.ElementIhm))
                {
                    this.Controls.Remove(element.ElementIhm);
                    if (element.TitreIhm != null)
                    {
                        this.Controls.Remove(element.TitreIhm);
                    }
                    Repositionne();
                }
                return element;
            }
            return null;
        }

        /// <summary>
        /// Does nothing when the list is already empty; otherwise removes and disposes the controls
        /// of every element, keeping the header band, and forgets all elements.
        /// </summary>
        public void Clear()
        {
            if (this.elements.Count > 0)
            {
                foreach (FilElement element in this.elements)
                {
                    element.ElementIhm.Dispose();
                    if (element.TitreIhm != null)
                    {
                        element.TitreIhm.Dispose();
                    }
                }
                this.elements.Clear();
            }
        }

        public FilElement AjouteElement(string titre, string texte)
        {
            FilElement element = new FilElement(titre, texte);

            // A new step starts at the right edge of the previous label, whose width already
            // includes spacing; the first step starts at 0.
            int positionElement = 0;
            if (this.elements.Count > 0)
            {
                positionElement = this.elements.Last.Value.ElementIhm.Right;
            }
            // Added before its controls are built, so Repositionne sees the new element as Last.
            this.elements.AddLast(element);

            AjouteElementIHM(element, positionElement);

            return element;
        }

        private void AjouteElementIHM(FilElement element, int position)
        {
            // Controls are built only once per element; the click handler passes the clicked label
            // to Selectionne.
            if (element.ElementIhm == null)
            {
                element.ElementIhm = new Label() { TextAlign = ContentAlignment.MiddleLeft, TabStop = false };
                element.ElementIhm.Click += (sender, eventArgs) => Selectionne(sender as Control);
                if (this.AfficheTitre)
                {
                    element.TitreIhm = new Label() { TextAlign = ContentAlignment.MiddleLeft, TabStop = false };
                    element.TitreIhm.BackColor = this.mLblHeader.BackColor;
                    element.TitreIhm.ForeColor = this.mLblHeader.ForeColor;
                    element.TitreIhm.Font = this.Font;
                }
                element.ElementIhm.Font = this.Font;
            }
            
            element.ElementIhm.Left = position;
            if (this.AfficheTitre)
            {
                // With titles shown, the label starts under the header band and fills the rest of
                // the height, e.g. a control 73 high with the band bottom at 37 gives 36.
                element.ElementIhm.Top = this.mLblHeader.Bottom;
            }
            element.ElementIhm.Text = element.Label;
            element.ElementIhm.Height = this.Height - element.ElementIhm.Top;

            if (element.TitreIhm != null)
            {
                element.TitreIhm.Left = position;
                element.TitreIhm.Text = element.Titre;
                element.TitreIhm.Height = this.mLblHeader.Height;
            }


            using (Graphics gp = CreateGraphics())
            {
                // Width is the wider of text and title, both measured with the label font, plus
                // spacing: text 60.4 and title 80.7 give 80 + 10 = 90, and the title gets the same
                // width.
                SizeF sizeElement = gp.MeasureString(element.ElementIhm.Text, element.ElementIhm.Font);
                if (element.TitreIhm != null)
                {
                    SizeF sizeTitre = gp.MeasureString(element.TitreIhm.Text, element.ElementIhm.Font);
                    if (sizeTitre.Width > sizeElement.Width)
                    {
                        sizeElement.Width = sizeTitre.Width;
                    }
                }
                element.ElementIhm.Width = (int)sizeElement.Width + spacing;
                if (element.TitreIhm != null)
                {
                    element.TitreIhm.Width = element.ElementIhm.Width;
                }
            }

            if (!Controls.Contains(element.ElementIhm))
            {
                this.Controls.Add(element.ElementIhm);
                if (element.TitreIhm != null)
                {
                    this.Controls.Add(element.TitreIhm);
                    // Index 0 brings the title to the front, so it draws over the header label
                    // spanning the top.
                    this.Controls.SetChildIndex(element.TitreIhm, 0);
                }

                Repositionne();
            }
        }

        /// <summary>
        /// Highlights the element as if its label were clicked; a null element throws
        /// NullReferenceException.
        /// </summary>
        public void Selectionne(FilElement element)
        {
            Selectionne(element.ElementIhm);
        }

        private void Selectionne(Control elementIhm)
        {
            FilElement modifie = null;

            foreach (FilElement element in this.elements)
            {
                if (elementIhm != element.ElementIhm)
                {
                    element.ElementIhm.BackColor = this.BackColor;
                }
                else
                {
                    Color couleurTexte = element.ElementIhm.ForeColor;
                    // The highlight is the inverse of the text colour, e.g. ForeColor (0, 64, 192)
                    // gives (255, 191, 63); every other label gets the control's BackColor.
                    element.ElementIhm.BackColor = Color.FromArgb(255 - couleurTexte.R, 255 - couleurTexte.G , 255 - couleurTexte.B);
                    modifie = element;
                }
            }
            if (modifie != null && FilSelectionChange != null)
            {
                FilSelectionChange(this, new FilSelectionChangeEventArgs(modifie));
            }
        }

        private void Repositionne()
        {
            if (this.elements.Count > 0)
            {
                FilElement first = this.elements.First.Value;
                FilElement last = this.elements.Last.Value;
                // Span from the first label's left edge to the last one's right edge, plus
                // spacing: Left 0 and Right 400 give 410.
                int tailleTotale = last.ElementIhm.Right - first.ElementIhm.Left + spacing;

                int position = 0;
                if (tailleTotale > this.Width)
                {
                    // An overflowing row starts left of 0 so the newest step ends inside: width
                    // 300 and span 410 give a start of -110.
                    position = this.Width - tailleTotale;
                }

                // Lays the row out again when it overflows, or when an earlier scroll left it
                // partly hidden but it now fits, in which case it restarts at 0; otherwise
                // positions are kept.
                if (position < 0 || first.ElementIhm.Left < 0)
                {
                    foreach (FilElement element in this.elements)
                    {
                        if (element.TitreIhm != null)
                        {
                            element.TitreIhm.Location = new Point(position, element.TitreIhm.Top);
                        }

                        element.ElementIhm.Location = new Point(position, element.ElementIhm.Top);
                        // Each title follows its label's x, and the next label starts at this
                        // one's right edge, whose width already includes spacing.
                        position = element.ElementIhm.Right;
                    }
                }
            }
        }
        #endregion Public Methods
    }
}
