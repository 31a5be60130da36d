using System.Windows.Forms;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;

namespace Talbezo.Adonis.Variables
{
    public interface IVariableAdapteur
    {
        /// <summary>
        /// Contrôle si une mesure contient une valeur.
        /// </summary>
        /// <param name="mesure">Mesure.</param>
        /// <returns><c>true</c> si la mesure est initialisée, <c>false</c> sinon.</returns>
        bool MesureVide(MesureVariable mesure);

        /// <summary>
        /// Réinitialise la mesure.
        /// </summary>
        /// <param name="mesure">Mesure.</param>
        void ViderMesure(MesureVariable mesure);

        /// <summary>
        /// Met à jour un contrôle IHM pour qu'il reflete une mesure.
        /// </summary>
        /// <param name="controleIhm">IHM.</param>
        /// <param name="mesure">Mesure.</param>
        void MettreAjourControle(Control controleIhm, MesureVariable mesure);

        /// <summary>
        /// Créer une instance valide de mesureVariable.
        /// </summary>
        /// <param name="variable">Variable.</param>
        /// <returns>Mesure.</returns>
        MesureVariable CreerMesureVariable(Variable variable);

        /// <summary>
        /// Créer un contrôle IHM pour une mesure.
        /// </summary>
        /// <param name="mesure">Mesure.</param>
        /// <returns>IHM.</returns>
        Control CreerIhm(MesureVariable mesure);

        /// <summary>
        /// Retourne la valeur saisie dans un contrôle IHM.
        /// </summary>
        /// <param name="controlSaisie">Contrôle.</param>
        /// <returns></returns>
        object ValeurSaisie(Control controlSaisie);

        /// <summary>
        /// Met à jour un contrôle IHM.
        /// </summary>
        /// <param name="controlSaisie">Contrôle.</param>
        /// <param name="value">Valeur.</param>
        void MettreAjourControle(Control controlSaisie, object value);

        /// <summary>Retourne ValeurReelle(mesure) en chaine de caractères.</summary>
        string ValeurMesure(MesureVariable mesure);

        /// <summary>
        /// Retourne la valeur de la mesure.
        /// </summary>
        /// <param name="mesure">Mesure.</param>
        /// <returns>Valeur.</returns>
        object ValeurReelle(MesureVariable mesure);

        /// <summary>
        /// Créer un minmax.
        /// </summary>
        /// <returns>MinMax.</returns>
        MinMax CreerMinMax();

        /// <summary>
        /// Met à jour un minmax.
        /// </summary>
        /// <param name="minmax">MinMax.</param>
        /// <param name="controleMin">IHM min.</param>
        /// <param name="controlMax">IHM max.</param>
        void MettreAjourMinMax(MinMax minmax, Control controleMin, Control controlMax);

        /// <summary>
        /// Met à jour une mesure depuis une IHM.
        /// </summary>
        /// <param name="mesure">Mesure.</param>
        /// <param name="controlSaisie">IHM.</param>
        void MettreAjourMesureVariable(MesureVariable mesure, Control controlSaisie);

        /// <summary>
        /// Met à jour un contrôle IHM pour qu'il reflete un minmax.
        /// </summary>
        /// <param name="controleMin">IHM min.</param>
        /// <param name="controleMax">IHM max.</param>
        /// <param name="minmax">MinMax.</param>
        void MettreAjourControle(Control controleMin, Control controleMax, MinMax minmax);

        /// <summary>
        /// Créer un contrôle IHM pour un minmax.
        /// </summary>
        /// <param name="minmax">MinMax.</param>
        /// <returns>IHM.</returns>
        Control CreerIhm(MinMax minmax);

        /// <summary>
        /// Retourne la valeur saisie dans un contrôle Ihm.
        /// </summary>
        /// <param name="control">Contrôle.</param>
        /// <returns>Valeur.</returns>
        object ValeurMinMax(Control control);

        /// <summary>
        /// Retourne la valeur Min du MinMax.
        /// </summary>
        /// <param name="minmax">MinMax.</param>
        /// <returns>Valeur.</returns>
        object ValeurMin(MinMax minmax);

        /// <summary>
        /// Retourne la valeur Max du MinMax.
        /// </summary>
        /// <param name="minmax">MinMax.</param>
        /// <returns>Valeur.</returns>
        object ValeurMax(MinMax minmax);

        /// <summary>
        /// Vérifie si la valeur a changé entre la mesure et le contrôleIhm.
        /// </summary>
        /// <param name="mesure">Mesure.</param>
        /// <param name="controlSaisie">Contrôle IHM.</param>
        /// <returns><c>true</c> si la valeur a changé, <c>false</c> sinon.</returns>
        bool ValeurChange(MesureVariable mesure, Control controlSaisie);
    }
}
