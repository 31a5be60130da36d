/*
 * Manages the status codes (CodeEtat) of the measurements shown in a MesureVariableListe. It
 * offers the codes in a context menu, assigns them and removes them. Codes with a propagation
 * level are spread over the business-object tree. The constructor subscribes to the list's two
 * events: one opens the menu built by ProposeCodeEtat, the other withdraws the current code and
 * asks for confirmation when the measurement belongs to an earlier session. Propagation starts
 * from the object last given to Change, so Change must be called before a propagating code or the
 * dead state is handled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.Services.Dao;
using Talbezo.Adonis.Services;
using Talbezo.Adonis.Ihm;
using Talbezo.Adonis.Variables;


namespace Talbezo.Adonis.Saisie
{
    public class GestionCodeEtat
    {
        #region Attributs 

        /// <summary>
        /// List whose events are handled in the constructor and whose panels are all redrawn after
        /// a propagating change; when it is null, AffecteCodeEtat returns without doing anything.
        /// </summary>
        private MesureVariableListe mPanelMesureVariableListe;
        /// <summary>
        /// Starting point for upward propagation and for the dead-state checks; it is set only by
        /// Change, and while it is null PropageCodeEtat has no effect.
        /// </summary>
        private ObjetMetier mObjetMetierCourant;

        // cache: ne pas utiliser directement mais la propriété introduite pour avoir
        // un code avec des acccès ciblés et ne pas lancer la requête systématiquement
        private static CodeEtat mCodeEtatDonneeManquante; 
                
        #endregion

        #region Constructeurs


        /// <summary>
        /// The handlers capture this instance, so each GestionCodeEtat reacts only to the list it
        /// was built with.
        /// </summary>
        internal GestionCodeEtat(MesureVariableListe panelListe)
        {
            mPanelMesureVariableListe = panelListe;

            mPanelMesureVariableListe.CodeEtatMesureVariable += delegate(object source, EventArgs e)
            {
                // Builds the menu for the panel that raised the event.
                ProposeCodeEtat(source as MesureVariablePanel);
            };

            #region Abandon de la modification du CE à l'aide de la notation à double-clic

            mPanelMesureVariableListe.RemoveCodeEtat += delegate(object source, EventArgs e)
            {
                MesureVariablePanel source2 = source as MesureVariablePanel;

                // remise en état normal de la valeur de la forme seulement si l'etat n'est pas deja modifié
                if (source2.Mesure.CodeEtat != null)
                {
                    bool validerOperation = true;

                    // A measurement counts as from an earlier session only when it has a session
                    // that differs from the current one; a measurement with no session counts as
                    // current.
                    bool bAfficheSessionPrecedente = ((source2.Mesure.Session != SaisieDao.Instance.SessionEnCours) && (source2.Mesure.Session != null));

                    bool dejaAffirme = false; // la boite de message est déjà affichée

                    // On peut ajouter la donnée manquante n'importe quand
                    if (bAfficheSessionPrecedente && (source2.Mesure.CodeEtat.Code != CodeEtatDonneesManquantes.Code))
                    {
                        // Removing the missing-data code never asks for confirmation; any other
                        // code from an earlier session does, and answering No cancels the whole
                        // removal.
                        DialogResult rslt = MessageBox.Show("Attention, vous vous apprêtez à modifier une saisie réalisée dans une autre session.\n"
                                 + "Confirmez-vous cette modification?",
                                 "Session precédente", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        dejaAffirme = true;
                        if (rslt != DialogResult.Yes)
                        {
                            validerOperation = false;
                        }
                    }

                    if (validerOperation)
                    {
                        // After a confirmed change to an earlier session, the old values are
                        // archived before clearing: for a non-propagating code, only this
                        // measurement; otherwise every panel's measurement, since the code covered
                        // them all.
                        if (dejaAffirme)
                        {
                            CodeEtat codeEtat = source2.Mesure.CodeEtat;
                            // Set les valeurs des mesures d'état!!
                            if (codeEtat.Propagation == CodeEtatPropagation.Aucun)
                            {
                                string strDonneeType = VariablesUtils.ValeurMesure(source2.Mesure);
                                SaisieDao.Instance.ArchiveAncienneMesure(source2.Mesure, strDonneeType, false);
                            }
                            else
                            {
                                string strDonneeType;
                                foreach (IMesureVariablePanel panel in mPanelMesureVariableListe.MesureVariablePanels)
                                {
                                    strDonneeType = VariablesUtils.ValeurMesure(panel.Mesure);
                                    SaisieDao.Instance.ArchiveAncienneMesure(panel.Mesure, strDonneeType, false);
                                }
                            }
                        }
                        else
                        {
                            // Without the dialog, an earlier-session measurement can only be
                            // carrying the missing-data code; it is detached from that session's
                            // list instead of being archived.
                            if (bAfficheSessionPrecedente)
                            {
                                source2.Mesure.Session.MesureVariables.Remove(source2.Mesure);
                                source2.Mesure.Session = null;
                            }
                        }

                        if (source2.Mesure.CodeEtat != null)
                        {
                            // The comparison is case-sensitive here, unlike in AffecteCodeEtat;
                            // the replant date is asked before the code is cleared.
                            if ("Mort".Equals(source2.Mesure.CodeEtat.Intitule))
                            {
                                GestionCodeEtat.Replanter(source2, source2.Mesure.ObjetMetier);
                            }
                        }
                        // The code passed is still the one on the measurement and is non-null at
                        // this point, so DesaffecteCodeEtat takes its second branch.
                        DesaffecteCodeEtat(source2, source2.Mesure.CodeEtat);

                        source2.MettreAJourCodeEtat(true);
                        source2.Selected = true;
                        source2.Focus();
                    }
                
                }
            };

            #endregion
        }

        #endregion

        #region Proprietes

        /// <summary>
        /// Asks the DAO on every read; unlike CodeEtatDonneesManquantes, nothing is cached here.
        /// </summary>
        internal static IEnumerable<CodeEtat> CodeEtats 
        {
            get
            {
                return ModelMetierDao.Instance.CodeEtats;
            }
        }

        internal static CodeEtat CodeEtatDonneesManquantes  
        {
            get
            {
                if(mCodeEtatDonneeManquante==null)
                {
                    // Looked up by its label, not by number.
                    mCodeEtatDonneeManquante=ModelMetierServices.ChercheCodeEtat("donnée manquante");
                }

                return mCodeEtatDonneeManquante;
            }
        }

        #endregion



        /// <summary>
        /// Must follow each change of the displayed object; propagation, the dead checks and the
        /// menu all read this field.
        /// </summary>
        internal void Change(ObjetMetier objetMetier)
        {
            this.mObjetMetierCourant = objetMetier;
        }


        /// <summary>
        /// Only the model is written: no panel is redrawn and no propagation happens, whatever the
        /// code's propagation level.
        /// </summary>
        internal static void AffecteDonneesManquantes(MesureVariable mesure)
        {
            mesure.CodeEtat = CodeEtatDonneesManquantes;
            // ne pas mettre à jour le controle

            // ne pas notifier à chaud
        }

        #region Gestion des codes état

        /// <summary>
        /// Returns false when the number matches no code, or when it is the dead code and the
        /// measured object has at least one child. For example, the dead code on an object with 3
        /// children assigns nothing. In every other case it delegates and returns true, even if
        /// AffecteCodeEtat then returns early.
        /// </summary>
        internal bool AffecteCode(IMesureVariablePanel mesurePanel, int numero)
        {
            CodeEtat nouveauEtat = ModelMetierServices.ChercheCodeEtat(numero);
            if (nouveauEtat != null)
            {
                if (nouveauEtat != ModelMetierServices.CodeEtatMort() || 
                    mesurePanel.Mesure.ObjetMetier.Fils==null ||
                    mesurePanel.Mesure.ObjetMetier.Fils.Count==0)
                {
                    AffecteCodeEtat(mesurePanel, nouveauEtat);
                    return true;                    
                }
            }

            return false;
        }

        /// <summary>
        /// Affecte le code état mort à l'individu et met à jour l'affichage
        /// </summary>
        /// <param name="individu"></param>
        internal void AffecteCodeEtatMort(Individu individu)
        {
            if(individu==null)
            {
                return;
            }

            // The services mark the individual first; then every panel is redrawn, not just one.
            ModelMetierServices.AffecteCodeEtatMort(individu);

            // si la mesure appartient à un panel, alors on met à jour l'affichage
            if (mPanelMesureVariableListe != null)
            {
                // Mettre à jour l'apparence dans les controles            
                foreach (IMesureVariablePanel panel in mPanelMesureVariableListe.MesureVariablePanels)
                {
                    panel.MettreAJourCodeEtat(false);
                }
            }
        }

        /// <summary>
        /// The code's propagation level chooses the path: Aucun touches only this measurement, and
        /// any other level writes the code on objects and redraws every panel.
        /// </summary>
        internal void AffecteCodeEtat(IMesureVariablePanel mesureVariablePanel, CodeEtat code)
        {
            if (code == null || mPanelMesureVariableListe == null)
            {
                return;
            }


            if (code.Propagation == CodeEtatPropagation.Aucun)
            {
                // Only the measurement gets the code, and only its panel is redrawn; focus is
                // given only when the panel is a MesureVariablePanel.
                mesureVariablePanel.Mesure.CodeEtat = code;
                mesureVariablePanel.MettreAJourCodeEtat(true);
                if (mesureVariablePanel is MesureVariablePanel)
                {
                    ((MesureVariablePanel)mesureVariablePanel).Focus();
                }
            }
            else
            {
                // Ajouter les codes états aux parents
                PropageCodeEtat(mObjetMetierCourant, code, false);

                // Mettre à jour l'apparence dans les controles            
                foreach (IMesureVariablePanel panel in mPanelMesureVariableListe.MesureVariablePanels)
                {
                    panel.MettreAJourCodeEtat(false);
                }
            }

            // Whatever the propagation level, a code labelled "Mort" (any case) also sends the
            // measured object to the services' death handling.
            if (code != null && "Mort".Equals(code.Intitule, StringComparison.CurrentCultureIgnoreCase))
            {
                ModelMetierServices.AffecteCodeEtatMort(mesureVariablePanel.Mesure.ObjetMetier);
            }
        }

        /// <summary>
        /// A null previous code means the measurement has no code of its own, which covers a dead
        /// object or a code left only on the measurement. A non-null previous code is undone the
        /// same way it was applied, either locally or by propagation.
        /// </summary>
        private void DesaffecteCodeEtat(MesureVariablePanel mesureVariablePanel, CodeEtat codePrecedent)
        {
            if (codePrecedent == null)
            {
                Individu indiv = this.mObjetMetierCourant as Individu;
                PUSurfacique surface = this.mObjetMetierCourant as PUSurfacique;

                // soit l'indiv, soit le obj courant (si PU) sera mort du coup, on affiche le formulaire
                if (ModelMetierServices.EstMort(this.mObjetMetierCourant) && (indiv != null || surface != null))
                {
                    // The calendar starts at the current time, and its date is read after the
                    // dialog closes, however it is closed.
                    DateTimeCalendar dateSortieIndiv = new DateTimeCalendar(DateTime.Now);
                    NonFullScreenForm dialog = new NonFullScreenForm("Date d'apparition", dateSortieIndiv, true);
                    dialog.OkButtonVisible = true;
                    dialog.ShowDialog();
                    ModelMetierServices.DesaffecteCodeEtatMort(this.mObjetMetierCourant, dateSortieIndiv.Date);
                }
                else if (mesureVariablePanel.Mesure.CodeEtat != null)
                {
                    // The value is emptied and the control resynchronised before the code is
                    // dropped.
                    VariablesUtils.ViderMesure(mesureVariablePanel.Mesure);
                    VariablesUtils.MettreAjourControle(mesureVariablePanel.ControleSaisie, mesureVariablePanel.Mesure);
                    mesureVariablePanel.Mesure.CodeEtat = null;
                }

                // Mettre à jour l'apparence dans les controles            
                foreach (IMesureVariablePanel panel in mPanelMesureVariableListe.MesureVariablePanels)
                {
                    panel.MettreAJourCodeEtat(false);
                }
            }
            else
            {
                if (codePrecedent.Propagation == CodeEtatPropagation.Aucun)
                {
                    if (mesureVariablePanel.Mesure.CodeEtat != null)
                    {
                        VariablesUtils.ViderMesure(mesureVariablePanel.Mesure);
                        VariablesUtils.MettreAjourControle(mesureVariablePanel.ControleSaisie, mesureVariablePanel.Mesure);
                        mesureVariablePanel.Mesure.CodeEtat = null;

                        // The focus goes through a timer rather than being given directly.
                        FormUtil.DonneFocusAvecTimer(mesureVariablePanel.ControleSaisie);
                    }
                    mesureVariablePanel.MettreAJourCodeEtat(false);
                }
                else
                {
                    // Retirer les codes états aux parents
                    PropageCodeEtat(mObjetMetierCourant, codePrecedent, true);

                    // Mettre à jour l'apparence dans les controles            
                    foreach (IMesureVariablePanel panel in mPanelMesureVariableListe.MesureVariablePanels)
                    {
                        if (panel.Mesure.CodeEtat != null)
                        {
                            VariablesUtils.ViderMesure(panel.Mesure);
                            VariablesUtils.MettreAjourControle(panel.ControleSaisie, panel.Mesure);
                            panel.Mesure.CodeEtat = null;
                        }
                        panel.MettreAJourCodeEtat(false);
                    }
                }
            }
        }


        /// <summary>
        /// Climbs from the start object, which is itself tested, through its parents until an
        /// object of the code's level is found, then writes downward from it. For example, a Bloc
        /// code raised on an individual passes up until the first Bloc ancestor. If the root is
        /// passed without a match, as with a code whose level matches no branch, nothing is
        /// written.
        /// </summary>
        private void PropageCodeEtat(ObjetMetier debut, CodeEtat code, bool retire)
        {
            if (debut == null || code == null)
            {
                return;
            }

            ObjetMetier objetNiveauPropagation = null;

            ObjetMetier courant = debut;
            while (objetNiveauPropagation == null)
            {
                if (courant == null)
                {
                    return;
                }

                if (code.Propagation == CodeEtatPropagation.Plateforme)
                {
                    objetNiveauPropagation = courant as Plateforme;
                }
                else if (code.Propagation == CodeEtatPropagation.Dispositif)
                {
                    objetNiveauPropagation = courant as Dispositif;
                }
                else if (code.Propagation == CodeEtatPropagation.Bloc)
                {
                    objetNiveauPropagation = courant as Bloc;
                }
                else if (code.Propagation == CodeEtatPropagation.SousBloc)
                {
                    objetNiveauPropagation = courant as SousBloc;
                }
                else if (code.Propagation == CodeEtatPropagation.Parcelle)
                {
                    objetNiveauPropagation = courant as ParcelleUnitaire;
                }
                // Dans le cas de planche, l'état de la PU en propage aux
                // individus directement car le PU surfacique n'est pas un
                // niveau propageable
                else if (code.Propagation == CodeEtatPropagation.Individu)
                {
                    // In a plot laid out as a board, the PU surfacique stands in for the
                    // individual level.
                    objetNiveauPropagation = courant as Individu;
                    // Cas PU surfacique
                    if (objetNiveauPropagation == null)
                    {
                        objetNiveauPropagation = courant as PUSurfacique;
                    }
                }

                // When no SousBloc is met, the object directly under a Bloc serves as the
                // sub-block level.
                if (objetNiveauPropagation == null)
                {
                    if (code.Propagation == CodeEtatPropagation.SousBloc && courant.Parent is Bloc)
                    {
                        objetNiveauPropagation = courant;
                    }
                }

                // The parent is taken even after a match; the loop then stops on its next test.
                courant = courant.Parent;
            }

            if (retire)
            {
                // Before clearing downward from an Individu, a "Mort" code (case-sensitive) also
                // resets its Mort flag.
                if(objetNiveauPropagation is Individu && "Mort".Equals(code.Intitule))
                {
                    ((Individu)objetNiveauPropagation).Mort = false;
                }

                PropageCodeEtatDescendant(objetNiveauPropagation, null);
            }
            else
            {
                PropageCodeEtatDescendant(objetNiveauPropagation, code);
            }
        }


        /// <summary>
        /// Depth-first: it writes the code, or null when removing, on the object and then on every
        /// descendant; an object whose Fils is null is a leaf.
        /// </summary>
        private void PropageCodeEtatDescendant(ObjetMetier courant, CodeEtat code)
        {
            if (courant == null)
            {
                return;
            }

            ModelMetierServices.AffecteCodeEtat(courant, code);

            if (courant.Fils != null)
            {
                foreach (ObjetMetier objet in courant.Fils)
                {
                    PropageCodeEtatDescendant(objet, code);
                }
            }
        }

        private void ProposeCodeEtat(MesureVariablePanel mesureVariablePanel)
        {
            MesureVariable mesureCourante = mesureVariablePanel.Mesure;

            // A new menu is built on each request, so its checks always reflect the current state.
            ContextMenu codeEtatMenu = new ContextMenu();

            // Liste des codes etat enregistres en base (pour instanciation menu)
            List<CodeEtat> listeCodeEtatEnregistre = new List<CodeEtat>(GestionCodeEtat.CodeEtats);

            Individu indiv = this.mObjetMetierCourant as Individu;
            PUSurfacique surface = this.mObjetMetierCourant as PUSurfacique;

            // Soit l'indiv, soit le obj courant (si PU) sera mort du coup, on affiche le formulaire
            bool estMort = ModelMetierServices.EstMort(this.mObjetMetierCourant);
            // A dead object gets a menu with a disabled, checked status line, a separator and
            // Replanter, and no code can be chosen.
            if (estMort)
            {
                MenuItem item = new MenuItem();

                // "Individu mort" is shown only for an Individu; any other dead object is shown as
                // "PU morte".
                if (indiv != null)
                    item.Text = "Individu mort";
                else
                    item.Text = "PU morte";

                item.Checked = true;
                item.Enabled = false;

                codeEtatMenu.MenuItems.Add(item);

                // Separateur
                item = new MenuItem();
                item.Text = "-";
                codeEtatMenu.MenuItems.Add(item);

                // Proposer le replantage
                item = new MenuItem();
                item.Text = "Replanter";
                // Replants first, then clears the code, then gives focus to the first panel of the
                // list, cast to MesureVariablePanel.
                item.Click += delegate(Object source, EventArgs e)
                {
                    GestionCodeEtat.Replanter(mesureVariablePanel, mesureCourante.ObjetMetier);
                    this.DesaffecteCodeEtat(mesureVariablePanel, mesureCourante.CodeEtat);
                    ((MesureVariablePanel)mesureVariablePanel.ListeMesures.MesureVariablePanels[0]).ControleSaisie.Focus();
                };
                codeEtatMenu.MenuItems.Add(item);
            }
            else
            {
                // Each registered code is offered, except that the dead code appears only when the
                // current object is an Individu or a PUSurfacique.
                CodeEtat codeEtatMort = ModelMetierServices.CodeEtatMort();

                foreach (CodeEtat code in listeCodeEtatEnregistre)
                {
                    if (code != codeEtatMort || indiv != null || surface != null)
                    {
                        CodeEtatMenuItem item = new CodeEtatMenuItem(code);
                        item.Text = code.Intitule;

                        // Codes are matched by their Code value, not by reference, and either the
                        // measurement's code or the object's code can tick the item.
                        if ((mesureCourante.CodeEtat != null && (mesureCourante.CodeEtat.Code == code.Code))
                            || (mesureCourante.ObjetMetier.CodeEtat != null && (mesureCourante.ObjetMetier.CodeEtat.Code == code.Code)))
                        {
                            item.Checked = true;
                        }
                        item.Click += delegate(Object source, EventArgs e)
                        {
                            CodeEtatMenuItem source2 = source as CodeEtatMenuItem;

                            // The old code is removed before the new one is assigned, so switching
                            // codes never leaves the two applied together.
                            if (source2 != null && codeEtatMenu.MenuItems.Contains(source2))
                            {
                                this.DesaffecteCodeEtat(mesureVariablePanel, mesureCourante.CodeEtat);

                                this.AffecteCodeEtat(mesureVariablePanel, source2.CodeEtatCourant);
                            }
                        };

                        codeEtatMenu.MenuItems.Add(item);
                    }
                }

                // Separateur
                MenuItem item2 = new MenuItem();
                item2.Text = "-";
                codeEtatMenu.MenuItems.Add(item2);

                // Proposer le code état 'Aucun'
                item2 = new MenuItem();
                item2.Text = "Aucun";

                // Ticked when the measurement has no code of its own, so "Aucun" can be ticked
                // next to a code held only by the object.
                if(mesureCourante.CodeEtat == null && !estMort)
                {
                    item2.Checked = true;
                }

                item2.Click += delegate(Object source, EventArgs e)
                {
                    DesaffecteCodeEtat(mesureVariablePanel, mesureCourante.CodeEtat);
                    mesureVariablePanel.Focus();
                };

                codeEtatMenu.MenuItems.Add(item2);
            }

            if (codeEtatMenu.MenuItems.Count > 0)
            {
                codeEtatMenu.Show(mesureVariablePanel.BoutonCodeEtat, new Point(0, 0));
            }
        }
        #endregion Gestion des codes états


        /// <summary>
        /// Carries its code, so the click handler reads it directly instead of searching by label.
        /// </summary>
        private class CodeEtatMenuItem : MenuItem
        {
            internal CodeEtatMenuItem(CodeEtat code)
            {
                this.CodeEtatCourant = code;
            }

            internal CodeEtat CodeEtatCourant { get; set; }
        }

        /// <summary>
        /// A date is asked only for an Individu or a PUSurfacique, and it is the date selected when
        /// the dialog closes; any other object is replanted at the current time.
        /// </summary>
        internal static void Replanter(Control controlToFocus, ObjetMetier objetAReplanter)
        {
            DateTime dateCourante= DateTime.Now;

            if (objetAReplanter is Individu || objetAReplanter is PUSurfacique)
            {
                MonthCalendar dateSetter = new MonthCalendar();
                dateSetter.MaxSelectionCount = 1;
                dateSetter.ShowTodayCircle = false;

                NonFullScreenForm dialog = new NonFullScreenForm("Date de replantage", dateSetter, false);
                dialog.OkButtonVisible = true;
                dialog.ShowDialog();
                dateCourante = dateSetter.SelectionStart;
            }

            ModelMetierServices.Replante(objetAReplanter, dateCourante);
        }
    }
}
