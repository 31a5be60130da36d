/*
 * Checks that the model serialiser keeps the object graph of a project and the references of a
 * saisie through a write and a read. The first test loads the EssaiBle example, writes it to a
 * temporary file and reloads that file. It then checks that back references are shared instances
 * and that enums, subclasses and calculated paths survive. The second test builds a saisie on
 * objects of the loaded project and writes and reads it with identically initialised
 * SerialisationManager instances. Each measure's references are then resolved through
 * GestionnaireDeReference, and the test checks that they point at the project's own instances.
 */
using System;
using System.IO;
using System.Linq;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.ModeleMetier.Serialisation;
using Talbezo.Adonis.Transfert;
using Xunit;

namespace Talbezo.Adonis.Tests
{
    /// <summary>
    /// Le modèle et son sérialiseur: projet et saisie écrits puis relus
    /// </summary>
    public class TransfertTests
    {
        internal static string Exemple(string nom)
        {
            // Example files sit under the output directory. Exemple("EssaiBle") gives
            // BaseDirectory\exemples\EssaiBle\EssaiBle.xml.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "exemples", nom, nom + ".xml");
        }

        private static ProjetDeSaisie Charge(string fichier)
        {
            return new ImportManager().LoadProjetSaisie(fichier);
        }

        [Fact]
        public void UnProjetRelu_GardeSonArbreSesReferencesEtSesEnums()
        {
            ProjetDeSaisie lu = Charge(Exemple("EssaiBle"));
            string copie = Path.GetTempFileName();
            new SerialisationManager().SauveObjetMetier(lu, copie);
            // All assertions run on this reloaded project, so each Same shows a reference rebuilt
            // by the read.
            ProjetDeSaisie projet = Charge(copie);

            Assert.Equal("EssaiBle", projet.Nom);
            Assert.Single(projet.Dispositifs);
            Dispositif dispositif = projet.Dispositifs[0];
            Assert.Same(projet.Plateforme, dispositif.Plateforme);
            Assert.Equal(EtatDispositif.NonDeverrouillable, dispositif.Etat);
            Assert.Same(dispositif, dispositif.Protocoles.Dispositif);
            Bloc bloc = dispositif.Blocs[1];
            Assert.Same(dispositif, bloc.Dispositif);
            PUIndividuel pu = (PUIndividuel)bloc.ParcellesUnitaire[0];
            Assert.Same(bloc, pu.AbstractBloc);
            Assert.Contains(pu.Traitement, dispositif.Protocoles.Traitements);
            Assert.Equal(3, pu.Individus.Count);
            Assert.Same(pu, pu.Individus[2].ParcelleUnitaire);
            // The Id joins each level's type and number from the device down to the individual.
            // The numbers are not list positions: the PU at index 0 of the second block carries 3.
            Assert.Equal("Dispositif:1;Bloc:2;PUIndividuel:3;Individu:3", pu.Individus[2].Id);
            Assert.Equal("Allée", dispositif.ZHEAvecEpaisseurs[0].NatureZHE.Nom);

            Variable hauteur = projet.Variables.First(v => v.Nom == "Hauteur");
            TestSurIntervalles intervalle = (TestSurIntervalles)hauteur.Tests.Single();
            Assert.Same(hauteur, intervalle.Variable);
            Assert.Equal(150, ((MinMaxDouble)intervalle.LimiteOptionnel).MaxDouble);
            // l'attribut Type du test n'est pas le type réel de l'objet (type)
            Assert.Equal(TypeVariableTest.Combinaison, projet.Variables.First(v => v.Nom == "Longueur").Tests.Single().Type);
            Assert.Equal(5, projet.Variables.First(v => v.Nom == "Vigueur").Echelle.Notations.Count);
            VariableGeneratrice generatrice = (VariableGeneratrice)projet.Variables.First(v => v.Nom == "NbEpis");
            Assert.Same(generatrice, generatrice.VariablesGenerees[0].VariableGeneratrice);
            VariableSemiAuto semiAuto = (VariableSemiAuto)projet.Variables.First(v => v is VariableSemiAuto);
            Assert.Equal(";", ((DriverCom)semiAuto.Materiel.Driver).SeparateurCsv);
            Assert.Equal(CodeEtatPropagation.Parcelle, projet.CodesEtats.First(c => c.Code == 3).Propagation);
            Assert.Equal(12, projet.CheminementCalcules[0].Objets.Count);
            // The path holds the tree's own instances: its seventh object is this PU's first
            // individual.
            Assert.Same(pu.Individus[0], projet.CheminementCalcules[0].Objets[6]);
            Assert.Equal("jdupont", projet.CheminementCalcules[0].Utilisateur.Login);
        }

        [Fact]
        public void UneSaisieRelue_RetrouveLesObjetsDuProjetParLeurIdentifiant()
        {
            ProjetDeSaisie projet = Charge(Exemple("EssaiBle"));
            // This is the second individual of the second PU of the first block.
            Individu individu = ((PUIndividuel)projet.Dispositifs[0].Blocs[0].ParcellesUnitaire[1]).Individus[1];
            Variable hauteur = projet.Variables.First(v => v.Nom == "Hauteur");
            CodeEtat mort = projet.CodesEtats.First(c => c.Intitule == "Mort");

            Saisie saisie = new Saisie { StatusSaisie = StatutSaisie.EN_COURS };
            saisie.Variables.Add(hauteur);
            Session session = new Session { Saisie = saisie, DateDebut = new DateTime(2026, 5, 4, 8, 0, 0) };
            saisie.Sessions.Add(session);
            MesureVariableEntiere mesure = new MesureVariableEntiere { Valeur = 42, Variable = hauteur, ObjetMetier = individu, Session = session, Horodatage = new DateTime(2026, 5, 4, 8, 5, 0) };
            // This measure has no value, only the Mort state code, on the same parcel's first
            // individual.
            MesureVariableEntiere morte = new MesureVariableEntiere { Variable = hauteur, ObjetMetier = individu.ParcelleUnitaire.Individus[0], CodeEtat = mort, Session = session };
            session.MesureVariables.Add(mesure);
            session.MesureVariables.Add(morte);
            saisie.TestsEchoues.Add(new TestEchoue { MesureVariable = mesure, Test = hauteur.Tests[0] });

            string fichier = Path.GetTempFileName();
            SerialisationManager ecriture = new SerialisationManager();
            // The reader is initialised with the same InitialiseSerialisationSaisie(false) call as
            // the writer, each before its first use.
            ecriture.InitialiseSerialisationSaisie(false);
            ecriture.SauveObjetMetier(saisie, fichier);

            SerialisationManager lecture = new SerialisationManager();
            lecture.InitialiseSerialisationSaisie(false);
            Saisie relue = (Saisie)lecture.Charger(fichier, typeof(Saisie));
            Session sessionRelue = relue.Sessions.Single();
            // After Charger, this step resolves each measure's references. The Same checks on
            // ObjetMetier below show that they resolve to the project loaded above.
            foreach (MesureVariable m in sessionRelue.MesureVariables)
            {
                m.MettreAjourReference(GestionnaireDeReference.Instance);
            }

            Assert.Equal(StatutSaisie.EN_COURS, relue.StatusSaisie);
            Assert.Same(relue, sessionRelue.Saisie);
            MesureVariableEntiere mesureRelue = (MesureVariableEntiere)sessionRelue.MesureVariables[0];
            Assert.Equal(42, mesureRelue.Valeur);
            Assert.Same(individu, mesureRelue.ObjetMetier);
            Assert.Equal("Hauteur", mesureRelue.Variable.Nom);
            Assert.Same(sessionRelue, mesureRelue.Session);
            Assert.Equal(1, sessionRelue.MesureVariables[1].CodeEtat.Code);
            Assert.Same(individu.ParcelleUnitaire.Individus[0], sessionRelue.MesureVariables[1].ObjetMetier);
            // The failed test points at the same measure instance that the session holds after
            // reading.
            Assert.Same(mesureRelue, relue.TestsEchoues.Single().MesureVariable);
        }
    }
}
