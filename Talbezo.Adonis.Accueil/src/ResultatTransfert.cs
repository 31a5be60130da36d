/*
 * The progress and result page of a transfer. The import and the export each go through three
 * phases: the transfer is opened (file chosen or desk connected), the project or the entries are
 * read, then copied to the device or sent to the desk. PhaseSuivante moves the bar and the phase
 * text one phase on; AfficheResultatImport and AfficheResultatExport fill the bar and tell what
 * was transferred.
 */
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie;
using Talbezo.Adonis.Services;

namespace Talbezo.Adonis.Accueil
{
    /// <summary>
    /// shows the phases and the result of an import or of an export
    /// </summary>
    internal class ResultatTransfert : UserControl
    {
        private static readonly string[] PhasesImport = { "Ouverture du transfert", "Lecture du projet", "Copie du projet sur l'appareil" };
        private static readonly string[] PhasesExport = { "Ouverture du transfert", "Lecture des saisies", "Envoi des saisies au bureau" };

        private ProgressBar mProgressBar;
        private Label mLblPhase;
        private Label mLblResultat;
        private string[] mPhases;
        private int mPhase = 0;

        /// <summary>
        /// An import
        /// </summary>
        internal ResultatTransfert()
            : this(false)
        {
        }

        /// <summary>
        /// An export, or an import
        /// </summary>
        internal ResultatTransfert(bool export)
        {
            InitializeComponent();
            mPhases = export ? PhasesExport : PhasesImport;
            mProgressBar.Maximum = mPhases.Length;
        }

        internal void PhaseSuivante()
        {
            if (mPhase < mPhases.Length)
            {
                mLblPhase.Text = mPhases[mPhase];
                mPhase++;
                mProgressBar.Value = mPhase;
            }
            Refresh();
        }

        /// <summary>
        /// The imported project, null when nothing was imported
        /// </summary>
        internal void AfficheResultatImport(ProjetDeSaisie projet)
        {
            mProgressBar.Value = mProgressBar.Maximum;
            mLblPhase.Text = "Import terminé";
            mLblResultat.Text = projet == null ? "Aucun projet n'a été importé."
                : string.Format(CultureInfo.CurrentCulture, "Le projet {0} a été importé.", projet.Nom);
        }

        /// <summary>
        /// The number of entries exported, 0 when nothing was exported
        /// </summary>
        internal void AfficheResultatExport(DescripteurProjetSaisie projet, int nbSaisies)
        {
            mProgressBar.Value = mProgressBar.Maximum;
            mLblPhase.Text = "Export terminé";
            mLblResultat.Text = nbSaisies == 0 ? "Aucune saisie n'a été exportée."
                : string.Format(CultureInfo.CurrentCulture, "{0} saisie(s) du projet {1} exportée(s).", nbSaisies, projet.Nom);
        }

        private void InitializeComponent()
        {
            this.mLblPhase = new Label();
            this.mProgressBar = new ProgressBar();
            this.mLblResultat = new Label();
            this.SuspendLayout();
            //
            // mLblPhase
            //
            this.mLblPhase.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mLblPhase.Location = new Point(28, 23);
            this.mLblPhase.Name = "mLblPhase";
            this.mLblPhase.Size = new Size(399, 40);
            //
            // mProgressBar
            //
            this.mProgressBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mProgressBar.Location = new Point(28, 73);
            this.mProgressBar.Name = "mProgressBar";
            this.mProgressBar.Size = new Size(399, 40);
            //
            // mLblResultat
            //
            this.mLblResultat.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mLblResultat.BackColor = SystemColors.ControlLight;
            this.mLblResultat.ForeColor = SystemColors.InfoText;
            this.mLblResultat.Location = new Point(3, 143);
            this.mLblResultat.Name = "mLblResultat";
            this.mLblResultat.Size = new Size(449, 266);
            //
            // ResultatTransfert
            //
            this.AutoScaleDimensions = new SizeF(192F, 192F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.mLblResultat);
            this.Controls.Add(this.mProgressBar);
            this.Controls.Add(this.mLblPhase);
            this.Name = "ResultatTransfert";
            this.Size = new Size(455, 409);
            this.ResumeLayout(false);
        }
    }
}
