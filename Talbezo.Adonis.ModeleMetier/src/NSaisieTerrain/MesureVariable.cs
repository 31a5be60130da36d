/*
 * Abstract base for one recorded value of a Variable on an ObjetMetier during a Session. Each
 * measure registers itself with the shared GestionnaireDeReference at construction. The links to
 * the object, the variable and the status code can each be carried as a key: an Id string, the
 * variable name and the code number. These keys resolve to objects either when they are set or
 * later through MettreAjourReference. Measures can also be chained, with a generating measure, its
 * generated measures and an index.
 */
using System;
using System.Xml.Serialization;
using Talbezo.Adonis.ModeleMetier.Serialisation;
using System.Collections.Generic;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.ModeleMetier.Utils;
using Softeam.CSharp;
namespace Talbezo.Adonis.ModeleMetier.NSaisieTerrain
{
    [XmlInclude(typeof(MesureVariableEntiere))]
    [XmlInclude(typeof(MesureVariableDate))]
    [XmlInclude(typeof(MesureVariableHeure))]
    [XmlInclude(typeof(MesureVariableAlphanumerique))]
    [XmlInclude(typeof(MesureVariableReel))]
    [XmlInclude(typeof(MesureVariableBooleen))]
    [objingid("03bb59a7-31da-11df-a3fa-001b772d4220")]
    public abstract class MesureVariable:IReferenceObjet, IComposantObjet
    {
        /// <summary>
        /// Cached composite Id. Once computed, it no longer follows changes to its parts.
        /// </summary>
        private String mId;
        private string mObjetMetierId;
        private Nullable<int> mCodeEtatId;
        private string mNomVariable;
        [objingid("2f3e4428-31da-11df-a3fa-001b772d4220")]
        public Session Session;
        [objingid("d50ff417-31db-11df-a3fa-001b772d4220")]
        public Variable Variable;
        [objingid("d36f03cd-8b3e-11df-8555-001b772d4220")]
        public ObjetMetier ObjetMetier;
        [objingid("ec47a5d7-5368-11df-8a93-001b772d4220")]
        public string Commentaire;
        [objingid("f1c21547-5368-11df-8a93-001b772d4220")]
        public String CommentaireBureau;
        [objingid("8199c048-b76b-11df-96f4-00238b5ace19")]
        public DateTime Horodatage;
        [objingid("b6ad3da9-e275-11df-9cf6-06242b3e76de")]
        public Boolean IsArchive;
        [objingid("77ee79a8-0ea5-11e0-a405-00238b5acf00")]
        public CodeEtat CodeEtat;
        /// <summary>
        /// Position of this measure within its generating measure's series. It defaults to 0.
        /// </summary>
        [objingid("de262965-dea7-11e0-84de-001fe183ca0a")]
        public int IndiceGeneratrice = 0;
        [objingid("b4b2a657-dea8-11e0-84de-001fe183ca0a")]
        public MesureVariable MesureGeneratrice;
        [objingid("b4b2a656-dea8-11e0-84de-001fe183ca0a")]
        public List<MesureVariable> MesuresGenerees = new List<MesureVariable>();

        public MesureVariable()
        {
            GestionnaireDeReference.Instance.EnregistreObjetMetier(this);
        }

        public String Id
        {
            get
            {
                // Built and cached on first read. Example: object Id "Bloc:1", variable "Hauteur"
                // and the timestamp's default string give "Bloc:1;Hauteur;" followed by the date
                // text. The DateTime uses the current culture's format, and parts that are
                // unresolved at first read remain empty for good.
                if (String.IsNullOrEmpty(mId))
                {
                    mId = ObjetMetierId + ";" + NomVariable + ";" + Horodatage;
                }
                return mId;
            }
        }
        /// <summary>
        /// The linked object's live Id wins and is cached. Without a link, the stored key is
        /// returned.
        /// </summary>
        public string ObjetMetierId
        {
            get
            {
                if (ObjetMetier!=null)
                {
                    mObjetMetierId = ObjetMetier.Id;
                }
                return mObjetMetierId;
            }
            set
            {
                // Never replaces an existing link. An unresolved key is kept so that
                // MettreAjourReference can retry it.
                if (ObjetMetier==null)
                {
                    mObjetMetierId = value;
                    ObjetMetier = GestionnaireDeReference.Instance.GetObjetMetier(value) as ObjetMetier;
                }
            }
        }
        public Nullable<int> CodeEtatId
        {
            // While the reference manager is in WriteMode, a measure without a CodeEtat reports
            // null even if a code number was stored. Outside WriteMode, the stored number is
            // returned.
            get
            {
                if (CodeEtat != null)
                {
                    mCodeEtatId = CodeEtat.Code;
                }
                else if (GestionnaireDeReference.Instance.WriteMode)
                {
                    mCodeEtatId = null;
                }
                return mCodeEtatId;
            }
            set
            {
                // Resolves the code object only when a value is given and no object is attached
                // yet. The number itself is always stored.
                if (value.HasValue && (CodeEtat==null))
                {
                    CodeEtat = GestionnaireDeReference.Instance.GetCodeEtat(value.Value);
                }
                mCodeEtatId = value;
            }
        }

        public String NomVariable
        {
            // Same pattern as ObjetMetierId: the linked Variable's Nom wins, and the stored name
            // is used only when no variable is linked.
            get
            {
                if (Variable != null)
                {
                    mNomVariable = Variable.Nom;
                }
                return mNomVariable;
            }
            set
            {
                if (Variable == null)
                {
                    mNomVariable = value;
                }
            }
        }

        /// <summary>
        /// Resolves any missing links from the stored keys through the given manager. The variable
        /// is looked up by its name, which is also what Variable exposes as Id. Links that are
        /// already set are left untouched.
        /// </summary>
        public void MettreAjourReference(GestionnaireDeReference gestionnaire)
        {
            if (Variable == null)
            {
                Variable = gestionnaire.GetObjetMetier(mNomVariable) as Variable;
            }
            if (ObjetMetier==null)
            {
                ObjetMetier = gestionnaire.GetObjetMetier(mObjetMetierId) as ObjetMetier;
            }
        }
    }

    /// <summary>
    /// Mesure d'une variable à valeur booléenne
    /// </summary>
    [objingid("22e85171-7793-11df-906a-001b772d4220")]
    public class MesureVariableBooleen:MesureVariable
    {
        /// <summary>
        /// The recorded true or false value.
        /// </summary>
        [objingid("a0c00c00-7793-11df-906a-001b772d4220")]
        public Boolean Valeur;

    }
}
