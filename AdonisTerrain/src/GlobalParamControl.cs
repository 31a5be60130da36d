/*
 * Builds a scrollable panel that stacks bold section titles and full-width buttons from top to
 * bottom, in the order the constructor calls AjouteTitre and AjouteBouton. Each button starts a
 * variable, test or metadata action on the matching controller's Instance. Both helpers place
 * their control at the running height mHauteur and then move it down, so reordering the calls
 * reorders the layout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.Variables;

namespace Talbezo.Adonis.Ihm.AdonisTerrain
{
    /// <summary>
    /// Onglet "Param": les paramétrages de terrain du projet ouvert (variables, tests sur les
    /// variables, métadonnées à saisir), chacun soumis aux droits de terrain de l'utilisateur
    /// </summary>
    public class GlobalParamControl : UserControl
    {
        /// <summary>
        /// Y position where the next control goes; it starts at 0 and only grows.
        /// </summary>
        private int mHauteur;

        public GlobalParamControl()
        {
            AutoScroll = true;
            // Trace: this title sits at y 12 and leaves mHauteur at 52, so the next two buttons
            // sit at 52 and 108, and the next title at 176.
            AjouteTitre("Variables");
            AjouteBouton("Modifier une variable", () => ControleurVariable.Instance.DemarrerModifierVariable());
            AjouteBouton("Activer / suspendre des variables", () => ControleurVariable.Instance.DemarrerActiverSuspendreVariable());
            AjouteTitre("Tests sur les variables");
            AjouteBouton("Ajouter un test de comparaison", () => ControleurTestVariable.Instance.DemarrerAjouterTest(TypeVariableTest.Comparaison));
            AjouteBouton("Ajouter un test conditionnel", () => ControleurTestVariable.Instance.DemarrerAjouterTest(TypeVariableTest.Conditionnel));
            AjouteBouton("Modifier un test", () => ControleurTestVariable.Instance.DemarrerModifierTest());
            AjouteBouton("Activer / suspendre un test", () => ControleurTestVariable.Instance.DemarrerActiverSuspendreTest());
            AjouteTitre("Métadonnées à saisir");
            AjouteBouton("Activer / suspendre des métadonnées", () => ControleurMetadonneeAsaisir.Instance.DemarrerActiverSuspendreMetadonnee());
        }

        private void AjouteTitre(string texte)
        {
            Label titre = new Label();
            titre.Text = texte;
            titre.Font = new Font(Font, FontStyle.Bold);
            // The extra 12 pixels leave a gap above each title.
            titre.Location = new Point(8, mHauteur + 12);
            titre.Size = new Size(400, 36);
            Controls.Add(titre);
            mHauteur += 52;
        }

        private void AjouteBouton(string texte, Action action)
        {
            Button bouton = new Button();
            bouton.Text = texte;
            bouton.Location = new Point(24, mHauteur);
            bouton.Size = new Size(400, 48);
            // Every click runs the action given to this call, so a button starts only its own
            // action.
            bouton.Click += (source, e) => action();
            Controls.Add(bouton);
            mHauteur += 56;
        }
    }
}
