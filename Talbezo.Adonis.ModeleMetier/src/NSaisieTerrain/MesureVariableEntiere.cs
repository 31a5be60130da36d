using Softeam.CSharp;

namespace Talbezo.Adonis.ModeleMetier.NSaisieTerrain
{
    /// <summary>
    /// Mesure d'une variable à valeur entière
    /// </summary>
    [objingid("190e0a50-7793-11df-906a-001b772d4220")]
    public class MesureVariableEntiere:MesureVariable
    {
        [objingid("48eed0b0-7793-11df-906a-001b772d4220")]
        public int Valeur;
    }
}
