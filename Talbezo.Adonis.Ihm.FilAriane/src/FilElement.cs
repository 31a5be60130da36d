/*
 * Holds one breadcrumb step: its title and label text, the two Windows Forms controls
 * FilArianeControl builds for it, and any caller object carried along in DonneeUtilisateur.
 * Instances are created only within the assembly, through AjouteElement, and TitreIhm stays null
 * when titles were hidden at creation.
 */
using System.Windows.Forms;
namespace Talbezo.Adonis.Ihm.FilAriane
{
    /// <summary>
    /// Element affiché dans le fil d'ariane
    /// </summary>
    public class FilElement
    {
        /// <summary>
        /// Both controls start null until AjouteElementIHM first lays the element out.
        /// </summary>
        internal FilElement(string titre, string label)
        {
            this.Titre = titre;
            this.Label = label;
        }

        /// <summary>
        /// Contrôle IHM affichant le label de l'élément.
        /// </summary>
        public Control ElementIhm { get; set; }

        /// <summary>
        /// Contrôle IHM affichant le titre de l'élément.
        /// </summary>
        public Control TitreIhm { get; set; }

        /// <summary>
        /// Gets or sets the titre de l'élément.
        /// </summary>
        /// <value>
        /// The titre de l'élément.
        /// </value>
        public string Titre { get; set; }

        /// <summary>
        /// Gets or sets the label.
        /// </summary>
        /// <value>
        /// The label.
        /// </value>
        public string Label { get; set; }

        /// <summary>
        /// Gets or sets the donnée utilisateur.
        /// </summary>
        /// <value>
        /// The donnée utilisateur.
        /// </value>
        public object DonneeUtilisateur { get; set; }
    }
}
