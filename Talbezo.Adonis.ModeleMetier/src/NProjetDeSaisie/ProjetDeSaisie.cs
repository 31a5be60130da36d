#pragma warning disable 1591

namespace Talbezo.Adonis.ModeleMetier.NProjetDeSaisie
{
    /// <objid>f3000ed3-2c62-11df-b528-001b772d4220</objid>
    public  partial class ProjetDeSaisie
    {
        /// <objid>6be79963-1572-11df-9de2-001b772d4220</objid>
        public   string Nom;

        /// <objid>9cadddc3-1572-11df-9de2-001b772d4220</objid>
        public   System.DateTime DateCreation;

        /// <objid>1bf0f430-3cd9-11df-b266-001fe183ca0a</objid>
        public   Talbezo.Adonis.ModeleMetier.NUtilisateur.Utilisateur Createur;

        /// <objid>1733ae8a-3d7c-11df-abf6-001fe183ca0a</objid>
        public   Parametrage ParametrageFenetre;

        /// <objid>1a08796a-3d7c-11df-abf6-001fe183ca0a</objid>
        public   Parametrage ParametrageClavier;

        /// <objid>558dd89e-4246-11df-ba73-001b772d4220</objid>
        public   Talbezo.Adonis.ModeleMetier.NPlateforme.Plateforme Plateforme;

        /// <objid>353a2070-e368-11df-93b5-001b772d4220</objid>
        public   TypeDeSaisie TypeSaisie;

        /// <objid>12a24ea4-fd36-11df-92d0-001b772d4220</objid>
        public   string Commentaire;

        /// <objid>c4a03305-0207-11e0-9dfe-06242b3e76de</objid>
        public   ProjetDeSaisieEtat Etat;

        /// <objid>35dac913-d940-11e0-8e51-06242b3e76de</objid>
        public   Avertissement AvertissementDirection;

        /// <objid>46c0eb85-d940-11e0-8e51-06242b3e76de</objid>
        public   Avertissement AvertissementTest;

        /// <objid>c333db20-deab-11e0-800f-06242b3e76de</objid>
        public   Talbezo.Adonis.ModeleMetier.NUtilisateur.DroitTerrain DroitUtilisateurAuthentifie;

        /// <objid>f0c26b6c-deab-11e0-800f-06242b3e76de</objid>
        public   Talbezo.Adonis.ModeleMetier.NUtilisateur.DroitTerrain DroitUtilisateurAutre;

        /// <objid>f4e8f9c6-5ad6-11e5-b113-001fe183ca0a</objid>
        public   bool GraphInvisible;

        /// <objid>67058a48-3d7a-11df-abf6-001fe183ca0a</objid>
        public   System.Collections.Generic.List<Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.GestionDroits.SectionAutorisation> SectionAutorisations = new System.Collections.Generic.List<Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.GestionDroits.SectionAutorisation>();

        /// <objid>0987ecf8-9027-11df-92a3-001b772d4220</objid>
        public   System.Collections.Generic.List<Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.NCheminement.CheminementCalcule> CheminementCalcules = new System.Collections.Generic.List<Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.NCheminement.CheminementCalcule>();

        /// <objid>b19bbb55-2c60-11df-b528-001b772d4220</objid>
        public   System.Collections.Generic.List<Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables.Variable> Variables = new System.Collections.Generic.List<Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables.Variable>();

        /// <objid>c34294ca-9579-11df-bc0a-002186429d96</objid>
        public   System.Collections.Generic.List<Talbezo.Adonis.ModeleMetier.NPlateforme.Dispositif> Dispositifs = new System.Collections.Generic.List<Talbezo.Adonis.ModeleMetier.NPlateforme.Dispositif>();

        /// <objid>e957c9e9-e277-11df-8197-001b772d4220</objid>
        public   System.Collections.Generic.List<Talbezo.Adonis.ModeleMetier.NConceptDeBase.CodeEtat> CodesEtats = new System.Collections.Generic.List<Talbezo.Adonis.ModeleMetier.NConceptDeBase.CodeEtat>();

        /// <objid>2440c5e9-0698-11e0-8b96-001b772d4220</objid>
        public   System.Collections.Generic.List<Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.NCheminement.SectionCheminement> SectionCheminements = new System.Collections.Generic.List<Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.NCheminement.SectionCheminement>();

        /// <objid>847e11a0-0c26-11e0-b705-001b772d4220</objid>
        public   System.Collections.Generic.List<MetadonneeASaisir> MetadonneesASaisir = new System.Collections.Generic.List<MetadonneeASaisir>();

        /// <objid>1e258066-1822-11e0-8114-001fe183ca0a</objid>
        public   System.Collections.Generic.List<Talbezo.Adonis.ModeleMetier.NUtilisateur.Utilisateur> Experimentateurs = new System.Collections.Generic.List<Talbezo.Adonis.ModeleMetier.NUtilisateur.Utilisateur>();

        /// <objid>6e460411-cf3a-11e0-9f4e-00238b5ad06e</objid>
        public   System.Collections.Generic.List<Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables.Variable> VariablesConnectees = new System.Collections.Generic.List<Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables.Variable>();

        /// <objid>7ab1911b-77e9-11e1-9bd9-842b2ba2fb74</objid>
        public   System.Collections.Generic.List<Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables.Materiel> Materiel = new System.Collections.Generic.List<Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables.Materiel>();
    }
}

#pragma warning restore 1591
