/*
 * Static helpers for the business-object tree of the loaded project. They give symbols and labels,
 * find individuals or parcels by position, tag or number, and walk up through parents. They also
 * set or clear death states, number new objects, delete objects with their dependencies and play
 * warning sounds. Most searches create an ObjetMetierParcours, attach a handler for one object
 * kind, and loop over the project's dispositifs, stopping once the handler has found a match.
 * Every change is reported to ModelMetierDao through EnregistreObjetModifie. Deletion also reaches
 * SaisieDao to remove the measures and metadata of the deleted objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talbezo.Adonis.Services.Dao;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie;
using System.Media;
using System.IO;
using System.Text;
using NLayer;

namespace Talbezo.Adonis.Services
{
    public static class ModelMetierServices
    {
        #region CONSTANTES

        /// <summary>
        /// Compared with CodeEtat.Intitule: case-sensitively in EstMort, case-insensitively in
        /// ChercheCodeEtat.
        /// </summary>
        public const string NomCodeEtatMort = "Mort";
        public const string SymbolDispositif = "Dis";
        public const string SymbolBloc = "B";
        public const string SymbolSousBloc = "sB";
        public const string SymbolPU = "PU";
        public const string SymbolIndividu = "Ind";
        public const string SymbolTraitement = "Trait";
        public const string SymbolZhe = "Zhe";

        #endregion CONSTANTES

        /// <summary>
        /// The first matching test wins. A PUSurfacique is a ParcelleUnitaire, so it gets "PU". A
        /// type not listed gets an empty string.
        /// </summary>
        public static string CalculeSymbol(ObjetMetier obj)
        {
            if (obj is Dispositif)
            {
                return SymbolDispositif;
            }
            else if (obj is Bloc)
            {
                return SymbolBloc;
            }
            else if (obj is SousBloc)
            {
                return SymbolSousBloc;
            }
            else if (obj is ParcelleUnitaire)
            {
                return SymbolPU;
            }
            else if (obj is Individu)
            {
                return SymbolIndividu;
            }
            else if (obj is ZoneHorsExperimentation)
            {
                return SymbolZhe;
            }
            return "";
        }

        /// <summary>
        /// La méthode donne le Label d'un objet
        /// </summary>
        /// <param name="obj">l'objet métier</param>
        /// <param name="avecNomOuNumero">true pour retourner le numero ou le nom de l'objet, false sinon</param>
        /// <param name="avecArticle">true pour retourner l'article au début de la chaine de caractère (le, la ou l')</param>
        /// <returns></returns>
        public static string GetLabel(ObjetMetier obj, bool avecNomOuNumero, bool avecArticle)
        {
            // Example: Individu number 12 with both flags gives nom "Individu" and article "l'",
            // then "l'individu", then "l'individu 12". A Dispositif named D1 with both flags gives
            // "le dispositif D1".
            String nom = obj.GetType().Name;
            // Uses the current culture. A Dispositif shows its Nom instead of this number.
            String numero = obj.Numero.ToString();
            String article = "le ";

            if (obj is ParcelleUnitaire)
            {
                nom = "Parcelle";
                article = "la ";
            }
            else if (obj is ZoneHorsExperimentation)
            {
                nom = SymbolZhe;
                article = "la ";
            }
            else if (obj is Dispositif)
            {
                nom = "Dispositif";
                numero = ((Dispositif)obj).Nom;
            }
            else if (avecArticle && obj is Individu)
            {
                article = "l'";
            }
            String label = nom;
            if (avecArticle)
            {
                // The article is applied only when asked; a Parcelle or Zhe takes "la ".
                label = article + label.ToLower();
            }
            if (avecNomOuNumero)
            {
                // The name is lower-cased here even without an article, so "parcelle 3". With both
                // flags false, the name keeps its capital, as in "Parcelle".
                label = label.ToLower() + " " + numero;
            }

            return label;
        }

        public static ObjetMetier ChercheIndividuPuSurfacique(int positionX, int positionY)
        {
            ObjetMetier ind = null;
            ObjetMetierParcours parcours = new ObjetMetierParcours();
            parcours.Declenchement = ParcoursTypeDeclenchement.Debut;
            parcours.ParcoursParent = false;
            // The mode chooses the handler. In parcel mode, any ParcelleUnitaire at this position
            // can match, not only a PUSurfacique.
            if (ModelMetierDao.Instance.ModePuSurfacique)
            {
                parcours.ParcoursParcelle +=
                    delegate(object source, ParcoursUniteParcoursEventArgs<ParcelleUnitaire> e)
                    {
                        if (e.ObjetParcouru.X == positionX && e.ObjetParcouru.Y == positionY)
                        {
                            ind = e.ObjetParcouru;
                            // StopParcours ends the walk of the current dispositif. The loop below
                            // skips the remaining dispositifs.
                            parcours.StopParcours = true;
                        }
                    };
            }
            else
            {
                parcours.ParcoursIndividu +=
                    delegate(object source, ParcoursUniteParcoursEventArgs<Individu> e)
                    {
                        if (e.ObjetParcouru.X == positionX && e.ObjetParcouru.Y == positionY)
                        {
                            ind = e.ObjetParcouru;
                            parcours.StopParcours = true;
                        }
                    };
            }

            foreach (Dispositif d in ModelMetierDao.Instance.ProjetSaisieCourant.Dispositifs)
            {
                parcours.Parcours(d);
                if (ind != null)
                {
                    break;
                }
            }

            // Null when no object is at (positionX, positionY).
            return ind;
        }

        /// <summary>
        /// Retourne la liste des ObjetMetier ayant le typeUniteParcours
        /// </summary>
        /// <param name="uniteParcours"></param>
        /// <returns></returns>
        public static IList<ObjetMetier> GetObjetsMetiers(TypeUniteParcours uniteParcours)
        {
            if (ModelMetierDao.Instance.ProjetSaisieCourant == null)
            {
                // Null when no project is loaded, and an empty list when the project has no object
                // of this type.
                return null;
            }

            IList<ObjetMetier> objetsTrouves = new List<ObjetMetier>();

            foreach (Dispositif dispositif in ModelMetierDao.Instance.ProjetSaisieCourant.Dispositifs)
            {
                RemplirObjetsMetier(objetsTrouves, dispositif, uniteParcours);
            }

            return objetsTrouves;
        }

        private static void RemplirObjetsMetier(IList<ObjetMetier> objetsTrouves, ObjetMetier parent, TypeUniteParcours uniteParcours)
        {
            if (parent == null)
            {
                return;
            }

            // TypeUnite is nullable, so the lifted comparison is false for an object without a
            // type.
            if (uniteParcours == parent.TypeUnite)
            {
                objetsTrouves.Add(parent);
            }
            else if (parent.Fils != null)
            {
                foreach (ObjetMetier fils in parent.Fils)
                {
                    RemplirObjetsMetier(objetsTrouves, fils, uniteParcours);
                }
            }
        }

        public static ObjetMetier ChercheIndividuPuSurfacique(String idRfidCodeBarre)
        {
            ObjetMetier ind = null;
            ObjetMetierParcours parcours = new ObjetMetierParcours();
            parcours.Declenchement = ParcoursTypeDeclenchement.Debut;
            parcours.ParcoursParent = false;
            if (ModelMetierDao.Instance.ModePuSurfacique)
            {
                parcours.ParcoursParcelle +=
                delegate(object source, ParcoursUniteParcoursEventArgs<ParcelleUnitaire> e)
                {
                    PUSurfacique pu = e.ObjetParcouru as PUSurfacique;
                    // In parcel mode, only a PUSurfacique carries a tag that can match.
                    if (pu != null
                        && idRfidCodeBarre.Equals(pu.IdRFIDCodeBarre))
                    {
                        ind = e.ObjetParcouru;
                        parcours.StopParcours = true;
                    }
                };
            }
            else
            {
                parcours.ParcoursIndividu +=
                delegate(object source, ParcoursUniteParcoursEventArgs<Individu> e)
                {
                    // The idRfidCodeBarre parameter must not be null, since Equals is called on
                    // it. The match is exact and case-sensitive.
                    if (idRfidCodeBarre.Equals(e.ObjetParcouru.IdRFIDCodeBarre))
                    {
                        ind = e.ObjetParcouru;
                        parcours.StopParcours = true;
                    }
                };
            }

            foreach (Dispositif d in ModelMetierDao.Instance.ProjetSaisieCourant.Dispositifs)
            {
                parcours.Parcours(d);
                if (ind != null)
                {
                    break;
                }
            }
            return ind;
        }


        public static ObjetMetier ChercheUniteParcours(TypeUniteParcours typeUniteParcours, ObjetMetier obj)
        {
            ObjetMetier unite = obj;
            // obj itself is tested first. Null when neither obj nor any ancestor has this type.
            while (unite != null && (!unite.TypeUnite.HasValue || unite.TypeUnite.Value != typeUniteParcours))
            {
                unite = unite.Parent;
            }
            return unite;
        }

        public static ObjetMetier ChercheUniteParcours(TypeUniteParcours typeUniteParcours, int id)
        {
            ObjetMetier objetTrouve = null;
            ObjetMetierParcours parcours = new ObjetMetierParcours();
            parcours.Declenchement = ParcoursTypeDeclenchement.Debut;
            parcours.ParcoursParent = false;

            parcours.ParcoursObjetMetier +=
                delegate(object source, ParcoursUniteParcoursEventArgs<ObjetMetier> e)
                {
                    // The first object in walk order with both this type and this Numero is
                    // returned.
                    if (e.ObjetParcouru.TypeUnite == typeUniteParcours
                        && e.ObjetParcouru.Numero == id)
                    {
                        objetTrouve = e.ObjetParcouru;
                        parcours.StopParcours = true;
                    }
                };

            foreach (Dispositif d in ModelMetierDao.Instance.ProjetSaisieCourant.Dispositifs)
            {
                parcours.Parcours(d);
                if (objetTrouve != null)
                {
                    break;
                }
            }
            return objetTrouve;
        }

        /// <summary>
        /// An object without a type, or no object at all, gives Parcelle in parcel mode and
        /// Individu otherwise.
        /// </summary>
        public static TypeUniteParcours CalculeUniteParcours(ObjetMetier objet)
        {
            if (objet != null && objet.TypeUnite != null)
            {
                return objet.TypeUnite.Value;
            }
            if (ModelMetierDao.Instance.ModePuSurfacique)
            {
                return TypeUniteParcours.Parcelle;
            }
            return TypeUniteParcours.Individu;
        }

        public static void AffecteCodeEtat(ObjetMetier objetMetier, CodeEtat codeEtat)
        {
            objetMetier.CodeEtat = codeEtat;
            ModelMetierDao.Instance.EnregistreObjetModifie(objetMetier);
        }

        /// <summary>
        /// A null object counts as alive. The object is dead either through its code état or
        /// through its own Mort flag.
        /// </summary>
        public static Boolean EstMort(this ObjetMetier individuPuSurfacique)
        {
            if (individuPuSurfacique == null)
            {
                return false;
            }
            // le code état associé à l'individu ou au PU est "Mort"
            if (individuPuSurfacique.CodeEtat != null
                && NomCodeEtatMort.Equals(individuPuSurfacique.CodeEtat.Intitule))
            {
                return true;
            }

            // la flag mort de l'individu ou du PU est à true
            if (individuPuSurfacique is Individu)
            {
                return ((Individu)individuPuSurfacique).Mort;
            }
            else if (individuPuSurfacique is PUSurfacique)
            {
                return ((PUSurfacique)individuPuSurfacique).Mort;
            }
            return false;
        }

        /// <summary>
        /// Retourne une anomalie associée directement à l'objet métier
        /// </summary>
        /// <param name="objet">L'objet métier</param>
        /// <returns>l'anomalie associée à l'objet métier ou null</returns>
        public static Anomalie ChercheAnomalie(this ObjetMetier objet)
        {
            // On cherche l'objet métier dans les anomalies du dispositif
            Dispositif dispo = DispositifParent(objet);
            if (dispo != null)
            {
                // Only an anomaly tied directly to this object is found, the first one in the
                // dispositif's list. Anomalies of its children are not returned.
                return dispo.Anomalies.FirstOrDefault(ano => (ano.ObjetMetier == objet));
            }
            return null;
        }

        public static void AffecteCodeEtatMort(ObjetMetier individuPuSurfacique)
        {
            if (individuPuSurfacique is Individu)
            {
                ((Individu)individuPuSurfacique).Mort = true;
                ((Individu)individuPuSurfacique).DateDisparition = DateTime.Now;
            }
            else if (individuPuSurfacique is PUSurfacique)
            {
                ((PUSurfacique)individuPuSurfacique).Mort = true;
                ((PUSurfacique)individuPuSurfacique).DateDisparition = DateTime.Now;
            }

            // CodeEtatMort returns null when no code is named "Mort". The Mort flag set above
            // still makes EstMort true for an individual or a PUSurfacique.
            individuPuSurfacique.CodeEtat = CodeEtatMort();
            ModelMetierDao.Instance.EnregistreObjetModifie(individuPuSurfacique);
        }

        public static void Replante(ObjetMetier individuPuSurfacique, DateTime dateReplantage)
        {
            if (individuPuSurfacique is Individu)
            {
                ((Individu)individuPuSurfacique).Mort = false;
                ((Individu)individuPuSurfacique).DateApparition = dateReplantage;
            }
            else if (individuPuSurfacique is PUSurfacique)
            {
                ((PUSurfacique)individuPuSurfacique).Mort = false;
                ((PUSurfacique)individuPuSurfacique).DateApparition = dateReplantage;
            }

            // Replante clears the code and reports the change for every type.
            // DesaffecteCodeEtatMort below changes only individuals and PUSurfacique.
            individuPuSurfacique.CodeEtat = null;
            ModelMetierDao.Instance.EnregistreObjetModifie(individuPuSurfacique);
        }

        public static CodeEtat CodeEtatMort()
        {
            return ChercheCodeEtat(NomCodeEtatMort);
        }

        public static CodeEtat ChercheCodeEtat(int numero)
        {
            // The first code état whose numeric Code equals numero, or null.
            return ModelMetierDao.Instance.CodeEtats.FirstOrDefault(codeetat => (codeetat.Code == numero));
        }

        public static CodeEtat ChercheCodeEtat(String nom)
        {
            // The name comparison ignores case; null when nothing matches.
            return ModelMetierDao.Instance.CodeEtats.FirstOrDefault(codeetat => (String.Equals(nom, codeetat.Intitule, StringComparison.OrdinalIgnoreCase)));
        }

        public static void DesaffecteCodeEtatMort(ObjetMetier individuPuSurfacique, DateTime dateApparition)
        {
            if (individuPuSurfacique is Individu)
            {
                ((Individu)individuPuSurfacique).Mort = false;
                ((Individu)individuPuSurfacique).DateApparition = dateApparition;
                ((Individu)individuPuSurfacique).CodeEtat = null;
                ModelMetierDao.Instance.EnregistreObjetModifie((Individu)individuPuSurfacique);
            }
            else if (individuPuSurfacique is PUSurfacique)
            {
                ((PUSurfacique)individuPuSurfacique).Mort = false;
                ((PUSurfacique)individuPuSurfacique).DateApparition = dateApparition;
                ((PUSurfacique)individuPuSurfacique).CodeEtat = null;
                ModelMetierDao.Instance.EnregistreObjetModifie((PUSurfacique)individuPuSurfacique);
            }
        }


        public static Dispositif DispositifParent(ObjetMetier obj)
        {
            Dispositif dispo = null;

            ObjetMetierParcours parcours = new ObjetMetierParcours();
            // The walk starts at obj and goes up, so the first Dispositif reached is obj's own.
            // Null when obj has no dispositif above it.
            parcours.Declenchement = ParcoursTypeDeclenchement.Debut;
            parcours.ParcoursParent = true;

            parcours.ParcoursDispositif +=
                delegate(object source, ParcoursUniteParcoursEventArgs<Dispositif> e)
                {
                    dispo = e.ObjetParcouru;
                    parcours.StopParcours = true;
                };

            parcours.Parcours(obj);
            return dispo;
        }

        public static void AffecteNumero(ZoneHorsExperimentation zhe)
        {
            Dispositif dispo = DispositifParent(zhe);
            if (dispo == null)
            {
                return;
            }

            // The number is the largest ZHE number in the same dispositif plus 1. Example: ZHE
            // numbers 1, 4 and 2 give 5, and no ZHE gives 1. An object already in the tree counts
            // its own current number.
            int max = 0;
            ObjetMetierParcours parcours = new ObjetMetierParcours();
            parcours.Declenchement = ParcoursTypeDeclenchement.Debut;
            parcours.ParcoursParent = false;

            // Only ZHEAvecEpaisseur numbers are counted.
            parcours.ParcoursZhe +=
                delegate(object source, ParcoursUniteParcoursEventArgs<ZHEAvecEpaisseur> e)
                {
                    if (e.ObjetParcouru.Numero > max)
                    {
                        max = e.ObjetParcouru.Numero;
                    }
                };

            parcours.Parcours(dispo);
            zhe.Numero = max + 1;
            ModelMetierDao.Instance.EnregistreObjetModifie(zhe);
        }

        public static void AffecteNumero(Individu ind)
        {
            Dispositif dispo = DispositifParent(ind);
            if (dispo == null)
            {
                return;
            }

            // Example: individuals numbered 3 and 7 in the dispositif give the new individual
            // number 8. An object with no dispositif keeps its number.
            int max = 0;
            ObjetMetierParcours parcours = new ObjetMetierParcours();
            parcours.Declenchement = ParcoursTypeDeclenchement.Debut;
            parcours.ParcoursParent = false;

            parcours.ParcoursIndividu +=
                delegate(object source, ParcoursUniteParcoursEventArgs<Individu> e)
                {
                    if (e.ObjetParcouru.Numero > max)
                    {
                        max = e.ObjetParcouru.Numero;
                    }
                };

            parcours.Parcours(dispo);
            ind.Numero = max + 1;
            ModelMetierDao.Instance.EnregistreObjetModifie(ind);
        }

        public static void AffecteNumero(ParcelleUnitaire pu)
        {
            Dispositif dispo = DispositifParent(pu);
            if (dispo == null)
            {
                return;
            }

            // Every ParcelleUnitaire in the dispositif counts, PUSurfacique included.
            int max = 0;
            ObjetMetierParcours parcours = new ObjetMetierParcours();
            parcours.Declenchement = ParcoursTypeDeclenchement.Debut;
            parcours.ParcoursParent = false;

            parcours.ParcoursParcelle +=
                delegate(object source, ParcoursUniteParcoursEventArgs<ParcelleUnitaire> e)
                {
                    if (e.ObjetParcouru.Numero > max)
                    {
                        max = e.ObjetParcouru.Numero;
                    }
                };

            parcours.Parcours(dispo);
            pu.Numero = max + 1;
            ModelMetierDao.Instance.EnregistreObjetModifie(pu);
        }

        public static void AffecteNumero(SousBloc sousBloc)
        {
            Dispositif dispo = DispositifParent(sousBloc);
            if (dispo == null)
            {
                return;
            }

            // Numbering is counted per dispositif, not per parent bloc.
            int max = 0;
            ObjetMetierParcours parcours = new ObjetMetierParcours();
            parcours.Declenchement = ParcoursTypeDeclenchement.Debut;
            parcours.ParcoursParent = false;

            parcours.ParcoursSousBloc +=
                delegate(object source, ParcoursUniteParcoursEventArgs<SousBloc> e)
                {
                    if (e.ObjetParcouru.Numero > max)
                    {
                        max = e.ObjetParcouru.Numero;
                    }
                };

            parcours.Parcours(dispo);
            sousBloc.Numero = max + 1;
            ModelMetierDao.Instance.EnregistreObjetModifie(sousBloc);
        }

        public static void AffecteNumero(Bloc bloc)
        {
            Dispositif dispo = DispositifParent(bloc);
            if (dispo == null)
            {
                return;
            }

            // The same max-plus-one rule applies to the blocs of the dispositif.
            int max = 0;
            ObjetMetierParcours parcours = new ObjetMetierParcours();
            parcours.Declenchement = ParcoursTypeDeclenchement.Debut;
            parcours.ParcoursParent = false;

            parcours.ParcoursBloc +=
                delegate(object source, ParcoursUniteParcoursEventArgs<Bloc> e)
                {
                    if (e.ObjetParcouru.Numero > max)
                    {
                        max = e.ObjetParcouru.Numero;
                    }
                };

            parcours.Parcours(dispo);
            bloc.Numero = max + 1;
            ModelMetierDao.Instance.EnregistreObjetModifie(bloc);
        }

        /// <summary>
        /// Chooses the overload from the runtime type. A Dispositif or any type not listed is left
        /// unchanged.
        /// </summary>
        public static void AffecteNumero(ObjetMetier obj)
        {
            if (obj is Bloc)
            {
                AffecteNumero((Bloc)obj);
            }
            else if (obj is SousBloc)
            {
                AffecteNumero((SousBloc)obj);
            }
            else if (obj is ParcelleUnitaire)
            {
                AffecteNumero((ParcelleUnitaire)obj);
            }
            else if (obj is Individu)
            {
                AffecteNumero((Individu)obj);
            }
            else if (obj is ZoneHorsExperimentation)
            {
                AffecteNumero((ZoneHorsExperimentation)obj);
            }
        }

        /// <summary>
        /// Methode qui permet de récupérer parmi les parents d'un objetmetier le premier objetmetier de type T
        /// </summary>
        /// <param name="objetMetier">Objet métier dont on doit chercher le parent</param>
        public static T ChercheParent<T>(this ObjetMetier objetMetier)
            where T : ObjetMetier
        {
            while (objetMetier != null)
            {
                // objetMetier itself is returned when it is already a T.
                if (objetMetier is T)
                {
                    return (T)objetMetier;
                }
                objetMetier = objetMetier.Parent;
            }
            return null;
        }

        /// <summary>
        /// Methode qui permet de récupérer parmi les parents d'un objetmetier le premier objetmetier du type d'unité de parcours donné
        /// </summary>
        /// <param name="objetMetier">Objet métier dont on doit chercher le parent</param>
        public static ObjetMetier ChercheParent(TypeUniteParcours typeUniteParcours, ObjetMetier objetMetier)
        {
            while (objetMetier != null)
            {
                // HasValue excludes objects without a type; otherwise GetValueOrDefault would let
                // them match the enum's default value.
                if (objetMetier.TypeUnite.GetValueOrDefault() == typeUniteParcours
                    && objetMetier.TypeUnite.HasValue)
                {
                    return objetMetier;
                }
                objetMetier = objetMetier.Parent;
            }
            return null;
        }

        /// <summary>
        /// Supprime l'objetMetier passé en paramètre
        /// </summary>
        /// <param name="objet">Objet à supprimer</param>
        public static void SupprimerObjetMetier(ObjetMetier objet)
        {
            // traitement standar de suppression
            if (ModelMetierDao.Instance.EnregistreSuppressionObjetMetier(objet))
            {
                // suppression du père
                if (objet.Parent != null && objet.Parent.Fils != null)
                {
                    // The object is detached from its parent only when the DAO accepts the
                    // deletion.
                    objet.Parent.Fils.Remove(objet);
                }
            }

            // Dependencies are removed whether or not the DAO accepted the deletion.
            SupprimerDependanceObjet(objet);
        }

        /// <summary>
        /// Supprime les dépendances de l'objetMetier passé en paramètre
        /// </summary>
        /// <param name="objet">Objet dont les dépendances sont à supprimer</param>
        public static void SupprimerDependanceObjet(ObjetMetier objet)
        {
            // suppression des erreurs associées à cet objet
            Dispositif dispo = DispositifParent(objet);
            // Each node looks up its own dispositif, and that dispositif's anomalies about the
            // node are dropped.
            if (dispo != null)
            {
                dispo.Anomalies.RemoveAll(ano => (ano.ObjetMetier == objet));
            }
            // suppression des mesures associés
            SaisieDao.Instance.SupprimerMesures(objet);
            SaisieDao.Instance.SupprimerMetadonnee(objet);

            // parcours de l'arborescence
            if (objet.Fils != null)
            {
                // The recursion also clears the anomalies, measures and metadata of every
                // descendant.
                foreach (ObjetMetier obj in objet.Fils)
                {
                    SupprimerDependanceObjet(obj);
                }
            }
        }

        public static void LanceAvertissement(Avertissement avertissement)
        {
            // No warning given means a beep.
            TypeAvertissement type = TypeAvertissement.Beep;
            if (avertissement != null)
            {
                type = avertissement.TypeAvertissement;
            }
            switch (type)
            {
                case TypeAvertissement.Beep:
                    SystemSounds.Beep.Play();
                    break;
                case TypeAvertissement.SonMP3:
                    try
                    {
                        // Reached only when avertissement is not null. A missing file falls back
                        // to a beep.
                        string cheminFichierMp3 = Path.Combine(ModelMetierDao.Instance.RepertoireSons, avertissement.FichierMP3);
                        if (!File.Exists(cheminFichierMp3))
                        {
                            SystemSounds.Beep.Play();
                        }
                        else
                        {
                            // le lecteur ne lit que le WAV: le MP3 décodé y est écrit en PCM 16 bits
                            using (MpegFile mp3 = new MpegFile(cheminFichierMp3))
                            using (MemoryStream wav = new MemoryStream())
                            using (BinaryWriter ecriture = new BinaryWriter(wav))
                            {
                                // A 44-byte WAV header follows, built as follows. "RIFF" with a
                                // 4-byte size left at zero, then "WAVE" and "fmt ". Then a 16-byte
                                // fmt chunk: format 1 (PCM), channels, sample rate, byte rate,
                                // block align and 16 bits. Then "data" with its size also left at
                                // zero. BinaryWriter writes little-endian, as WAV expects.
                                ecriture.Write(Encoding.ASCII.GetBytes("RIFF\0\0\0\0WAVEfmt "));
                                ecriture.Write(16);
                                ecriture.Write((short)1);
                                ecriture.Write((short)mp3.Channels);
                                ecriture.Write(mp3.SampleRate);
                                // Byte rate is 2 bytes per sample per channel. Example: mono at
                                // 44100 Hz gives 88200.
                                ecriture.Write(mp3.SampleRate * mp3.Channels * 2);
                                ecriture.Write((short)(mp3.Channels * 2));
                                ecriture.Write((short)16);
                                ecriture.Write(Encoding.ASCII.GetBytes("data\0\0\0\0"));
                                // Samples are read 4096 at a time, and written in the order
                                // ReadSamples returns them.
                                float[] echantillons = new float[4096];
                                int lus;
                                while ((lus = mp3.ReadSamples(echantillons, 0, echantillons.Length)) > 0)
                                {
                                    for (int i = 0; i < lus; i++)
                                    {
                                        // Each sample is clamped to [-1, 1] and scaled to a 16-bit
                                        // value. Example: 0.5 becomes 16383.
                                        ecriture.Write((short)(Math.Max(-1f, Math.Min(1f, echantillons[i])) * short.MaxValue));
                                    }
                                }
                                // The two sizes are filled in now that the length is known.
                                // Example: 88200 data bytes give a length of 88244, a RIFF size of
                                // 88236 at offset 4 and a data size of 88200 at offset 40.
                                ecriture.Seek(4, SeekOrigin.Begin);
                                ecriture.Write((int)wav.Length - 8);
                                ecriture.Seek(40, SeekOrigin.Begin);
                                ecriture.Write((int)wav.Length - 44);
                                wav.Position = 0;
                                using (SoundPlayer sonAvertissement = new SoundPlayer(wav))
                                {
                                    // PlaySync blocks the calling thread until the sound ends.
                                    sonAvertissement.PlaySync();
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Any failure while reading, decoding or playing is traced and a beep is
                        // played instead.
                        System.Diagnostics.Trace.WriteLine("LanceAvertissement - Erreur lors de la lecture du son:" + e.Message);
                        SystemSounds.Beep.Play();
                    }
                    // Warning types other than Beep and SonMP3 play nothing.
                    break;
            }
        }
    }
}
