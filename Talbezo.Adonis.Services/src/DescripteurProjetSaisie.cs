/*
 * Loads an XML project description from a file and fills the descriptor's public properties, all
 * inside the constructor. The constructor walks the root's child elements with ParseXmlElement,
 * which matches element names by suffix through EstLaBalise and reads attribute or child-element
 * values through LitChamps. LitChamps hands unrecognised child elements back to ParseXmlElement,
 * so users, platform, device states and path links nested at any depth are collected. Users are
 * stored by node position, and creator, experimenter, device and path-user references are kept as
 * raw strings. Only after the whole document is read are those strings resolved, because
 * resolution needs the complete user dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talbezo.Adonis.Services.Dao;
using System.Xml;
using Talbezo.Adonis.ModeleMetier.NUtilisateur;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.NCheminement;

namespace Talbezo.Adonis.Services
{
    /// <summary>
    /// Description de "projet de saisie".
    /// </summary>
    public class DescripteurProjetSaisie
    {
        /// <summary>
        /// Users keyed by the element's position among its siblings at the level where it was
        /// parsed, so two Utilisateur elements at the same position in different subtrees collide
        /// and Dictionary.Add throws.
        /// </summary>
        private Dictionary<int, Utilisateur> mUtilisateurs;
        /// <summary>
        /// Raw space-separated reference strings read from the ProjetDeSaisie element; they are
        /// resolved against mUtilisateurs and EtatsDispositifs only after parsing ends.
        /// </summary>
        private string mReferenceCreateur;
        private string mReferencesExps;
        private string mReferencesDisps;

        /// <summary>
        /// Path names paired with their unresolved user reference; RemplirCheminement attaches the
        /// user and copies each path into Cheminements.
        /// </summary>
        private List<CheminementCalculeAssoc> mCheminementsCalculeAsssoc = new List<CheminementCalculeAssoc>();
        /// <summary>
        /// Renvoi le nom du fichier de description.
        /// </summary>
        public string Fichier { get; private set; }
        /// <summary>
        /// Renvoi le nom du projet de saisie.
        /// </summary>
        public string Nom { get; internal set; }
        /// <summary>
        /// Renvoi le nom du créateur.
        /// </summary>
        public string NomCreateur { get; internal set; }
        /// <summary>
        /// Renvoi la date de création.
        /// </summary>
        public DateTime DateCreation { get; internal set; }
        /// <summary>
        /// Renvoi les états de dispositifs liés au projet.
        /// </summary>
        public IList<Talbezo.Adonis.ModeleMetier.NPlateforme.EtatDispositif> EtatsDispositifs { get; internal set; }
        /// <summary>
        /// Renvoi le nom de la plateforme.
        /// </summary>
        public string NomPlateforme { get; internal set; }
        /// <summary>
        /// Renvoi les utilisateurs définis.
        /// </summary>
        public List<Utilisateur> Experimentateurs { get; internal set; }
        /// <summary>
        /// Renvoi l'état de la saisie.
        /// </summary>
        public EtatSaisie Saisie { get; internal set; }

        /// <summary>
        /// Renvoi les chemins calculés définis.
        /// </summary>
        public IList<CheminementCalcule> Cheminements { get; internal set; }

        /// <summary>
        /// Reads the whole file with XDocument and re-serialises it to a string before streaming it
        /// with XmlReader; a missing file or malformed XML throws out of the constructor.
        /// </summary>
        public DescripteurProjetSaisie(string fichier, EtatSaisie etat)
        {
            this.Fichier = fichier;
            this.Saisie = etat;
            this.EtatsDispositifs = new List<Talbezo.Adonis.ModeleMetier.NPlateforme.EtatDispositif>();
            mUtilisateurs = new Dictionary<int, Utilisateur>();
            // Create the XmlReader object.
            using (XmlReader reader = XmlReader.Create(new System.IO.StringReader(System.Xml.Linq.XDocument.Load(fichier).ToString())))
            {
                //Passage du lit d'enteté
                do { } while (reader.Read() && reader.NodeType != XmlNodeType.Element);
                //Boucle sur le tous les éléments du fichier
                int positionNoeud = 0;
                // The do-while above stops on the root element; this Read steps past its start
                // tag, so only the root's descendants are dispatched, never the root itself.
                reader.Read();
                while (!reader.EOF)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        // ParseXmlElement consumes the whole element with Skip, so no extra Read
                        // is needed in this branch; other node types are advanced one at a time
                        // below.
                        positionNoeud = ParseXmlElement(reader, positionNoeud);
                    }
                    else
                    {
                        reader.Read();
                    }
                }
                // Only the first resolved creator is used; with no creator reference, NomCreateur
                // stays null.
                List<Utilisateur> createurs = GetUtilisateursParReference(mReferenceCreateur);
                if (createurs.Count > 0) { NomCreateur = createurs[0].Nom + " " + createurs[0].Prenom; }
                Experimentateurs = GetUtilisateursParReference(mReferencesExps);
                // GetUtilisateur returns the same instance held in mUtilisateurs, so Contains
                // detects a creator already listed as an experimenter and avoids adding it twice.
                if (createurs.Count > 0 && !Experimentateurs.Contains(createurs[0])) { Experimentateurs.Add(createurs[0]); }
                FiltreEtatsDispositifs(mReferencesDisps);
                RemplirCheminement();
            }
        }

        /// <summary>
        /// Dispatches on the element name and returns the next sibling position: every element,
        /// recognised or not, advances the counter by one, while a non-element node returns it
        /// unchanged.
        /// </summary>
        private int ParseXmlElement(XmlReader reader, int positionNoeud)
        {
            if (!reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                Dictionary<string, string> valeursAttributs;
                string nomBalise = reader.Name;
                if (EstLaBalise(nomBalise, "ProjetDeSaisie"))
                {
                    // LitChamps fills every requested key with "" first, so these indexers never
                    // throw for a missing attribute.
                    valeursAttributs = LitChamps(reader, "nom", "createur", "dateCreation", "experimentateurs", "dispositifs");
                    Nom = valeursAttributs["nom"];
                    mReferenceCreateur = valeursAttributs["createur"];
                    mReferencesExps = valeursAttributs["experimentateurs"];
                    mReferencesDisps = valeursAttributs["dispositifs"];
                    string dateCrea = valeursAttributs["dateCreation"];
                    // A date that cannot be parsed with the invariant culture is ignored and
                    // leaves DateCreation at DateTime.MinValue.
                    if (!string.IsNullOrEmpty(dateCrea))
                    {
                        try
                        {
                            DateCreation = DateTime.Parse(dateCrea, System.Globalization.CultureInfo.InvariantCulture);
                        }
                        catch (FormatException) { }
                    }
                }
                else if (EstLaBalise(nomBalise, "sectionCheminements"))
                {
                    int pos = 0;
                    // The section is read through its own subtree reader, so positions restart at
                    // 0 inside it; the do-while moves off the section's own start tag before the
                    // children are dispatched.
                    XmlReader readerCheminements = reader.ReadSubtree();
                    do { } while (!readerCheminements.EOF && readerCheminements.Read() && nomBalise.Equals(readerCheminements.Name));
                    do
                    {
                        pos = ParseXmlElement(readerCheminements, pos);
                    } while (readerCheminements.Read());
                    readerCheminements.Close();
                }
                else if (EstLaBalise(nomBalise, "CheminementCalcule") || EstLaBalise(nomBalise, "CheminementCalcules"))
                {
                    valeursAttributs = LitChamps(reader, "utilisateur", "nom");
                    // A path with no user reference is dropped entirely rather than kept without a
                    // user.
                    if (!string.IsNullOrEmpty(valeursAttributs["utilisateur"]))
                    {
                        mCheminementsCalculeAsssoc.Add(new CheminementCalculeAssoc(valeursAttributs["nom"], valeursAttributs["utilisateur"]));
                    }
                }
                else if (EstLaBalise(nomBalise, "Plateforme"))
                {
                    valeursAttributs = LitChamps(reader, "nom");
                    NomPlateforme = valeursAttributs["nom"];
                }
                else if (EstLaBalise(nomBalise, "dispositifs") || EstLaBalise(nomBalise, "dispositif"))
                {
                    // Each device element adds exactly one state, so the index of a state in
                    // EtatsDispositifs equals the order of its element; FiltreEtatsDispositifs
                    // relies on that index. A missing "etat" is "", which falls through to the
                    // default branch.
                    valeursAttributs = LitChamps(reader, "etat");
                    string valeurEtat = valeursAttributs["etat"];
                    if ("nondeverrouillable".Equals(valeurEtat.ToLower(System.Globalization.CultureInfo.CurrentCulture)))
                    {
                        EtatsDispositifs.Add(Talbezo.Adonis.ModeleMetier.NPlateforme.EtatDispositif.NonDeverrouillable);
                    }
                    else if ("saisiecoordonneeencours".Equals(valeurEtat, StringComparison.OrdinalIgnoreCase))
                    {
                        EtatsDispositifs.Add(Talbezo.Adonis.ModeleMetier.NPlateforme.EtatDispositif.SaisieCoordonneeEnCours);
                    }
                    else if ("controleencours".Equals(valeurEtat, StringComparison.OrdinalIgnoreCase))
                    {
                        EtatsDispositifs.Add(Talbezo.Adonis.ModeleMetier.NPlateforme.EtatDispositif.ControleEnCours);
                    }
                    else
                    {
                        //Erreur
                        EtatsDispositifs.Add(Talbezo.Adonis.ModeleMetier.NPlateforme.EtatDispositif.NonDeverrouillable);
                    }
                }
                else if (EstLaBalise(nomBalise, "Utilisateur"))
                {
                    valeursAttributs = LitChamps(reader, "login", "motDePasse", "nom", "prenom");
                    Utilisateur user = new Utilisateur();
                    user.Login = valeursAttributs["login"];
                    user.MotDePasse = valeursAttributs["motDePasse"];
                    user.Nom = valeursAttributs["nom"];
                    user.Prenom = valeursAttributs["prenom"];
                    // The key is the position counter, not a count of users. For example, if the
                    // elements at one level are ProjetDeSaisie, Utilisateur and Utilisateur, the
                    // two users get keys 1 and 2.
                    mUtilisateurs.Add(positionNoeud, user);
                }
                // Skip moves the reader past the end of this element, so the caller's next read
                // lands on whatever follows it.
                reader.Skip();
                positionNoeud++;
            }
            return positionNoeud;
        }

        /// <summary>
        /// Matches when the name ends with the tag, ignoring case, and either equals it or has '.'
        /// or ':' just before the suffix. For example, "ns:Utilisateur" matches "Utilisateur",
        /// while "GroupeUtilisateur" does not.
        /// </summary>
        private static bool EstLaBalise(string elementName, string nomBalise)
        {
            bool bResult = elementName.EndsWith(nomBalise, StringComparison.OrdinalIgnoreCase);
            if (bResult && elementName.Length > nomBalise.Length)
            {
                int iPosSep = elementName.Length - nomBalise.Length - 1;
                bResult = elementName[iPosSep] == '.' || elementName[iPosSep] == ':';
            }
            return bResult;
        }

        /// <summary>
        /// Remplir la liste des chemins à partir d'une liste de chaines de caractères.
        /// </summary>
        private void RemplirCheminement()
        {
            Cheminements = new List<CheminementCalcule>();
            foreach (CheminementCalculeAssoc assoc in mCheminementsCalculeAsssoc)
            {
                // A reference that does not resolve leaves the path's Utilisateur null; the path
                // is still added.
                assoc.Chemin.Utilisateur = GetUtilisateur(assoc.ReferenceExprimentateur);
                Cheminements.Add(assoc.Chemin);
            }
        }

        /// <summary>
        /// Supprimer les entrées dans la liste des états dispositifs qui ne sont pas en accord avec les références.
        /// </summary>
        /// <param name="referencesDisps"></param>
        private void FiltreEtatsDispositifs(string referencesDisps)
        {
            // Keeps only the states whose index appears in the references and preserves their
            // original order. With null or empty references the list is left unfiltered.
            try
            {
                if (!string.IsNullOrEmpty(referencesDisps))
                {
                    List<int> positions = new List<int>();
                    string[] refs = referencesDisps.Split(' ');
                    string[] refDispositif;
                    foreach (string refDisp in refs)
                    {
                        // Every numeric dot-separated segment counts as a position. For example,
                        // "a.0 a.2" yields positions 0 and 2, keeping the first and third states,
                        // and "x.1.3" contributes both 1 and 3.
                        refDispositif = refDisp.Split('.');
                        foreach (string chaine in refDispositif)
                        {
                            try
                            {
                                // Non-numeric segments are skipped by the inner catch. An
                                // out-of-range number throws OverflowException, which only the
                                // outer catch handles, so the list then stays unfiltered.
                                int position = int.Parse(chaine, System.Globalization.CultureInfo.CurrentCulture);
                                positions.Add(position);
                            }
                            catch (FormatException) { }
                        }
                    }
                    List<Talbezo.Adonis.ModeleMetier.NPlateforme.EtatDispositif> etats = new List<Talbezo.Adonis.ModeleMetier.NPlateforme.EtatDispositif>();
                    for (int i = 0; i < EtatsDispositifs.Count; i++)
                    {
                        if (positions.Contains(i))
                        {
                            etats.Add(this.EtatsDispositifs[i]);
                        }
                    }
                    // The list is replaced only after it is fully built, so any exception leaves
                    // the previous list intact.
                    this.EtatsDispositifs = etats;
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("Erreur dans FiltreEtatsDispositifs:" + e.Message);
            }
        }

        /// <summary>
        /// Resolves each space-separated reference, dropping unresolved ones and duplicates. An
        /// empty list is returned when there are no references or no users.
        /// </summary>
        private List<Utilisateur> GetUtilisateursParReference(string references)
        {
            List<Utilisateur> utilisateurs = new List<Utilisateur>();
            if (!string.IsNullOrEmpty(references) && this.mUtilisateurs.Count > 0)
            {
                string[] refs = references.Split(' ');
                Utilisateur user = null;
                foreach (string reference in refs)
                {
                    user = this.GetUtilisateur(reference);
                    if (user != null && !utilisateurs.Contains(user))
                    {
                        utilisateurs.Add(user);
                    }
                }
            }
            return utilisateurs;
        }

        /// <summary>
        /// Returns null on any failure, including a null reference, a bad number or a missing key,
        /// because the bare catch swallows every exception.
        /// </summary>
        private Utilisateur GetUtilisateur(string reference)
        {
            Utilisateur user = null;
            try
            {
                // In this form the number is an index into the dictionary's values in enumeration
                // order, not a key. For example, "/@Utilisateur.1" with three users returns the
                // second value, and an index out of range returns null.
                if (reference.StartsWith("/@Utilisateur.", StringComparison.Ordinal))
                {
                    string strID = reference.Replace("/@Utilisateur.", "");
                    if (string.IsNullOrEmpty(strID))
                    {
                        strID = "0";
                    }
                    int id = System.Convert.ToInt32(strID, System.Globalization.CultureInfo.CurrentCulture);
                    if (id < mUtilisateurs.Count && id >= 0)
                    {
                        user = this.mUtilisateurs.Values.ElementAt<Utilisateur>(id);
                    }
                }
                else
                {
                    // In any other form every '/' is removed and the remainder is used as a
                    // dictionary key. For example, "/5" looks up key 5; "" and "/" both become key
                    // 0.
                    string strCle = reference.Replace("/", "");
                    if (string.IsNullOrEmpty(strCle))
                    {
                        strCle = "0";
                    }
                    int cle = System.Convert.ToInt32(strCle, System.Globalization.CultureInfo.CurrentCulture);
                    user = mUtilisateurs[cle];
                }
            }
            catch
            {
            }
            return user;
        }

        /// <summary>
        /// Lit des attributs du noeud en cours, cherche en cours et dans les noeuds fils.
        /// Retourne le premier noeud contenant des valeurs pour les attributs.
        /// </summary>
        /// <param name="reader">Lecteur XML.</param>
        /// <param name="nomAttributs">Noms des attributs à lire.</param>
        /// <returns>Retourne une liste associant le nom de l'attribut à sa valeur.</returns>
        private Dictionary<string, string> LitChamps(XmlReader reader, params string[] nomAttributs)
        {
            // The subtree reader shares the outer reader's position, so reader.NodeType below
            // reflects where thisReader is. Closing it at the end leaves the outer reader on this
            // element's end tag, ready for Skip.
            XmlReader thisReader = reader.ReadSubtree();
            string elementName = reader.Name;
            Dictionary<string, string> listeResult = new Dictionary<string, string>();
            List<string> listeNomAttributs = new List<string>(nomAttributs);
            string valeurAttribut = null;
            int positionFils = 0;
            //Initialisation du résultat et des noms.
            foreach (string nom in listeNomAttributs)
            {
                listeResult[nom] = "";
            }
            bool bLu = thisReader.Read();
            bool bAttr = reader.HasAttributes;
            // Visits the element's attributes first, then reads onward into its children, and
            // stops early once every requested name has a value.
            while (bLu && listeNomAttributs.Count > 0)
            {
                if (bAttr)
                {
                    bAttr = thisReader.MoveToNextAttribute();
                }
                if (!bAttr)
                {
                    bLu = thisReader.Read();
                }
                if (!bLu)
                {
                    break;
                }
                string nomCourantAttributLu = thisReader.Name;
                if (!string.IsNullOrEmpty(nomCourantAttributLu))
                {
                    string nomAttributRetenu = null;
                    foreach (string nomCourantAttribut in listeNomAttributs)
                    {
                        // Names match ignoring case; the first match wins, and the name is then
                        // removed so later matches are ignored. Attributes give their value, and
                        // child elements give their text content.
                        if (nomCourantAttributLu.Equals(nomCourantAttribut, StringComparison.OrdinalIgnoreCase))
                        {
                            valeurAttribut = null;
                            if (reader.NodeType == XmlNodeType.Attribute)
                            {
                                valeurAttribut = thisReader.Value;
                            }
                            else if (reader.NodeType == XmlNodeType.Element)
                            {
                                valeurAttribut = thisReader.ReadElementContentAsString();
                            }
                            if (valeurAttribut != null)
                            {
                                nomAttributRetenu = nomCourantAttribut;
                                listeResult[nomCourantAttribut] = valeurAttribut;
                            }
                            break;
                        }
                    }
                    if (nomAttributRetenu != null)
                    {
                        listeNomAttributs.Remove(nomAttributRetenu);
                    }
                    else if (thisReader.NodeType == XmlNodeType.Element && elementName != thisReader.Name)
                    {
                        positionFils = ParseXmlElement(thisReader, positionFils);
                    }
                }
            }
            // Elements left after all names are found are still dispatched, so nested users and
            // devices are collected even when the parent's values came from attributes.
            while (!thisReader.EOF)
            {
                if (thisReader.NodeType == XmlNodeType.Element)
                {
                    positionFils = ParseXmlElement(thisReader, positionFils);
                }
                thisReader.Read();
            }
            thisReader.Close();
            return listeResult;
        }
        /// <summary>
        /// Classe interne utilisé pour stocker avant résolutions les réferénces liées a l'utilisateur des chemins.
        /// </summary>
        private class CheminementCalculeAssoc
        {
            internal CheminementCalculeAssoc(string nomChemin, string referenceExprimentateur)
            {
                Chemin = new CheminementCalcule();
                Chemin.Nom = nomChemin;
                ReferenceExprimentateur = referenceExprimentateur;
            }

            internal string ReferenceExprimentateur { get; private set; }
            internal CheminementCalcule Chemin { get; private set; }
        }
    }
}
