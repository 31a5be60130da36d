/*
 * Provides a borderless, always-on-top dialog with a coloured title bar, an optional OK button and
 * one content control that fills the panel below. Setting the content sizes the window, centres it
 * on the primary screen's working area and gives focus to the content. Activation, focus on the
 * form and focus on the panel all repeat that focus step. ShowDialog starts a 300 ms timer that
 * refocuses the form once after opening. The constructor can also let Escape close the dialog with
 * Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace Talbezo.Adonis.Ihm
{
    /// <summary>
    /// affichage d'une fenêtre non plein ecran + controle éventuel
    /// </summary>
    public partial class NonFullScreenForm : Form
    {


        public string Titre
        {
            get { return label1.Text; }
            set
            {
                // A null title keeps the current text.
                if (value != null)
                {
                    label1.Text = value;
                }
            }
        }
        public Control Content
        {
            get
            {
                // The panel holds at most one control: its first child is the content, or null
                // when the panel is empty.
                if (mPanelContent.Controls.Count > 0)
                {
                    return mPanelContent.Controls[0];
                }
                else
                {
                    return null;
                }
            }
            private
            set
            {
                if (mPanelContent.Controls.Count > 0)
                {
                    // Replacing the content removes the previous control from the panel.
                    mPanelContent.Controls.Clear();
                }

                if (value != null)
                {
                    // The size is read before docking, because after DockStyle.Fill the control
                    // would take the panel's size instead.
                    ResizeForm(value.Size);
                    mPanelContent.Controls.Add(value);
                    value.Dock = DockStyle.Fill;
                    gereFocus();
                }
            }
        }

        public bool OkButtonVisible
        {
            get
            {
                return mBtnOk.Visible;
            }
            set
            {
                mBtnOk.Visible = value;
            }
        }

        public void ResizeForm(Size size)
        {
	    // Adds 8 to the width, and 12 plus the title height to the height, capping each at the
	    // working area. For example, a 300×145 content with a 39-pixel title gives 308×196.
	    int width = size.Width + 8;
            if (width > Screen.PrimaryScreen.WorkingArea.Width)
            {
                width = Screen.PrimaryScreen.WorkingArea.Width;
            }
            int height = 12 + label1.Size.Height + size.Height;
            if (height > Screen.PrimaryScreen.WorkingArea.Height)
            {
                height = Screen.PrimaryScreen.WorkingArea.Height;
            }
            this.Size = new Size(width, height); ;
            Refresh();
            // Centres the form using the working area's width and height.
            int x = Screen.PrimaryScreen.WorkingArea.X + (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
            int y = Screen.PrimaryScreen.WorkingArea.Y + (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
            Location = new Point(x, y);
        }

        public NonFullScreenForm(string titre, Control content, bool gereEscape)
        {
            InitializeComponent();
            Titre = titre;
            Content = content;
            this.TopMost = true;
            // The timer stays off until ShowDialog, so the refocus happens once, right after the
            // dialog opens.
            mTimer.Enabled = false;
            mTimer.Interval = 300;
            // désactivation de la timbale due à la modification de contenu dans des controles
            mTimer.Tick +=
            delegate(object source, EventArgs args)
            {
                // Fires only once: the timer disables itself before refocusing.
                mTimer.Enabled = false;
                Focus();
            };
            if (gereEscape)
            {
                // permet la gestion de la touche echap
                this.KeyPreview = true;
                this.KeyPress +=
                delegate(object source, KeyPressEventArgs args)
                {
                    if (args.KeyChar == (char)27)
                    {
                        FormUtil.CloseDialog(this, DialogResult.Cancel);
                    }
                };
            }


        }

        /// <summary>
        ///     Libère la référence au control missionné par cette boite de dialog
        /// </summary>
        public void DetachContent()
        {
            // Removes the content from the panel, so the caller can reuse or dispose of it after
            // the dialog.
            this.Content = null;

        }
        
        /// <summary>
        /// This method hides Form.ShowDialog rather than overriding it. The timer therefore starts
        /// only when the call is made through a NonFullScreenForm reference.
        /// </summary>
        public DialogResult ShowDialog()
        {
            mTimer.Enabled = true;

            return base.ShowDialog();
        }


        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            gereFocus();

        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            gereFocus();
        }

        private void mPanelContent_GotFocus(object sender, EventArgs e)
        {
            gereFocus();
        }

        /// <summary>
        ///     si pas de focus on en donne au control effectif
        /// </summary>
        private void gereFocus()
        {
            // Content that is missing or disposed is skipped, so focus is never given to a
            // disposed control.
            if (Content != null && Content.IsDisposed == false)
            {
                Content.Focus();
            }
        }
    }
}
