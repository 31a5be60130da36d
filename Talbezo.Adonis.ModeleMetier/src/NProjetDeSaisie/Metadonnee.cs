/*
 * Holds one metadata entry, with its category, keywords, nature, comment, date and value. It is
 * attached to a Session, a MesureVariable and an ObjetMetier. The ObjetMetier link can be carried
 * as its Id string and turned back into an object, either at once through the shared
 * GestionnaireDeReference or later through MettreAjourReference.
 */
using System;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.ModeleMetier.Serialisation;
using System.Xml.Serialization;
using Softeam.CSharp;

namespace Talbezo.Adonis.ModeleMetier.NProjetDeSaisie
{
    [objingid("10deab53-1575-11df-9de2-001b772d4220")]
    public class Metadonnee: IReferenceObjet
    {
    [objingid("bba8d4b6-f3f6-11df-af17-00238b5ad06e")]
    public Session Session;
    [objingid("2c1ea200-7576-11df-bd96-001b772d4220")]
    public string Nom;
    [objingid("618f5ba0-7576-11df-bd96-001b772d4220")]
    public string[] Categorie;
    [objingid("6c087ad0-7576-11df-bd96-001b772d4220")]
    public string[] Motscles;
    [objingid("45121bfc-26d3-11df-9ec2-001b772d4220")]
    public NatureMetadonnee Nature;
    [objingid("942987f8-470f-11df-bfad-001b772d4220")]
    public ObjetMetier ObjetMetier;
    [objingid("ae2635e8-470f-11df-bfad-001b772d4220")]
    public MesureVariable MesureVariable;
    [objingid("9a42bd20-7576-11df-bd96-001b772d4220")]
    public string Commentaire;
    [objingid("a2793f50-7576-11df-bd96-001b772d4220")]
    public DateTime Date;
    [objingid("8f812f10-f3c1-11df-af17-00238b5ad06e")]
    public string Donnee;



    private string mObjetMetierId;
    /// <summary>
    /// Reads the live Id from the linked ObjetMetier when there is one, and caches it. Otherwise it
    /// returns the last stored Id.
    /// </summary>
    public string ObjetMetierId
    {
        get
        {
            if (ObjetMetier != null)
            {
                mObjetMetierId = ObjetMetier.Id;
            }
            return mObjetMetierId;
        }
        set
        {
            // Only acts while no object is linked, so an existing link is never replaced. If the
            // lookup finds nothing, or finds a non-ObjetMetier, the link stays null but the Id is
            // kept for a later retry.
            if (ObjetMetier == null)
            {
                mObjetMetierId = value;
                ObjetMetier = GestionnaireDeReference.Instance.GetObjetMetier(value) as ObjetMetier;
            }
        }
    }

    /// <summary>
    /// Second-chance resolution of the ObjetMetier link from the stored Id, using the manager
    /// passed in rather than the shared instance.
    /// </summary>
    public void MettreAjourReference(GestionnaireDeReference gestionnaire)
    {
        if (ObjetMetier == null)
        {
            ObjetMetier = gestionnaire.GetObjetMetier(mObjetMetierId) as ObjetMetier;
        }
    }
    }
}
