/*
 * Records one field entry session: the Saisie and Utilisateur involved, start and end times, two
 * comments, the CheminementCalcule followed, an authentication flag, and the measures and metadata
 * gathered. Both lists exist from construction, while every reference field starts null.
 */
using System;
using Softeam.CSharp;
using Talbezo.Adonis.ModeleMetier.NUtilisateur;
using System.Collections.Generic;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.NCheminement;

#pragma warning disable 1591


namespace Talbezo.Adonis.ModeleMetier.NSaisieTerrain {
    [objingid("647724b7-31b5-11df-a3fa-001b772d4220")]
    public class Session {
        [objingid("71529de8-31b5-11df-a3fa-001b772d4220")]
        // role saisie
        // multiplicité [0..1]
        // navigation directe
        // agrégation non
        public Saisie Saisie;
        /// <summary>
        /// Its role comment allows zero or one, so code that reads it has to allow for null.
        /// </summary>
        [objingid("2dbbcd37-31b6-11df-a3fa-001b772d4220")]
        // role experimentateur
        // multiplicité [0..1]
        // navigation directe
        // agrégation non
        public Utilisateur Experimentateur;
        /// <summary>
        /// DateDebut and DateFin are set independently. Nothing here checks that DateFin comes
        /// after DateDebut, and both hold DateTime's default until set.
        /// </summary>
        [objingid("5d133f57-31b6-11df-a3fa-001b772d4220")]
        // attribute        
        public DateTime DateDebut;
        [objingid("9238bf27-31b6-11df-a3fa-001b772d4220")]
        // attribute        
        public DateTime DateFin;
        [objingid("69fbb0d7-31b6-11df-a3fa-001b772d4220")]
        // attribute        
        public String Commentaire;
        [objingid("70894c73-5399-11df-8378-001b772d4220")]
        // attribute        
        public String CommentaireBureau;
        [objingid("7e2f4b00-9892-11df-af13-001b772d4220")]
        // attribute        
        public CheminementCalcule CheminementCalcule;
        /// <summary>
        /// Starts false, since no constructor sets it.
        /// </summary>
        [objingid("0bada402-0de3-11e0-a405-00238b5acf00")]
        // attribute        
        public Boolean IsAuthenticated;
        /// <summary>
        /// Typed as the base MesureVariable, so it can hold MesureVariableAlphanumerique entries
        /// alongside other measure kinds.
        /// </summary>
        [objingid("2f3e4427-31da-11df-a3fa-001b772d4220")]
        // role mesures
        // multiplicité [0..*]
        // navigation directe
        // agrégation non
        public List<MesureVariable> MesureVariables = new List<MesureVariable>();
        [objingid("bba8d4b5-f3f6-11df-af17-00238b5ad06e")]
        // relationship        
        // role metadonnees
        // multiplicité [0..*]
        // navigation directe
        // agrégation non
        public List<Metadonnee> Metadonnees = new List<Metadonnee>();
    }
}
