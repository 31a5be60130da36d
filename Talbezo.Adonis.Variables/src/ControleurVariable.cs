/*
 * Runs the wizards on the entry's variables, in a GestionVariableForm. Modifying a variable shows
 * VariableControl0 (the variable to change), then VariableControl3 (its unit of path and number of
 * repetitions). Activating/suspending shows VariableControl0 with a check box per variable, ticked
 * when active, and sets each variable's state from its box. Each Demarrer method checks the user's
 * right, releases the earlier run, builds the form and calls EcranSuivant. The end changes the
 * variables in memory, raises VariableChanged and closes the form. EcranPrecedent goes back to the
 * first screen, or closes the form from it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.Services;
using Talbezo.Adonis.Services.Dao;

namespace Talbezo.Adonis.Variables
{
    public sealed class ControleurVariable : IDisposable
    {
        #region Instance

        public static ControleurVariable Instance
        {
            get { return mInstance; }
        }

        private static ControleurVariable mInstance = new ControleurVariable();

        #endregion

        /// <summary>
        /// Une variable a été modifiée, activée ou suspendue.
        /// </summary>
        public event EventHandler<VariableTestChangeEventArgs<Variable>> VariableChanged;

        #region Gestion des Variables

        public void DemarrerModifierVariable()
        {
            if (DroitManager.Instance.PeuxAjouterVariable())
            {
                this.demarrer(TypeGestionVariableTest.Modification, 2);
            }
            else
            {
                DroitManager.AfficheErreur("modifier une variable");
            }
        }

        public void DemarrerActiverSuspendreVariable()
        {
            if (DroitManager.Instance.PeuxSuspendreVariable())
            {
                this.demarrer(TypeGestionVariableTest.ActiverSuspendre, 1);
            }
            else
            {
                DroitManager.AfficheErreur("activer/suspendre une variable");
            }
        }

        private void demarrer(TypeGestionVariableTest type, int nbEcrans)
        {
            this.Dispose();
            this.mTypeGestion = type;
            this.mVariableControl0 = new VariableControl0(type == TypeGestionVariableTest.ActiverSuspendre);
            this.mGestionVariableForm = new GestionVariableForm(nbEcrans);
            this.EcranSuivant();
            this.mGestionVariableForm.Show();
        }

        /// <summary>
        /// L'unité de parcours ne change plus quand la variable a des mesures, ni le nombre de
        /// répétitions d'une variable générée.
        /// </summary>
        private Control creerEcranVariable()
        {
            Variable variable = this.mVariableControl0.VariableSelected;
            if ((this.mVariableControl3 != null) && (false == this.mVariableControl3.IsDisposed))
            {
                this.mVariableControl3.Dispose();
            }
            this.mVariableControl3 = new VariableControl3(ModelMetierDao.Instance.ModePuSurfacique);
            this.mVariableControl3.UniteDEParcours = variable.UniteParcoursType;
            this.mVariableControl3.NBRepetitions = variable.NbRepetitionSaisies.ToString(CultureInfo.CurrentCulture);
            if (SaisieDao.Instance.GetAllMesureVariable(variable).Any())
            {
                this.mVariableControl3.VerrouilleTypeUP();
            }
            this.mVariableControl3.VerrouilleNBRepetitions(variable.VariableGeneratrice != null);
            return this.mVariableControl3;
        }

        private void TerminerModifierVariable()
        {
            Variable variable = this.mVariableControl0.VariableSelected;
            variable.UniteParcoursType = this.mVariableControl3.UniteDEParcours;
            variable.NbRepetitionSaisies = int.Parse(this.mVariableControl3.NBRepetitions, CultureInfo.CurrentCulture);
            variable.DateDerniereModification = DateTime.Now;
            this.raiseVariableChanged(variable, TypeGestionVariableTest.Modification);

            MessageBox.Show("La variable " + variable.Nom + " a bien été modifiée", "Modifications effectuées", MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.mGestionVariableForm.Close();
        }

        /// <summary>
        /// Chaque variable de l'arbre prend l'état de sa case: cochée, elle est active.
        /// </summary>
        private void TerminerActiverSuspendreVariable()
        {
            IEnumerable<Variable> cochees = this.mVariableControl0.VariablesCochees;
            foreach (Variable variable in this.mVariableControl0.Variables)
            {
                bool active = cochees.Contains(variable);
                if (variable.Active != active)
                {
                    variable.Active = active;
                    this.raiseVariableChanged(variable, TypeGestionVariableTest.ActiverSuspendre);
                }
            }

            MessageBox.Show("Les variables ont bien été activées/suspendues", "Modifications effectuées", MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.mGestionVariableForm.Close();
        }

        private void raiseVariableChanged(Variable variable, TypeGestionVariableTest modification)
        {
            EventHandler<VariableTestChangeEventArgs<Variable>> handler = this.VariableChanged;
            if (handler != null)
            {
                handler(this, new VariableTestChangeEventArgs<Variable>(variable, modification));
            }
        }

        #endregion

        #region Gestion des ecrans

        internal bool EcranValide(Control ecranCourant)
        {
            bool valide = true;
            if (ecranCourant == this.mVariableControl0)
            {
                this.mVariableControl0.DesouligneTout();
                if (this.mTypeGestion == TypeGestionVariableTest.Modification && this.mVariableControl0.VariableSelected == null)
                {
                    this.mVariableControl0.SouligneVariable();
                    valide = false;
                }
            }
            else if (ecranCourant == this.mVariableControl3)
            {
                this.mVariableControl3.DesouligneTout();
                int nbRepetitions;
                if (!int.TryParse(this.mVariableControl3.NBRepetitions, NumberStyles.Integer, CultureInfo.CurrentCulture, out nbRepetitions) || nbRepetitions < 1)
                {
                    this.mVariableControl3.SouligneNBRepetitions();
                    valide = false;
                }
            }
            return valide;
        }

        internal void EcranSuivant()
        {
            Control ecranCourant = this.mGestionVariableForm.EcranCourant;
            if (ecranCourant == null)
            {
                this.mVariableControl0.Variables = SaisieDao.Instance.Variables.ToList();
                this.mGestionVariableForm.EcranCourant = this.mVariableControl0;
            }
            else if (ecranCourant == this.mVariableControl0)
            {
                if (this.mTypeGestion == TypeGestionVariableTest.ActiverSuspendre)
                {
                    this.TerminerActiverSuspendreVariable();
                }
                else
                {
                    this.mGestionVariableForm.EcranCourant = this.creerEcranVariable();
                }
            }
            else if (ecranCourant == this.mVariableControl3)
            {
                this.TerminerModifierVariable();
            }
        }

        //Gestion du bouton retour
        internal void EcranPrecedent()
        {
            Control ecranCourant = this.mGestionVariableForm.EcranCourant;
            if (ecranCourant == null || ecranCourant == this.mVariableControl0)
            {
                this.mGestionVariableForm.Close();
            }
            else
            {
                this.mGestionVariableForm.EcranCourant = this.mVariableControl0;
            }
        }

        /// <summary>
        /// The form is closing (shown with Show, it disposes itself and the screen it holds): the
        /// other screens are released and the fields cleared, so a new start is needed.
        /// </summary>
        internal void QuitterForm()
        {
            this.mGestionVariableForm = null;
            if ((this.mVariableControl0 != null) && (false == this.mVariableControl0.IsDisposed))
            {
                this.mVariableControl0.Dispose();
            }
            if ((this.mVariableControl3 != null) && (false == this.mVariableControl3.IsDisposed))
            {
                this.mVariableControl3.Dispose();
            }
            this.mVariableControl0 = null;
            this.mVariableControl3 = null;
        }

        #endregion

        #region Implementation de IDispose

        public void Dispose()
        {
            if ((this.mGestionVariableForm != null) && (false == this.mGestionVariableForm.IsDisposed))
            {
                this.mGestionVariableForm.Dispose();
            }
            this.QuitterForm();
        }

        #endregion

        #region ATTRIBUTES

        private GestionVariableForm mGestionVariableForm;
        private VariableControl0 mVariableControl0;
        private VariableControl3 mVariableControl3;
        private TypeGestionVariableTest mTypeGestion;

        #endregion
    }
}
