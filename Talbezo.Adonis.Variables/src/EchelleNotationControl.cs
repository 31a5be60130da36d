/*
 * Lets the user pick one notation from a rating scale, shown as a scrolling vertical stack of
 * element controls, then confirm or cancel to close the hosting dialog. AttacheEchelle must run
 * first: it builds one element per notation, preselects any whose value or text matches the given
 * string, and subscribes to each element's selection event so the previous choice is cleared and
 * OK is enabled. Up, Down and Enter are caught both on the control and on the parent form through
 * key preview, to move the selection and validate. SelectedNotation then exposes the chosen
 * notation.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using System.Globalization;
using Talbezo.Adonis.Ihm;

namespace Talbezo.Adonis.Variables
{
    public class EchelleNotationControl : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Elements in the same order as echelle.Notations, so an index here is the position used
        /// for Up/Down navigation; null until AttacheEchelle runs.
        /// </summary>
        List<EchelleNotationElementControl> mElements;
        /// <summary>
        /// Element currently selected, or null before any choice and after Annuler.
        /// </summary>
        EchelleNotationElementControl mSelectedNotation;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne pas modifier 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.mNotationPanel = new System.Windows.Forms.Panel();
            this.mBtnOk = new System.Windows.Forms.Button();
            this.mBtnAnnuler = new System.Windows.Forms.Button();
            this.mLblInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mNotationPanel
            // 
            this.mNotationPanel.Anchor = System.Windows.Forms.AnchorStyles.Top
            | System.Windows.Forms.AnchorStyles.Bottom
            | System.Windows.Forms.AnchorStyles.Left
            | System.Windows.Forms.AnchorStyles.Right;
            this.mNotationPanel.AutoScroll = true;
            this.mNotationPanel.Location = new System.Drawing.Point(2, 3);
            this.mNotationPanel.Name = "mNotationPanel";
            this.mNotationPanel.Size = new System.Drawing.Size(517, 319);
            // 
            // mBtnOk
            // 
            this.mBtnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom
            | System.Windows.Forms.AnchorStyles.Left;
            this.mBtnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mBtnOk.Location = new System.Drawing.Point(17, 372);
            this.mBtnOk.Name = "mBtnOk";
            this.mBtnOk.Size = new System.Drawing.Size(218, 40);
            this.mBtnOk.TabIndex = 9;
            this.mBtnOk.Text = "Valider";
            this.mBtnOk.Click += new System.EventHandler(this.mBtnOk_Click);
            // 
            // mBtnAnnuler
            // 
            this.mBtnAnnuler.Anchor = System.Windows.Forms.AnchorStyles.Bottom
            | System.Windows.Forms.AnchorStyles.Right;
            this.mBtnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mBtnAnnuler.Location = new System.Drawing.Point(278, 372);
            this.mBtnAnnuler.Name = "mBtnAnnuler";
            this.mBtnAnnuler.Size = new System.Drawing.Size(218, 40);
            this.mBtnAnnuler.TabIndex = 10;
            this.mBtnAnnuler.Text = "Annuler";
            this.mBtnAnnuler.Click += new System.EventHandler(this.mBtnAnnuler_Click);
            // 
            // mLblInfo
            // 
            this.mLblInfo.Anchor = System.Windows.Forms.AnchorStyles.Bottom
            | System.Windows.Forms.AnchorStyles.Left
            | System.Windows.Forms.AnchorStyles.Right;
            this.mLblInfo.ForeColor = System.Drawing.Color.FromArgb(255, 128, 128);
            this.mLblInfo.Location = new System.Drawing.Point(3, 325);
            this.mLblInfo.Name = "mLblInfo";
            this.mLblInfo.Size = new System.Drawing.Size(516, 40);
            // 
            // EchelleNotationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(240F, 240F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.mLblInfo);
            this.Controls.Add(this.mBtnAnnuler);
            this.Controls.Add(this.mBtnOk);
            this.Controls.Add(this.mNotationPanel);
            this.Name = "EchelleNotationControl";
            this.Size = new System.Drawing.Size(522, 416);
            this.Resize += new System.EventHandler(this.EchelleNotationControl_Resize);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel mNotationPanel;
        private System.Windows.Forms.Button mBtnOk;
        private System.Windows.Forms.Button mBtnAnnuler;
        private System.Windows.Forms.Label mLblInfo;

        public EchelleNotationControl()
        {
            this.InitializeComponent();
            // Runs the resize logic once so the two buttons are split correctly before any Resize
            // event fires.
            EchelleNotationControl_Resize(this, EventArgs.Empty);
        }

        public EchelleNotation Echelle { get; private set; }

        public Notation SelectedNotation
        {
            get
            {
                if (this.mSelectedNotation != null)
                {
                    return this.mSelectedNotation.Notation;
                }
                return null;
            }
        }

        /// <summary>
        /// OK starts disabled even when a value is preselected, because preselection happens before
        /// the element's handler is attached; only a later selection event enables it. With several
        /// matches mSelectedNotation ends on the last one.
        /// </summary>
        public void AttacheEchelle(EchelleNotation echelle, string selectedValue)
        {
            this.Echelle = echelle;
            mElements = new List<EchelleNotationElementControl>();
            this.mSelectedNotation = null;
            this.mBtnOk.Enabled = false;
            int top = 0;
            // For an exclusive scale from 0 to 10 this reads "Echelle exclusive, entre 0 - 10".
            this.mLblInfo.Text = String.Format(CultureInfo.CurrentCulture,"Echelle {0}, entre {1} - {2}", echelle.Exclusif ? "exclusive" : "non exclusive", echelle.ValeurMin, echelle.ValeurMax);
            foreach (Notation notation in echelle.Notations)
            {
                EchelleNotationElementControl element = new EchelleNotationElementControl();
                element.AttacheNotation(notation);
                if (!string.IsNullOrEmpty(selectedValue))
                {
                    // Valeur is formatted with the current culture, so selectedValue must use that
                    // same culture; the match on Texte is exact and case-sensitive.
                    if(notation.Valeur.ToString(CultureInfo.CurrentCulture).Equals(selectedValue)||notation.Texte.Equals(selectedValue))
                    {
                        this.mSelectedNotation = element;
                        this.mSelectedNotation.Selected = true;
                    }
                }
                // Reacts only when the element reports itself selected: it clears the previous
                // element, enables OK and records the new one.
                element.ActiveSelection += (source, evt) =>
                    {
                        var routeElement = source as EchelleNotationElementControl;
                        if (routeElement != null && routeElement.Selected)
                        {
                            if(this.mSelectedNotation!=null && this.mSelectedNotation!=routeElement && routeElement.Selected)
                            {
                                this.mSelectedNotation.Selected = false;
                            }
                            this.mBtnOk.Enabled = true;
                            this.mSelectedNotation = routeElement;
                        }
                    };
                // Stacks elements with a one-pixel gap; elements 40 high get tops 0, 41, 82.
                element.Top = top;
                element.Left = 1;
                element.Width = this.Width - 2;
                top = element.Bottom + 1;
                this.mElements.Add(element);
                this.mNotationPanel.Controls.Add(element);
                // Anchoring left and right lets elements follow later width changes of the panel.
                element.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            }
        }

        private void EchelleNotationControl_Resize(object sender, EventArgs e)
        {
            // With Width 522 and mBtnOk.Left 17, both buttons are 261 - 17 - 2 = 242 wide and
            // Annuler starts at 263, leaving a 4-pixel gap around the centre.
            int buttonWidth = Width / 2 - this.mBtnOk.Left-2;
            this.mBtnOk.Width = buttonWidth;
            this.mBtnAnnuler.Width = buttonWidth;
            this.mBtnAnnuler.Left = Width / 2 + 2;
        }

        private void mBtnOk_Click(object sender, EventArgs e)
        {
            // Valider, by click or Enter, does nothing without a selection.
            if (mSelectedNotation != null)
            {
                this.CloseParentDialog(DialogResult.OK);
            }
        }

        private void mBtnAnnuler_Click(object sender, EventArgs e)
        {
            // Cleared before closing so SelectedNotation returns null after a cancel.
            mSelectedNotation = null;
            this.CloseParentDialog(DialogResult.Cancel);
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);

            // Key preview sends arrow keys and Enter here even when a child control has focus;
            // removing the handler before adding keeps a single subscription when the parent
            // changes again.
            var form = this.GetParentForm();
            if (form != null)
            {
                form.KeyPreview = true;
                form.KeyDown -= parent_KeyDown;
                form.KeyDown += parent_KeyDown;
            }
        }

        void parent_KeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = this.handleKey(e.KeyCode);            
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            e.Handled = handleKey (e.KeyCode); 
        }

        /// <summary>
        /// Returns true only for Down, Up and Enter, which become handled; other keys pass through.
        /// </summary>
        bool handleKey (Keys keycode)
        {
            bool result = true;
            if (keycode == Keys.Down)
            {// Down
                this.selectElement(true);     
            }
            else if (keycode == Keys.Up)
            {// Up
                this.selectElement(false);
            }
            else if (keycode == Keys.Enter)
            {// Enter
                this.mBtnOk_Click(this, EventArgs.Empty);
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Out-of-range indexes are ignored, so there is no wrap at either end; with no selection
        /// the first element is chosen whatever the direction. Setting Selected does not update
        /// mSelectedNotation here. AttacheEchelle must have run, as mElements is null before.
        /// </summary>
        void selectElement(bool next)
        {
            if (mSelectedNotation != null)
            {
                int currentIndex = mElements.IndexOf(mSelectedNotation);
                if (next)
                {
                    currentIndex++;
                }
                else
                {
                    currentIndex--;
                }

                if (currentIndex >= 0 && currentIndex < this.mElements.Count)
                {
                    this.mElements[currentIndex].Selected = true;
                }
            }
            else if (this.mElements.Count > 0)
            {
                this.mElements[0].Selected = true;
            }
        }
    }
}
