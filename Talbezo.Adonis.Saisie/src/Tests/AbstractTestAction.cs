using System;
using System.Windows.Forms;

using Talbezo.Adonis.Services.Dao;
using Talbezo.Adonis.Variables;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;

namespace Talbezo.Adonis.Saisie.Tests
{
    /// <summary>
    /// Classe abstraire du test associé à une mesure
    /// </summary>
    public abstract class AbstractTestAction
    {

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="panel">Panel où est placée la mesure à tester</param>
        /// <param name="testARealiser">Test devant être réalisé sur cette mesure</param>
        protected AbstractTestAction(IMesureVariablePanel panel, Test testARealiser)
        {
            this.MesurePanelAttache = panel;
            this.TestARealiser = testARealiser;

            mAdpateurCourant = VariablesUtils.GetAdapteur(MesureAttache.Variable.TypeVariable);
        }

        /// <summary>
        /// Accesseur au panel de la mesure associée au test
        /// </summary>
        public IMesureVariablePanel MesurePanelAttache { get; private set; }

        /// <summary>
        /// Accesseur à la mesure associée au test
        /// </summary>
        public ModeleMetier.NSaisieTerrain.MesureVariable MesureAttache { get { return MesurePanelAttache.Mesure; } }

        /// <summary>
        /// Pour connaitre le résultat du test (si c'est valide ou pas)
        /// </summary>
        public bool TestValide { get; private set; }

        /// <summary>
        /// Pour connaitre le dernier message d'erreur provoqué par le test
        /// </summary>
        public string MessageErreur { get; protected set; }

        protected internal IVariableAdapteur mAdpateurCourant;

        /// <summary>
        /// Méthode de construction des métadonnées d'erreur
        /// </summary>
        /// <param name="message">message d'erreur</param>
        protected void CreerMetadonnee(string message)
        {
            if (MetadonneeErreur == null)
            {
                this.MetadonneeErreur = new ModeleMetier.NProjetDeSaisie.Metadonnee();
                this.MetadonneeErreur.Nom = "Erreur " + TestARealiser.Type;
                this.MetadonneeErreur.MesureVariable = MesureAttache;
                this.MetadonneeErreur.Nature = ModeleMetier.NProjetDeSaisie.NatureMetadonnee.Texte;
                this.MetadonneeErreur.Categorie = new String[] { "Mesure", "Test" };
                this.MetadonneeErreur.Commentaire = "Metadonnée saisie automatiquement sur le WAP suite à une erreur de test";
            }

            this.MetadonneeErreur.Donnee = message;
            this.MetadonneeErreur.Date = DateTime.Now;
        }

        /// <summary>
        /// Accesseur à la métadonnée de faute générée par le test
        /// </summary>
        public ModeleMetier.NProjetDeSaisie.Metadonnee MetadonneeErreur { get; protected set; }

        /// <summary>
        /// Test à réaliser
        /// </summary>
        public Test TestARealiser { get; private set; }

        /// <summary>
        /// Méthode principale permettant d'effectuer le test associé à l'élément.
        /// On vérifie préalablement que la méthode canTest ne renvoi pas faux.
        /// Renvoi true si le test a réussi ou false s'il y a une erreur
        /// </summary>
        public bool Test()
        {
            bool testReussi = true;

            if (CanTest())
            {
                testReussi = TestMesure();

                if (testReussi)
                {
                    SauvegardeEtatTest();
                }
            }

            this.TestValide = testReussi;

            return testReussi;
        }

        /// <summary>
        /// Méthode qui doit être redéfinie pour appliquer le test associé à la mesure
        /// </summary>
        /// <returns>True si le test est concluant, faux dans le cas contraire</returns>
        protected abstract bool TestMesure();
        protected virtual void SauvegardeEtatTest()
        {
            mDerniereValeurTestee = mAdpateurCourant.ValeurMesure(MesureAttache);
        }

        protected static bool ShowQuestion(string question, string titre)
        {
            return MessageBox.Show(question, titre, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes;
        }

        /// <summary>
        /// Permet de formater une valeur pour l'affichage dans le MessageBox associé
        /// Traite les cas des dates et des heures
        /// </summary>
        protected static string FormateValeur(object valeur, TypeVariable typeVariable)
        {
            if (valeur is DateTime)
            {
                if (typeVariable == TypeVariable.Heure)
                {
                    return ((DateTime)valeur).ToShortTimeString();
                }
                return ((DateTime)valeur).ToShortDateString();
            }

            return valeur.ToString();
        }

        protected static string FormateMesure(ModeleMetier.NSaisieTerrain.MesureVariable mesure)
        {
            if (mesure.CodeEtat != null)
                return mesure.CodeEtat.Code + "(" + mesure.CodeEtat.Intitule + ")";

            var v = VariablesUtils.ValeurReelle(mesure);
            var t = VariablesUtils.TypeMesure(mesure);

            return FormateValeur(v, t);
        }

        internal virtual bool TestPrecalcul { get { return false; } }
        internal virtual bool CanTest()
        {

            bool can = VariablesUtils.ValeurSaisie(MesureAttache, MesurePanelAttache.ControleSaisie) != null;

            if (can && TestARealiser != null)
                can = TestARealiser.Active;

            return can
                && MesureAttache.CodeEtat == null
                && MesurePanelAttache.Mesure.Session == SaisieDao.Instance.SessionEnCours
                && HasChanged();
        }

        protected internal string mDerniereValeurTestee = null;

        protected virtual bool HasChanged()
        {
            string valeurCourante = mAdpateurCourant.ValeurMesure(MesureAttache);
            return valeurCourante != null && valeurCourante.CompareTo(mDerniereValeurTestee) != 0;
        }

        internal virtual void Reinitialise()
        {
            mDerniereValeurTestee = null;
        }
    }
}
