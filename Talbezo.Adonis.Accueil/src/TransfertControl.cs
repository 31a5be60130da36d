/*
 * Shows a home-screen panel with two radio groups: transfer direction (import or export) and
 * transfer medium (file or docking station). IsImport mirrors the import radio, and TypeFichier
 * and TypeStationAccueil read the medium radios directly. The image buttons only check their
 * radio, so all choices are held in the radios.
 */
using Talbezo.Adonis.Ihm;
using Talbezo.Adonis.Services;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Talbezo.Adonis.Accueil
{
    /// <summary>
    /// Exposes the transfer choice through IsImport, TypeFichier and TypeStationAccueil, and the
    /// title through Titre. The constructor makes import the default and disables export when
    /// ProjetSaisieManager reports no transferable project. Clicks on an image button only check
    /// the matching radio, and the export button does nothing while its radio is disabled.
    /// </summary>
    internal class TransfertControl : UserControl, IAccueilContenu
    {
        private IContainer components;
        private RadioButton mRdBtnImport;
        private RadioButton mRdBtnExport;
        private Panel panel1;
        private RadioButton mRdBtnTransfertFichier;
        private RadioButton mRdBtnTransfertStationAccueil;
        private Label label1;
        private ImageButtonControl mBtnImport;
        private ImageButtonControl mBtnExport;
        private ImageButtonControl mBtnTransfertStationAccueil;
        private Panel panel2;

        internal TransfertControl()
        {
            InitializeComponent();

            mRdBtnImport.Checked = true;
            // The designer already checked this radio, so no CheckedChanged fires and the handler
            // is not yet attached; IsImport must be set by hand.
            IsImport = true;
            // Only the import radio is watched: checking export unchecks import, which fires this
            // handler and sets IsImport to false.
            mRdBtnImport.CheckedChanged += (source, e) => IsImport = mRdBtnImport.Checked;

            // Evaluated once, at construction; the export radio is not re-enabled if transferable
            // projects appear later.
            mRdBtnExport.Enabled = ProjetSaisieManager.Instance.ProjetsSaisieTransferable.Count > 0;
        }

        /// <summary>
        /// Kept in step with mRdBtnImport only by the constructor's assignment and its
        /// CheckedChanged handler.
        /// </summary>
        internal Boolean IsImport { get; set; }

        /// <summary>
        /// Both medium radios share panel1, so checking one unchecks the other; the file radio
        /// starts checked.
        /// </summary>
        internal Boolean TypeFichier
        {
            get {return mRdBtnTransfertFichier.Checked;}
        }

        internal Boolean TypeStationAccueil
        {
            get { return mRdBtnTransfertStationAccueil.Checked; }
        }

        #region Implementation de IAccueilContenu
        /// <summary>
        /// Constant title required by IAccueilContenu.
        /// </summary>
        public string Titre
        {
            get { return "Veuillez sélectionner le transfert"; }
        }
        #endregion

        private void mBtnImport_Click(object sender, EventArgs e)
        {
            mRdBtnImport.Checked = true;
        }

        private void mBtnExport_Click(object sender, EventArgs e)
        {
            // Setting Checked in code would check even a disabled radio, so this guard keeps
            // export unreachable when no project is transferable.
            if (mRdBtnExport.Enabled)
                mRdBtnExport.Checked = true;
        }

        /// <summary>
        /// The file radio has no image button; the designer checks it by default.
        /// </summary>
        private void mBtnTransfertStationAccueil_Click(object sender, EventArgs e)
        {
            mRdBtnTransfertStationAccueil.Checked = true;
        }

        /// <summary>
        /// Releases the designer's components container; child controls are disposed by the base
        /// class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Loads the button images from the control's resources and places the medium radios in
        /// panel1, so they form a group separate from the direction radios on the control itself.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TransfertControl));
            this.mRdBtnImport = new RadioButton();
            this.mRdBtnExport = new RadioButton();
            this.panel1 = new Panel();
            this.mBtnTransfertStationAccueil = new ImageButtonControl();
            this.mRdBtnTransfertStationAccueil = new RadioButton();
            this.mRdBtnTransfertFichier = new RadioButton();
            this.label1 = new Label();
            this.mBtnImport = new ImageButtonControl();
            this.mBtnExport = new ImageButtonControl();
            this.panel2 = new Panel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            //
            // mRdBtnImport
            //
            this.mRdBtnImport.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mRdBtnImport.Checked = true;
            this.mRdBtnImport.Location = new Point(28, 25);
            this.mRdBtnImport.Name = "mRdBtnImport";
            this.mRdBtnImport.Size = new Size(328, 40);
            this.mRdBtnImport.TabIndex = 1;
            this.mRdBtnImport.Text = "Importer un projet de saisie";
            //
            // mRdBtnExport
            //
            this.mRdBtnExport.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mRdBtnExport.Location = new Point(28, 90);
            this.mRdBtnExport.Name = "mRdBtnExport";
            this.mRdBtnExport.Size = new Size(328, 40);
            this.mRdBtnExport.TabIndex = 2;
            this.mRdBtnExport.TabStop = false;
            this.mRdBtnExport.Text = "Exporter une saisie";
            //
            // panel1
            //
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.BackColor = SystemColors.Control;
            this.panel1.Controls.Add(this.mBtnTransfertStationAccueil);
            this.panel1.Controls.Add(this.mRdBtnTransfertStationAccueil);
            this.panel1.Controls.Add(this.mRdBtnTransfertFichier);
            this.panel1.Location = new Point(3, 43);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(407, 207);
            //
            // mBtnTransfertStationAccueil
            //
            this.mBtnTransfertStationAccueil.Image = (Image)resources.GetObject("mBtnTransfertStationAccueil.Image");
            this.mBtnTransfertStationAccueil.Location = new Point(331, 73);
            this.mBtnTransfertStationAccueil.Name = "mBtnTransfertStationAccueil";
            this.mBtnTransfertStationAccueil.Size = new Size(50, 50);
            this.mBtnTransfertStationAccueil.TabIndex = 3;
            this.mBtnTransfertStationAccueil.Text = "imageButtonControl1";
            this.mBtnTransfertStationAccueil.Click += new EventHandler(this.mBtnTransfertStationAccueil_Click);
            //
            // mRdBtnTransfertStationAccueil
            //
            this.mRdBtnTransfertStationAccueil.Location = new Point(24, 89);
            this.mRdBtnTransfertStationAccueil.Name = "mRdBtnTransfertStationAccueil";
            this.mRdBtnTransfertStationAccueil.Size = new Size(301, 40);
            this.mRdBtnTransfertStationAccueil.TabIndex = 1;
            this.mRdBtnTransfertStationAccueil.TabStop = false;
            this.mRdBtnTransfertStationAccueil.Text = "Par station d'accueil";
            //
            // mRdBtnTransfertFichier
            //
            this.mRdBtnTransfertFichier.Checked = true;
            this.mRdBtnTransfertFichier.Location = new Point(24, 24);
            this.mRdBtnTransfertFichier.Name = "mRdBtnTransfertFichier";
            this.mRdBtnTransfertFichier.Size = new Size(301, 40);
            this.mRdBtnTransfertFichier.TabIndex = 0;
            this.mRdBtnTransfertFichier.Text = "Par fichier";
            //
            // label1
            //
            this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.label1.BackColor = Color.Thistle;
            this.label1.Location = new Point(3, 4);
            this.label1.Name = "label1";
            this.label1.Size = new Size(407, 36);
            this.label1.Text = "Type de transfert:";
            //
            // mBtnImport
            //
            this.mBtnImport.Image = (Image)resources.GetObject("mBtnImport.Image");
            this.mBtnImport.Location = new Point(372, 18);
            this.mBtnImport.Name = "mBtnImport";
            this.mBtnImport.Size = new Size(57, 56);
            this.mBtnImport.TabIndex = 4;
            this.mBtnImport.Text = "imageButtonControl1";
            this.mBtnImport.Click += new EventHandler(this.mBtnImport_Click);
            //
            // mBtnExport
            //
            this.mBtnExport.Image = (Image)resources.GetObject("mBtnExport.Image");
            this.mBtnExport.Location = new Point(372, 83);
            this.mBtnExport.Name = "mBtnExport";
            this.mBtnExport.Size = new Size(57, 56);
            this.mBtnExport.TabIndex = 5;
            this.mBtnExport.Text = "imageButtonControl2";
            this.mBtnExport.Click += new EventHandler(this.mBtnExport_Click);
            //
            // panel2
            //
            this.panel2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panel2.BackColor = Color.Thistle;
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Location = new Point(28, 159);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(413, 253);
            //
            // TransfertControl
            //
            this.AutoScaleDimensions = new SizeF(192F, 192F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.mBtnExport);
            this.Controls.Add(this.mBtnImport);
            this.Controls.Add(this.mRdBtnExport);
            this.Controls.Add(this.mRdBtnImport);
            this.Name = "TransfertControl";
            this.Size = new Size(455, 454);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
