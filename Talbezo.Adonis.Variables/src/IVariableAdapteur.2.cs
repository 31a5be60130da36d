using System;
using System.Windows.Forms;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;

namespace Talbezo.Adonis.Variables
{
    /// <summary>
    /// Permet de normaliser la gestion de le création des Adaptateurs en terme de 
    /// saisie, affichage des variables 
    /// </summary>
    public interface IVariableAdapteur
    {
        /// <summary>
        /// Indique si la mesure de la variable :
        /// pour une variable 
        /// 	- est vide ? true si mesure.valeur est null ou égale à string.Empty;
        /// pour une variable composée  
        ///		- est vide ? true si toutes les mesures des variables composée ont une valeur à null ou égale à string.Empty
        /// </summary>
        /// <param name="mesure"></param>
        /// <returns></returns>
        bool MesureVide(MesureVariable mesure);

        /// <summary>
        /// Permet de renseigner la mesure de la variable à null
        /// pour une variable 
        /// 		- mesure.valeur = null;
        /// pour une variable composée  
        ///		- les valeurs des variables composées comme celles de la mesure sont vides
        /// </summary>
        /// <param name="mesure"></param>
        void ViderMesure(MesureVariable mesure);

        /// <summary>
        /// Créer la MesureVariable en fonction d'une variable :
        /// pour une variable
        /// 		- variable.valeur = new MesureVariable(variable,null);
        /// pour une variable composée  
        ///		- variable.valeur = new MesureCompositee(variable,null);
        /// </summary>
        /// <param name="variable"></param>
        /// <returns></returns>
        MesureVariable CreerMesureVariable(Variable variable);

        /// <summary>
        /// Créer le controle d'IHM permettant d'afficher la mesure de la variable
        /// </summary>
        /// <param name="variable">la mesure</param>
        Control CreerIhm(MesureVariable variable);

        /// <summary>
        /// Permet de mettre à joura la mesure en fonction d'une mesure de la variable
        /// </summary>
        /// <param name="mesure"></param>
        /// <param name="controleIhm"></param>
        void MettreAjourMesureVariable(MesureVariable mesure, Control controleIhm);

        /// <summary>
        /// Permet de mettre à jour le control en fonction de la mesure de la variable
        /// </summary>
        /// <param name="controleIhm"></param>
        /// <param name="mesure"></param>
        void MettreAjourControle(Control controleIhm, MesureVariable mesure);

        /// <summary>
        /// renvoi la valeur du controlIhm sous forme string
        /// </summary>
        /// <param name="controlSaisie"></param>
        /// <returns></returns>
        Object ValeurSaisie(Control controlSaisie);

        /// <summary>
        /// Met à jour le controlIhm avec la valeur donnée.
        /// </summary>
        /// <param name="controlSaisie"></param>
        /// <param name="value"></param>
        void MettreAjourControle(Control controlSaisie, Object value);

        /// <summary>
        /// Renvoi la valeur de mesure de la variable :
        /// dans le cas des variables composées, Renvoi la concaténation de ch'une valeur de mesure des variables composées
        /// </summary>
        /// <param name="mesure"></param>
        /// <returns></returns>
        string ValeurMesure(MesureVariable mesure);

        /// <summary>
        /// Renvoi la valeur réelle de la mesure
        /// </summary>
        /// <param name="mesure"></param>
        /// <returns></returns>
        Object ValeurReelle(MesureVariable mesure);

        /// <summary>
        /// Créer un MinMax de par type de variable.
        /// </summary>
        /// <returns></returns>
        MinMax CreerMinMax();

        /// <summary>
        /// Met à jour les controles res en fonction du MinMax
        /// </summary>
        /// <param name="controleMin"></param>
        /// <param name="controleMax"></param>
        /// <param name="minmax"></param>
        void MettreAjourControle(Control controleMin, Control controleMax, MinMax minmax);

        /// <summary>
        /// Met à jour le MinMax en fonction des valeurs des controleMin et controlMax
        /// </summary>
        /// <param name="minmax"></param>
        /// <param name="controleMin"></param>
        /// <param name="controleMax"></param>
        void MettreAjourMinMax(MinMax minmax,Control controleMin, Control controleMax);

        /// <summary>
        /// Créer le controle pour la saisie du MinMax
        /// </summary>
        /// <param name="minmax"></param>
        /// <returns></returns>
        Control CreerIhm(MinMax minmax);

        /// <summary>
        /// Retourn la valeur du contrôle concatenée par rapport au nb de controles
        /// </summary>
        /// <returns></returns>
        Object ValeurMinMax(Control control);

        /// <summary>
        /// Retourne la valeur de minMax.Min
        /// </summary>
        /// <param name="minmax"></param>
        /// <returns></returns>
        Object ValeurMin(MinMax minmax);

        /// <summary>
        /// Retourne la valeur de minMax.Max
        /// </summary>
        /// <param name="minmax"></param>
        /// <returns></returns>
        Object ValeurMax(MinMax minmax);

        /// <summary>
        /// Retourne si la valeur du controlSaisie à changé depuis la validation précédente (true/false)
        /// </summary>
        /// <param name="mesure"></param>
        /// <param name="controlSaisie"></param>
        /// <returns></returns>
        Boolean ValeurChange(MesureVariable mesure, Control controlSaisie);


    }
}
