using Talbezo.Adonis.ModeleMetier.NConceptDeBase;

namespace Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables
{
	/// <objid>2136a03c-2c5a-11df-b528-001b772d4220</objid>
    public partial class TestSurIntervalles : Test
	{
		#region Attributs persistants


		/// <objid>07fd590c-f7b2-11df-9d5b-00238b5acf00</objid>
		public   MinMax LimiteOptionnel;

		/// <objid>267d8e6a-f7b2-11df-9d5b-00238b5acf00</objid>
        public   MinMax LimiteObligatoire;

		#endregion
	}
}
