/*
 * Builds the breadcrumb for a business object and lets the user choose which levels it shows. The
 * constructor loads the display settings from FilAriane.xml, or uses new settings when nothing is
 * loaded. MettreAjourFilAriane empties the control, then walks from the object through its
 * ancestors and adds one element for each visible level. Each element carries the object it stands
 * for. ConfigureFilAriane edits the same settings instance and writes it back only when the dialog
 * ends with OK.
 */
using System;
using Talbezo.Adonis.Ihm.FilAriane;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.Services.Dao;
using System.IO;
using Talbezo.Adonis.Ihm;

namespace Talbezo.Adonis.Services
{
    /// <summary>
    /// Classe de gestion du fil d'ariane.
    /// </summary>
    public class FilArianeHelper
    {
        /// <summary>
        /// The instance MettreAjourFilAriane reads and ConfigureFilAriane edits and saves.
        /// </summary>
        public ParametrageFilAriane FilArianeConfig
        {
            get
            {
                return mParametrageFilAriane;
            }
        }

        /// <summary>
        /// Uri du fichier de configuration.
        /// </summary>
        private const string FilArianeConfigFichier = "FilAriane.xml";
        private ParametrageFilAriane mParametrageFilAriane;

        public FilArianeHelper()
        {
            // The serializer is created for ParametrageFilAriane before Charger uses it.
            XmlSerializerManager.CreerSerializer(typeof(ParametrageFilAriane), null);
            // The path comes from ModelMetierDao's current folder at construction time and is used
            // again by ConfigureFilAriane.
            mParametrageFilAriane = XmlSerializerManager.Charger(Path.Combine(ModelMetierDao.Instance.RepertoireCourant, FilArianeConfigFichier), typeof(ParametrageFilAriane)) as ParametrageFilAriane;
            // No loaded settings gives default settings.
            if (mParametrageFilAriane == null)
            {
                mParametrageFilAriane = new ParametrageFilAriane();
            }
        }
        /// <summary>
        /// Met à jour le fil d'ariane par rapport à un objet.
        /// </summary>
        /// <param name="objetMetier"></param>
        /// <param name="filArianeControl"></param>
        public void MettreAjourFilAriane(ObjetMetier objetMetier, FilArianeControl filArianeControl)
        {
            // With ParcoursParent, the walk goes from objetMetier up through its ancestors, as
            // DispositifParent also relies on. Elements are added as each level is reached.
            ObjetMetierParcours parcour = new ObjetMetierParcours();
            parcour.Declenchement = ParcoursTypeDeclenchement.Fin;
            parcour.ParcoursParent = true;
            parcour.ParcoursIndividu += (object source, ParcoursUniteParcoursEventArgs<Individu> eventargs) =>
            {
                if (mParametrageFilAriane.IndividuVisible)
                {
                    // An individual can add two elements, its number and its RFID/barcode. Each
                    // element keeps the individual in DonneeUtilisateur.
                    FilElement element = filArianeControl.AjouteElement("Ind", eventargs.ObjetParcouru.Numero.ToString(System.Globalization.CultureInfo.CurrentCulture));
                    element.DonneeUtilisateur = eventargs.ObjetParcouru;
                }
                if (mParametrageFilAriane.EtiquetteVisible)
                {
                    FilElement element = filArianeControl.AjouteElement("ID", eventargs.ObjetParcouru.IdRFIDCodeBarre);
                    element.DonneeUtilisateur = eventargs.ObjetParcouru;
                }
            };
            parcour.ParcoursParcelle += (object source, ParcoursUniteParcoursEventArgs<ParcelleUnitaire> eventargs) =>
            {
                if (mParametrageFilAriane.PUVisible)
                {
                    FilElement element = filArianeControl.AjouteElement("PU", eventargs.ObjetParcouru.Numero.ToString(System.Globalization.CultureInfo.CurrentCulture));
                    element.DonneeUtilisateur = eventargs.ObjetParcouru;
                }
                // Only a PUSurfacique has an RFID/barcode, so other parcels add no ID element.
                if (eventargs.ObjetParcouru is PUSurfacique && mParametrageFilAriane.EtiquetteVisible)
                {
                    FilElement element = filArianeControl.AjouteElement("ID", ((PUSurfacique)eventargs.ObjetParcouru).IdRFIDCodeBarre);
                    element.DonneeUtilisateur = eventargs.ObjetParcouru;
                }
                // The treatment element is added only when it is visible, the parcel has a
                // treatment and that treatment has a non-empty short name.
                if (mParametrageFilAriane.TraitementVisible && eventargs.ObjetParcouru.Traitement != null && !string.IsNullOrEmpty(eventargs.ObjetParcouru.Traitement.NomCourt))
                {
                    FilElement element = filArianeControl.AjouteElement("Trait", eventargs.ObjetParcouru.Traitement.NomCourt);
                    element.DonneeUtilisateur = eventargs.ObjetParcouru;
                }
            };
            parcour.ParcoursAbstractBloc += (object source, ParcoursUniteParcoursEventArgs<AbstractBloc> eventargs) =>
            {
                FilElement element = null;
                // Blocs are labelled with CalculeSymbol, "B" for a Bloc and "sB" for a SousBloc,
                // and EstVisible decides for each one.
                if (mParametrageFilAriane.EstVisible(eventargs.ObjetParcouru))
                {
                    element = filArianeControl.AjouteElement(ModelMetierServices.CalculeSymbol(eventargs.ObjetParcouru), eventargs.ObjetParcouru.Numero.ToString(System.Globalization.CultureInfo.CurrentCulture));
                    element.DonneeUtilisateur = eventargs.ObjetParcouru;
                }
            };
            parcour.ParcoursDispositif += (object source, ParcoursUniteParcoursEventArgs<Dispositif> eventargs) =>
            {
                if (mParametrageFilAriane.DispositifVisible)
                {
                    FilElement element = filArianeControl.AjouteElement("Dis", eventargs.ObjetParcouru.Nom);
                    element.DonneeUtilisateur = eventargs.ObjetParcouru;
                }
            };
            // Emptied first, so the control shows only this object's trail.
            filArianeControl.Clear();
            parcour.Parcours(objetMetier);
        }

        public void ConfigureFilAriane()
        {
            ParametrageFilArianeControl parametrageFilAriane = new ParametrageFilArianeControl();
            parametrageFilAriane.Initialise(this.mParametrageFilAriane);
            // The settings file is rewritten only when the dialog ends with OK.
            using (NonFullScreenForm form = new NonFullScreenForm("Paramètrage fil d'ariane", parametrageFilAriane, true) { OkButtonVisible = true })
            {
                if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    XmlSerializerManager.Sauver(mParametrageFilAriane, Path.Combine(ModelMetierDao.Instance.RepertoireCourant, FilArianeConfigFichier));
                }
            }
        }
    }
}
