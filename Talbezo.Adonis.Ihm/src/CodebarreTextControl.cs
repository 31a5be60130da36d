/*
 * Implements a barcode entry field that paints its own text and collects a code either from raw
 * key presses or through a modal prompt. While entry is in progress, key presses add to the
 * current code. A one-second timer, restarted by every key press, ends entry, repaints and raises
 * CodebarreSaisie. A handler can cancel, which clears the code; otherwise focus moves to the next
 * control of the parent form. The field turns green while it has focus and gets its earlier back
 * colour back when focus leaves.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talbezo.Adonis.Ihm
{
    public partial class CodebarreTextControl : UserControl
    {
        /// <summary>
        /// True from the moment a code is accepted or begun until the timer tick. While true, each
        /// key press is appended to the code and the placeholder is drawn instead of the code.
        /// </summary>
        private bool mSaisieEnCours = false;
        private Timer mCodebarFinished;
        private Color mNonFocusBackColor;
        public string CodeCourant
        {
            get { return mCodeCourant; }
        }
        private string mCodeCourant = "";

        public CodebarreTextControl()
        {
            InitializeComponent();
            // detecte la fin de saisie
            mCodebarFinished = new Timer();
            Disposed += delegate(object source, EventArgs evt)
            {
                mCodebarFinished.Enabled = false;
                mCodebarFinished.Dispose();
            };
            // One second with no key press marks the end of the code.
            mCodebarFinished.Interval = 1000;
            mCodebarFinished.Tick +=
            delegate(object source, EventArgs evt)
            {
                mCodebarFinished.Enabled = false;
                mSaisieEnCours = false;
                // Repaints now that entry is over, so the code itself replaces the placeholder.
                Refresh();
                // The event is raised only when there is a code. An empty code just ends entry.
                if (CodebarreSaisie != null && !string.IsNullOrEmpty(mCodeCourant))
                {
                    CodeBarreSaisieEventArgs e = new CodeBarreSaisieEventArgs();
                    CodebarreSaisie(this, e);
                    if (e.Cancel)
                    {
                        // The code is discarded, and the placeholder returns at the next repaint.
                        Clear();
                    }
                    else
                    {
                        var form = FormUtil.GetParentForm(this);
                        if (form != null)
                        {
                            // sélection du prochain control de saisie
			                // Recherche du prochain control
                            form.SelectNextControl(this, true, true, true, true);
                        }
                        
                    }
                }
            };
            this.TabStop = true;
        }

        /// <summary>
        /// Empties the code. It does not repaint.
        /// </summary>
        public void Clear()
        {
            mCodeCourant = "";
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (SolidBrush brush = new SolidBrush(Color.Ivory))
            {
                // The placeholder is drawn while entry is in progress, so a partial code is never
                // shown.
                if (string.IsNullOrEmpty(mCodeCourant) || mSaisieEnCours == true)
                {
                    e.Graphics.DrawString("-CODE-", Font, brush, 1, 1);
                }
                else
                {
                    e.Graphics.DrawString(mCodeCourant, Font, brush, 1, 1);
                }

            }
        }

        /// <summary>
        ///     GEstion de la couleur en cas de focus
        /// </summary>
        /// <param name="e"></param>
        protected override void OnGotFocus(EventArgs e)
        {
            if(IsDisposed) return;
            base.OnGotFocus(e);
            // Saves the back colour before overwriting it, so that OnLostFocus restores the colour
            // the field had without focus.
            mNonFocusBackColor = this.BackColor;
            BackColor = Color.ForestGreen;
        }

        /// <summary>
        ///     GEstion de la couleur en cas de focus
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            BackColor = mNonFocusBackColor;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Disabling the timer here and re-enabling it at the end of the method restarts the
            // one-second countdown on every key press.
            mCodebarFinished.Enabled = false;
            char key = e.KeyChar;
            if (mSaisieEnCours)
            {
                // While entry is in progress, every character is appended without filtering, Enter
                // included.
                mCodeCourant += e.KeyChar.ToString();

            }
            else if (key == 13 || char.IsLetterOrDigit(key))
            {

                // Outside entry, Enter or a letter or digit opens the prompt. The prompt is
                // pre-filled with the current code or, when there is none, with the key typed:
                // pressing 'A' on an empty field opens the box showing 'A'.
                string defValue = mCodeCourant;
                if (string.IsNullOrEmpty(defValue) && e.KeyChar != 13)
                {
                    defValue = "" + e.KeyChar;
                }
                string codeBarre = TextInputControl.OpenInputBox(
                    "Code barre", "Veuillez saisir le code barre",
                    defValue);
                // If the prompt is cancelled or returns empty text, the code and the state stay
                // unchanged, so the timer stays off.
                if (!string.IsNullOrEmpty(codeBarre))
                {
                    mCodeCourant = codeBarre;
                    mSaisieEnCours = true;
                }
            }
            // The timer runs only while entry is in progress.
            mCodebarFinished.Enabled = mSaisieEnCours;
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
             // A key-up whose key code has all the bits of 229 set restarts entry with an empty
             // code, so the key presses that follow build the code directly.
             if (((int)e.KeyCode & 229) == 229)
            {
                mCodeCourant = "";
                mSaisieEnCours = true;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // Clicking gives the field focus so that it receives the key presses.
            Focus();
        }

        #region Evenements
        public event EventHandler<CodeBarreSaisieEventArgs> CodebarreSaisie;

        #endregion

        /// <summary>
        /// Lets a CodebarreSaisie handler reject the code. Setting Cancel to true clears the code
        /// instead of moving focus.
        /// </summary>
        public class CodeBarreSaisieEventArgs : EventArgs
        {
            public bool Cancel { get; set; }
        }
    }
}
