/*
 * Three states: EN_CREATION is 0 and the default, followed by TRANSFERER and A_CORRIGER.
 */
using Softeam.CSharp;

namespace Talbezo.Adonis.ModeleMetier.NProjetDeSaisie
{
    [objingid("8bc36b54-0207-11e0-9dfe-06242b3e76de")]
    public enum ProjetDeSaisieEtat
    {
        EN_CREATION,
        TRANSFERER,
        A_CORRIGER
    }
}
