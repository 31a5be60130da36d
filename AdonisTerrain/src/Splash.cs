/*
 * Builds a small fixed waiting window, centred on screen, that shows the title and the current
 * AdonisVersion.
 */
using System.Drawing;
using System.Windows.Forms;
using Talbezo.Adonis.Services;

namespace Talbezo.Adonis.Ihm.AdonisTerrain
{
    /// <summary>
    /// Ecran d'attente affiché pendant l'accueil et la construction des onglets
    /// </summary>
    public class Splash : Form
    {
        public Splash()
        {
            Label titre = new Label();
            titre.Text = "Adonis Terrain";
            titre.Font = new Font(FontFamily.GenericSansSerif, 14F, FontStyle.Bold);
            titre.TextAlign = ContentAlignment.MiddleCenter;
            titre.Dock = DockStyle.Top;
            titre.Height = 60;
            Label message = new Label();
            message.Text = "Version " + AdonisVersion.VersionCourante + "\nChargement en cours, veuillez patienter...";
            message.TextAlign = ContentAlignment.MiddleCenter;
            message.Dock = DockStyle.Fill;
            // The filling message is added before the title, so the title's top strip is laid out
            // first and the message takes the rest.
            Controls.Add(message);
            Controls.Add(titre);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            // With no control box there is no close button, so only code closes this window.
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(240, 140);
        }
    }
}
