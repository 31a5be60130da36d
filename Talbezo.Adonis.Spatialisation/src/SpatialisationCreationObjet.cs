/*
 * Creates business objects under a parent in the Dispositif, Bloc, SousBloc, ParcelleUnitaire,
 * Individu hierarchy, plus zones outside experimentation on a UniteDeParcours. Each factory links
 * the new object to its parent in both directions, numbers it, and then records the creation
 * through ModelMetierDao, so the recorded object already carries its links and number. CreateFils
 * picks which factory to call by dispatching on the parent's type through ObjetMetierParcours
 * event handlers.
 */
using System;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.Services;
using Talbezo.Adonis.Services.Dao;

namespace Talbezo.Adonis.Spatialisation
{
    class SpatialisationCreationObjet
    {
        public static Bloc CreateBloc(Dispositif dispositif, string numero)
        {
            Bloc result = new Bloc();
            result.Dispositif = dispositif;
            result.CreationManuelle = true;
            dispositif.Blocs.Add(result);
            AffecteNumero(result, numero);
            ModelMetierDao.Instance.EnregistreCreationObjetMetier(result);
            return result;
        }

        internal static SousBloc CreateSousBloc(Bloc bloc, string numero)
        {
            SousBloc result = new SousBloc();
            result.Bloc = bloc;
            bloc.SousBlocs.Add(result);
            result.CreationManuelle = true;
            AffecteNumero(result, numero);
            ModelMetierDao.Instance.EnregistreCreationObjetMetier(result);
            return result;
        }

        internal static ParcelleUnitaire CreatePu(AbstractBloc aBloc, string numero)
        {
            ParcelleUnitaire result = null;
            // A surfacique bloc gets a PUSurfacique stamped with the current time as its
            // appearance date; any other bloc gets a PUIndividuel, the only kind CreateInd
            // accepts.
            if (SpatialisationUtil.IsSurfacique(aBloc))
            {
                result = new PUSurfacique() { DateApparition = DateTime.Now };
            }
            else
            {
                result = new PUIndividuel();
            }
            result.CreationManuelle = true;
            result.AbstractBloc = aBloc;
            // As in the other factories, the PU joins its parent's collection before numbering and
            // recording.
            aBloc.ParcellesUnitaire.Add(result);
            AffecteNumero(result, numero);
            ModelMetierDao.Instance.EnregistreCreationObjetMetier(result);
            return result;
        }

        internal static Individu CreateInd(PUIndividuel pu, string numero)
        {
            Individu result = new Individu();
            result.ParcelleUnitaire = pu;
            pu.Individus.Add(result);
            // CreationManuelle is not set here; AffecteNumero sets it.
            result.DateApparition = DateTime.Now;
            AffecteNumero(result, numero);
            ModelMetierDao.Instance.EnregistreCreationObjetMetier(result);
            return result;
        }

        internal static ZHEAvecEpaisseur CreateZhe(UniteDeParcours unite, 
                                                    NatureZHE natureZHE, 
                                                    int x, int y)
        {
            ZHEAvecEpaisseur result = new ZHEAvecEpaisseur();
            result.CreationManuelle = true;
            result.NatureZHE = natureZHE;
            unite.ZHEAvecEpaisseurs.Add(result);
            result.UniteDeParcours = unite;
            result.X = x;
            result.Y = y;
            // The zone is numbered through ModelMetierServices directly, so no caller-chosen
            // number applies to it.
            ModelMetierServices.AffecteNumero((ZoneHorsExperimentation)result);
            ModelMetierDao.Instance.EnregistreCreationObjetMetier(result);
            return result;
        }

        internal static ZHEAvecEpaisseur CreateZheTraitementFaux(UniteDeParcours unite, 
                                                                        string desc,
                                                                        int x, int y)
        {
            // Zones created here get the nature for an unknown treatment instead of one supplied
            // by the caller.
            NatureZHE natureZHE = SpatialisationUtil.NatureZheTraitementInconnu();
            ZHEAvecEpaisseur result = CreateZhe(unite, natureZHE, x, y);
            // The description follows a fixed anomaly header on a new line, so desc "x" gives a
            // two-line comment.
            result.Commentaire = "Anomalie de spatialisation\n" + desc;
            return result;
        }

        internal static ObjetMetier CreateFils(UniteDeParcours parent, string numero)
        {
            ObjetMetierParcours visiteur = new ObjetMetierParcours();
            // Every handler captures objCreated, and it stays null if no handler creates anything,
            // for example when parent is a PUSurfacique, which the parcelle handler ignores.
            ObjetMetier objCreated = null;
            visiteur.ParcoursDispositif += (source, e) =>
            {
                objCreated = SpatialisationCreationObjet.CreateBloc(e.ObjetParcouru, numero);
            };
            visiteur.ParcoursBloc += (source, e) =>
            {
                // WantSousBloc decides whether a bloc's new child is a SousBloc or directly a
                // ParcelleUnitaire.
                if (SpatialisationUtil.WantSousBloc(e.ObjetParcouru))
                {
                    objCreated = SpatialisationCreationObjet.CreateSousBloc(e.ObjetParcouru, numero);
                    return;
                }
                objCreated = SpatialisationCreationObjet.CreatePu(e.ObjetParcouru, numero);
            };
            visiteur.ParcoursParcelle += (source, e) =>
            {
                if (e.ObjetParcouru is PUIndividuel)
                {
                    objCreated = SpatialisationCreationObjet.CreateInd((PUIndividuel)e.ObjetParcouru, numero);
                }
            };
            visiteur.ParcoursSousBloc += (source, e) =>
                                            {
                                                objCreated = SpatialisationCreationObjet.CreatePu(e.ObjetParcouru, numero);
                                            };
            visiteur.StopParcours = true;
            visiteur.Parcours(parent);
            return objCreated;
        }

        /// <summary>
        /// Sets CreationManuelle, then uses the caller's number only when it parses to a positive
        /// int; otherwise ModelMetierServices assigns one.
        /// </summary>
        private static void AffecteNumero(ObjetMetier obj, string numeroStr)
        {
            obj.CreationManuelle = true;
            int numero = -1;
            // Any parse failure (null, non-numeric, overflow) is swallowed and leaves -1, so "12"
            // gives Numero 12 while "0", "-3" or "abc" all fall back to the service.
            try
            {
                numero = int.Parse(numeroStr);
            }
            catch (Exception)
            {
            }
            if (numero > 0)
            {
                obj.Numero = numero;
            }
            else
            {
                ModelMetierServices.AffecteNumero(obj);
            }
        }
    }
}
