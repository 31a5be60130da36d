/*
 * A user control with a FilArianeControl on top and a content panel that shows one view at a time.
 * AfficheVue swaps the view in the panel and disposes the one it replaces, and focus received by
 * the control is passed on to the hosted view.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Talbezo.Adonis.Ihm.FilAriane;
using Talbezo.Adonis.ModeleMetier.NPlateforme;

namespace Talbezo.Adonis.Spatialisation
{
    /// <summary>
    /// UserControl hébergeant les vues de la spatialisation
    /// </summary>
    public partial class SpatialisationControl : UserControl
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public SpatialisationControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Obtient le control filAriane.
        /// </summary>
        public FilArianeControl FilArianeControl
        {
            get
            {
                return mFilArianeControl;
            }
        }

        public void AfficheVue(Control ctl)
        {
            // Showing the view that is already hosted does nothing, which also keeps it from being
            // disposed below.
            if(!mPanelContent.Controls.Contains(ctl))
            {
                // Children are copied out before Clear so they can still be disposed afterwards; a
                // view that has been replaced is disposed and must not be shown again.
                var lControls = new List<Control>();
                foreach(Control c in mPanelContent.Controls)
                {
                    lControls.Add(c);
                }
                mPanelContent.Controls.Clear();
                foreach(Control c in lControls)
                {
                    c.Dispose();
                }
                // Passing null leaves the panel empty.
                if(ctl != null)
                {
                    mPanelContent.Controls.Add(ctl);
                    ctl.Left = 0;
                    ctl.Top = 0;
                    // The view is sized to the panel once here; later resizes of the panel are not
                    // applied to it by this method.
                    ctl.Height = mPanelContent.Height;
                    ctl.Width = mPanelContent.Width;
                    this.SelectNextControl(ctl, false, true, true, false);
                    ctl.Focus();
                }
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            if(IsDisposed)
            {
                return;
            }
            base.OnGotFocus(e);
            // Donne le focus au premier contrôle intègré dans ce UC.
            if(mPanelContent.Controls.Count > 0)
            {
                mPanelContent.Controls[0].Focus();
            }
        }
    }
}
