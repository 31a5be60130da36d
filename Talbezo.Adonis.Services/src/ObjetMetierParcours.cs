/*
 * Walks a tree of business objects (dispositifs, blocs, sous-blocs, parcelles, individus, ZHE) and
 * raises a typed event for each node, plus ParcoursObjetMetier for every node of any type.
 * Declenchement chooses whether a node's events fire on entry, on exit, or both. ParcoursParent
 * turns the walk upward, so that each node leads to its parent instead of its children. Handlers
 * steer the walk through shared flags on the instance: StopParcours ends it, and
 * StopParcoursPremierNiveau cuts short one loop over siblings. StopParcours is only read here,
 * never cleared, so a caller reusing an instance must reset it.
 */
#region Directives using

using System;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie;

#endregion

namespace Talbezo.Adonis.Services
{
    public class ObjetMetierParcours
    {
        #region Evenements

        public event EventHandler<ParcoursUniteParcoursEventArgs<ZHEAvecEpaisseur>> ParcoursZhe;

        public event EventHandler<ParcoursUniteParcoursEventArgs<Individu>> ParcoursIndividu;

        public event EventHandler<ParcoursUniteParcoursEventArgs<ParcelleUnitaire>> ParcoursParcelle;

        /// <summary>
        /// Raised for every node of all six types, after that node's typed event, so one handler
        /// here sees the whole walk.
        /// </summary>
        public event EventHandler<ParcoursUniteParcoursEventArgs<ObjetMetier>> ParcoursObjetMetier;

        public event EventHandler<ParcoursUniteParcoursEventArgs<SousBloc>> ParcoursSousBloc;

        public event EventHandler<ParcoursUniteParcoursEventArgs<Bloc>> ParcoursBloc;

        /// <summary>
        /// Raised for both Bloc and SousBloc, between the specific event and ParcoursObjetMetier.
        /// </summary>
        public event EventHandler<ParcoursUniteParcoursEventArgs<AbstractBloc>> ParcoursAbstractBloc;

        public event EventHandler<ParcoursUniteParcoursEventArgs<Dispositif>> ParcoursDispositif;

        #endregion

        #region Propriétés

        /// <summary>
        /// Once set, no further children are entered, but when Declenchement includes Fin, the exit
        /// events of nodes already entered still fire as the recursion unwinds.
        /// </summary>
        public bool StopParcours { get; set; }

        public ParcoursTypeDeclenchement Declenchement { get; set; }

        /// <summary>
        /// A handler sets it to skip the remaining siblings in the next loop that checks it; that
        /// loop resets it to false. Example: if it is set while visiting the second individu of a
        /// parcelle, the later individus are skipped, the parcelle's exit events still fire, and
        /// the walk goes on to the next parcelle.
        /// </summary>
        public bool StopParcoursPremierNiveau { get; set; }

        /// <summary>
        /// Indique si le parcours remonte vers les parents
        /// </summary>
        public bool ParcoursParent { get; set; }

        #endregion

        #region Méthodes

        /// <summary>
        /// Dispatches on the runtime type, in the order written; an object of none of these six
        /// types is ignored.
        /// </summary>
        public void Parcours(ObjetMetier objetMetier)
        {
            Dispositif dispositif = objetMetier as Dispositif;
            if (dispositif != null)
            {
                this.Parcours(dispositif);
                return;
            }

            Individu individu = objetMetier as Individu;
            if (individu != null)
            {
                this.Parcours(individu);
                return;
            }

            Bloc bloc = objetMetier as Bloc;
            if (bloc != null)
            {
                this.Parcours(bloc);
                return;
            }

            ParcelleUnitaire parcelle = objetMetier as ParcelleUnitaire;
            if (parcelle != null)
            {
                this.Parcours(parcelle);
                return;
            }

            SousBloc sousBloc = objetMetier as SousBloc;
            if (sousBloc != null)
            {
                this.Parcours(sousBloc);
                return;
            }

            ZHEAvecEpaisseur zhe = objetMetier as ZHEAvecEpaisseur;
            if (zhe != null)
            {
                this.Parcours(zhe);
                return;
            }
        }

        /// <summary>
        /// A ZHE has no children; it only leads anywhere when walking upward, through the
        /// dispatcher on its Parent.
        /// </summary>
        public void Parcours(ZHEAvecEpaisseur zhe)
        {
            if (zhe == null)
                return;

            if (this.Declenchement == ParcoursTypeDeclenchement.Debut ||
                this.Declenchement == ParcoursTypeDeclenchement.DebutFin)
            {
                if (this.ParcoursZhe != null)
                    this.ParcoursZhe(this, new ParcoursUniteParcoursEventArgs<ZHEAvecEpaisseur>(zhe));
                if (this.ParcoursObjetMetier != null)
                    this.ParcoursObjetMetier(this, new ParcoursUniteParcoursEventArgs<ObjetMetier>(zhe));

            }

            // ZHE reached from parcoursZheAvecEpaisseur always see ParcoursParent false here, so
            // only a ZHE passed in directly climbs to its parent.
            if (this.ParcoursParent && !this.StopParcours)
                this.Parcours(zhe.Parent);

            if (this.Declenchement == ParcoursTypeDeclenchement.Fin ||
                this.Declenchement == ParcoursTypeDeclenchement.DebutFin)
            {
                if (this.ParcoursZhe != null)
                    this.ParcoursZhe(this, new ParcoursUniteParcoursEventArgs<ZHEAvecEpaisseur>(zhe));
                if (this.ParcoursObjetMetier != null)
                    this.ParcoursObjetMetier(this, new ParcoursUniteParcoursEventArgs<ObjetMetier>(zhe));

            }
        }

        /// <summary>
        /// An individu is a leaf downward; upward it leads to its parcelle.
        /// </summary>
        public void Parcours(Individu individu)
        {
            if (individu == null)
                return;

            if (this.Declenchement == ParcoursTypeDeclenchement.Debut ||
                this.Declenchement == ParcoursTypeDeclenchement.DebutFin)
            {
                if (this.ParcoursIndividu != null)
                    this.ParcoursIndividu(this, new ParcoursUniteParcoursEventArgs<Individu>(individu));
                if (this.ParcoursObjetMetier != null)
                    this.ParcoursObjetMetier(this, new ParcoursUniteParcoursEventArgs<ObjetMetier>(individu));

            }

            // Upward example with Debut: an individu raises its own events, then its parcelle's,
            // then its Bloc or SousBloc (a SousBloc continuing to its Bloc), then the dispositif.
            if (this.ParcoursParent && !this.StopParcours)
                this.Parcours(individu.ParcelleUnitaire);

            if (this.Declenchement == ParcoursTypeDeclenchement.Fin ||
                this.Declenchement == ParcoursTypeDeclenchement.DebutFin)
            {
                if (this.ParcoursIndividu != null)
                    this.ParcoursIndividu(this, new ParcoursUniteParcoursEventArgs<Individu>(individu));
                if (this.ParcoursObjetMetier != null)
                    this.ParcoursObjetMetier(this, new ParcoursUniteParcoursEventArgs<ObjetMetier>(individu));
            }
        }

        /// <summary>
        /// Upward, a parcelle leads to its abstract bloc. Downward, only a PUIndividuel has
        /// children, visited as its ZHE first and then its individus.
        /// </summary>
        public void Parcours(ParcelleUnitaire parcelle)
        {
            if (parcelle == null)
                return;

            if (this.Declenchement == ParcoursTypeDeclenchement.Debut ||
                this.Declenchement == ParcoursTypeDeclenchement.DebutFin)
            {
                if (this.ParcoursParcelle != null)
                    this.ParcoursParcelle(this, new ParcoursUniteParcoursEventArgs<ParcelleUnitaire>(parcelle));
                if (this.ParcoursObjetMetier != null)
                    this.ParcoursObjetMetier(this, new ParcoursUniteParcoursEventArgs<ObjetMetier>(parcelle));
            }

            if (!this.StopParcours)
            {
                if (this.ParcoursParent)
                {
                    this.ParcoursABloc(parcelle.AbstractBloc);
                }
                else
                {
                    PUIndividuel parcelleIndividuel = parcelle as PUIndividuel;
                    if (parcelleIndividuel != null)
                    {
                        this.parcoursZheAvecEpaisseur(parcelleIndividuel);

                        if (!this.StopParcours)
                        {
                            // Walking downward, an individu raises nothing but these two events,
                            // so the loop is skipped when neither has a handler.
                            if (this.ParcoursIndividu != null || this.ParcoursObjetMetier != null)
                            {
                                foreach (Individu individu in parcelleIndividuel.Individus)
                                {
                                    this.Parcours(individu);
                                    if (this.StopParcours || this.StopParcoursPremierNiveau)
                                    {
                                        this.StopParcoursPremierNiveau = false;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (this.Declenchement == ParcoursTypeDeclenchement.Fin ||
                this.Declenchement == ParcoursTypeDeclenchement.DebutFin)
            {
                if (this.ParcoursParcelle != null)
                    this.ParcoursParcelle(this, new ParcoursUniteParcoursEventArgs<ParcelleUnitaire>(parcelle));
                if (this.ParcoursObjetMetier != null)
                    this.ParcoursObjetMetier(this, new ParcoursUniteParcoursEventArgs<ObjetMetier>(parcelle));
            }
        }

        /// <summary>
        /// Downward, a sous-bloc is walked like any abstract bloc (its ZHE, then its parcelles);
        /// upward it leads to its Bloc.
        /// </summary>
        public void Parcours(SousBloc sousbloc)
        {
            if (sousbloc == null)
                return;

            if (this.Declenchement == ParcoursTypeDeclenchement.Debut ||
                this.Declenchement == ParcoursTypeDeclenchement.DebutFin)
            {
                if (this.ParcoursSousBloc != null)
                    this.ParcoursSousBloc(this, new ParcoursUniteParcoursEventArgs<SousBloc>(sousbloc));
                if (this.ParcoursAbstractBloc != null)
                    this.ParcoursAbstractBloc(this, new ParcoursUniteParcoursEventArgs<AbstractBloc>(sousbloc));
                if (this.ParcoursObjetMetier != null)
                    this.ParcoursObjetMetier(this, new ParcoursUniteParcoursEventArgs<ObjetMetier>(sousbloc));
            }

            if (!this.StopParcours)
            {
                if (this.ParcoursParent)
                {
                    this.Parcours(sousbloc.Bloc);
                }
                else
                {
                    this.ParcoursABloc(sousbloc);
                }
            }

            if (this.Declenchement == ParcoursTypeDeclenchement.Fin ||
                this.Declenchement == ParcoursTypeDeclenchement.DebutFin)
            {
                if (this.ParcoursSousBloc != null)
                    this.ParcoursSousBloc(this, new ParcoursUniteParcoursEventArgs<SousBloc>(sousbloc));
                if (this.ParcoursAbstractBloc != null)
                    this.ParcoursAbstractBloc(this, new ParcoursUniteParcoursEventArgs<AbstractBloc>(sousbloc));
                if (this.ParcoursObjetMetier != null)
                    this.ParcoursObjetMetier(this, new ParcoursUniteParcoursEventArgs<ObjetMetier>(sousbloc));
            }
        }

        /// <summary>
        /// Downward with DebutFin, the event order is: bloc entry, each sous-bloc with its ZHE and
        /// parcelles, then the bloc's own ZHE and parcelles, then bloc exit. Upward it leads to its
        /// dispositif.
        /// </summary>
        public void Parcours(Bloc bloc)
        {
            if (bloc == null)
                return;

            if (this.Declenchement == ParcoursTypeDeclenchement.Debut ||
                this.Declenchement == ParcoursTypeDeclenchement.DebutFin)
            {
                if (this.ParcoursBloc != null)
                    this.ParcoursBloc(this, new ParcoursUniteParcoursEventArgs<Bloc>(bloc));
                if (this.ParcoursAbstractBloc != null)
                    this.ParcoursAbstractBloc(this, new ParcoursUniteParcoursEventArgs<AbstractBloc>(bloc));
                if (this.ParcoursObjetMetier != null)
                    this.ParcoursObjetMetier(this, new ParcoursUniteParcoursEventArgs<ObjetMetier>(bloc));
            }

            if (!this.StopParcours)
            {
                if (this.ParcoursParent)
                {
                    this.Parcours(bloc.Dispositif);
                }
                else
                {
                    if (bloc.SousBlocs != null)
                    {
                        foreach (SousBloc sousbloc in bloc.SousBlocs)
                        {
                            this.Parcours(sousbloc);
                            if (this.StopParcours || this.StopParcoursPremierNiveau)
                            {
                                this.StopParcoursPremierNiveau = false;
                                break;
                            }

                        }

                    }
                    // Runs after the sous-bloc loop; it checks StopParcours itself, so a stop
                    // raised inside a sous-bloc also skips this bloc's own ZHE and parcelles.
                    this.ParcoursABloc(bloc);
                }
            }

            if (this.Declenchement == ParcoursTypeDeclenchement.Fin ||
                this.Declenchement == ParcoursTypeDeclenchement.DebutFin)
            {
                if (this.ParcoursBloc != null)
                    this.ParcoursBloc(this, new ParcoursUniteParcoursEventArgs<Bloc>(bloc));
                if (this.ParcoursAbstractBloc != null)
                    this.ParcoursAbstractBloc(this, new ParcoursUniteParcoursEventArgs<AbstractBloc>(bloc));
                if (this.ParcoursObjetMetier != null)
                    this.ParcoursObjetMetier(this, new ParcoursUniteParcoursEventArgs<ObjetMetier>(bloc));
            }
        }

        /// <summary>
        /// The top of the upward chain: with ParcoursParent set, only this node's own events are
        /// raised. Downward, its ZHE come before its blocs.
        /// </summary>
        public void Parcours(Dispositif dispositif)
        {
            if (dispositif == null)
                return;

            if (this.Declenchement == ParcoursTypeDeclenchement.Debut ||
                this.Declenchement == ParcoursTypeDeclenchement.DebutFin)
            {
                if (this.ParcoursDispositif != null)
                    this.ParcoursDispositif(this, new ParcoursUniteParcoursEventArgs<Dispositif>(dispositif));
                if (this.ParcoursObjetMetier != null)
                    this.ParcoursObjetMetier(this, new ParcoursUniteParcoursEventArgs<ObjetMetier>(dispositif));
            }

            if (!this.StopParcours)
            {
                if (!this.ParcoursParent)
                    this.parcoursZheAvecEpaisseur(dispositif);

                // StopParcours is read again because a ZHE handler may have set it.
                if (!this.StopParcours && dispositif.Blocs != null && !this.ParcoursParent)
                {
                    foreach (Bloc bloc in dispositif.Blocs)
                    {
                        this.Parcours(bloc);
                        if (this.StopParcours || this.StopParcoursPremierNiveau)
                        {
                            this.StopParcoursPremierNiveau = false;
                            break;
                        }
                    }
                }
            }
            if (this.Declenchement == ParcoursTypeDeclenchement.Fin ||
                this.Declenchement == ParcoursTypeDeclenchement.DebutFin)
            {
                if (this.ParcoursDispositif != null)
                    this.ParcoursDispositif(this, new ParcoursUniteParcoursEventArgs<Dispositif>(dispositif));
                if (this.ParcoursObjetMetier != null)
                    this.ParcoursObjetMetier(this, new ParcoursUniteParcoursEventArgs<ObjetMetier>(dispositif));
            }
        }

        /// <summary>
        /// Visits a unit's ZHE only if some handler can receive them. The direction is forced
        /// downward during the loop so that each ZHE does not climb back to the unit being walked,
        /// and the caller's setting is restored afterwards.
        /// </summary>
        private void parcoursZheAvecEpaisseur(UniteDeParcours unite)
        {
            if ((this.ParcoursZhe != null || this.ParcoursObjetMetier != null) && !this.StopParcours)
            {
                bool parcoursParent = this.ParcoursParent;
                this.ParcoursParent = false;

                foreach (ZHEAvecEpaisseur zhe in unite.ZHEAvecEpaisseurs)
                {
                    this.Parcours(zhe);
                    if (this.StopParcours || this.StopParcoursPremierNiveau)
                    {
                        this.StopParcoursPremierNiveau = false;
                        break;
                    }
                }
                this.ParcoursParent = parcoursParent;
            }
        }

        /// <summary>
        /// Walks each dispositif in order. Only StopParcours ends this loop;
        /// StopParcoursPremierNiveau is not checked at this level.
        /// </summary>
        public void Parcours(ProjetDeSaisie projetSaisie)
        {
            if (projetSaisie == null)
                return;

            foreach (Dispositif dispositif in projetSaisie.Dispositifs)
            {
                this.Parcours(dispositif);
                if (this.StopParcours) break;
            }
        }

        /// <summary>
        /// Handles the shared part of Bloc and SousBloc without raising their events. The upward
        /// branch is reached only from a parcelle, and sends the bloc to the matching typed walk
        /// (other subtypes are ignored). The downward branch visits the bloc's ZHE and then its
        /// parcelles.
        /// </summary>
        private void ParcoursABloc(AbstractBloc abstractBloc)
        {
            if (this.StopParcours)
                return;

            if (this.ParcoursParent)
            {
                Bloc bloc = abstractBloc as Bloc;
                if (bloc != null)
                {
                    this.Parcours(bloc);
                    return;
                }

                SousBloc sousbloc = abstractBloc as SousBloc;
                if (sousbloc != null)
                {
                    this.Parcours(sousbloc);
                    return;
                }
            }
            else
            {
                if ((this.ParcoursZhe != null || this.ParcoursObjetMetier != null) && !this.StopParcours)
                    parcoursZheAvecEpaisseur(abstractBloc);

                // StopParcours is checked again because a ZHE handler may have set it.
                if (!this.StopParcours && abstractBloc.ParcellesUnitaire != null)
                {
                    foreach (ParcelleUnitaire parcelle in abstractBloc.ParcellesUnitaire)
                    {
                        this.Parcours(parcelle);
                        if (this.StopParcours || this.StopParcoursPremierNiveau)
                        {
                            this.StopParcoursPremierNiveau = false;
                            break;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
