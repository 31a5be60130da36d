namespace Talbezo.Adonis.Saisie
{
    using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
    using Talbezo.Adonis.Variables;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;
    using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
    using NPlateforme = Talbezo.Adonis.ModeleMetier.NPlateforme;
    using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
    using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie;
    using Talbezo.Adonis.Services;
    using Talbezo.Adonis.Ihm;
    using Talbezo.Adonis.Services.Dao;
    using Talbezo.Adonis.Saisie.Tests;

    internal class ControleurMesureVariableList : MesureVariableListe.IMesureValidateur, IDisposable
    {
        #region Champs

        private MesureVariableListe mPanelMesureVariableListe;
        private ObjetMetier mObjetMetierCourant;
        private AcquisitionService mAcquisitionService;
        private GestionCodeEtat mGestionCodeEtat;
        private IInformationMessage mMessageInfo;
        private MesureVariableEntiere mMesureGeneratriceCourante;
        private Boolean mSaisieGeneratriceEnCours;
        private Boolean mEstUnControleurGeneratrice;
        private ControleurTestAction mControleurTestAction;
        private bool mAnnulationEnCours;
        private bool mGestionMaterielAutoEnCours;
        #endregion

        #region Constructeurs

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="ControleurMesureVariableList"/>.
        /// </summary>
        /// <param name="panelListe">The panel liste.</param>
        /// <param name="messageInfo">The message information.</param>
        /// <param name="controleurGeneratrice">if set to <c>true</c> [controleur generatrice].</param>
        internal ControleurMesureVariableList(MesureVariableListe panelListe, IInformationMessage messageInfo, Boolean controleurGeneratrice)
        {
            this.mPanelMesureVariableListe = panelListe;
            this.mMessageInfo = messageInfo;
            this.mEstUnControleurGeneratrice = controleurGeneratrice;
            this.mGestionCodeEtat = new GestionCodeEtat(panelListe);
            this.mPanelMesureVariableListe.InfoMesureVariable += (source, e) => { AfficheInformation(source as MesureVariablePanel); };
            this.mPanelMesureVariableListe.MetadonneeMesureVariable += (source, e) => { AfficheMetadonneMesureVariable(source as MesureVariablePanel); };
            this.mPanelMesureVariableListe.EchelleMesureVariable += (source, e) => { AfficheEchelleNotation(source as MesureVariablePanel); };
            this.mPanelMesureVariableListe.SaisieSemiAutoMesureVariable += (source, e) => { this.SaisieSemiAutoMesureVariable(source as MesureVariablePanel); };
            this.mPanelMesureVariableListe.SaisieVariableGeneratrice += (source, e) => { this.mAnnulationEnCours = false; this.SaisieMesureGeneratrice(source as MesureVariablePanel); };
            this.mPanelMesureVariableListe.DenombrementVariableGeneratrice += (source, e) =>
            { this.mAnnulationEnCours = false; if (e.Increment) AjouterNiveauGeneratrice(source as MesureVariablePanel); else SupprimerNiveauGeneratrice(source as MesureVariablePanel); };
            this.mPanelMesureVariableListe.MesureValidateur = this;
            this.mPanelMesureVariableListe.PanelPrendFocus += (source, e) =>
            {
                var panel = source as MesureVariablePanel;
                if (panel != null && !this.DemarrageEnCours)
                {
                    this.AffectationsConditionnelles(panel);
                    this.GestionMaterielAuto(panel);
                }
            };
            this.mPanelMesureVariableListe.PanelLostFocus += (source, e) =>
            {
                var panel = source as MesureVariablePanel;
                if (panel != null)
                {
                    this.TraiteCodeEtatSaisie(panel);
                }
            };

            if (!controleurGeneratrice)
            {
                // Les raccourcis agissent sur la ligne qui a le focus, comme ses boutons et ses touches haut / bas
                RaccourcisManager.Instance.AbonneFonctionnalite(Fonctionnalite.ACQ_SEMIAUTO, (source, e) =>
                    { if (LigneActive != null && LigneActive.IsSemiAuto) this.SaisieSemiAutoMesureVariable(LigneActive); });
                RaccourcisManager.Instance.AbonneFonctionnalite(Fonctionnalite.NIV_SUP_VGEN, (source, e) =>
                    { if (LigneActive != null && LigneActive.IsVariableGeneratriceParIncrementation) { this.mAnnulationEnCours = false; AjouterNiveauGeneratrice(LigneActive); } });
                RaccourcisManager.Instance.AbonneFonctionnalite(Fonctionnalite.NIV_INF_VGEN, (source, e) =>
                    { if (LigneActive != null && LigneActive.IsVariableGeneratriceParIncrementation) { this.mAnnulationEnCours = false; SupprimerNiveauGeneratrice(LigneActive); } });
            }

            ControleurTestVariable.Instance.TestsChanged += (source, evt) =>
                {
                    if (mControleurTestAction != null)
                    {
                        mControleurTestAction.TestAChange(evt.VariableTest, evt.Modification);
                    }
                };
        }

        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets a value indicating whether [demarrage en cours].
        /// </summary>
        /// <value><c>true</c> if [demarrage en cours]; otherwise, <c>false</c>.</value>
        internal Boolean DemarrageEnCours { get; set; }

        /// <summary>
        /// La ligne sélectionnée si elle a le focus
        /// </summary>
        private MesureVariablePanel LigneActive
        {
            get
            {
                MesureVariablePanel ligne = this.mPanelMesureVariableListe.ActiveSelection;
                return ligne != null && ligne.ContainsFocus ? ligne : null;
            }
        }
        #endregion

        #region Méthodes privées
        /// <summary>
        /// Clears this instance.
        /// </summary>
        internal void Clear()
        {
            this.mObjetMetierCourant = null;
            this.mMesureGeneratriceCourante = null;
            this.mSaisieGeneratriceEnCours = false;
            this.mEstUnControleurGeneratrice = false;
            this.mAnnulationEnCours = false;
        }

        /// <summary>
        /// Gère l'appel du matériel automatique
        /// premier test: on n'est pas déjà dans un appel dupliqué
        /// 2ème test: On est dans une variable controlée physiquement
        /// 3ème test: on n'a pas changé la valeur dans le controle
        /// 4ème test: le controle est vide
        /// 5ème test: le controle ne contient pas de code état ou bien c'est le code état n'est pas empêchant
        /// que ce code état empêche la saisie en semi auto </summary>
        /// <param name="panel">The panel.</param>
        private void GestionMaterielAuto(MesureVariablePanel panel)
        {
            if (!mGestionMaterielAutoEnCours &&
                panel.IsSemiAuto &&
                !panel.Changed &&
                VariablesUtils.MesureVide(panel.Mesure) &&
                (panel.Mesure.CodeEtat == null))
            {
                mGestionMaterielAutoEnCours = true;
                try
                {
                    this.SaisieSemiAutoMesureVariable(panel);
                }
                finally 
                {
                    mGestionMaterielAutoEnCours = false;
                }
            }
        }

        /// <summary>
        /// Handles the notification that a process has changed state.
        /// </summary>
        /// <param name="objetMetier">The object metier.</param>
        /// <param name="mesures">The mesures.</param>
        /// <param name="mesuresPrechargees">The mesures prechargees.</param>
        internal void Change(ObjetMetier objetMetier, IList<MesureVariable> mesures, IList<MesureVariable> mesuresPrechargees)
        {
            // Gestion des saisies de métadonnées
            this.SaisirMetadonne(this.mObjetMetierCourant, objetMetier);
            this.mObjetMetierCourant = objetMetier;
            // Affecte le code état selon la position du curseur
            this.mGestionCodeEtat.Change(objetMetier);

            this.MesuresCourantes = mesures;
            this.MesuresPrechargeesCourantes = mesuresPrechargees;

            this.ToutesLesMesuresCourantes = new List<MesureVariable>();
            if (mesures != null)
            {
                this.ToutesLesMesuresCourantes.AddRange(mesures);
            }
            if (mesuresPrechargees != null)
            {
                this.ToutesLesMesuresCourantes.AddRange(mesuresPrechargees);
            }

            if (this.mControleurTestAction == null)
            {
                this.mControleurTestAction = new ControleurTestAction(this.mGestionCodeEtat);
            }
            this.mControleurTestAction.Clear();


        }

        /// <summary>
        /// Gets the mesures courantes.
        /// </summary>
        /// <value>The mesures courantes.</value>
        private IList<MesureVariable> MesuresCourantes { get; set; }
        /// <summary>
        /// Gets the mesures prechargees courantes.
        /// </summary>
        /// <value>The mesures prechargees courantes.</value>
        private IList<MesureVariable> MesuresPrechargeesCourantes { get; set; }
        /// <summary>
        /// Gets the toutes les mesures courantes.
        /// </summary>
        /// <value>The toutes les mesures courantes.</value>
        private List<MesureVariable> ToutesLesMesuresCourantes { get; set; }

        /// <summary>
        /// Valide  la mesure .
        /// </summary>
        /// <param name="mesurePanel">The <see cref="IMesureVariablePanel"/>.</param>
        /// <returns></returns>
        public bool ValideMesure(IMesureVariablePanel mesurePanel, out bool valeurChange)
        {
            var resultat = true;
            valeurChange = false;
            if (mesurePanel.IsMesurePrecharge || TraiteCodeEtatSaisie(mesurePanel))
            {
                return true;
            }

            try
            {
                // Il ne faut pas que la valeur soit vide pour signaler un changement
                Boolean valeurNonVide = VariablesUtils.ValeurSaisie(mesurePanel.Mesure, mesurePanel.ControleSaisie) != null;

                if (valeurNonVide)
                {
                    // Il faut détecter avant l'enregistrement si la valeur a changé ou set elle reste identique
                    valeurChange = this.ValeurChange(mesurePanel.Mesure, mesurePanel.ControleSaisie);
                }           
                
               // mettre à jour la mesure de la variable selon la saisie
                Boolean modification = this.EnregistrerMesureVariable(mesurePanel.Mesure,  mesurePanel.ControleSaisie, ref valeurChange);

                if (valeurChange || modification || !valeurNonVide) 
                {
                    if (modification)
                    {
                        // Détecter un changement en cas d'archivage
                        valeurChange = true;
                    }
                    // Contrôle la valeur suivant les tests définis
                    if (!this.mControleurTestAction.RealiseTest(mesurePanel, this.ToutesLesMesuresCourantes))
                    {
                            IVariableAdapteur adapteur = VariablesUtils.GetAdapteur(mesurePanel.Mesure.Variable.TypeVariable);
                            adapteur.MettreAjourControle(mesurePanel.ControleSaisie, mesurePanel.Mesure);
                            adapteur.ViderMesure(mesurePanel.Mesure);


                            // on remet le focus sur la variable fautive
                            mesurePanel.Focus();
                            resultat = false;
                    }
                }

                // traitement final
                if (resultat)
                {
                    if (valeurChange || modification)
                    {
                        if (mesurePanel.Mesure.Variable is VariableGeneratrice)
                        {
                            this.SaisieMesureGeneratrice(mesurePanel);
                        }
                    }
                }
                return resultat;
            }
             
            catch (Exception ex)
            {
                MessageBox.Show("Erreur:\n" + ex.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return false;
        }

        /// <summary>
        /// In the case where there is only one element within <paramref name="mesurePanels" />,
        /// it returns true if the user has changed the value of the variableSaisie. if this is not the
        /// case, it returns false.
        /// 
        /// If there are several elements within <paramref name="mesurePanels" />, it returns the result
        /// of a OR logical operator . If at least one object has a changed value, then it returns true. It
        /// returns false if all the values within the objects were not changed.
        /// </summary>
        /// <param name="mesurePanels">The mesure panels.</param>
        /// <param name="valueChanged">if set to <c>true</c> [value changed].</param>
        /// <returns></returns>
        public bool ValideMesuresCourantes(IEnumerable<IMesureVariablePanel> mesurePanels, out bool valueChanged)
        {
            var resultat = true;
            valueChanged = false;
            if (mesurePanels != null)
            {
                // On va balayer chaque panel et le controler ce sont des saisies adonis pur jus
                // Il ne faut pas les controler si c'est un dispositif chargé et modifié
                valueChanged = this.mPanelMesureVariableListe.NewMesureChanged;
                foreach (IMesureVariablePanel mesurePanel in mesurePanels)
                {
                    if (!mesurePanel.IsMesurePrecharge)
                    {
                        bool mesureChanged;
                        if (!this.ValideMesure(mesurePanel, out mesureChanged))
                        {
                            return false;
                        }
                        if (mesureChanged)
                        {
                            valueChanged = true;
                        }
                    }
                }

                // Enregistrer les erreurs tests rencontrées durant la validation des mesures
                // et les mettre dans la mesure terminée la plus courante.
                mControleurTestAction.EnregistreErreurs();
            }
            if (resultat)
            {
                // Affecter un code d'état de saisie dans les variables qui sont vides sans info
                // Pour chaque VariableGeneratrice non null: propager cette affectation aux
                // MesureVariable qui ont Generatrice différente de null.
                AffecteDonneesManquantes(mesurePanels);

                resultat = GereGeneratriceNonSaisie(mesurePanels);
            }


            return resultat;
        }

        private void SaisirMetadonne(ObjetMetier previous, ObjetMetier current)
        {
            if (current is NPlateforme.ZHEAvecEpaisseur)
            {
                current = null;
            }
            if (previous is NPlateforme.ZHEAvecEpaisseur)
            {
                previous = null;
            }
            if (current == null || this.mSaisieGeneratriceEnCours || mEstUnControleurGeneratrice || ModelMetierServices.EstMort(current))
            {
                return;
            }
            foreach (bool avantSaisie in new[] { false, true })
            {
                foreach (MetadonneeASaisir data in ModelMetierDao.Instance.ProjetSaisieCourant.MetadonneesASaisir)
                {
                    if (data.Active && data.AvantSaisie == avantSaisie)
                    {
                        ObjetMetier objetMetierATester = null;
                        ObjetMetier objetMetierATesterParent = null;
                        if (previous != null)
                        {
                            objetMetierATesterParent = ModelMetierServices.ChercheParent(data.TypeUniteParcours, previous);
                        }
                        if (current != null)
                        {
                            objetMetierATester = ModelMetierServices.ChercheParent(data.TypeUniteParcours, current);
                        }
                        IList<ObjetMetier> collectionACibler = data.ObjetMetier;
                        if (data.ObjetMetier != null && collectionACibler.Count == 0)
                        {
                            collectionACibler = null;
                        }
                        if (objetMetierATesterParent != null && 
                            objetMetierATesterParent != objetMetierATester &&
                            (!data.AvantSaisie))
                        {
                            // Si l'ojet Métier variable est dans la collection à cibler (ValeurArbo)
                            // et qu'il n'y a aps de métadonnées saisie associée
                            if ((collectionACibler == null || collectionACibler.Contains(objetMetierATesterParent)) &&
                                ModelMetierDao.Instance.RealiseProjetEnCours.ChercheMetadonnee(objetMetierATesterParent, data) == null)
                            {
                                ControleurMetadonnee.Instance.DemarrerSaisirMetadonnee(data, objetMetierATesterParent);
                            }
                        }
                        if (objetMetierATester != null &&
                            objetMetierATesterParent != objetMetierATester &&
                            data.AvantSaisie)
                        {
                            if ((collectionACibler == null || collectionACibler.Contains(objetMetierATester)) &&
                                ModelMetierDao.Instance.RealiseProjetEnCours.ChercheMetadonnee(objetMetierATester, data) == null)
                            {
                                ControleurMetadonnee.Instance.DemarrerSaisirMetadonnee(data, objetMetierATester);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Crée la liste des mesure variables depuis leur déinition dans le projet de saisie
        /// les indices principaux de génératrice
        /// on ne connait que l'objet variable d'origine.
        /// </summary>
        /// <param name="objetMetier">The object metier.</param>
        /// <param name="variables">The variables.</param>
        /// <returns></returns>
        /// <remarks>Sera appelé lors de la sélection d'un nouvel objet contextuel
        /// Attention aux varaibles générées qui doivent être instanciées par l'objet qui les a générées.
        /// Les varaibles sont instanciées a partir du projet de saisie courant</remarks>
        internal static IList<MesureVariable> CreerMesureVariableFromVariable(
            ObjetMetier objetMetier,
            IEnumerable<Variable> variables)
        {
            return CreerMesureVariableFromVariable(objetMetier, variables, null, 0, false);
        }

        internal IList<MesureVariable> CreerMesureVariableFromVariable(
            ObjetMetier objetMetier,
            IEnumerable<Variable> variables,
            MesureVariable mesureGeneratrice,
			Int32 indiceGenratrice)
        {
            return CreerMesureVariableFromVariable(objetMetier, variables, mesureGeneratrice, indiceGenratrice, mAnnulationEnCours);
        }

        private static int CalculerNombreMesureASaisir(MesureVariableEntiere mesureGeneratrice)
        {
            int nbVar = CalculerNombreVariableASaisir(mesureGeneratrice.Variable as VariableGeneratrice);

            return nbVar * mesureGeneratrice.Valeur;
        }

        private static int CalculerNombreVariableASaisir(VariableGeneratrice varGen)
        {
            int result = 0;
            if (varGen != null)
            {
                foreach (Variable v in varGen.VariablesGenerees)
                {
                    if (v.Active)
                    {
                        result += v.NbRepetitionSaisies == 0 ? 1 : v.NbRepetitionSaisies;
                    }
                }
            }
            return result;
        }
        
        /// <summary>
        /// Creates the mesure  variables from the variable definition in the project de saisie.
        /// </summary>
        /// <param name="objetMetier">The current object/</param>
        /// <param name="variables">The variables of the variable generatice.</param>
        /// <param name="mesureGeneratrice">The mesure generatice (parent of generated)</param>
        /// <returns></returns>
        private static IList<MesureVariable> CreerMesureVariableFromVariable(
            ObjetMetier objetMetier,
            IEnumerable<Variable> variables,
            MesureVariable mesureGeneratrice,
            int indiceGenratrice,
            bool affecteDonneesManquantes)
        {

            var resultat = new List<MesureVariable>();


            IEnumerable<MesureVariable> tmpMesures = SaisieDao.Instance.GetMesureVariable(objetMetier);


            foreach (Variable variable in variables.Where(variable => variable.Active))
            {
                // Attention les valeurs calculées ne sont pas des VariableEntite
                // et les varaibles doivent avoir le type d'unité du parcours
                if (objetMetier.TypeUnite != null && variable.UniteParcoursType == objetMetier.TypeUnite.Value)
                {

                    IEnumerable<MesureVariable> listeMesureExistante = null;


                    // Attention aux varaibles générées il faut un compte un indice de répétition donc aller cherche dans la base
                    //D'abord chercher si déjà existante
                    if (tmpMesures != null && tmpMesures.Count() > 0)
                    {
                        listeMesureExistante = from mesureQuery in tmpMesures where 
                                                              mesureQuery.Variable == variable 
                                                                    && mesureQuery.IndiceGeneratrice == indiceGenratrice
                                                                    && mesureQuery.MesureGeneratrice == mesureGeneratrice
                                                                    && !mesureQuery.IsArchive
                                                     select mesureQuery;
                    }


                    var nbRepetitionSaisies = variable.NbRepetitionSaisies;
                    if (nbRepetitionSaisies == 0)
                    {
                        nbRepetitionSaisies = 1;
                    }
                    int remaining = nbRepetitionSaisies;

                    // pour lequel on a déjà des mesures enregistrées ca va chercher en base de données
                    if (listeMesureExistante != null && listeMesureExistante.Count() > 0)
                    {
                        resultat.AddRange(listeMesureExistante);
                        remaining = remaining - listeMesureExistante.Count();
                    }

                    // reste les cas non enregistrées, manque de données
                    for (Int32 i = 0; i < remaining; i++)
                    {
                        MesureVariable mesure = VariablesUtils.CreerMesureVariable(variable);
                        if (mesure != null)
                        {
                            mesure.ObjetMetier = objetMetier;
                            mesure.Session = SaisieDao.Instance.SessionEnCours;
                            resultat.Add(mesure);
                            mesure.IndiceGeneratrice = indiceGenratrice;
                            mesure.MesureGeneratrice = mesureGeneratrice;

                            if (mesureGeneratrice != null)
                            {
                                mesureGeneratrice.MesuresGenerees.Add(mesure);
                            }
                            if (affecteDonneesManquantes)
                            {
                                GestionCodeEtat.AffecteDonneesManquantes(mesure);
                            }
                        }

                    }

                }
            }

            CodeEtat codeEtat = objetMetier.CodeEtat;
            if (codeEtat != null)
            {
                foreach (MesureVariable mesureVariable in resultat)
                {
                    mesureVariable.CodeEtat = codeEtat;
                }
            }

            return resultat;
        }

        /// <summary>
        /// Affectes the donnees manquantes.
        /// </summary>
        /// <param name="mesurePanels">The mesure panels.</param>
        public void AffecteDonneesManquantes(IEnumerable<IMesureVariablePanel> mesurePanels)
        {
            foreach (IMesureVariablePanel mesurePanel in mesurePanels)
            {
                // Si le code état est null
                // C'est a dire si on n'a pas mis de code état à cause d'une modif de l'objet métier dans l'arbo
                if (mesurePanel.Mesure.CodeEtat == null && !mesurePanel.IsMesurePrecharge)
                {
                    var valeur = mesurePanel.ValeurCourante;
                    // Si la valeur est vide
                    if (valeur == null ||
                        String.IsNullOrEmpty(valeur.ToString()))
                    {
                        GestionCodeEtat.AffecteDonneesManquantes(mesurePanel.Mesure);
                    }

                }
            }
        }



        /// <summary>
        /// Gere la saisie des génératrices vide.
        /// </summary>
        /// <param name="mesurePanels">The <see cref="IMesureVariablePanel"/></param>
        private bool GereGeneratriceNonSaisie(IEnumerable<IMesureVariablePanel> mesurePanels)
        {
            if (this.mSaisieGeneratriceEnCours)
            {
                return true;
            }
            this.mAnnulationEnCours = false;
            foreach (IMesureVariablePanel mesurePanel in mesurePanels)
            {
                // mesure manquante et génératrice existante: on affiche la fenêtre de saisie
                if (mesurePanel.Mesure.Variable is VariableGeneratrice && !mesurePanel.IsMesurePrecharge)
                {
                    MesureVariableEntiere mesureGeneratrice = mesurePanel.Mesure as MesureVariableEntiere;

                    if (mesureGeneratrice.CodeEtat != null || mesureGeneratrice.Valeur <= 0)
                    {
                        break;   // c'est que l'on a quitté sur un donnée manquante ou rien saisi on sort.
                    }

                    // ici on calcule le nombre de mesures attendue
                    int expectedCount = CalculerNombreMesureASaisir(mesureGeneratrice);

                    if (expectedCount == mesureGeneratrice.MesuresGenerees.Count ||
                        SaisieMesureGeneratrice(mesurePanel))
                    {
                        break;   // on a saisies tous les génératrices ou annulé en retour false
                    }

                    return false;
                }
            }
            this.mAnnulationEnCours = false;
            return true;
        }

        #endregion

        #region méthodes pour le validateur
        /// <summary>
        /// retourne si au moins une des valeur dans les mesures proposées par <paramref name="mesurePanels"/>
        /// a changé.
        /// </summary>
        /// <param name="mesurePanels">The mesure panels.</param>
        /// <returns></returns>
        public bool HasChanged(IEnumerable<IMesureVariablePanel> mesurePanels)
        {
            Boolean result = false;
            if (mesurePanels != null)
            {
                foreach (IMesureVariablePanel mesurePanel in mesurePanels)
                {
                    if (mesurePanel.Changed && this.ValeurChange(mesurePanel.Mesure, mesurePanel.ControleSaisie))
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        private Boolean ValeurChange(MesureVariable mesure, Control controleSaisie)
        {
            if (!VariablesUtils.ValeurChange(mesure, controleSaisie))
            {
                return false;
            }
            // dans le cas de la saisie des valeurs associées aux variables il faut faire un peu plus attention
            // qu'avec les date/time/integer etc... Pour cela on récupère à la fois la valeur saisie, la valeur
            // réelle et la valeur de la mesure.
            object valeurSaisie = VariablesUtils.ValeurSaisie(mesure, controleSaisie);
            object valeurReelle = VariablesUtils.ValeurReelle(mesure);
            String valeurMesure = VariablesUtils.ValeurMesure(mesure);
            if (valeurMesure == null)
            {
                valeurMesure = "";
            }

            if ((valeurSaisie == null && valeurReelle != null))
            {
                return false;
            }
            
            if (valeurSaisie == valeurReelle
                || (valeurReelle != null && valeurSaisie == (object)valeurReelle.ToString())
                || (valeurSaisie != null && (valeurSaisie.Equals(valeurReelle)))
                || (valeurMesure != null && valeurMesure.Equals(valeurSaisie)))
            {
                // Il n'y a pas de changements
                return false;
            }
            // il y a des changements.
            return true;

        }

        /// <summary>
        /// Enregistre  la valeur de la saisie dans la mesure en cours
        /// si la mesure dans la session courante, alors on met à jour la mesure
        /// si la mesure n'est pas dans la session et que la valeur à changé alors archiver
        /// si la mesure n'est pas dans la session et que la valeur n'a pas changé alors mise
        /// à jour de la session avec attachement de la mesure.
        /// </summary>
        /// <param name="mesure">The mesure.</param>
        /// <param name="controleSaisie">The controle saisie.</param>
        /// <param name="valeurChange">if set to <c>true</c> [valeur change].</param>
        /// <returns></returns>
        /// 
        /// <remarks>Si la valeur a changé alors conserver l'encienne valeur en archive
        /// On peut modifier les valeurs  dans les mesures venant des sessions antérieurs qui sont archivées.
        /// </remarks>
        private bool EnregistrerMesureVariable(MesureVariable mesure, Control controleSaisie, ref Boolean valeurChange)
        {
            // on met à jour la mesure de la variable
            if (mesure.CodeEtat != null)
            {
                // Si le code état apparaît dans la session courante il n'y a aps de problèmes
                if (!SaisieDao.Instance.DansSessionCourante(mesure))
                {
                    // la session est null cela signifie que la valeur est placée par le système
                    // ou bien vide on peut remplacer automatiquement
                    if (mesure.Session == null || mesure.Session == SaisieDao.Instance.SessionEnCours)
                    {
                        mesure.Horodatage = System.DateTime.Now;
                        SaisieDao.Instance.AttacheMesureVariable(mesure);
                        return true;
                    }
                }
                // la valeur est venant d'une autre session et elle a été remplacée on la note.
                if (this.ValeurChange(mesure, controleSaisie))
                {
                    valeurChange = true;
                }
                return false;
            }
            // Vérifier si on remplace une mesure venant d'une session précédente
            Boolean modification = false;
            if (mesure.Session != null
                && mesure.Session != SaisieDao.Instance.SessionEnCours 
                && this.ValeurChange(mesure, controleSaisie))
            {
                DialogResult result =
                    MessageBox.Show(
                        "Attention, vous vous apprêtez à modifier une saisie réalisée dans une autre session.\n" +
                        "Confirmez-vous cette modification?",
                        "Session precédente",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button1);
                if (result == DialogResult.Yes)
                {
                    valeurChange = true;
                    modification = true;
                    this.ChangeMesureSessionCourante(mesure);
                }
                else
                {
                    valeurChange = false;
                    // remettre l'ancienne valeur
                    VariablesUtils.MettreAjourControle(controleSaisie, mesure);

                }
            }
            // on met la nouvelle valeur dans la mesure
            VariablesUtils.MettreAjourMesureVariable(mesure,controleSaisie);

            if (mesure.Session == null ||
                (!SaisieDao.Instance.DansSessionCourante(mesure) && 
                (mesure.Session == null || mesure.Session == SaisieDao.Instance.SessionEnCours))
                )
            {
                modification = true;
                // ajouter la mesure dans la session courante
                valeurChange = true;              
                
                SaisieDao.Instance.AttacheMesureVariable(mesure);
            }
            return modification;
        }

        private void ChangeMesureSessionCourante(MesureVariable mesure)
        {
            // archiver l'ancienne valeur issue d'une precédente session
            String sauveUneValeur = VariablesUtils.ValeurMesure(mesure);
            SaisieDao.Instance.ArchiveAncienneMesure(
                mesure,
                sauveUneValeur,
                true);
            if (mesure.CodeEtat != null && mesure.CodeEtat.Propagation != default(CodeEtatPropagation))
            {
                foreach (IMesureVariablePanel mesurePanel in this.mPanelMesureVariableListe.MesureVariablePanels)
                {
                    if (mesurePanel.Mesure != mesure)
                    {
                        sauveUneValeur = VariablesUtils.ValeurMesure(mesurePanel.Mesure);
                        SaisieDao.Instance.ArchiveAncienneMesure(
                            mesurePanel.Mesure,
                            sauveUneValeur,
                            true);
                    }
                }
            }            
        }

        /// <summary>
        /// Vérifie si la valeur du contrôle saisie est ou n'est pas un code état
        /// </summary>
        /// <param name="panel">The panel.</param>
        /// <returns></returns>
        private bool TraiteCodeEtatSaisie(IMesureVariablePanel panel)
        {
            TextBox texteSaisie = panel.ControleSaisie as TextBox;
            if (texteSaisie != null && texteSaisie.Parent != null)
            {

                try
                {
                    // La chaine peut être modifiée si elle contient un #c'est a dire un code état
                    string chaineValeur = texteSaisie.Text.Replace("#", "-");

                    Int32 valeur = Int32.Parse(
                        chaineValeur,
                        CultureInfo.InvariantCulture);
                    if (valeur <0)
                    {
                        return this.mGestionCodeEtat.AffecteCode(panel, -valeur);
                    }
                }
                catch { }
                
                
            }
            return false;

        }
        #endregion

        private void AffectationsConditionnelles(IMesureVariablePanel panel)
        {
            if (panel.Changed)
            {
                return;
            }
            if (SaisieDao.Instance.DansSessionCourante(panel.Mesure))
            {
                return;
            }
            this.mControleurTestAction.RealiseTestPreconditionnel(panel, this.ToutesLesMesuresCourantes);
        }

        /// <summary>
        /// Affiches the variable information.
        /// </summary>
        /// <param name="mesureVariablePanel">The mesure variable panel.</param>
        private static void AfficheInformation(IMesureVariablePanel mesureVariablePanel)
        {
            InformationVariablePanel tmpPanel = new InformationVariablePanel();
            tmpPanel.AfficheInformationMesure(mesureVariablePanel.Mesure);

            new NonFullScreenForm("Information "
                                    + mesureVariablePanel.Mesure.Variable.Nom, tmpPanel, true){ OkButtonVisible = true }.ShowDialog();
        }

        /// <summary>
        /// Affiches the metadonne variable.
        /// </summary>
        /// <param name="mesureVariablePanel">The mesure variable panel.</param>
        private static void AfficheMetadonneMesureVariable(IMesureVariablePanel mesureVariablePanel)
        {
            ControleurMetadonnee.Instance.DemarrerGestionMetadonnee(mesureVariablePanel.Mesure);
        }


        /// <summary>
        /// Nouvelle méthode pour gérer la saisie semi auto d'une mesure variable
        /// </summary>
        /// <param name="mesureVariablePanel"></param>
        private void SaisieSemiAutoMesureVariable(IMesureVariablePanel mesureVariablePanel)
        {

            MesureVariable mesure = mesureVariablePanel.Mesure;
            VariableSemiAuto variableSemiAuto = mesure.Variable as VariableSemiAuto;
            if (variableSemiAuto != null)
            {
                Materiel materiel = variableSemiAuto.Materiel;
                if (materiel == null)
                {
                    MessageBox.Show("Attention la variable n'est associée à aucun matériel. Vérifiez la configuration au bureau",
                              "Erreur",
                              MessageBoxButtons.OK,
                              MessageBoxIcon.Warning);
                    return;
                }

                // Trouver tous les panels Variable ayant la même variable semi auto.
                List<IMesureVariablePanel> listeMesurePanelQuiTransmet = new List<IMesureVariablePanel>();
                foreach (var panelCourant in mPanelMesureVariableListe.MesureVariablePanels)
                {
                    VariableSemiAuto varSemiAutoCourante = panelCourant.Mesure.Variable
                                                            as VariableSemiAuto;
                    if (varSemiAutoCourante != null)
                    {
                        if (varSemiAutoCourante.Materiel != null && varSemiAutoCourante.Materiel.Nom.Equals(materiel.Nom))
                        {
                            listeMesurePanelQuiTransmet.Add(panelCourant);
                        }
                    }
                }

                if (listeMesurePanelQuiTransmet.Count > 0)
                {
                    if (mAcquisitionService == null)
                    {
                        mAcquisitionService = new AcquisitionService();
                    }

                    mAcquisitionService.DemarreAcquisition(listeMesurePanelQuiTransmet);
                }
                else
                {

                    Trace.WriteLine("Erreur aucun materiel attaché!!!!!");
                }
            }
        }


        /// <summary>
        /// Affiches the echelle notation.
        /// </summary>
        /// <param name="mesureVariablePanel">The mesure variable panel.</param>
        private static void AfficheEchelleNotation(MesureVariablePanel mesureVariablePanel)
        {
            MesureVariable mesure = mesureVariablePanel.Mesure;
            EchelleNotation echelle = mesure.Variable.Echelle;
            if ((echelle != null))
            {
                EchelleNotationControl control = new EchelleNotationControl();
                control.AttacheEchelle(
                    echelle,
                    mesureVariablePanel.ValeurCourante != null ? mesureVariablePanel.ValeurCourante.ToString() : "");

                NonFullScreenForm form = new NonFullScreenForm("Echelle " + echelle.Nom, control, true);

                if (form.ShowDialog() == DialogResult.OK)
                {
                    Notation notation = control.SelectedNotation;
                    if (notation != null)
                    {
                        mesureVariablePanel.AffecteNotation(notation);
                    }
                }
            }

        }

        /// <summary>
        /// Manage the case of the generatrices
        /// On passe ici après un clic sur le bouton affichage de la variable génératrice
        /// </summary>
        /// <param name="mesureVariablePanel">The <see cref="IMesureVariablePanel"/>.</param>
        /// <returns><c>true</c>: all changes are recorded, <c>false</c>: An error happen or user cancel something</returns>
        private bool SaisieMesureGeneratrice(IMesureVariablePanel mesureVariablePanel)
        {
            if (mesureVariablePanel.IsMesurePrecharge)
            {
                return true; // Pas de sasie génératrice en mode prechargé
            }
            try
            {
                VariableGeneratrice gen = mesureVariablePanel.Mesure.Variable as VariableGeneratrice;

                // variable générée ==> pas de mesure générée
                mSaisieGeneratriceEnCours = true;

                mMesureGeneratriceCourante =
                    mesureVariablePanel.Mesure as MesureVariableEntiere;
                if (gen != null && mMesureGeneratriceCourante != null)
                {
                    if (mMesureGeneratriceCourante.CodeEtat == null
                         || mMesureGeneratriceCourante.CodeEtat.Code != GestionCodeEtat.CodeEtatDonneesManquantes.Code)
                    {
                        Boolean changed = false;


                        // Il faut enregister la valeur de la mesure génératrice avant propagation
                        this.EnregistrerMesureVariable(this.mMesureGeneratriceCourante, mesureVariablePanel.ControleSaisie, ref changed);

                        // Si on est pas en donnees manquantes
                        mesureVariablePanel.ControleSaisie.SuspendLayout();
                        Boolean resultat = SaisieMesureGeneratriceSansIncrement(mMesureGeneratriceCourante);
                        mesureVariablePanel.ControleSaisie.ResumeLayout();

                        return resultat;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur:\n" + ex.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                mSaisieGeneratriceEnCours = false;
            }
            return true;
        }

        private bool SaisieMesureGeneratriceSansIncrement(MesureVariableEntiere mesureGeneratrice)
        {
            Boolean annuleDernierNiveau;
            return SaisieMesureGeneratrice(mesureGeneratrice, false, out annuleDernierNiveau);
        }

        private bool SaisieMesureGeneratrice(MesureVariableEntiere mesureGeneratrice, Boolean modeIncrement,  out Boolean annuleDernierNiveau)
        {
            annuleDernierNiveau = true;
            VariableGeneratrice gen = (mesureGeneratrice.Variable) as VariableGeneratrice;

            if (gen != null && mesureGeneratrice != null)
            {
                if (modeIncrement)
                {
                    if (mesureGeneratrice.CodeEtat != null)
                    {
                        mesureGeneratrice.CodeEtat = null;
                        mesureGeneratrice.Valeur = 1;
                    }
                    else if (Int32.MinValue.Equals(mesureGeneratrice.Valeur))
                    {
                        mesureGeneratrice.Valeur = 1;
                    }
                    else
                    {
                        mesureGeneratrice.Valeur = mesureGeneratrice.Valeur + 1;
                    }
                    
                }
                int nbVariableSaisissable = CalculerNombreVariableASaisir(gen);

                int expectedCount = CalculerNombreMesureASaisir(mesureGeneratrice);
                int valeurNiveau = mesureGeneratrice.Valeur;

                if (valeurNiveau > 0)
                {
                    int indice = 0;
                    // verifier si l'on fait la saisie d'un changement de taille
                    if (mesureGeneratrice.MesuresGenerees != null &&
                        expectedCount < mesureGeneratrice.MesuresGenerees.Count
                        && !modeIncrement)
                    {
                        String message =
                            String.Format(
                                "Attention vous avez entré {0} '{1}' or vous en avez déjà saisis {2}. Voulez " +
                                "vous continuer et tout ressaisir?",
                                valeurNiveau,
                                mesureGeneratrice.NomVariable,
                                mesureGeneratrice.MesuresGenerees.Count/nbVariableSaisissable);

                        if (MessageBox.Show(
                            message,
                            "Génératrice",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                        {
                            return false;
                        }


                        //On efface  des mesures générées
                        removeMesureGeneree(mesureGeneratrice);
                    }

                    // On instancie la mesure stat du net
                    SaisieMesureVariableGeneratriceControl controleGeneree = new SaisieMesureVariableGeneratriceControl();

                    // On met les variables
                    var listOfLastGen = new List<MesureVariableEntiere>();
                    int indiceDebut = 0;
                    if (modeIncrement)
                    {
                        indiceDebut = mesureGeneratrice.MesuresGenerees.Count / nbVariableSaisissable;
                    }
                    for (int i = indiceDebut; i < valeurNiveau; i++)
                    {
                        indice = i + 1;
                        IList<MesureVariable> tmpMesures = this.CreerMesureVariableFromVariable(
                            this.mObjetMetierCourant,
                            gen.VariablesGenerees,
                            mesureGeneratrice,
                            indice);

                        foreach (MesureVariable mesureCourante in tmpMesures)
                        {
                            if (mesureCourante.Variable is VariableGeneratrice)
                            {
                                listOfLastGen.Add(mesureCourante as MesureVariableEntiere);
                            }
                            if (this.mAnnulationEnCours && !SaisieDao.Instance.DansSessionCourante(mesureCourante))
                            {
                                // Remettre les anciennes mesures comme en base
                                SaisieDao.Instance.AttacheMesureVariable(mesureCourante);
                            }
                        }

                        if (!this.mAnnulationEnCours && tmpMesures.Count > 0)
                        {
                            IList<MesureVariable> mesuresPrechargees =
                                    SaisieDao.Instance.ChercheMesuresPrechargees(this.mObjetMetierCourant, indice);

                            


                            controleGeneree.AfficheVariables(mesureGeneratrice, indice, tmpMesures, mesuresPrechargees);

                            // on instancie la fenêtre
                            NonFullScreenForm varForm = new NonFullScreenForm("Variables générées " + gen.Nom, controleGeneree, true);
                            varForm.OkButtonVisible = true;
                            controleGeneree.Focus(); // Sinon pertte de focus trop tot 

                            if (varForm.ShowDialog() != DialogResult.Yes)
                            {
                                // remettre les anciennes valeurs en revue.
                                this.mAnnulationEnCours = true;
                            }

                            // On ratatraper ses pertes de focus de trop tot
                            if (mPanelMesureVariableListe != null)
                            {
                                mPanelMesureVariableListe.Refresh();
                            }

                        }

                        if (gen.Parcours == ParcoursGeneration.LineaireHorizontal)
                        {
                            // Il faut remplir toutes les variables générées spécifiques
                            foreach (MesureVariableEntiere mesureGeneratriceAux in listOfLastGen)
                            {
                                var expectedCountAux = CalculerNombreMesureASaisir(mesureGeneratriceAux);

                                if (mesureGeneratriceAux.MesuresGenerees.Count != expectedCountAux &&
                                    !SaisieMesureGeneratriceSansIncrement(mesureGeneratriceAux))
                                {
                                    return false;
                                }
                            }
                            listOfLastGen.Clear();
                        }
                        if (modeIncrement && !mAnnulationEnCours)
                        {
                            indiceDebut = valeurNiveau;
                            mesureGeneratrice.Valeur = mesureGeneratrice.Valeur + 1;
                            valeurNiveau = valeurNiveau + 1;
                        }
                    }

                    foreach (MesureVariableEntiere mesureGeneratiriceAux in listOfLastGen)
                    {
                        var expectedCountAux = CalculerNombreMesureASaisir(mesureGeneratiriceAux);

                        if (mesureGeneratiriceAux.MesuresGenerees.Count != expectedCountAux &&
                            !SaisieMesureGeneratriceSansIncrement(mesureGeneratiriceAux))
                        {
                            return false;
                        } 
                    }
                }
                return true;
            }
            return false;
        }
       

        private static void removeMesureGeneree(MesureVariableEntiere mesureGeneratrice)
        {

            // effacer toutes les mesures générées
            foreach (MesureVariable mesureAEffacer in mesureGeneratrice.MesuresGenerees)
            {
                SaisieDao.Instance.SupprimerMesureVariable(mesureAEffacer);
            }

            // 2) On efface la liste
            (mesureGeneratrice).MesuresGenerees.Clear();
        }

        private static void removeLastMesureGeneree(MesureVariableEntiere mesureGeneratrice, Boolean askConfirm)
        {

            // effacer la dernière mesures générées
            int indiceToRemove = mesureGeneratrice.Valeur;
            if (indiceToRemove > 0)
            {
                if (askConfirm)
                {
                    if (MessageBox.Show("Etes vous sur de vouloir supprimer le dernier niveau saisie de génératrice?", "Suppression",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                    MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    {
                        return;
                    }
                }

                List<MesureVariable> listMesures =
                    (mesureGeneratrice).MesuresGenerees  
                    .FindAll(m =>
                    {
                        return m.IndiceGeneratrice == indiceToRemove;
                    });
                foreach (MesureVariable mesureAEffacer in listMesures)
                {
                    SaisieDao.Instance.SupprimerMesureVariable(mesureAEffacer);
                    (mesureGeneratrice).MesuresGenerees.Remove(mesureAEffacer);
                }
                mesureGeneratrice.Valeur = indiceToRemove - 1;
            }





        }

        private void AjouterNiveauGeneratrice(MesureVariablePanel mesureVariablePanel)
        {
            if (!this.PrepareChangeGeneratrice(mesureVariablePanel))
            {
                return;
            }

            Boolean annuleDernierNiveau;
            this.SaisieMesureGeneratrice(mesureVariablePanel.Mesure as MesureVariableEntiere, true, out annuleDernierNiveau);
            if (annuleDernierNiveau)
            {
                removeLastMesureGeneree(mesureVariablePanel.Mesure as MesureVariableEntiere, false);
            }

            IVariableAdapteur adapteur = VariablesUtils.GetAdapteur(mesureVariablePanel.Mesure.Variable.TypeVariable);
            adapteur.MettreAjourControle(mesureVariablePanel.ControleSaisie, mesureVariablePanel.Mesure);
        }

        private bool PrepareChangeGeneratrice(MesureVariablePanel mesureVariablePanel)
        {
            Boolean result = true;
            if (mesureVariablePanel.Mesure.Session != null
                && mesureVariablePanel.Mesure.Session != SaisieDao.Instance.SessionEnCours)
            {
                DialogResult modifResult =
                    MessageBox.Show(
                        "Attention, vous vous apprêtez à modifier une saisie réalisée dans une autre session.\n" +
                        "Confirmez-vous cette modification?",
                        "Session precédente",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button1);
                if (modifResult == DialogResult.Yes)
                {
                    this.ChangeMesureSessionCourante(mesureVariablePanel.Mesure);
                }
                else
                {
                    result = false;
                }
            }
            return result;
        }

        private void SupprimerNiveauGeneratrice(MesureVariablePanel mesureVariablePanel)
        {
            if (!this.PrepareChangeGeneratrice(mesureVariablePanel))
            {
                return;
            }
            removeLastMesureGeneree(mesureVariablePanel.Mesure as MesureVariableEntiere, true);

            IVariableAdapteur adapteur = VariablesUtils.GetAdapteur(mesureVariablePanel.Mesure.Variable.TypeVariable);
            adapteur.MettreAjourControle(mesureVariablePanel.ControleSaisie, mesureVariablePanel.Mesure);
        }


        public void Dispose()
        {
            if (mAcquisitionService != null)
            {
                mAcquisitionService.Dispose();
                mAcquisitionService = null;
            }
            GC.SuppressFinalize(this);
        }
    }
}
