/*
 * Holds the breadcrumb display flags and maps an object to the flag for its type. The constructor
 * turns on every flag except DispositifVisible and EtiquetteVisible.
 */
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NPlateforme;

namespace Talbezo.Adonis.Services
{
    public class ParametrageFilAriane
    {
        public ParametrageFilAriane()
        {
            BlocVisible = SousBlocVisible = PUVisible = IndividuVisible = TraitementVisible = true;
        }

        /// <summary>
        /// Types are tested in the order shown and the first match decides; null and any other type
        /// give false. TraitementVisible and EtiquetteVisible are not read here.
        /// </summary>
        public bool EstVisible(ObjetMetier obj)
        {
            if (obj as Dispositif != null)
                return DispositifVisible;
            if (obj as Bloc != null)
                return BlocVisible;
            if (obj as SousBloc != null)
                return SousBlocVisible;
            if (obj as ParcelleUnitaire != null)
                return PUVisible;
            if (obj as Individu != null)
                return IndividuVisible;
            return false;
        }

        public bool DispositifVisible { get; set; }
        public bool BlocVisible { get; set; }
        public bool SousBlocVisible { get; set; }
        public bool PUVisible { get; set; }
        public bool IndividuVisible { get; set; }
        public bool TraitementVisible { get; set; }
        public bool EtiquetteVisible { get; set; }
    }
}
