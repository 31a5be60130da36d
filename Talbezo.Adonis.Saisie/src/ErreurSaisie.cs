/*
 * Gathers what went wrong while checking one measure: the measure itself, a list of failed general
 * tests that callers fill in, and a text message built up one error at a time.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;

namespace Talbezo.Adonis.Saisie
{
    /// <summary>
    /// Renvoyé par la fonction OkSaisie d'un MesureVariablePanel pour indiquer les problèmes au formulaire de saisie
    /// </summary>
    public class ErreurSaisie
    {
        private StringBuilder mMessageErreur = new StringBuilder();

        /// <summary>
        /// Constructeur
        /// </summary>
        public ErreurSaisie(MesureVariable mesureVariable)
        {
            ErreurMesure = mesureVariable;
            // The list starts empty and its setter is private, so callers add failed tests through
            // the returned list and cannot replace it.
            TestsEchoues = new List<TestEchoue>();
        }

        /// <summary>
        /// Accesseur de la mesure qui est la cause de l'erreur.
        /// </summary>
        public MesureVariable ErreurMesure
        {
            get;
            private set;
        }

        /// <summary>
        /// Accesseur de la liste des tests généraux qui ont posé problèmes
        /// </summary>
        public IList<TestEchoue> TestsEchoues
        {
            get;
            private set;
        }

        /// <summary>
        /// Ajoute une erreur contenue dans la chaine de caractères fournie
        /// </summary>
        /// <param name="erreur"></param>
        public void AjouteErreur(string erreur)
        {
            // Null or empty strings are ignored, and a line break goes only between messages, so
            // adding "A", then "", then "B" gives "A", a newline, then "B", with no trailing
            // break.
            if (!String.IsNullOrEmpty(erreur))
            {
                if (mMessageErreur.Length != 0)
                {
                    mMessageErreur.AppendLine();
                }
                mMessageErreur.Append(erreur);
            }
        }

        /// <summary>
        /// Accesseur du message d'erreur
        /// </summary>
        public string MessageErreur
        {
            get { return mMessageErreur.ToString(); }
        }
    }
}
