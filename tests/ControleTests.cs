/*
 * Runs the device control screen on the EssaiMais example. xUnit makes a new instance for each
 * test, so each test gets a fresh form holding the control screen and a graph. The constructor
 * opens the project, puts the path back on its first object, points the shared graph controller at
 * this graph, shows the form and starts control. Tests drive the screen by calling protected
 * handlers through reflection. Repond answers the modal boxes an action opens and returns their
 * texts. Dispose empties the shared entry data and graph path so the next test in the "Donnees"
 * collection starts clean.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Talbezo.Adonis.ControleDispositif;
using Talbezo.Adonis.Ihm;
using Talbezo.Adonis.Ihm.Graph;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.Services;
using Talbezo.Adonis.Services.Dao;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace Talbezo.Adonis.Tests
{
    /// <summary>
    /// Le contrôle d'un dispositif sur l'exemple EssaiMais, le long du cheminement "Contrôle rang
    /// par rang": l'écran de contrôle et le graphe dans une fenêtre, démarrés par ControleurDispositif
    /// comme le fait l'écran principal. Les boîtes modales sont répondues par un minuteur.
    /// </summary>
    [Collection("Donnees")]
    public class ControleTests : IDisposable
    {
        private readonly Form mForm = new Form { ClientSize = new Size(480, 536) };
        private readonly ControleDispositifControl mIhm = new ControleDispositifControl { Dock = DockStyle.Fill };
        private readonly ControleurDispositif mControleur = new ControleurDispositif();
        /// <summary>
        /// Field initializers run before the constructor body, so the imported project is ready
        /// when Ouvre is called.
        /// </summary>
        private readonly DescripteurProjetSaisie mProjet = ServicesTests.Importe("EssaiMais");

        public ControleTests()
        {
            ServicesTests.Ouvre(mProjet, true);
            // au premier objet du cheminement, pas à la position notée par un test précédent
            SaisieDao.Instance.MettreAjourCheminement(SaisieDao.Instance.CheminementCourant, SaisieDao.Instance.CheminementCourant.Objets[0]);
            GraphControl graph = new GraphControl();
            mForm.Controls.Add(mIhm);
            mForm.Controls.Add(graph);
            // GraphControleur.Instance is shared by every test, so it is pointed at this test's
            // graph before DemarreControle uses it.
            GraphControleur.Instance.Init(graph);
            mForm.Show();
            mControleur.DemarreControle(mIhm);
        }

        /// <summary>
        /// Runs after every test, passed or failed.
        /// </summary>
        public void Dispose()
        {
            mForm.Dispose();
            SaisieDao.Instance.ViderSaisie();
            GraphControleur.Instance.InitCheminement(null);
        }

        /// <summary>
        /// The leaf object the controller is on. Tests read it before an action because validating
        /// moves on to the next object.
        /// </summary>
        private ObjetMetier Courant
        {
            get { return mControleur.ControleurPosition.ObjetFeuilleCourant; }
        }

        /// <summary>
        /// Single fails unless the loaded model holds exactly one device.
        /// </summary>
        private static Dispositif Dispositif
        {
            get { return ModelMetierDao.Instance.Dispositifs.Single(); }
        }

        private void Clique(string nom)
        {
            // Controls.Find searches all descendants, and Single fails if the name is missing or
            // repeated. OnClick runs the click handlers without needing focus or a visible button.
            Appelle(mIhm.Controls.Find(nom, true).Single(), "OnClick", EventArgs.Empty);
        }

        private static void Appelle(Control control, string methode, EventArgs args)
        {
            // The lookup is on Control, but Invoke dispatches virtually, so an override in the
            // concrete control still runs.
            typeof(Control).GetMethod(methode, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { args });
        }

        /// <summary>
        /// Fait l'action; chaque boîte modale qu'elle ouvre reçoit la réponse suivante (une boîte de
        /// trop est annulée). Rend le texte des boîtes (celle de message de Mono le garde dans msgbox_text).
        /// </summary>
        private static List<string> Repond(Action action, params Action<Form>[] reponses)
        {
            List<string> textes = new List<string>();
            Queue<Action<Form>> attente = new Queue<Action<Form>>(reponses);
            Form vue = null;
            // A Windows Forms timer ticks on the UI thread. A modal box's message loop keeps
            // dispatching those ticks, so the handler runs while action() is blocked inside the
            // box.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // Of the modal forms that are visible, the last one opened is taken as the box
                    // to answer.
                    Form boite = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                    // The reply is posted, so the same box can still be open on the next tick.
                    // Without this check it would be answered twice and use up the next reply.
                    if (boite == null || boite == vue)
                    {
                        return;
                    }
                    vue = boite;
                    FieldInfo texte = boite.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    textes.Add(texte == null ? boite.Text : (string)texte.GetValue(boite));
                    // A box beyond the given replies gets Cancel so the action cannot wait
                    // forever.
                    Action<Form> reponse = attente.Count > 0 ? attente.Dequeue() : f => f.DialogResult = DialogResult.Cancel;
                    // Posted so the reply runs inside the box's own loop after this tick returns.
                    // Setting DialogResult on a modal form closes it.
                    boite.BeginInvoke((Action)(() => reponse(boite)));
                };
                timer.Start();
                action();
            }
            // Every reply must have been used, so the action opened at least as many boxes as
            // replies were given.
            Assert.Empty(attente);
            return textes;
        }

        private static readonly Action<Form> Oui = boite => boite.DialogResult = DialogResult.Yes;

        /// <summary>
        /// Décrit l'anomalie dans l'écran "Creation Anomalie" et la valide
        /// </summary>
        private static Action<Form> Anomalie(string description)
        {
            return boite =>
            {
                boite.Controls.Find("mTxtAnomalie", true).Single().Text = description;
                Appelle(boite.Controls.Find("btnValider", true).Single(), "OnClick", EventArgs.Empty);
            };
        }

        [Fact]
        public void Traitement_JusteMarqueControle_FauxEnAnomalieAvecLeTraitementObserve()
        {
            // The first object expects "Irrigué". Validating without changing the treatment stores
            // "Controlé" and moves on.
            ObjetMetier premier = Courant;
            Assert.Equal("Irrigué", mIhm.Controls.Find("mTxtTraitementAttendu", true).Single().Text);
            Clique("mBtnValider");
            Assert.Equal("Controlé", ((MesureVariableAlphanumerique)SaisieDao.Instance.GetMesureVariable(premier).Single()).Valeur);

            ObjetMetier second = Courant;
            Assert.NotSame(premier, second);
            ((ComboBox)mIhm.Controls.Find("mCmbTraitement", true).Single()).SelectedItem = "Sec";
            // "Sec" differs from the expected treatment, so validating asks for confirmation (Yes)
            // and then opens the anomaly screen.
            List<string> textes = Repond(() => Clique("mBtnValider"), Oui, Anomalie("plants secs"));

            Assert.Contains("Traitement spécifié au bureau : Irrigué", textes[0]);
            Anomalie anomalie = Dispositif.Anomalies.Single();
            Assert.Same(second, anomalie.ObjetMetier);
            Assert.Equal(TypeAnomalie.IndividuMauvaisTraitement, anomalie.TypeAnomalie);
            Assert.Equal("Sec", anomalie.TraitementConstate.Nom);
            Assert.Equal("plants secs", anomalie.Description);
        }

        [Fact]
        public void IndividuManquantPuisMauvaisTraitement_EnAnomalies()
        {
            ObjetMetier manquant = Courant;
            // Each anomaly button records on the current object and then advances, so mauvais is
            // the object after manquant.
            Repond(() => Clique("mBtnIndividuManquant"), Anomalie("pied absent"));
            ObjetMetier mauvais = Courant;
            Repond(() => Clique("mBtnMauvaisTraitement"), Anomalie("mélange"));

            // Anomalies are listed in the order they were recorded.
            Assert.Equal(new[] { TypeAnomalie.IndividuManquant, TypeAnomalie.IndividuMauvaisTraitement }, Dispositif.Anomalies.Select(a => a.TypeAnomalie).ToArray());
            Assert.Equal(new[] { manquant, mauvais }, Dispositif.Anomalies.Select(a => a.ObjetMetier).ToArray());
            Assert.Equal(new[] { "pied absent", "mélange" }, Dispositif.Anomalies.Select(a => a.Description).ToArray());
        }

        /// <summary>
        /// Le lecteur de code barre tape le code (une touche 229 ouvre la lecture); le champ le valide
        /// après une seconde sans touche
        /// </summary>
        private static string Lit(CodebarreTextControl champ, string code)
        {
            // Key 229 on key-up starts a reading, and each character arrives through OnKeyPress.
            Appelle(champ, "OnKeyUp", new KeyEventArgs((Keys)229));
            foreach (char c in code)
            {
                Appelle(champ, "OnKeyPress", new KeyPressEventArgs(c));
            }
            // Pumps messages for 1.5 s, longer than the one second of silence the field waits for,
            // so its validation runs on this thread.
            for (DateTime fin = DateTime.Now.AddSeconds(1.5); DateTime.Now < fin; Thread.Sleep(20))
            {
                Application.DoEvents();
            }
            return champ.CodeCourant;
        }

        [Fact]
        public void CodeBarreSurLeCheminement_LeBonGarde_LeMauvaisRefuse()
        {
            Clique("mImgBtnCodebarre");
            CodebarreTextControl champ = (CodebarreTextControl)mIhm.Controls.Find("mCodebarreTextControl", true).Single();
            // The right code opens no box, so Repond returns an empty list and the field keeps the
            // code.
            Assert.Empty(Repond(() => Assert.Equal("E0040100A1B2C3D5", Lit(champ, "E0040100A1B2C3D5"))));

            champ.Clear();
            // Only the last character differs. The field ends up empty and one box, answered OK,
            // shows both codes.
            List<string> textes = Repond(() => Assert.Equal("", Lit(champ, "E0040100A1B2C3D4")), boite => boite.DialogResult = DialogResult.OK);
            Assert.Contains("(E0040100A1B2C3D5) est différent du code saisie E0040100A1B2C3D4", textes.Single());
        }

        [Fact]
        public void FinDuControle_UnitesNonControleesEnAnomalies_EtatSauveDansLeProjet()
        {
            ObjetMetier controle = Courant;
            Clique("mBtnValider");
            // Non: le contrôle continue
            List<string> textes = Repond(() => Assert.False(mControleur.TermineControle()), boite => boite.DialogResult = DialogResult.No);
            // One object was validated and seven remain. Answering No keeps control going and
            // records no anomaly.
            Assert.Contains("Il reste 7 élément(s) à controler", textes.Single());
            Assert.Empty(Dispositif.Anomalies);

            // l'arrêt de l'écran principal
            Repond(() => Assert.True(mControleur.TermineControle()), Oui);
            // The save sequence the main screen runs when it stops.
            SaisieDao.Instance.FermerSaisie();
            mControleur.MettreAjourAvantSauvegarde();
            SaisieDao.Instance.Sauver();
            ModelMetierDao.Instance.SauverObjetModifie();

            // Reloading from the file checks what was saved. Objects are compared by coordinates
            // because the reload creates new instances.
            ModelMetierDao.Instance.Chargement(mProjet.Fichier);
            Assert.Equal(EtatDispositif.ControleAValider, Dispositif.Etat);
            Assert.Equal(7, Dispositif.Anomalies.Count(a => a.TypeAnomalie == TypeAnomalie.IndividuNonControle));
            Assert.DoesNotContain(Dispositif.Anomalies, a => a.ObjetMetier.X == controle.X && a.ObjetMetier.Y == controle.Y);
        }
    }
}
