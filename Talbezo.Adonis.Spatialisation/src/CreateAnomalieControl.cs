/*
 * Shows the anomaly type and returns the typed comment through Description, closing the parent
 * dialog with OK, or with Cancel and an empty Description.
 */
using System;
using System.Windows.Forms;
using Talbezo.Adonis.Ihm;
using Talbezo.Adonis.ModeleMetier.NPlateforme;

namespace Talbezo.Adonis.Spatialisation
{
    public partial class CreateAnomalieControl : UserControl
    {
        public string Description { get; set; }
        public string Commentaire { get { return Description; } set { Description = mTxtAnomalie.Text = value; } }

        public CreateAnomalieControl() { InitializeComponent(); }

        public CreateAnomalieControl(TypeAnomalie typeAno)
        {
            InitializeComponent();
            this.mLblInfo.Text = typeAno.ToString();
        }

        private void btnValider_Click(object sender, EventArgs e)
        {
            this.Description = this.mTxtAnomalie.Text;
            FormUtil.CloseParentDialog(this, DialogResult.OK);
        }

        private void btnAnnuler_Click(object sender, EventArgs e)
        {
            this.Description = "";
            FormUtil.CloseParentDialog(this, DialogResult.Cancel);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (this.IsDisposed)
                return;

            mTxtAnomalie.Focus();
            // Focus is set immediately and again through the FormUtil timer helper.
            FormUtil.DonneFocusAvecTimer(mTxtAnomalie);
        }
    }
}
