/*
 * Models a quantity to record in the field, together with its settings: names, repeat count, unit,
 * scale, format, type, default and value list. It also holds links to its project, entry,
 * generating variable, tests, connected variables and preloaded measures. The variable's Id is
 * simply its Nom. Every instance registers itself with the shared GestionnaireDeReference at
 * construction. Connected variables can be exposed as a list of Ids, derived from the live objects
 * when present.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.ModeleMetier.NUtilisateur;
using Talbezo.Adonis.ModeleMetier.Serialisation;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Softeam.CSharp;

namespace Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables
{
    /// <summary>
    /// Variable représentant une donnée à relever sur le terrain
    /// </summary>
    [objingid("b28efe13-1574-11df-9de2-001b772d4220")]
    public class Variable : IComposantObjet
    {
        /// <summary>
        /// Id is the Nom, so two variables with the same name share an Id. Renaming a variable
        /// changes its Id.
        /// </summary>
        public string Id
        {
            get
            {
                return Nom;
            }
        }

        [objingid("222a65b7-9fa3-11df-83cb-001fe183ca0a")]
        public Saisie Saisie;
        /// <summary>
        /// Set when this variable was produced by a VariableGeneratrice, whose VariablesGenerees
        /// list holds the other side of the link.
        /// </summary>
        [objingid("ee443c5f-a907-11df-aa08-00238b5ace19")]
        public VariableGeneratrice VariableGeneratrice;
        [objingid("b19bbb56-2c60-11df-b528-001b772d4220")]
        public ProjetDeSaisie ProjetDeSaisie;
        [objingid("97bebdaa-52e1-11df-ad4d-001b772d4220")]
        public string Nom;
        [objingid("9cfe6e0a-52e1-11df-ad4d-001b772d4220")]
        public string NomCourt;
        /// <summary>
        /// Plain count of how many times the value is entered, with no validation here.
        /// </summary>
        [objingid("d8596cba-52dd-11df-ad4d-001b772d4220")]
        public int NbRepetitionSaisies;
        [objingid("2f3b422a-52e2-11df-ad4d-001b772d4220")]
        public bool SaisieObligatoire;
        [objingid("f2d5dfba-52e2-11df-ad4d-001b772d4220")]
        public string Unite;
        [objingid("76d85c0a-52e5-11df-ad4d-001b772d4220")]
        public EchelleNotation Echelle;
        [objingid("ca2d2347-5367-11df-8a93-001b772d4220")]
        public bool Horodatage;
        [objingid("164fa597-5368-11df-8a93-001b772d4220")]
        public bool Prechargee;
        [objingid("263cf2f2-8834-11df-99f6-00238b5ace19")]
        public TypeUniteParcours UniteParcoursType;
        [objingid("89b9b49b-208c-11df-a55a-001b772d4220")]
        public DateTime DateCreation;
        [objingid("905b8d0b-208c-11df-a55a-001b772d4220")]
        public DateTime DateDerniereModification;
        [objingid("29595a5b-208d-11df-a55a-001b772d4220")]
        public Utilisateur Utilisateur;
        [objingid("4051213a-a6b8-11df-aeb0-00238b5ace19")]
        public string[] MotsCles;
        [objingid("5e29baa4-a907-11df-aa08-00238b5ace19")]
        public string Commentaire;
        [objingid("1ffb8711-e038-11df-8b7b-06242b3e76de")]
        public int Ordre;
        [objingid("79ab5a62-037a-11e0-a4aa-00238b5ad06e")]
        public bool Active;
        [objingid("d15b5ca6-2578-11e0-b115-00238b5acf00")]
        public string Format;
        [objingid("2821125e-4fbf-11e0-9cd8-00238b5ad06e")]
        public TypeVariable TypeVariable;
        [objingid("687f8e99-82c8-11e0-9450-00238b5ad06e")]
        public bool ValeurDefaut;
        [objingid("cf7a6a4b-ea89-11e4-b9d7-002481ed97e4")]
        public ListeValeur Listevaleur;

        /// <summary>
        /// Fallback store for connected Ids, used only when VariableConnectee holds no objects.
        /// </summary>
        private List<string> mVariableConnecteId;

        [objingid("36152790-2c60-11df-b528-001b772d4220")]
        public List<Test> Tests = new List<Test>();
        [objingid("5f926273-cf3c-11e0-9f4e-00238b5ad06e")]
        public List<Variable> VariableConnectee = new List<Variable>();
        [objingid("765c7cb9-cf3c-11e0-9f4e-00238b5ad06e")]
        public List<MesureVariable> MesuresVariablesPrechargees = new List<MesureVariable>();

        /// <summary>
        /// Registers with the shared reference manager on every construction, just as ObjetMetier
        /// and MesureVariable do.
        /// </summary>
        public Variable()
        {
            GestionnaireDeReference.Instance.EnregistreObjetMetier(this);
        }

        public List<string> VariableConnecteId
        {
            get
            {
                // Live objects take precedence. Example: with connected variables named "A" and
                // "B", the result is a new list ["A", "B"]. Adding to that returned list changes
                // nothing stored.
                if (VariableConnectee != null && VariableConnectee.Count > 0)
                {
                    List<string> ids = new List<string>();
                    foreach (Variable variable in VariableConnectee)
                    {
                        ids.Add(variable.Id);
                    }
                    return ids;
                }
                // Created lazily, so the getter never returns null. This fallback returns the
                // stored list itself, so additions to it persist.
                if (mVariableConnecteId == null)
                {
                    mVariableConnecteId = new List<string>();
                }
                return mVariableConnecteId;
            }
            // The assigned list is only visible through the getter while VariableConnectee is null
            // or empty.
            set
            {
                mVariableConnecteId = value;
            }
        }
    }
}
