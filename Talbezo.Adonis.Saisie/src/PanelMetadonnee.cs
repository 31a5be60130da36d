/*
 * Frames one metadata screen in an inner panel above two buttons that move the shared
 * ControleurMetadonnee.Instance forward and back between screens.
 */
using System;
using System.Windows.Forms;

namespace Talbezo.Adonis.Saisie
{
    public partial class PanelMetadonnee : UserControl
    {
        public PanelMetadonnee()
        {
            InitializeComponent();
        }

        public Control Content
        {
            get
            {
                if (panel1.Controls.Count == 0)
                {
                    return null;
                }
                else
                {
                    return panel1.Controls[0];
                }
            }
            set
            {
                // Null is ignored and the current screen stays. Any other value replaces it, so
                // the panel holds exactly one child, and the getter returns that child.
                if (value != null)
                {
                    panel1.Controls.Clear();
                    panel1.Controls.Add(value);
                }
            }
        }

        public void EnableValider(bool enable)
        {
            mBtnValider.Enabled = enable;
        }

        /// <summary>
        /// Wired to mBtnValider and moves to the next screen; button2_Click is wired to
        /// mBtnTerminer and moves to the previous one.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            ControleurMetadonnee.Instance.EcranSuivant();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            ControleurMetadonnee.Instance.EcranPrecedent();
        }
    }
}
