#pragma warning disable 1591

namespace Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables
{
    /// <summary>
    /// Variable dont la valeur est acquise depuis un matériel (trame série)
    /// </summary>
    public class VariableSemiAuto : Variable
    {
        /// <summary>
        /// Matériel fournissant la valeur (relation inverse de Materiel.Variables)
        /// </summary>
        public Materiel Materiel;

        /// <summary>
        /// Début de la valeur dans la trame (à partir de 1), ou numéro du champ pour une trame CSV
        /// </summary>
        public int Debut;

        /// <summary>
        /// Fin de la valeur dans la trame (à partir de 1)
        /// </summary>
        public int Fin;
    }
}

#pragma warning restore 1591
