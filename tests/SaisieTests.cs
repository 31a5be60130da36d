/*
 * Drives the field-entry screen end to end on the EssaiBle example, with the screen hosted in a
 * plain form and started by its controller. Each test calls Demarre, then acts through reflection
 * on protected click and key handlers, or through a synthetic key message. Every action that may
 * open a modal box goes through Repond, whose timer answers boxes with queued responders or a
 * default answer. Dispose resets the controller, the screens, the saisie data and the graph
 * singleton, so tests in the shared "Donnees" collection, which xUnit runs one after another,
 * start from the same state.
 */
extern alias saisie;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Talbezo.Adonis.Ihm;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using saisie::Talbezo.Adonis.Saisie;
using Talbezo.Adonis.Services;
using Talbezo.Adonis.Services.Dao;
using Talbezo.Adonis.Variables;
using Xunit;

namespace Talbezo.Adonis.Tests
{
    /// <summary>
    /// La saisie sur l'exemple EssaiBle, le long du cheminement "Chemin serpentin": l'écran de
    /// saisie dans une fenêtre, démarré par ControleurSaisie comme le fait l'écran principal, conduit
    /// par ses boutons et les touches de ses lignes. Les boîtes modales sont répondues par un minuteur.
    /// </summary>
    [Collection("Donnees")]
    public class SaisieTests : IDisposable
    {
        /// <summary>
        /// The screen is docked to fill this fixed client area, so its layout has the same size on
        /// every run.
        /// </summary>
        private readonly Form mForm = new Form { ClientSize = new Size(480, 536) };
        private readonly SaisieTerrainControl mIhm = new SaisieTerrainControl { Dock = DockStyle.Fill };
        /// <summary>
        /// Stays null in a test that never calls Demarre; Dispose checks for that.
        /// </summary>
        private ControleurSaisie mControleur;

        /// <summary>
        /// Ouvre une nouvelle saisie de l'exemple et démarre l'écran; sans les métadonnées demandées à
        /// l'entrée et à la sortie des unités, sauf <paramref name="metadonnees"/>
        /// </summary>
        private void Demarre(bool metadonnees = false)
        {
            // Imports the example project, and the result of Importe is what Ouvre opens as the
            // current project.
            ServicesTests.Ouvre(ServicesTests.Importe("EssaiBle"), true);
            // ForEach sets every entry to the same flag, so with the default false no metadata
            // screen opens when a unit is entered or left.
            ModelMetierDao.Instance.ProjetSaisieCourant.MetadonneesASaisir.ForEach(m => m.Active = metadonnees);
            mForm.Controls.Add(mIhm);
            // Showing the form creates the window handles before the controller starts, so focus
            // changes and key messages work from the first step.
            mForm.Show();
            mControleur = new ControleurSaisie();
            Repond(() =>
            {
                // Starting can already open modal boxes, so it runs inside Repond; DoEvents
                // flushes queued messages while the answering timer is still alive.
                mControleur.DemarreSaisie(mIhm, false);
                Application.DoEvents();
            });
        }

        public void Dispose()
        {
            if (mControleur != null)
            {
                mControleur.Clear();
            }
            // l'écran, aussi quand il n'a pas été mis dans la fenêtre: ses raccourcis ne restent pas abonnés
            mIhm.Dispose();
            mForm.Dispose();
            SaisieDao.Instance.ViderSaisie();
            // le graphe (singleton) ne garde pas le cheminement de cette saisie
            Talbezo.Adonis.Ihm.Graph.GraphControleur.Instance.InitCheminement(null);
        }

        /// <summary>
        /// Controls.Find searches all descendants; Single throws when the name matches zero or
        /// several controls, so a renamed or duplicated control fails the test at once.
        /// </summary>
        private T Champ<T>(string nom) where T : Control
        {
            return (T)mIhm.Controls.Find(nom, true).Single();
        }

        private MesureVariableListe Liste
        {
            get { return Champ<MesureVariableListe>("mPanelMesureVariableListe"); }
        }

        private MesureVariablePanel Ligne(string nomCourt)
        {
            // Matches the line by the short name of its variable; Single fails if the list shows
            // that variable twice or not at all.
            return Liste.MesureVariablePanels.Cast<MesureVariablePanel>().Single(p => p.Mesure.Variable.NomCourt == nomCourt);
        }

        /// <summary>
        /// Les boutons d'une ligne: information, métadonnée, code d'état, puis échelle, génératrice ou acquisition
        /// </summary>
        private static ImageButtonControl BoutonLigne(MesureVariablePanel ligne, int rang)
        {
            // The rank counts from 0 in the order of the line's Controls collection; ElementAt
            // throws when the line has fewer buttons.
            return ligne.Controls.OfType<ImageButtonControl>().ElementAt(rang);
        }

        private static void Appelle(Control control, string methode, EventArgs args)
        {
            // The protected method is looked up on Control, and Invoke uses virtual dispatch, so
            // the override of the actual control type runs.
            typeof(Control).GetMethod(methode, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { args });
        }

        private static void Clique(Control control)
        {
            Appelle(control, "OnClick", EventArgs.Empty);
        }

        private static void Touche(Control control, Keys touche)
        {
            Appelle(control, "OnKeyDown", new KeyEventArgs(touche));
        }

        /// <summary>
        /// Entrée (ou la touche) sur le contrôle par le chemin de la boucle de messages de Mono: PreProcessMessage, puis ProcessKeyMessage
        /// </summary>
        private static void Entree(Control control, Keys touche = Keys.Return)
        {
            // 0x100 is the Windows WM_KEYDOWN message; the key code goes in wParam and lParam is
            // left at zero. Reading Handle creates the window handle if it does not exist yet.
            System.Windows.Forms.Message message = System.Windows.Forms.Message.Create(control.Handle, 0x100, (IntPtr)touche, IntPtr.Zero);
            // PreProcessMessage returns true when it consumed the key, for instance as a shortcut;
            // only otherwise is the key passed on to ProcessKeyMessage.
            if (!control.PreProcessMessage(ref message))
            {
                typeof(Control).GetMethod("ProcessKeyMessage", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { message });
            }
        }

        /// <summary>
        /// Tape la valeur dans la ligne puis Entrée
        /// </summary>
        private List<string> Saisit(string nomCourt, string valeur, params Func<Form, Action>[] reponses)
        {
            Control champ = Ligne(nomCourt).ControleSaisie;
            // The text is set directly, so the character filtering of KeyPress does not run; only
            // Enter goes through the key handler.
            champ.Text = valeur;
            // The Enter key goes through Repond because validating the line may open a test or
            // metadata box.
            return Repond(() => Touche(champ, Keys.Return), reponses);
        }

        private List<string> Valide(params Func<Form, Action>[] reponses)
        {
            return Repond(() => Clique(Champ<ImageButtonControl>("mBtnValider")), reponses);
        }

        /// <summary>
        /// Le texte d'une boîte de message (celle de Mono le garde dans msgbox_text), sinon son titre
        /// </summary>
        private static string Texte(Form boite)
        {
            // Looked up by reflection on the box's runtime type; a form without that private field
            // gets its caption instead.
            FieldInfo texte = boite.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return texte == null ? boite.Text : (string)texte.GetValue(boite);
        }

        /// <summary>
        /// Fait l'action; chaque boîte modale qu'elle ouvre va à la prochaine réponse si celle-ci la
        /// reconnaît. Sinon une métadonnée demandée est annulée, une boîte de message reçoit Oui et
        /// tout autre écran est fermé au bout de 10 s. Les réponses passent par la file de l'écran, pour qu'une boîte
        /// qu'elles ouvrent à leur tour soit répondue aussi. Rend le texte des boîtes de message.
        /// </summary>
        private static List<string> Repond(Action action, params Func<Form, Action>[] reponses)
        {
            List<string> textes = new List<string>();
            // Responders are taken strictly in order: one that does not recognise the current box
            // returns null and stays at the head of the queue, waiting for a later box.
            Queue<Func<Form, Action>> attente = new Queue<Func<Form, Action>>(reponses);
            // True between posting an answer and running it, so the ticks in between do not post a
            // second answer to the same box.
            bool enCours = false;
            // The box last seen and the time it was first seen; the 10 s limit counts from the
            // first tick that found this box.
            Form vue = null;
            DateTime depuis = DateTime.Now;
            // A WinForms timer ticks on the UI thread only while messages are pumped, which here
            // means inside a modal loop or DoEvents run by the action.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // The last modal, visible form in OpenForms is the most recently opened, so
                    // nested boxes are answered from the innermost outwards.
                    Form boite = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                    if (boite == null || enCours)
                    {
                        return;
                    }
                    if (boite != vue)
                    {
                        vue = boite;
                        depuis = DateTime.Now;
                    }
                    // Peek rather than Dequeue: the responder is removed only when it returned an
                    // action for this box.
                    Action reponse = attente.Count > 0 ? attente.Peek()(boite) : null;
                    if (reponse != null)
                    {
                        attente.Dequeue();
                    }
                    else if (boite.GetType().Name == "MessageBoxForm" || boite.Controls.Find("mBtnTerminer", true).Length > 0 || DateTime.Now - depuis > TimeSpan.FromSeconds(10))
                    {
                        reponse = () =>
                        {
                            Button annuler = boite.Controls.Find("mBtnTerminer", true).OfType<Button>().FirstOrDefault();
                            if (annuler != null)
                            {
                                // Terminer is preferred when present, so a metadata screen is
                                // closed through its own button rather than through DialogResult.
                                annuler.PerformClick();
                            }
                            else if (boite.GetType().Name == "MessageBoxForm")
                            {
                                // Only these default-answered message boxes add their text to the
                                // returned list; boxes answered by a Message responder record
                                // their text in that responder's own list.
                                textes.Add(Texte(boite));
                                boite.DialogResult = DialogResult.Yes;
                            }
                            else
                            {
                                boite.DialogResult = DialogResult.Cancel;
                            }
                        };
                    }
                    else
                    {
                        return;
                    }
                    enCours = true;
                    // The answer is posted to the box's message queue rather than run inside the
                    // tick. The flag is cleared before the answer runs, so a box that the answer
                    // opens in turn can be handled by the ticks of its own modal loop.
                    boite.BeginInvoke((Action)(() =>
                    {
                        enCours = false;
                        reponse();
                    }));
                };
                timer.Start();
                // The action runs synchronously; the timer is disposed once it returns, so boxes
                // opened afterwards are not answered.
                action();
            }
            return textes;
        }

        /// <summary>
        /// Réponse à la boîte de message qui contient le texte
        /// </summary>
        private static Func<Form, Action> Message(string contient, DialogResult reponse, List<string> vus = null)
        {
            return boite =>
            {
                // Returning null leaves this responder queued for a later box.
                if (!Texte(boite).Contains(contient))
                {
                    return null;
                }
                return () =>
                {
                    if (vus != null)
                    {
                        // The text is read again when answering, into the caller's list when one
                        // was given.
                        vus.Add(Texte(boite));
                    }
                    boite.DialogResult = reponse;
                };
            };
        }

        /// <summary>
        /// Réponse à l'écran modal qui contient un contrôle du type
        /// </summary>
        private static Func<Form, Action> Ecran<T>(Action<T, Form> reponse) where T : Control
        {
            return boite =>
            {
                // A screen that does not contain a control of type T is left to later responders
                // or to the default answer.
                T ecran = Trouve<T>(boite);
                if (ecran == null)
                {
                    return null;
                }
                return () => reponse(ecran, boite);
            };
        }

        private static T Trouve<T>(Control parent) where T : Control
        {
            foreach (Control enfant in parent.Controls)
            {
                // Depth-first search: each child is tested itself, then its descendants, before
                // the next sibling; the parent itself is never returned.
                T trouve = enfant as T ?? Trouve<T>(enfant);
                if (trouve != null)
                {
                    return trouve;
                }
            }
            return null;
        }

        private static T Var<T>(string nomCourt) where T : Variable
        {
            // The cast throws when the variable with this short name is not of type T.
            return (T)SaisieDao.Instance.Variables.Single(v => v.NomCourt == nomCourt);
        }

        private static MesureVariable Mesure(ObjetMetier objet, string nomCourt)
        {
            // Single fails if the object has no measure, or several measures, for this variable.
            return SaisieDao.Instance.GetMesureVariable(objet).Single(m => m.Variable.NomCourt == nomCourt);
        }

        private ObjetMetier Courant
        {
            get { return mControleur.ObjetMetierCourant; }
        }

        [Fact]
        public void Cheminement_EntreeDeLigneEnLigne_PuisJusquALaFinEtRetourAuDebut()
        {
            Demarre();
            // A new entry starts on the plot numbered 1; one validation with no box open moves to
            // its first individual.
            Assert.Equal(1, Assert.IsAssignableFrom<ParcelleUnitaire>(Courant).Numero);
            Valide();
            Individu premier = Assert.IsType<Individu>(Courant);

            // Entrée valide la ligne et passe à la suivante; après la dernière l'individu est validé
            Saisit("HT", "55");
            // After Enter, the selection is expected on the next line, PDS.
            Assert.Same(Ligne("PDS"), Liste.ActiveSelection);
            Saisit("PDS", "60");
            Saisit("VIG", "");
            Saisit("MAL", "");
            // Enter on the last line, MAL, validates the individual, so the current object
            // changes.
            Assert.NotSame(premier, Courant);
            Assert.Equal(55, ((MesureVariableEntiere)Mesure(premier, "HT")).Valeur);
            Assert.Equal(60, ((MesureVariableReel)Mesure(premier, "PDS")).Valeur);
            // A line left empty and validated is given the "donnée manquante" state code.
            Assert.Equal("donnée manquante", Mesure(premier, "VIG").CodeEtat.Intitule);

            List<string> messages = new List<string>();
            // Validates up to 20 times, stopping at the first end-of-path message; the bound keeps
            // the loop finite if that message never comes, and Single then checks it came exactly
            // once.
            for (int i = 0; i < 20 && messages.Count == 0; i++)
            {
                Valide(Message("cheminement", DialogResult.OK, messages));
            }
            Assert.Equal("Le cheminement est terminé. Tous les objets ont été saisis.", messages.Single());
            // The last unit of the path is the individual at (4, 3).
            Assert.Equal(new Point(4, 3), new Point(Courant.X, Courant.Y));

            messages.Clear();
            for (int pas = 0; pas < 20 && messages.Count == 0; pas++)
            {
                Repond(() => Clique(Champ<ImageButtonControl>("mBtnCheminPrecedent")), Message("cheminement", DialogResult.OK, messages));
            }
            Assert.Equal("Vous êtes au début du cheminement.", messages.Single());
            // Stepping back reaches the very same first individual object, compared by reference.
            Assert.Same(premier, Courant);
        }

        [Fact]
        public void CheminementLibre_ParXYPuisParNumeroDUnite()
        {
            Demarre();
            Clique(Champ<SaisieBarreOutilControl>("mBarreOutilControl").BtnCheminement);
            // The toolbar button switches the controller to free path mode.
            Assert.True(mControleur.CheminementLibre);
            Valide();
            // In free mode, validating leaves no current object until a position is entered.
            Assert.Null(Courant);

            // la parcelle par son numéro, puis l'individu par X et Y
            SaisieUniteParcours unite = Trouve<SaisieUniteParcours>(mIhm);
            unite.Valeur = 3;
            // Enter in the unit box opens the plot with the number set in Valeur.
            Repond(() => Touche(unite.Controls.Find("mTxtInfo", true).Single(), Keys.Return));
            Assert.IsAssignableFrom<ParcelleUnitaire>(Courant);
            Assert.Equal(3, Courant.Numero);

            Valide();
            // The path level is switched to individuals before X and Y are entered.
            Champ<ComboBox>("mCbNiveauCheminement").SelectedItem = "Ind";
            SaisieXYControl xy = Champ<SaisieXYControl>("mSaisieXY");
            xy.XValue = 2;
            xy.YValue = 2;
            // Enter in the Y box opens the individual at the entered position.
            Repond(() => Touche(xy.Controls.Find("mNumeriqueY", true).Single(), Keys.Return));
            Assert.IsType<Individu>(Courant);
            Assert.Equal(new Point(2, 2), new Point(Courant.X, Courant.Y));
        }

        [Fact]
        public void CodeEtat_TapeDiese_PropagationALaParcelle_MortPuisRetire()
        {
            Demarre();
            ParcelleUnitaire pu = (ParcelleUnitaire)Courant;
            // #3: parcelle détruite, propagée à la parcelle et à ses individus; plus aucune ligne
            // de la parcelle n'est à saisir: elle est validée, le premier individu vient
            Saisit("LAR", "#3");
            Assert.Equal("Parcelle détruite", pu.CodeEtat.Intitule);
            Assert.All(pu.Fils.Cast<ObjetMetier>(), individu => Assert.Equal("Parcelle détruite", individu.CodeEtat.Intitule));
            Individu individu1 = Assert.IsType<Individu>(Courant);
            // The code is shown in the first text box of every line of the individual too.
            Assert.All(Liste.MesureVariablePanels, ligne => Assert.Equal("3", Trouve<TextBox>((Control)ligne).Text));

            // Retour arrière sur le code le retire de la parcelle et de ses individus
            Repond(() => Appelle(Trouve<TextBox>(Ligne("HT")), "OnKeyPress", new KeyPressEventArgs((char)8)));
            Assert.Null(pu.CodeEtat);
            Assert.All(pu.Fils.Cast<ObjetMetier>(), individu => Assert.Null(individu.CodeEtat));

            // #1: l'individu est mort, ce jour
            Saisit("HT", "#1");
            Assert.True(individu1.Mort);
            Assert.Equal(DateTime.Today, individu1.DateDisparition.Date);
            Assert.Equal("Mort", individu1.CodeEtat.Intitule);
            // Only the first individual gets the death code; the second child of the plot keeps
            // none.
            Assert.Null(((ObjetMetier)pu.Fils[1]).CodeEtat);
        }

        [Fact]
        public void ValeurObligatoireLaisseeVide_RedemandeeJusquAAccord()
        {
            Demarre();
            Valide();
            ObjetMetier individu = Courant;
            List<string> messages = new List<string>();
            // The mandatory-entry message answered No keeps the unit current; its exact text, with
            // the embedded newline, is checked.
            Valide(Message("Saisie obligatoire", DialogResult.No, messages));
            Assert.Equal(new[] { "Saisie obligatoire - HT non renseignée\nVoulez-vous continuer?" }, messages);
            Assert.Same(individu, Courant);

            // This time the message gets the default Yes, so validation moves on and HT is
            // recorded with the missing-data code.
            Valide();
            Assert.NotSame(individu, Courant);
            Assert.Equal("donnée manquante", Mesure(individu, "HT").CodeEtat.Intitule);
        }

        [Fact]
        public void EchelleDeNotation_LaNoteChoisieRemplitLaLigne()
        {
            Demarre();
            Valide();
            MesureVariablePanel vigueur = Ligne("VIG");
            // Rank 3 on this line is its scale button, which opens the rating scale screen.
            Repond(() => Clique(BoutonLigne(vigueur, 3)), Ecran<EchelleNotationControl>((echelle, boite) =>
            {
                // la première note, puis la suivante, puis Entrée
                Touche(echelle, Keys.Down);
                Touche(echelle, Keys.Down);
                Touche(echelle, Keys.Return);
            }));
            // The second note of the scale is expected to fill the line with "2".
            Assert.Equal("2", vigueur.ControleSaisie.Text);
        }

        [Fact]
        public void VariableGeneratrice_UnEcranParEpiCompte()
        {
            Demarre();
            MesureVariableEntiere nombre = (MesureVariableEntiere)Ligne("NEP").Mesure;
            Queue<string> longueurs = new Queue<string>(new[] { "8.5", "9" });
            // The same responder is queued twice, once per generated screen; each use takes the
            // next length from the queue, 8.5 then 9.
            Func<Form, Action> epi = Ecran<SaisieMesureVariableGeneratriceControl>((generatrice, boite) =>
            {
                MesureVariablePanel longueur = Trouve<MesureVariableListe>(generatrice).MesureVariablePanels.Cast<MesureVariablePanel>().Single();
                longueur.ControleSaisie.Text = longueurs.Dequeue();
                Clique(generatrice.Controls.Find("mBtnValider", true).Single());
            });
            // Entering 2 in NEP is expected to open one generated screen per counted ear.
            Saisit("NEP", "2", epi, epi);

            Assert.Equal(2, nombre.Valeur);
            // The generated measures are indexed from 1, in the order their screens were
            // validated.
            Assert.Equal(new[] { 1, 2 }, nombre.MesuresGenerees.Select(m => m.IndiceGeneratrice));
            Assert.Equal(new[] { 8.5, 9.0 }, nombre.MesuresGenerees.Cast<MesureVariableReel>().Select(m => m.Valeur));
            Assert.All(nombre.MesuresGenerees, m => Assert.True(SaisieDao.Instance.DansSessionCourante(m)));

            // une répétition à 0 compte pour une: valider la parcelle ne redemande pas ses épis
            ((VariableGeneratrice)nombre.Variable).VariablesGenerees.Single().NbRepetitionSaisies = 0;
            // Valide returns the texts of the default-answered message boxes; none of them may
            // mention an ear or an error.
            Assert.DoesNotContain(Valide(), texte => texte.Contains("Epi") || texte.Contains("Erreur"));
        }

        [Fact]
        public void SemiAutomatique_LaValeurVientDeLInstrument_DeuxFoisDeSuite()
        {
            Demarre();
            // le dernier port créé sous /dev (tmpfs) vient en tête de la liste des ports
            string port = "/dev/ttyUSB" + Guid.NewGuid().ToString("N");
            string instrument = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs", "instrument", "instrument.sh"));
            // socat creates a pseudo-terminal, links it at the port path and connects it to the
            // instrument script, which plays the serial device.
            ProcessStartInfo info = new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + port + " EXEC:" + instrument) { UseShellExecute = false };
            // l'opérateur appuie sur la touche de l'instrument chaque seconde
            info.EnvironmentVariables["INSTRUMENT_PERIODE"] = "1";
            using (Process socat = Process.Start(info))
            {
                try
                {
                    // Waits up to 50 × 100 ms, that is 5 s, for socat to create the link before
                    // the screen lists the ports.
                    for (int i = 0; i < 50 && !File.Exists(port); i++)
                    {
                        System.Threading.Thread.Sleep(100);
                    }
                    MesureVariablePanel spad = Ligne("SPAD");
                    // le port choisi dans la liste de l'écran d'attente, qui se ferme à la trame reçue
                    Repond(() => Clique(BoutonLigne(spad, 3)), Ecran<AttenteMaterielSaisieControl>((attente, boite) =>
                        ((ComboBox)attente.Controls.Find("mCbPorts", true).Single()).SelectedItem = port));
                    // The value sent by the stub instrument is expected in the line.
                    Assert.Equal("42.5", spad.ControleSaisie.Text);
                    // la fois suivante, l'écran écoute le port retenu
                    spad.ControleSaisie.Text = "";
                    Repond(() => Clique(BoutonLigne(spad, 3)));
                    Assert.Equal("42.5", spad.ControleSaisie.Text);
                }
                finally
                {
                    // Runs even when an assertion fails, so no socat process or link outlives the
                    // test.
                    socat.Kill();
                    socat.WaitForExit();
                    File.Delete(port);
                }
            }
        }

        [Fact]
        public void Metadonnees_TexteEtSon_AjouteesModifieeSupprimee()
        {
            Demarre();
            ObjetMetier pu = Courant;
            Func<Form, Action> liste = Ecran<MetadonneeControl0>((metadonnees, boite) => { });
            // Builds a responder for the metadata list screen that selects its first row, or none
            // when it is empty, and presses the named button.
            Func<string, Func<Form, Action>> bouton = nom => Ecran<MetadonneeControl0>((metadonnees, boite) =>
            {
                ListBox lignes = (ListBox)metadonnees.Controls.Find("mListBoxMetadonnees", true).Single();
                lignes.SelectedIndex = lignes.Items.Count > 0 ? 0 : -1;
                ((Button)metadonnees.Controls.Find(nom, true).Single()).PerformClick();
            });
            // Builds a responder for the metadata edit screen that applies the given changes, then
            // presses its Valider button.
            Func<Action<MetadonneeControl1>, Func<Form, Action>> edite = remplit => Ecran<MetadonneeControl1>((metadonnee, boite) =>
            {
                remplit(metadonnee);
                ((Button)boite.Controls.Find("mBtnValider", true).Single()).PerformClick();
            });
            // The responders are consumed in this order: level choice, add obs1, modify it, add a
            // sound, delete obs1 after confirming, then add a free-text note.
            Repond(() => Clique(Champ<Control>("mBtnMeta")),
                Ecran<ComboBox>((niveau, boite) =>
                {
                    // The plot level is picked by its long identifier before the box is closed
                    // with OK.
                    niveau.SelectedItem = Talbezo.Adonis.Services.UniteParcoursServices.GetIdentifiantLong(TypeUniteParcours.Parcelle);
                    boite.DialogResult = DialogResult.OK;
                }),
                bouton("mBtnAjouter"),
                edite(m => { m.NomCourt = "obs1"; m.Donnee = "feuilles tachées"; m.Categories.Add("Observation"); }),
                bouton("mBtnModifier"),
                edite(m => m.Donnee += " et sèches"),
                bouton("mBtnAjouter"),
                edite(m => { m.Nature = NatureMetadonnee.Son; m.NomCourt = "voix"; m.Categories.Add("Evènement"); }),
                bouton("mBtnSupprimer"),
                Message("Supprimer la metadonnée obs1", DialogResult.OK),
                bouton("mBtnAjouter"),
                edite(m => { m.Nature = NatureMetadonnee.TexteLibre; m.NomCourt = "note"; m.Donnee = "bordure"; m.Categories.Add("Observation"); }));

            // Only the note and the sound remain on the plot once obs1 is deleted.
            Assert.Equal(NatureMetadonnee.TexteLibre, SaisieDao.Instance.ChercheMetadonnees(pu).Single(m => m.Donnee == "bordure").Nature);
            Metadonnee son = SaisieDao.Instance.ChercheMetadonnees(pu).Single(m => m.Nature != NatureMetadonnee.TexteLibre);
            Assert.Equal(NatureMetadonnee.Son, son.Nature);
            // The sound's data is the short name with a .wav extension, and its file must exist on
            // disk.
            Assert.Equal("voix.wav", son.Donnee);
            Assert.True(File.Exists(SaisieDao.Instance.MetadonneeFileName(son)));
        }

        [Fact]
        public void Rfid_TrouveLIndividuPuisAssocieSonTagAUnAutre()
        {
            string fichier = Path.GetTempFileName();
            // The previous value is restored in finally, so later tests see the variable as it
            // was.
            string avant = Environment.GetEnvironmentVariable("MEDIOSTX_TAG");
            Environment.SetEnvironmentVariable("MEDIOSTX_TAG", fichier);
            try
            {
                Demarre();
                SaisieBarreOutilControl barre = Champ<SaisieBarreOutilControl>("mBarreOutilControl");
                Clique(barre.BtnCheminement);
                Valide();
                Champ<ComboBox>("mCbNiveauCheminement").SelectedItem = "Ind";
                // The RFID toolbar button is expected to make the reader button visible.
                Clique(barre.Controls.Find("mImgBtnRFID", true).Single());
                Button lecteur = Champ<Button>("mBtnRfid");
                Assert.True(lecteur.Visible);

                File.WriteAllText(fichier, "E0040100A1B2C3D4");
                Repond(() => lecteur.PerformClick());
                // Reading the first tag moves to the individual at (1, 1).
                Assert.Equal(new Point(1, 1), new Point(Courant.X, Courant.Y));

                Valide();
                SaisieXYControl xy = Champ<SaisieXYControl>("mSaisieXY");
                xy.YValue = 2;
                // Only Y is changed, so Enter opens the individual at (1, 2).
                Repond(() => Touche(xy.Controls.Find("mNumeriqueY", true).Single(), Keys.Return));
                File.WriteAllText(fichier, "E0040100A1B2C3D5");
                // The second tag is unknown; the default Yes accepts associating it with the
                // current individual.
                List<string> messages = Repond(() => lecteur.PerformClick());
                Assert.Contains("Voulez vous lui associer le code saisie:E0040100A1B2C3D5", messages.Single());
                Assert.Equal("E0040100A1B2C3D5", ((Individu)Courant).IdRFIDCodeBarre);
                // The association leaves the current individual in place.
                Assert.Equal(new Point(1, 2), new Point(Courant.X, Courant.Y));
            }
            finally
            {
                Environment.SetEnvironmentVariable("MEDIOSTX_TAG", avant);
                File.Delete(fichier);
            }
        }

        [Fact]
        public void ModeTabulaire_LaLigneDeLUniteEstEditeeDansLaGrille()
        {
            Demarre();
            ((Button)Champ<SaisieBarreOutilControl>("mBarreOutilControl").Controls.Find("mBtnModeAffichage", true).Single()).PerformClick();
            DataGrid grille = Trouve<DataGrid>(mIhm);
            // The grid is bound to a BindingSource over a DataTable; the test reads rows through
            // both.
            DataTable table = (DataTable)((BindingSource)grille.DataSource).DataSource;
            // The plot's four individuals give four rows numbered "1" to "4".
            Assert.Equal(new object[] { "1", "2", "3", "4" }, table.Rows.Cast<DataRow>().Select(r => r["Num"]));
            // In grid mode the list of lines is hosted by the grid itself.
            Assert.Same(grille, Liste.Parent);

            // The OBS line's input may be a composite control, so its inner text box is looked up.
            Trouve<TextBox>(Ligne("OBS").ControleSaisie).Text = "verse";
            // Entrée dans la ligne posée sur la grille: validée comme en mode formulaire, le focus à la suivante
            Control largeur = Ligne("LAR").ControleSaisie;
            largeur.Text = "12";
            Repond(() => Entree(largeur));
            Assert.Same(Ligne("LON"), Liste.ActiveSelection);
            Assert.True(Ligne("LON").ControleSaisie.Focused);
            Valide();
            // Validating copies the entered value into the first row of the table.
            Assert.Equal("verse", table.Rows[0]["OBS"]);
            Assert.IsType<Individu>(Courant);

            // en attente d'une position, Entrée sur la ligne choisie ouvre son unité
            Clique(Champ<SaisieBarreOutilControl>("mBarreOutilControl").BtnCheminement);
            Valide();
            // CurrentRowIndex counts from 0, so index 2 is the third row, the individual expected
            // at Y = 3.
            grille.CurrentRowIndex = 2;
            Repond(() => Entree(grille));
            Assert.Equal(3, Assert.IsType<Individu>(Courant).Y);

            // la ligne vide de fin n'a pas d'unité; la grille triée par X puis Y décroissants commence par l'individu (4, 3)
            Valide();
            BindingSource lignes = (BindingSource)grille.DataSource;
            // An index equal to the row count is the empty new row at the end of the grid.
            grille.CurrentRowIndex = lignes.Count;
            Repond(() => Entree(grille));
            Assert.Null(Courant);
            // Sorting the view changes row order only; the bound table is the same.
            lignes.Sort = "X DESC, Y DESC";
            grille.CurrentRowIndex = 0;
            Repond(() => Entree(grille));
            Assert.Equal(new[] { 4, 3 }, new[] { Courant.X, Courant.Y });
            // After opening its unit, the selected row stays on the first row of the sorted view.
            Assert.Equal(0, grille.CurrentRowIndex);
            Ligne("HT").ControleSaisie.Text = "64";
            Valide();
            // The edit lands in the row at position 0 of the sorted view, read through its
            // DataRowView.
            Assert.Equal("64", ((DataRowView)lignes[0]).Row["HT"]);
            Repond(() => Entree(grille));

            // le raccourci du mode d'affichage, tapé dans un champ de la ligne, atteint le formulaire
            RaccourcisManager.Instance.AttacheFormulaire(mForm);
            Entree(Liste.ActiveSelection.ControleSaisie, RaccourcisManager.Touche(RaccourcisManager.Instance.Raccourcis.Single(r => r.Fonctionnalite == Fonctionnalite.SWITCH_SAISIE)));
            // Leaving the grid mode moves the list out of the grid.
            Assert.NotSame(grille, Liste.Parent);
        }

        [Fact]
        public void ChangementDeDirection_BoutonEtEcranDuDeplacement()
        {
            Demarre();
            Valide();
            ImageButtonControl direction = Champ<ImageButtonControl>("mBtnChangementDeDirection");
            // In the imposed path the direction button is hidden.
            Assert.False(direction.Visible);
            Clique(Champ<SaisieBarreOutilControl>("mBarreOutilControl").BtnCheminement);
            Valide();
            SaisieXYControl xy = Champ<SaisieXYControl>("mSaisieXY");
            xy.XValue = 3;
            xy.YValue = 3;
            Repond(() => Touche(xy.Controls.Find("mNumeriqueY", true).Single(), Keys.Return));
            // After a jump from (1, 1) to (3, 3) in free mode the button is shown.
            Assert.True(direction.Visible);

            string[] lu = null;
            Repond(() => Clique(direction), Ecran<ChgmtDirectionControl>((ecran, boite) =>
            {
                lu = new[] { "lblPrecX", "lblPrecY", "lblCourantX", "lblCourantY", "lblDX", "lblDY" }.Select(nom => ecran.Controls.Find(nom, true).Single().Text).ToArray();
                boite.DialogResult = DialogResult.OK;
            }));
            // The screen shows the previous position (1, 1), the current one (3, 3) and the
            // differences 3 − 1 = 2 on each axis.
            Assert.Equal(new[] { "1", "1", "3", "3", "2", "2" }, lu);
        }

        [Fact]
        public void InformationVariable_CheminTraitementEtDetails()
        {
            Demarre();
            Valide();
            string chemin = null, traitement = null, nom = null;
            // Rank 0 on the line is the information button; the link inside that screen opens the
            // details screen, answered by the second responder inside the first one's modal loop.
            Repond(() => Clique(BoutonLigne(Ligne("HT"), 0)),
                Ecran<InformationVariablePanel>((information, boite) =>
                {
                    chemin = information.Controls.Find("lblChemin", true).Single().Text;
                    traitement = information.Controls.Find("lblTrait", true).Single().Text;
                    Clique(information.Controls.Find("linkLabel1", true).Single());
                    boite.DialogResult = DialogResult.OK;
                }),
                Ecran<VariableControl5>((details, boite) =>
                {
                    nom = details.Nom;
                    boite.DialogResult = DialogResult.OK;
                }));
            // The location path shown for the first individual of plot 1.
            Assert.Equal("B1 / PU1 / Ind (1,1)", chemin);
            Assert.Equal("Traitement : \nSans azote", traitement);
            Assert.Equal("Hauteur", nom);
        }

        [Fact]
        public void TestSurIntervalle_HorsZoneProbableConfirme_HorsZoneAutoriseeDonneeManquante()
        {
            Demarre();
            Valide();
            MesureVariableEntiere hauteur = (MesureVariableEntiere)Ligne("HT").Mesure;
            // refusée: la valeur est vidée et la ligne reste
            Saisit("HT", "200", Message("au delà de la zone probable", DialogResult.No));
            // After refusal the measure is empty again, and the selection stays on HT.
            Assert.True(VariablesUtils.MesureVide(hauteur));
            Assert.Same(Ligne("HT"), Liste.ActiveSelection);
            // confirmée: gardée
            Saisit("HT", "180", Message("au delà de la zone probable", DialogResult.Yes));
            Assert.Equal(180, hauteur.Valeur);
            Assert.Same(Ligne("PDS"), Liste.ActiveSelection);
            // hors de la zone autorisée et pas ressaisie: donnée manquante, et la raison en métadonnée
            Saisit("HT", "400", Message("au delà de la zone autorisée", DialogResult.No));
            Assert.Equal("donnée manquante", hauteur.CodeEtat.Intitule);
            // The refused value is kept as a metadata text on the measure.
            Assert.Contains(SaisieDao.Instance.ChercheMetadonnees(hauteur), m => m.Donnee == "La valeur 400 a été refusée par la règle de test. ");
        }

        [Fact]
        public void TestEchoue_NoteUneSeuleFoisQuandLaValidationResteSurLUnite()
        {
            Demarre();
            List<string> fin = new List<string>();
            for (int i = 0; i < 20 && fin.Count == 0; i++)
            {
                Valide(Message("cheminement", DialogResult.OK, fin));
            }
            // la dernière unité du cheminement, où chaque validation reste
            Saisit("HT", "400", Message("au delà de la zone autorisée", DialogResult.No));
            MesureVariable hauteur = Ligne("HT").Mesure;
            // Two more validations on the same unit still leave a single recorded failed test for
            // this measure.
            Valide();
            Valide();
            Assert.Single(SaisieDao.Instance.SaisieEnCours.TestsEchoues, t => t.MesureVariable == hauteur);
        }

        [Fact]
        public void TestDeComparaison_EcartAvecLaHauteur()
        {
            Demarre();
            Valide();
            Saisit("HT", "100");
            List<string> messages = new List<string>();
            // With HT at 100, a PDS of 250 breaks the comparison rule; answering No clears the
            // value.
            Saisit("PDS", "250", Message("condition de comparaison", DialogResult.No, messages));
            Assert.Contains("Condition: 100 Intervalle [-100 - 100]", messages.Single());
            Assert.True(VariablesUtils.MesureVide(Ligne("PDS").Mesure));
            // A value of 150 opens no message box, so the returned list is empty.
            Assert.Empty(Saisit("PDS", "150"));
            Assert.Equal(150, ((MesureVariableReel)Ligne("PDS").Mesure).Valeur);
        }

        /// <summary>
        /// Subclass used only to start an acquisition with no screen, on the given lines.
        /// </summary>
        private class Decodeur : AcquisitionService
        {
            internal Decodeur(IList<IMesureVariablePanel> mesures)
            {
                DemarreAcquisitionNoIhm(mesures);
            }
        }

        [Fact]
        public void DecodageDeTrame_EntreLesMarqueurs_ParChampOuParCaracteres()
        {
            Demarre();
            Decodeur decodeur = new Decodeur(new List<IMesureVariablePanel> { Ligne("SPAD") });
            // The expected field lies between the "$" start and the carriage-return end markers,
            // after the ";" separator; the text outside them is ignored.
            Assert.Equal(new[] { "38.7" }, decodeur.DecodeTrame("bruit$12;38.7\rreste", false));
            // With the flag true, the value is expected to be prefixed by the variable's label.
            Assert.Equal(new[] { "Chlorophylle=38.7" }, decodeur.DecodeTrame("$12;38.7\r", true));
            // A frame without its start marker, or without its end marker, yields nothing.
            Assert.Empty(decodeur.DecodeTrame("12;38.7\r", false));
            Assert.Empty(decodeur.DecodeTrame("$12;38.7", false));
            // A frame holding a single field yields one empty value.
            Assert.Equal(new[] { "" }, decodeur.DecodeTrame("$12\r", false));

            // sans séparateur: les caractères Debut à Fin
            VariableSemiAuto spad = Var<VariableSemiAuto>("SPAD");
            spad.Materiel.Driver.SeparateurCsv = "";
            spad.Debut = 3;
            spad.Fin = 6;
            // With no separator, the test expects characters 3 to 6 to give "1234".
            Assert.Equal(new[] { "1234" }, decodeur.DecodeTrame("$AB12345\r", false));

            // un marqueur écrit en code (&#2; pour STX) ne compte que pour son caractère
            spad.Materiel.Driver.DebutTrame = "&#2;";
            Assert.Equal(new[] { "1234" }, decodeur.DecodeTrame("\u0002AB12345\r", false));
        }

        [Fact]
        public void CheminementImpose_SuivantEtPrecedent()
        {
            ServicesTests.Ouvre(ServicesTests.Importe("EssaiBle"), true);
            // The path controller is built directly, with no screen, over plots then individuals
            // and with no level listed in the second list.
            ControleurCheminement cheminement = new ControleurCheminement(new ImageButtonControl(), new List<TypeUniteParcours> { TypeUniteParcours.Parcelle, TypeUniteParcours.Individu }, new List<TypeUniteParcours>(), false);
            Assert.False(cheminement.CheminementLibre);
            Func<bool, string> pas = suivant =>
            {
                ObjetMetier objet = cheminement.ObjetMetierSuivant(suivant);
                return objet is Individu ? objet.X + "," + objet.Y : "PU" + objet.Numero;
            };
            // Going forward visits each plot, then its individuals in order of Y, before the next
            // plot.
            Assert.Equal(new[] { "PU1", "1,1", "1,2", "1,3", "PU2", "2,1" }, Enumerable.Range(0, 6).Select(i => pas(true)));
            // en reculant, la parcelle où l'on rentre vient avant son dernier individu
            Assert.Equal(new[] { "PU1", "1,3", "1,2", "1,1" }, Enumerable.Range(0, 4).Select(i => pas(false)));
            List<string> messages = new List<string>();
            // Stepping back past the start stays on (1, 1) and shows the start-of-path message
            // once.
            Repond(() => Assert.Equal("1,1", pas(false)), Message("cheminement", DialogResult.OK, messages));
            Assert.Equal(new[] { "Vous êtes au début du cheminement." }, messages);
        }
    }
}
