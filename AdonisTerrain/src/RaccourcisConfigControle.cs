/*
 * Builds one row per shortcut in RaccourcisManager.Instance.Raccourcis, with the feature name and
 * a read-only box showing its key. Pressing a key in the box writes that key straight into the
 * shortcut and the box, with no separate save step.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.Services;

namespace Talbezo.Adonis.Ihm.AdonisTerrain
{
    /// <summary>
    /// Paramétrage des raccourcis clavier: une ligne par fonctionnalité avec sa touche,
    /// choisie en appuyant sur la touche voulue dans le champ de la ligne
    /// </summary>
    public class RaccourcisConfigControle : UserControl
    {
        public RaccourcisConfigControle()
        {
            AutoScroll = true;
            Size = new Size(230, 240);
            int rang = 0;
            foreach (Raccourci raccourci in RaccourcisManager.Instance.Raccourcis)
            {
                Label libelle = new Label();
                libelle.Text = raccourci.Fonctionnalite.ToString();
                // Each row sits 24 pixels below the one before.
                libelle.Location = new Point(2, 4 + rang * 24);
                libelle.Size = new Size(120, 20);
                TextBox touche = new TextBox();
                touche.ReadOnly = true;
                touche.Text = raccourci.RaccourciWAP;
                touche.Location = new Point(124, 2 + rang * 24);
                touche.Size = new Size(96, 20);
                // Each handler captures its own copy of the row's shortcut, so it edits that row
                // and not whichever shortcut the loop reached last.
                Raccourci raccourciLigne = raccourci;
                touche.KeyDown += (source, e) =>
                {
                    // A modifier key pressed alone is ignored, so the box waits for the full
                    // combination. Tab and Escape are also ignored.
                    if (e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.ControlKey || e.KeyCode == Keys.Menu || e.KeyCode == Keys.Tab || e.KeyCode == Keys.Escape)
                    {
                        return;
                    }
                    // Suppr ou retour arrière: plus de raccourci pour cette fonctionnalité
                    raccourciLigne.RaccourciWAP = (e.KeyData == Keys.Delete || e.KeyData == Keys.Back) ? null : e.KeyData.ToString();
                    touche.Text = raccourciLigne.RaccourciWAP;
                    e.Handled = true;
                    // The box is read-only, so the key is not typed into it; Text is set by this
                    // handler instead.
                    e.SuppressKeyPress = true;
                };
                Controls.Add(libelle);
                Controls.Add(touche);
                rang++;
            }
        }
    }
}
