/*
 * A user control of seven check boxes that shows and edits the breadcrumb visibility flags of a
 * ParametrageFilAriane. The constructor builds each box through AjouteCase, which lays it out and
 * wires it to write back one flag. Initialise copies the flags into the boxes first and attaches
 * the settings object only afterwards.
 */
using System.Windows.Forms;

namespace Talbezo.Adonis.Services
{
    /// <summary>
    /// Choix des éléments affichés dans le fil d'ariane
    /// </summary>
    public class ParametrageFilArianeControl : UserControl
    {
        /// <summary>
        /// The settings object the boxes edit; while it is null, ticking a box writes nothing.
        /// </summary>
        private ParametrageFilAriane mParametrage;
        private readonly CheckBox mChkDispositif = new CheckBox();
        private readonly CheckBox mChkBloc = new CheckBox();
        private readonly CheckBox mChkSousBloc = new CheckBox();
        private readonly CheckBox mChkPU = new CheckBox();
        private readonly CheckBox mChkIndividu = new CheckBox();
        private readonly CheckBox mChkTraitement = new CheckBox();
        private readonly CheckBox mChkEtiquette = new CheckBox();

        public ParametrageFilArianeControl()
        {
            SuspendLayout();
            AjouteCase(mChkDispositif, "Dispositif", 0, (p, v) => p.DispositifVisible = v);
            AjouteCase(mChkBloc, "Bloc", 1, (p, v) => p.BlocVisible = v);
            AjouteCase(mChkSousBloc, "Sous-bloc", 2, (p, v) => p.SousBlocVisible = v);
            AjouteCase(mChkPU, "Parcelle unitaire", 3, (p, v) => p.PUVisible = v);
            AjouteCase(mChkIndividu, "Individu", 4, (p, v) => p.IndividuVisible = v);
            AjouteCase(mChkTraitement, "Traitement", 5, (p, v) => p.TraitementVisible = v);
            AjouteCase(mChkEtiquette, "Etiquette (RFID / code barre)", 6, (p, v) => p.EtiquetteVisible = v);
            // The height fits seven rows of 26 pixels plus a margin: 7 * 26 + 8 = 190.
            Size = new System.Drawing.Size(230, 7 * 26 + 8);
            ResumeLayout(false);
        }

        private void AjouteCase(CheckBox caseACocher, string texte, int rang, System.Action<ParametrageFilAriane, bool> affecte)
        {
            caseACocher.Text = texte;
            // Rows start 4 pixels down and step 26, so rang 6 sits at y = 4 + 156 = 160.
            caseACocher.Location = new System.Drawing.Point(8, 4 + rang * 26);
            caseACocher.Size = new System.Drawing.Size(220, 24);
            // The handler captures this box and its setter, so each box writes only its own flag.
            caseACocher.CheckedChanged += (source, e) =>
            {
                if (mParametrage != null)
                {
                    affecte(mParametrage, caseACocher.Checked);
                }
            };
            Controls.Add(caseACocher);
        }

        /// <summary>
        /// Affiche et modifie le paramétrage donné
        /// </summary>
        public void Initialise(ParametrageFilAriane parametrage)
        {
            // Detaching first stops the assignments below from writing the new values into the
            // previous settings object. parametrage must not be null, since its properties are
            // read at once.
            mParametrage = null;
            mChkDispositif.Checked = parametrage.DispositifVisible;
            mChkBloc.Checked = parametrage.BlocVisible;
            mChkSousBloc.Checked = parametrage.SousBlocVisible;
            mChkPU.Checked = parametrage.PUVisible;
            mChkIndividu.Checked = parametrage.IndividuVisible;
            mChkTraitement.Checked = parametrage.TraitementVisible;
            mChkEtiquette.Checked = parametrage.EtiquetteVisible;
            // Attached only once the boxes show its values, so later ticks by the user go straight
            // into it.
            mParametrage = parametrage;
        }
    }
}
