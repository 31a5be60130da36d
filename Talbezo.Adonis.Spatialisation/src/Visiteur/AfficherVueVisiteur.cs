/*
 * Builds the screen view for whichever level of the field trial is visited: each visit creates a
 * new control, wires it to the shared controller, shows it on the screen and fills it. The site
 * level lists every trial by name. Trial and block levels list their child blocks or sub-blocks by
 * number and move the navigation trail to the parent. A block with no sub-blocks, and any
 * sub-block, gets the plot view instead, and an individual plot gets the same control showing its
 * one individual. Surface plots, individuals and zones show nothing.
 */
using System;
using System.Collections.Generic;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.ModeleMetier.Utils;
using Talbezo.Adonis.Ihm.FilAriane;
using Talbezo.Adonis.Ihm;
using Talbezo.Adonis.ModeleMetier.NProtocole;
using Talbezo.Adonis.ModeleMetier;
using System.Windows.Forms;

namespace Talbezo.Adonis.Spatialisation.Visiteur
{
    internal class AfficherVueVisiteur : DefautObjetMetierVisiteur
    {
        private ControleurSpatialisation mControleur;

        private SpatialisationControl mIhm;
        /// <summary>
        /// Each visit sets these two flags to say whether its view was the individual view or the
        /// plot view.
        /// </summary>
        private bool lastControlIsIndividu;
        private bool lastControlIsPu;

        internal AfficherVueVisiteur(ControleurSpatialisation controleur, SpatialisationControl ihm)
        {
            mIhm = ihm;
            mControleur = controleur;
        }

        public override void VisiterPlateforme(Plateforme plateforme)
        {

            DispositifBlocSousBlocControl ctrl = new DispositifBlocSousBlocControl();
            ctrl.ControleurSpatialisation = mControleur;
            // The labels are built from this same list in the same order, so label i names trial
            // i.
            List<Dispositif> list = new List<Dispositif>(mControleur.Dispositifs); ;
            List<string> labelalls = new List<string>();
            foreach (Dispositif d in list)
            {
                labelalls.Add(d.Nom);
            }
            mIhm.AfficheVue(ctrl);
            ctrl.AfficheObjetMetier<Dispositif>(plateforme, "Dispositifs", false, list, labelalls, true);

            lastControlIsIndividu = false;
            lastControlIsPu = false;
        }

        public override void VisiterDispositif(Dispositif dispositif)
        {
            afficheAbstractBloc("Blocs", dispositif, dispositif.Blocs);
            lastControlIsIndividu = false;
            lastControlIsPu = false;
        }

        public override void VisiterBloc(Bloc bloc)
        {
            // Only the sub-block branch clears the plot flag here, because affichePu sets it to
            // true itself.
            if (SpatialisationUtil.WantSousBloc(bloc))
            {
                afficheAbstractBloc("SousBloc", bloc, bloc.SousBlocs);
                lastControlIsPu = false;
            }
            else
            {
                affichePu(bloc);
            }
            lastControlIsIndividu = false;
        }

        public override void VisiterSousBloc(SousBloc sousBloc)
        {
            affichePu(sousBloc);
            lastControlIsIndividu = false;
        }

        public override void VisiterPuIndividuel(PUIndividuel pu)
        {
            IndividuPuControl ctrl = createPuIndControl();
            ctrl.AfficheIndividu(pu, true);
            mControleur.MettreAjourFilAriane(pu);
            lastControlIsIndividu = true;
            lastControlIsPu = false;
        }

        public override void VisiterPuSurfacique(PUSurfacique pu)
        {
        }

        public override void VisiterIndividu(Individu individu)
        {
        }

        public override void VisiterZhe(ZHEAvecEpaisseur zhe)
        {
        }

        private void afficheAbstractBloc<T>(string titre, UniteDeParcours parent, IList<T> fils) where T : ObjetMetier
        {
            List<string> strFils = extractNumero(fils);
            // With no children, no picker is shown: the parent goes straight to the controller
            // with a null child and an empty label.
            if (strFils.Count == 0)
            {
                mControleur.ValidateSelectionUniteDeParcours(parent , null ,"");
                return;
            }
            
            DispositifBlocSousBlocControl ctrl = new DispositifBlocSousBlocControl();
            ctrl.ControleurSpatialisation = mControleur;
            mIhm.AfficheVue(ctrl);
            // The last argument is true unless SpatialisationUtil.IsSansTirage holds for the
            // parent.
            ctrl.AfficheObjetMetier<T>(parent, titre, true, fils,strFils,!SpatialisationUtil.IsSansTirage(parent));            
            
            mControleur.MettreAjourFilAriane(parent);
        }

        private static List<string> extractNumero<T>(ICollection<T> fils) where T :ObjetMetier
        {
            List<string> labelalls = new List<string>();
            foreach (T child in fils)
            {
                // Numbers are formatted in the current UI culture, and labels keep the order of
                // fils so each label lines up with its child.
                labelalls.Add(child.Numero.ToString(System.Globalization.CultureInfo.CurrentUICulture));
            }
            return labelalls;
        }

        private void affichePu(AbstractBloc abloc)
        {

            IndividuPuControl ctrl = createPuIndControl();
            List<Traitement> traitementsDisponibles, traitementsSpatialises;
            List<ParcelleUnitaire> affected = new List<ParcelleUnitaire>();
            // Each plot whose treatment is still in traitementsSpatialises takes it out and is
            // added to affected. For example, with traitementsSpatialises {A, B} and plots holding
            // A, A and nothing, only the first plot is added, because the second A is already gone,
            // and traitementsSpatialises ends as {B}.
            SpatialisationUtil.TraitementsDisponibles(abloc, out traitementsDisponibles, out traitementsSpatialises);            
            foreach (ParcelleUnitaire pu in abloc.ParcellesUnitaire)
            {
                if(pu.Traitement != null && traitementsSpatialises.Contains(pu.Traitement))
                {
                    traitementsSpatialises.Remove(pu.Traitement);
                    affected.Add(pu);
                }
            }
            ctrl.AfficheObjetMetier(abloc, traitementsDisponibles, affected,true);

            mControleur.MettreAjourFilAriane(abloc);

            // When Focus returns false because the control cannot take focus yet,
            // FormUtil.DonneFocusAvecTimer is used instead.
            if (! ctrl.Focus())
            {
                FormUtil.DonneFocusAvecTimer(ctrl);
            }
            lastControlIsPu = true;
        }

        private IndividuPuControl createPuIndControl()
        {
            // The control is shown before it is returned, so callers fill a control that is
            // already on screen.
            IndividuPuControl ctrl = new IndividuPuControl();
            ctrl.ControleurSpatialisation = mControleur;
            mIhm.AfficheVue(ctrl);
            return ctrl;
        }

    }
}
