/*
 * Contract for an input component bound to one MesureVariable. It exposes the Windows Forms
 * control used for entry, the current value, and flags for changes and preloading. It also offers
 * calls to refresh its state code and to take focus.
 */
using System.Windows.Forms;
namespace Talbezo.Adonis.Saisie
{
    public interface IMesureVariablePanel
    {
        Talbezo.Adonis.ModeleMetier.NSaisieTerrain.MesureVariable Mesure
        {
            get;
        }
        Control ControleSaisie
        {
            get;
        }
        bool Changed
        {
            get;
        }
        bool IsMesurePrecharge
        {
            get;
        }
        object ValeurCourante
        {
            get;
        }
        void MettreAJourCodeEtat(bool focus);
        bool Focus();
    }
}
