/*
 * Lists four kinds of variable test, with values 0 to 3 in declaration order.
 */
namespace Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables
{
    [Softeam.CSharp.objingidAttribute("2e8630b8-e816-11df-9b68-00238b5acf00")]
    public enum TypeVariableTest
    {
        /// <summary>
        /// Conditionnel is value 0, so it is the default of any unset field of this type.
        /// </summary>
        Conditionnel,

        Combinaison,

        Comparaison,

        Intervalle
    }
}
