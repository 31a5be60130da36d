using Talbezo.Adonis.ModeleMetier.NConceptDeBase;

namespace Talbezo.Adonis.Services
{
    public interface ICheminement
    {
        ///<summary>
        /// Indique si l'objet appartient au cheminement.
        /// </summary>
        bool EstDansLeCheminement(ObjetMetier objetMetier);
    }
}
