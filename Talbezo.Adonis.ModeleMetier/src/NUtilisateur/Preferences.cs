/*
 * Holds a user's layout preferences: an orientation and a maximum count for each of block,
 * sub-block and PU.
 */
using System;
using Softeam.CSharp;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;

#pragma warning disable 1591


namespace Talbezo.Adonis.ModeleMetier.NUtilisateur {
    [objingid("39689cea-7ee0-11df-aa0e-001b772d4220")]
    public class Preferences {
        /// <summary>
        /// Unset orientations default to Vertical, the value 0.
        /// </summary>
        [objingid("8973396a-7ee1-11df-aa0e-001b772d4220")]
        // minAtt
        public TypeOrientation TypeOrientationBloc;
        [objingid("94c21f2a-7ee1-11df-aa0e-001b772d4220")]
        // minAtt
        public TypeOrientation TypeOrientationSousBloc;
        [objingid("94f8987a-7ee1-11df-aa0e-001b772d4220")]
        // minAtt
        public TypeOrientation TypeOrientationPu;
        /// <summary>
        /// Int32 with no bounds check; unset maxima read as 0, and negative values are kept as
        /// given.
        /// </summary>
        [objingid("b8f47aaa-7ee1-11df-aa0e-001b772d4220")]
        // minAtt
        public Int32 NbMaxPourBloc;
        [objingid("ca52e3ea-7ee1-11df-aa0e-001b772d4220")]
        // minAtt
        public Int32 NbMaxPourSousBloc;
        [objingid("ca86c52a-7ee1-11df-aa0e-001b772d4220")]
        // minAtt
        public Int32 NbMaxPourPu;
    }
}
