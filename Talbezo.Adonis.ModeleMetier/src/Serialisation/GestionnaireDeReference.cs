using System.Collections.Generic;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;

namespace Talbezo.Adonis.ModeleMetier.Serialisation
{
    /// <summary>
    /// Registre des objets référencés par leur identifiant dans les fichiers de saisie
    /// (objets métier, variables, mesures et codes état). Les objets s'enregistrent à leur création,
    /// avant que leur identifiant ne soit connu: l'index par identifiant est calculé à la recherche.
    /// </summary>
    public class GestionnaireDeReference
    {
        private static readonly GestionnaireDeReference mInstance = new GestionnaireDeReference();

        private readonly List<IComposantObjet> mObjets = new List<IComposantObjet>();
        private readonly List<CodeEtat> mCodesEtats = new List<CodeEtat>();
        private Dictionary<string, IComposantObjet> mIndex = new Dictionary<string, IComposantObjet>();
        private int mNombreIndexe;

        public static GestionnaireDeReference Instance
        {
            get { return mInstance; }
        }

        /// <summary>
        /// Vrai pendant l'écriture d'une saisie: une référence absente est alors écrite vide
        /// </summary>
        public bool WriteMode { get; set; }

        public void EnregistreObjetMetier(IComposantObjet objet)
        {
            lock (mObjets)
            {
                mObjets.Add(objet);
            }
        }

        public void EnregistreCodeEtat(CodeEtat codeEtat)
        {
            lock (mCodesEtats)
            {
                mCodesEtats.Add(codeEtat);
            }
        }

        /// <summary>
        /// Cherche l'objet d'identifiant <paramref name="id"/>; le dernier enregistré l'emporte
        /// </summary>
        public object GetObjetMetier(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                return null;
            }
            lock (mObjets)
            {
                IComposantObjet objet;
                if ((!mIndex.TryGetValue(id, out objet) || objet.Id != id) && mNombreIndexe != mObjets.Count)
                {
                    Dictionary<string, IComposantObjet> index = new Dictionary<string, IComposantObjet>();
                    foreach (IComposantObjet o in mObjets)
                    {
                        string oid = o.Id;
                        if (oid != null)
                        {
                            index[oid] = o;
                        }
                    }
                    mIndex = index;
                    mNombreIndexe = mObjets.Count;
                    mIndex.TryGetValue(id, out objet);
                }
                return (objet != null && objet.Id == id) ? objet : null;
            }
        }

        /// <summary>
        /// Cherche le code état de code <paramref name="code"/>; le dernier enregistré l'emporte
        /// </summary>
        public CodeEtat GetCodeEtat(int code)
        {
            lock (mCodesEtats)
            {
                for (int i = mCodesEtats.Count - 1; i >= 0; i--)
                {
                    if (mCodesEtats[i].Code == code)
                    {
                        return mCodesEtats[i];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Oublie les objets enregistrés (au chargement d'un autre projet)
        /// </summary>
        public void Vider()
        {
            lock (mObjets)
            {
                mObjets.Clear();
                mIndex.Clear();
                mNombreIndexe = 0;
            }
            lock (mCodesEtats)
            {
                mCodesEtats.Clear();
            }
        }
    }
}
