/*
 * Reports whether a control's typed value differs from a measurement's recorded value, reading
 * both through the given adapter.
 */
using System;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using System.Windows.Forms;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.ModeleMetier.NPlateforme;

namespace Talbezo.Adonis.Variables
{
    internal class VariableAdapterHelper
    {
        public static bool ValeurChange(IVariableAdapteur adpater, MesureVariable mesure, Control controlSaisie)
        {            
            object typedValue = adpater.ValeurSaisie(controlSaisie);
            object existingValue = adpater.ValeurMesure(mesure);           
            // Object == compares references, so both null means unchanged and one null means
            // changed. Otherwise the stored value is compared as text, so typed true against
            // stored "True" parses as equal and reports no change.
            bool sameValue = typedValue == existingValue;
            if (!sameValue && existingValue != null && typedValue != null)
            {
                bool valeurBool;
                sameValue = typedValue is bool
                    ? bool.TryParse(existingValue.ToString(), out valeurBool) && (bool)typedValue == valeurBool
                    : typedValue.Equals(existingValue.ToString());
            }
            return !sameValue;
        }
    }    
}
