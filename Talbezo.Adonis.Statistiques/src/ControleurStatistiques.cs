/*
 * Drives the statistics screen. It keeps the selected integration level, device and variable,
 * builds the variable list shown by StatistiqueControl, and groups measures into
 * DonneeStatistiques per parent object or per treatment. The constructor registers itself with the
 * view and fills the variable list, and ChangeNiveau refills that list whenever the level changes.
 * Filtrer opens a modal FiltrageControl whose block and treatment selections PendreEnCompte reads
 * later. CalculeStats needs DispositifCourant and a variable: it fetches every measure of that
 * variable, keeps those that pass the filter, and adds each one to the group of its parent at the
 * current level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Talbezo.Adonis.Services.Dao;

using Talbezo.Adonis.Ihm;

using MM_PS = Talbezo.Adonis.ModeleMetier.NProjetDeSaisie;
using MM_P = Talbezo.Adonis.ModeleMetier.NPlateforme;
using MM_ST= Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using MM_CB = Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using MM_V = Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.ModeleMetier.NProtocole;
using Talbezo.Adonis.Services;

namespace Talbezo.Adonis.Statistiques
{
    public class ControleurStatistiques
    {
        private MM_PS.NCheminement.CheminementCalcule mCheminCourant;
        internal TypeNiveau NiveauCourant { get; private set; }
        internal MM_P.Dispositif DispositifCourant { get; set; }
        internal MM_V.Variable VariableCourante { get; private set; }
        /// <summary>
        /// Stays null until Filtrer is first called, and PendreEnCompte treats null as "keep every
        /// measure". Once created, the same instance is reused, so its selections carry over from
        /// one dialog to the next.
        /// </summary>
        private FiltrageControl mFiltrageControle;
        private StatistiqueControl mStatIhm;
        private IEnumerable<MM_ST.MesureVariable> mMesuresCourantes;
        /// <summary>
        /// After CalculeStats, at most one of these two dictionaries is non-null:
        /// mDonneesTraitement at the Traitement level, and mDonneesObjetMetier at the other levels.
        /// </summary>
        private Dictionary<MM_CB.ObjetMetier, DonneeStatistiques> mDonneesObjetMetier;
        private Dictionary<Traitement, DonneeStatistiques> mDonneesTraitement;

        public ControleurStatistiques(StatistiqueControl ihm, MM_PS.NCheminement.CheminementCalcule cheminCourant)
        {
            // Starts at Bloc level, so the first variable list holds only active variables whose
            // unit is not Dispositif.
            NiveauCourant = TypeNiveau.Bloc;
            mStatIhm = ihm;
            mStatIhm.Controleur = this;
            mFiltrageControle = null;
            mCheminCourant = cheminCourant;
            // Wiring must happen before changeVariables, because that method pushes the filtered
            // list through mStatIhm.
            mStatIhm.Init(ModelMetierDao.Instance.ProjetSaisieCourant.Dispositifs, cheminCourant);
            changeVariables();
        }

        private void changeVariables()
        {
            List<MM_V.Variable> allVariables = new List<MM_V.Variable>();
            // Builds a fresh list from the DAO variables on every call, filtered by NiveauCourant,
            // so the view gets a list that matches the current level.
            remplirVariable(SaisieDao.Instance.Variables, ref allVariables);
            mStatIhm.ChangeVariable(allVariables);
        }

        private void remplirVariable(IEnumerable<MM_V.Variable> listeVariables, ref List<MM_V.Variable> variablesARemplir)
        {
            foreach (MM_V.Variable var in listeVariables)
            {
                if (!var.Active)
                    continue;

                // && binds tighter than ||, so a variable is kept in any of three cases: its unit
                // is not Dispositif and the level is Bloc; the level is Parcelle or Traitement and
                // its unit is Individu or Parcelle; or the level is Dispositif, where every active
                // variable passes. For example, an Individu variable passes at Bloc but a
                // Dispositif variable does not.
                if (var.UniteParcoursType != MM_P.TypeUniteParcours.Dispositif &&
                    NiveauCourant == TypeNiveau.Bloc
                    ||
                    (NiveauCourant == TypeNiveau.Parcelle ||
                        NiveauCourant == TypeNiveau.Traitement)
                    &&
                        (var.UniteParcoursType == MM_P.TypeUniteParcours.Individu ||
                        var.UniteParcoursType == MM_P.TypeUniteParcours.Parcelle)
                        ||
                    NiveauCourant == TypeNiveau.Dispositif)
                {
                    variablesARemplir.Add(var);
                    // Generated variables are visited only when their generator passes, and each
                    // one goes through the same active and level test recursively. An inactive or
                    // rejected generator therefore hides all its generated variables.
                    MM_V.VariableGeneratrice varG = var as MM_V.VariableGeneratrice;
                    if (varG != null)
                    {
                        remplirVariable(varG.VariablesGenerees, ref variablesARemplir);
                    }
                }
            }
        }
        internal void Filtrer()
        {
            if(!(VerifierDispositif()))
                return;

            if (mFiltrageControle == null)
                mFiltrageControle = new FiltrageControl();
            // Init runs again on each call so the control reflects the current device and path.
            mFiltrageControle.Init(DispositifCourant, mCheminCourant);
            NonFullScreenForm nfs = new NonFullScreenForm("Filtrage",mFiltrageControle,true);
            nfs.ResizeForm(new System.Drawing.Size(480, 580));
            nfs.ShowDialog();
            // Runs before Dispose. The control instance is kept in mFiltrageControle and reused on
            // the next call.
            nfs.DetachContent();
            nfs.Dispose();
        }

        internal void AfficheHistogramme(DonneeStatistiques donnees)
        {
            try
            {
                HistogrammeControl histo = new HistogrammeControl();
                // The histogram reads VariableCourante and NiveauCourant, so it reflects the last
                // CalculeStats call, which should have produced donnees.
                histo.AfficheValeurs(VariableCourante, donnees, NiveauCourant);
                NonFullScreenForm nfs = new NonFullScreenForm("Histo", histo, true);
                nfs.ResizeForm(new System.Drawing.Size(480, 640));
                nfs.OkButtonVisible = true;
                nfs.ShowDialog();
                nfs.Dispose();
                histo.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur lors du calcul de l'hsitogramme il ne sera pas affiché:\n" + ex.Message);
            }
        }

        internal ICollection<DonneeStatistiques> CalculeStats(MM_V.Variable variable)
        {
            // The variable is stored before the checks, so it stays current even when a check
            // fails and null is returned.
            VariableCourante = variable;

            if(!(VerifierDispositif()))
                return null;
            if(!(VerifierVariable()))
                return null;

            // Both groupings are cleared so that results from a previous variable or level are not
            // mixed in.
            mDonneesObjetMetier = null;
            mDonneesTraitement = null;
            mMesuresCourantes = SaisieDao.Instance.GetAllMesureVariable(VariableCourante);

            foreach (MM_ST.MesureVariable mesure in mMesuresCourantes)
            {
                if (PendreEnCompte(mesure))
                    AjouterMesureDansNiveauIntegration(mesure);
            }
            // Returns null when no measure survived filtering or none had a parent at the current
            // level.
            if (mDonneesObjetMetier != null)
                return mDonneesObjetMetier.Values;
            if (mDonneesTraitement != null)
                return mDonneesTraitement.Values;
            return null;
        }

        internal bool VariableEstQuantitative
        {
            get
            {
                if (VariableCourante == null)
                    return false;

                // Any variable with a scale counts as quantitative, even a boolean or alphanumeric
                // one. Without a scale, every type except boolean and alphanumeric counts.
                if (VariableCourante.Echelle != null
                    || (VariableCourante.TypeVariable != MM_V.TypeVariable.Booleen
                        && VariableCourante.TypeVariable != MM_V.TypeVariable.Alphanumerique))
                    return true;
                return false;
            }
        }
        internal bool VariableEstBooleen
        {
            get
            {
                if (VariableCourante == null)
                    return false;
                return VariableCourante.TypeVariable == MM_V.TypeVariable.Booleen;
            }
        }

        private void AjouterMesureDansNiveauIntegration(MM_ST.MesureVariable mesure)
        {
            MM_CB.ObjetMetier objDeSortie = null;
            MM_P.ParcelleUnitaire parcel= null;
            switch (NiveauCourant)
            {
                case TypeNiveau.Parcelle:
                case TypeNiveau.Traitement:
                    // At Parcelle and Traitement levels measures are grouped by their
                    // ParcelleUnitaire. At Traitement level the parcel's Traitement then becomes
                    // the key.
                    parcel = ModelMetierServices.ChercheParent<MM_P.ParcelleUnitaire>(mesure.ObjetMetier);
                    objDeSortie = parcel;
                    break;
                case TypeNiveau.Bloc:
                    objDeSortie = ModelMetierServices.ChercheParent<MM_P.Bloc>(mesure.ObjetMetier);
                    break;
                case TypeNiveau.Dispositif:
                    objDeSortie = ModelMetierServices.ChercheParent<MM_P.Dispositif>(mesure.ObjetMetier);
                    break;
            }
            // Measures with no ancestor of the required type are silently dropped.
            if (objDeSortie == null)
                return;
            DonneeStatistiques donneeStat;
            if (NiveauCourant == TypeNiveau.Traitement)
            {
                // Each call clears the grouping that the current level doesn't use, which keeps
                // only one dictionary non-null.
                mDonneesObjetMetier = null;
                if(mDonneesTraitement==null)
                    mDonneesTraitement = new Dictionary<Traitement, DonneeStatistiques>();
                if (!mDonneesTraitement.ContainsKey(parcel.Traitement))
                {
                    // Each group is created once per key, taking the current quantitative flag and
                    // the variable's scale, and later measures with the same key are added to it.
                    donneeStat = new DonneeTraitementStatistiques(VariableEstQuantitative, VariableCourante, parcel.Traitement);
                    donneeStat.Echelle = VariableCourante.Echelle;
                    mDonneesTraitement[parcel.Traitement] = donneeStat;

                }
                else
                {
                    donneeStat = mDonneesTraitement[parcel.Traitement];
                }
            }
            else
            {
                mDonneesTraitement = null;
                if(mDonneesObjetMetier == null)
                    mDonneesObjetMetier = new Dictionary<MM_CB.ObjetMetier, DonneeStatistiques>();
                if (!mDonneesObjetMetier.ContainsKey(objDeSortie))
                {
                    donneeStat = new DonneeObjetMetierStatistiques(VariableEstQuantitative, VariableCourante, objDeSortie);
                    donneeStat.Echelle = VariableCourante.Echelle;
                    mDonneesObjetMetier[objDeSortie] = donneeStat;

                }
                else
                {
                    donneeStat = mDonneesObjetMetier[objDeSortie];
                }
            }
            donneeStat.AjouterMesure(mesure);
        }

        private bool PendreEnCompte(MM_ST.MesureVariable mesure)
        {
            // With no filter dialog opened yet, every measure is kept.
            if (mFiltrageControle == null)
                return true;
            bool pendreEnCompte = true;

            // test Filtre Bloc
            MM_P.Bloc bloc = null;
            MM_CB.ObjetMetier obj = mesure.ObjetMetier;
            // Walks up from the measured object itself to the first Bloc among its ancestors.
            while (obj != null && bloc == null)
            {
                bloc = obj as MM_P.Bloc;
                obj = obj.Parent;
            }
            // A null SelectedBlocs means no block filtering. A measure outside any Bloc also
            // passes this test.
            if (bloc != null && mFiltrageControle != null && mFiltrageControle.SelectedBlocs != null)
                pendreEnCompte = mFiltrageControle.SelectedBlocs.Contains(bloc);

            // test Filtre Traitement
            if (pendreEnCompte)
            {
                MM_P.ParcelleUnitaire parcel= null;
                // The parcel is the measured object for a Parcelle unit, or its direct parent for
                // an Individu unit. For other units no treatment filter applies.
                if (mesure.ObjetMetier.TypeUnite == MM_P.TypeUniteParcours.Parcelle)
                    parcel = mesure.ObjetMetier as MM_P.ParcelleUnitaire;
                else if (mesure.ObjetMetier.TypeUnite == MM_P.TypeUniteParcours.Individu)
                    parcel = mesure.ObjetMetier.Parent as MM_P.ParcelleUnitaire;

                if (parcel != null && mFiltrageControle != null && mFiltrageControle.SelectedTraitements != null)
                {
                    pendreEnCompte = mFiltrageControle.SelectedTraitements.Contains(parcel.Traitement);
                }
            }
            return pendreEnCompte;
        }

        internal void ChangeNiveau(TypeNiveau typeNiveau)
        {
            // The variable list is rebuilt only on a real change of level. The previous
            // VariableCourante is kept even if the new list no longer contains it.
            if (NiveauCourant != typeNiveau)
            {
                NiveauCourant = typeNiveau;
                changeVariables();
            }

        }

        /// <summary>
        /// Shows a warning and returns false when no device has been selected. CalculeStats and
        /// Filtrer stop on false.
        /// </summary>
        private bool VerifierDispositif()
        {
            if (DispositifCourant == null)
            {
                MessageBox.Show("Veuillez selectionner un dispositif.", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Shows a warning and returns false when no variable is set, so CalculeStats returns null.
        /// </summary>
        private bool VerifierVariable()
        {
            if (VariableCourante == null)
            {
                MessageBox.Show("Veuillez selectionner une variable.", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }

            return true;
        }
    }
}
