/*
 * Drives the spatialisation screen through its real controls and checks how placing parcels,
 * recording anomalies and ending the spatialisation change the loaded project. Each test builds a
 * new form, loads the EssaiOrge project returned by ServicesTests.Importe into ModelMetierDao and
 * opens an empty saisie. Dispose clears the controller, disposes the form and empties the saisie.
 * Tests pick list items, type coordinates and click buttons on whichever view the screen shows at
 * that moment. Clique answers each modal box with the next queued response, and the assertions
 * read either the view's message label or the model objects, in one case after a save and reload.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.Services;
using Talbezo.Adonis.Services.Dao;
using Talbezo.Adonis.Spatialisation;
using Xunit;

namespace Talbezo.Adonis.Tests
{
    /// <summary>
    /// La spatialisation d'EssaiOrge, ouvert comme le fait l'accueil, l'écran Spatial dans une
    /// fenêtre avec son ControleurSpatialisation, conduit par ses listes, ses coordonnées et ses
    /// boutons. Les boîtes modales (anomalie, traitement observé, questions) sont répondues par un
    /// minuteur.
    /// </summary>
    [Collection("Donnees")]
    public class SpatialisationTests : IDisposable
    {
        private readonly Form mForm = new Form { ClientSize = new Size(480, 536) };
        private readonly SpatialisationControl mIhm = new SpatialisationControl { Dock = DockStyle.Fill };
        /// <summary>
        /// Field initialisers run before the constructor body, so the project is imported before
        /// Chargement reads its file.
        /// </summary>
        private readonly DescripteurProjetSaisie mProjet = ServicesTests.Importe("EssaiOrge");
        private readonly ControleurSpatialisation mControleur;

        public SpatialisationTests()
        {
            // The controller is built last, once the model is loaded, a saisie exists and the form
            // is shown.
            ModelMetierDao.Instance.Chargement(mProjet.Fichier);
            SaisieDao.Instance.CreerNouvelleSaisie(null);
            mForm.Controls.Add(mIhm);
            mForm.Show();
            mControleur = new ControleurSpatialisation(mIhm);
        }

        public void Dispose()
        {
            mControleur.Clear();
            mForm.Dispose();
            SaisieDao.Instance.ViderSaisie();
        }

        private static Dispositif Dispositif(string nom)
        {
            // Looks the device up through ProjetSaisieCourant on every call, so after a reload it
            // returns the reread object. Single throws if no device, or more than one, has that
            // name.
            return ModelMetierDao.Instance.ProjetSaisieCourant.Dispositifs.Single(d => d.Nom == nom);
        }

        private static IEnumerable<Control> Tous(Control parent)
        {
            // Depth first: each control comes before its descendants, so a button nested at any
            // depth of the view can be found.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Tous(c)));
        }

        /// <summary>
        /// La vue affichée par l'écran Spatial
        /// </summary>
        private Control Vue
        {
            // Recomputed on every access, so after a Valider or Retour click it returns the view
            // that replaced the old one. Single requires the panel to hold exactly one control.
            get { return mIhm.Controls.Find("mPanelContent", false).Single().Controls.Cast<Control>().Single(); }
        }

        private static void Choisit(Control ecran, string valeur)
        {
            ((ListBox)ecran.Controls.Find("mListBoxChild", true).Single()).SelectedItem = valeur;
        }

        private void Position(int x, int y)
        {
            // Coordinates are typed as text into the two numeric fields, as a user would type
            // them.
            Vue.Controls.Find("mNumeriqueX", true).Single().Text = x.ToString();
            Vue.Controls.Find("mNumeriqueY", true).Single().Text = y.ToString();
        }

        private string Message
        {
            get { return Vue.Controls.Find("mLblInfo", true).Single().Text; }
        }

        /// <summary>
        /// Clique le bouton de la vue; chaque boîte modale qu'il ouvre reçoit la réponse suivante
        /// </summary>
        private void Clique(string bouton, params Action<Form>[] reponses)
        {
            // Responses are consumed in order, one per modal box, so a button that opens two boxes
            // gets its responses in the same order.
            Queue<Action<Form>> attente = new Queue<Action<Form>>(reponses);
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // LastOrDefault takes the most recently opened visible modal form, so a second
                    // box opened on top of the first is the one answered.
                    Form boite = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                    if (boite != null && attente.Count > 0)
                    {
                        // PerformClick does not return while a box is open, so these ticks run
                        // inside the box's own message loop. Stopping the timer prevents a second
                        // tick from answering the same box before the response has run.
                        timer.Stop();
                        Action<Form> reponse = attente.Dequeue();
                        // BeginInvoke runs the response from that box's loop. Restarting the timer
                        // afterwards lets the next box opened by the same click be answered.
                        boite.BeginInvoke((Action)(() => { reponse(boite); timer.Start(); }));
                    }
                };
                timer.Start();
                Tous(Vue).OfType<Button>().Single(b => b.Text == bouton).PerformClick();
            }
            // Every queued response must have been used, so a test fails if the click opened fewer
            // boxes than it expected.
            Assert.Empty(attente);
        }

        private static Action<Form> Repond(DialogResult reponse, string contient)
        {
            return boite =>
            {
                // When the box type has a non-public msgbox_text field, the text is read from that
                // field; otherwise the window title is used.
                FieldInfo texte = boite.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                Assert.Contains(contient, texte == null ? boite.Text : (string)texte.GetValue(boite));
                // Setting DialogResult on a modal form closes it and makes ShowDialog return that
                // value.
                boite.DialogResult = reponse;
            };
        }

        private static Action<Form> Commentaire(string commentaire)
        {
            return boite =>
            {
                boite.Controls.Find("mTxtAnomalie", true).Single().Text = commentaire;
                ((Button)boite.Controls.Find("btnValider", true).Single()).PerformClick();
            };
        }

        private static Action<Form> TraitementObserve(string traitement)
        {
            return boite =>
            {
                // Choisit searches recursively, so it also finds the list inside the modal box.
                Choisit(boite, traitement);
                ((Button)boite.Controls.Find("btnValider", true).Single()).PerformClick();
            };
        }

        [Fact]
        public void Placement_RefuseUnePlacePrise_DemandeLaContiguite_PuisSauveBlocEtParcelle()
        {
            // Two validations go from the device list to the block list and then to the placement
            // view for block 1.
            Choisit(Vue, "Dispositif S");
            Clique("Valider");
            Choisit(Vue, "1");
            Clique("Valider");
            Bloc bloc = Dispositif("Dispositif S").Blocs.Single();

            Choisit(Vue, "Variété Rafaela");
            Position(1, 1);
            Clique("Valider");
            // Position (1, 1) is refused without a box. Position (5, 5) asks about contiguity, and
            // answering No keeps the block unchanged.
            Assert.Equal("Emplacement indisponible", Message);
            Position(5, 5);
            Clique("Valider", Repond(DialogResult.No, "ne sera plus contigüe"));
            Assert.Equal("Emplacement non contigüe", Message);
            // The refusals added nothing: the block still holds only its existing parcel.
            Assert.Single(bloc.ParcellesUnitaire);

            Position(1, 2);
            Clique("Valider");
            // The accepted parcel is appended, so it is the last one.
            ParcelleUnitaire pu = bloc.ParcellesUnitaire.Last();
            Assert.Equal(new object[] { "Variété Rafaela", 1, 2 }, new object[] { pu.Traitement.Nom, pu.X, pu.Y });

            // un nouveau bloc par son numéro
            Clique("<< Retour");
            // Typing a number that is not in the list creates a block with that number.
            Vue.Controls.Find("mTxtboxChoix", true).Single().Text = "2";
            Clique("Valider");
            Assert.Equal(new[] { 1, 2 }, Dispositif("Dispositif S").Blocs.Select(b => b.Numero));

            // The assertions after the reload run on objects read back from the file, because
            // Dispositif looks the device up in the reloaded model.
            ModelMetierDao.Instance.SauverObjetModifie();
            ModelMetierDao.Instance.Chargement(mProjet.Fichier);
            Dispositif relu = Dispositif("Dispositif S");
            Assert.Equal(new[] { 1, 2 }, relu.Blocs.Select(b => b.Numero));
            ParcelleUnitaire puRelue = relu.Blocs[0].ParcellesUnitaire.Single(p => p.X == 1 && p.Y == 2);
            Assert.Equal("Variété Rafaela", puRelue.Traitement.Nom);
            Assert.True(puRelue.CreationManuelle);
        }

        [Fact]
        public void Anomalies_DesBoutons_InscritesSurLeDispositif()
        {
            Choisit(Vue, "Dispositif S");
            Clique("Valider");
            Choisit(Vue, "1");
            Clique("Valider");
            Dispositif dispositif = Dispositif("Dispositif S");
            Bloc bloc = dispositif.Blocs.Single();

            // traitement faux: la parcelle prend le traitement observé
            Choisit(Vue, "Variété KWS Faro");
            Position(2, 1);
            // Two boxes open in turn, the observed treatment and then the comment. The parcel at
            // (2, 1) takes the observed treatment and the anomaly records both.
            Clique("Anomalie Trait.", TraitementObserve("Variété Etincel"), Commentaire("Etincel vu"));
            Anomalie faux = dispositif.Anomalies.Single();
            Assert.Equal(TypeAnomalie.IndividuMauvaisTraitement, faux.TypeAnomalie);
            Assert.Equal("Variété Etincel", faux.TraitementConstate.Nom);
            Assert.Equal(new object[] { 2, 1, "Etincel vu" }, new object[] { faux.ObjetMetier.X, faux.ObjetMetier.Y, faux.ObjetMetier.Commentaire });

            // traitement inconnu: une ZHE "traitement inconnu" à la place de la parcelle
            Choisit(Vue, "Variété KWS Faro");
            Position(3, 1);
            // Choosing TRAITEMENT_FAUX as the observed treatment adds no parcel: the count of 2 is
            // the existing parcel plus the one at (2, 1). A treatment-unknown ZHE takes the place
            // of the parcel instead.
            Clique("Anomalie Trait.", TraitementObserve(ProtocoleService.TRAITEMENT_FAUX), Commentaire("inconnue"));
            Assert.Equal(2, bloc.ParcellesUnitaire.Count);
            ZHEAvecEpaisseur zhe = bloc.ZHEAvecEpaisseurs.Single();
            Assert.True(zhe.NatureZHE.IsTraitementInconnu());
            Assert.Equal(new[] { 3, 1 }, new[] { zhe.X, zhe.Y });

            // parcelle manquante: morte, avec son anomalie
            Choisit(Vue, "Variété KWS Faro");
            Position(4, 1);
            // This button opens only the comment box.
            Clique("PU Manquante", Commentaire("gibier"));
            Anomalie manquante = dispositif.Anomalies.Last();
            Assert.Equal(TypeAnomalie.IndividuManquant, manquante.TypeAnomalie);
            PUSurfacique morte = (PUSurfacique)manquante.ObjetMetier;
            Assert.True(morte.Mort);
            Assert.Equal(new object[] { "Variété KWS Faro", 4, 1 }, new object[] { morte.Traitement.Nom, morte.X, morte.Y });
            // The unknown-treatment case added no anomaly; only the wrong-treatment and missing
            // anomalies are on the device.
            Assert.Equal(2, dispositif.Anomalies.Count);
        }

        [Fact]
        public void FinDeSpatialisation_RemonteAuBlocLesZheDuneParcelleDeTraitementInconnu()
        {
            Choisit(Vue, "Dispositif I");
            // le dispositif sans bloc en reçoit un
            Clique("Valider", Repond(DialogResult.No, "sous blocs"));
            Dispositif dispositif = Dispositif("Dispositif I");
            Bloc bloc = dispositif.Blocs.Single();

            Choisit(Vue, "Densité 250");
            // Here the unknown treatment creates a PUIndividuel that carries the fake treatment
            // and its anomaly.
            Clique("Anomalie Trait.", TraitementObserve(ProtocoleService.TRAITEMENT_FAUX), Commentaire("inconnue"));
            PUIndividuel pu = (PUIndividuel)bloc.ParcellesUnitaire.Single();
            Assert.True(ProtocoleService.IsTraitementFaux(pu.Traitement));
            Assert.Same(pu, dispositif.Anomalies.Single().ObjetMetier);

            // ses individus sont des ZHE de traitement inconnu
            Position(11, 1);
            // With that parcel current, each marked individual becomes a ZHE under the parcel.
            Clique("Trait. Faux");
            ZHEAvecEpaisseur zhe = pu.ZHEAvecEpaisseurs.Single();

            // Ending the spatialisation removes the fake-treatment parcel and moves its ZHE, still
            // the same instance with the same coordinates, onto the block.
            mControleur.TermineSpatialisation();
            Assert.Empty(bloc.ParcellesUnitaire);
            Assert.Same(zhe, bloc.ZHEAvecEpaisseurs.Single());
            Assert.Same(bloc, zhe.UniteDeParcours);
            Assert.Equal(new[] { 11, 1 }, new[] { zhe.X, zhe.Y });
        }
    }
}
