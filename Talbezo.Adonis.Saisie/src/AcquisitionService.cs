/*
 * Lets the operator capture one measurement frame from a serial instrument in a modal dialog, then
 * fills the on-screen measurement fields from it. The instrument driver comes from the first
 * measure's variable, and start methods must store the measures before any frame is trimmed or
 * decoded. Each frame is first cut to the driver's start and end markers. Then each measure takes
 * its value either by field position, when the driver has a separator, or by a character range.
 */
using System;
using System.Collections.Generic;
using Talbezo.Adonis.Communication;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.Ihm;
using System.Windows.Forms;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.Variables;

namespace Talbezo.Adonis.Saisie
{
    public class AcquisitionService : IDisposable,AttenteMaterielSaisieControl.ITrameDecode
    {
        /// <summary>
        /// Set by both start methods; read by the decoding methods and by the VariableSemiAuto
        /// property.
        /// </summary>
        IList<IMesureVariablePanel> mMesures;
        RS232Transfert mTransfert;
        internal void DemarreAcquisition(IList<IMesureVariablePanel> mesures)
        {
            mMesures = mesures;
            DriverCom com = VariableSemiAuto.Materiel.Driver as DriverCom;
            // The transfer object is created once and reused across acquisitions until Dispose.
            if (mTransfert == null)
            {
                mTransfert = new RS232Transfert();
            }
            try
            {
                mTransfert.Connect(com);
            }
            catch
            {
            }
            // Runs even if Connect threw, since the exception is discarded above.
            LanceIhmAcquisition();
        }
        protected void DemarreAcquisitionNoIhm(IList<IMesureVariablePanel> mesures)
        {
            mMesures = mesures;
            DriverCom com = VariableSemiAuto.Materiel.Driver as DriverCom;
            if (mTransfert == null)
            {
                mTransfert = new RS232Transfert();
            }
        }
        private void LanceIhmAcquisition()
        {
            try
            {
                DriverCom com = VariableSemiAuto.Materiel.Driver as DriverCom;
                AttenteMaterielSaisieControl ctrl = new AttenteMaterielSaisieControl();
                NonFullScreenForm form = new NonFullScreenForm("Acquisition ", ctrl,true);
                ctrl.AttachConnection(mTransfert,com,this);
                ctrl.AttacheFormulaire(form);
                form.Top = form.Top + 60;
                // Fields are updated only when the dialog does not end with Cancel.
                if (form.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
                {
                    String trame = ctrl.Trame;
                    ctrl.CloseConnection();
                    if(!string.IsNullOrEmpty(trame))
                    {
                        trame = ConvertirTrame(trame);
                        if (!string.IsNullOrEmpty(trame))
                        {
                            foreach (IMesureVariablePanel mesureControle in mMesures)
                            {
                                String valeur = DecodeTrame(trame, mesureControle.Mesure);
                                // Values that cannot be decoded leave the field's current entry
                                // unchanged.
                                if (!string.IsNullOrEmpty(valeur))
                                {
                                    VariablesUtils.MettreAjourControle(mesureControle.Mesure, mesureControle.ControleSaisie, valeur);
                                }
                            }
                        }
                    }

                }
                // The form is disposed only on the normal path; if an exception occurs it is
                // reported in a message box instead.
                form.Dispose();
                form = null;
                ctrl = null;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur lors de l'acquistion:\r\n" + ex.Message);
            }
        }
        public void StopAcquisition()
        {
            // Takes the same lock as other callers that lock on this instance, so closes from
            // different threads do not overlap.
            lock (this)
            {
                if (mTransfert != null)
                {
                    mTransfert.Close();
                }
            }
        }
        /// <summary>
        /// Returns the frame text that lies between the start and end markers. If a configured
        /// marker is missing, it returns an empty string. If there is no driver or the frame is
        /// empty, the frame comes back unchanged.
        /// </summary>
        private String ConvertirTrame(String trame)
        {
            string result = trame;
            DriverCom com = VariableSemiAuto.Materiel.Driver as DriverCom;
            if (!string.IsNullOrEmpty(trame) && com != null)
            {
                if (!string.IsNullOrEmpty(com.DebutTrame))
                {
                    string debutTrame = AttenteMaterielSaisieControl.ConvertCaractereSpeciaux(com.DebutTrame);
                    int position = result.IndexOf(debutTrame, System.StringComparison.Ordinal);
                    // A frame without its start marker is rejected as a whole.
                    if (position < 0)
                    {
                        return "";
                    }
                    position += debutTrame.Length;
                    if(position < result.Length)
                    {
                        result = result.Substring(position);
                    }
                    else
                    {
                        // The marker ends the frame, so nothing is left to decode.
                        result = "";
                    }
                }
                if (!string.IsNullOrEmpty(com.FinTrame))
                {
                    string finTrame = AttenteMaterielSaisieControl.ConvertCaractereSpeciaux(com.FinTrame);
                    int position = result.IndexOf(finTrame, System.StringComparison.Ordinal);
                    if (position < 0)
                    {
                        return "";
                    }
                    // Cuts at the first end marker after the start, dropping it and everything
                    // after it.
                    result = result.Substring(0,position);
                }
            }
            return result;
        }
        public string Trame
        {
            // Always empty; the captured frame is read from the dialog control instead.
            get  { return ""; }
        }
        /// <summary>
        /// Throws if called before a start method has set mMesures; returns null when the list is
        /// empty.
        /// </summary>
        private VariableSemiAuto VariableSemiAuto
        {
            get
            {
                if (mMesures.Count == 0)
                {
                    return null;
                }
                return mMesures[0].Mesure.Variable as VariableSemiAuto;
            }
        }
        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        ~AcquisitionService()
        {
            Dispose(false);
        }

        /// <summary>
        /// On the finalizer path (disposing false) only the reference is cleared, without touching
        /// the transfer object.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if(disposing)
            {
                if(mTransfert != null)
                {
                    mTransfert.Dispose();
                }
            }
            mTransfert = null;
        }
        #endregion
        /// <summary>
        /// Debut is 1-based. With a separator, it selects a field: for separator ";" and frame
        /// "1;2;3", Debut=2 gives "2". Without one, it selects characters Debut..Fin: for frame
        /// "ABCDEFG", Debut=3 and Fin=5 give "CDE". Any exception yields null.
        /// </summary>
        private static String DecodeTrame(String trame, MesureVariable mesure)
        {
            try
            {
                VariableSemiAuto vSemiAuto = mesure.Variable as VariableSemiAuto;
                int debut = vSemiAuto.Debut - 1;
                int fin = vSemiAuto.Fin;
                // Clips the range end to the frame: with Fin=10 and a 7-character frame, the
                // result is "CDEFG".
                if(fin > trame.Length)
                {
                    fin = trame.Length ;
                }
                String strSeparateur = AttenteMaterielSaisieControl.ConvertCaractereSpeciaux(vSemiAuto.Materiel.Driver.SeparateurCsv);
                if (!string.IsNullOrEmpty(strSeparateur))
                {
                    // Each character of the separator string acts as its own delimiter.
                    String[] tabDonnees = trame.Split(strSeparateur.ToCharArray());
                    if (debut >= tabDonnees.Length)
                    {
                        return null;
                    }
                    return tabDonnees[debut];
                }

                Int32 longueur = fin - debut;
                if (debut >= 0)
                {
                    if (longueur > 0)
                    {
                        return trame.Substring(debut, longueur);
                    }
                    else
                    {
                        return trame.Substring(debut);
                    }
                }
                return null;
            }
            catch { }
            return null;
        }
        /// <summary>
        /// Returns one entry per measure, in list order, with "" for values that cannot be decoded,
        /// prefixed by "Nom=" when withEntete is true. If trimming leaves nothing, the array is
        /// empty.
        /// </summary>
        public String[] DecodeTrame(String trame, bool withEntete)
        {
            List<String> liste = new List<string>();
            trame = ConvertirTrame(trame);
            if(!string.IsNullOrEmpty(trame))
            {
                foreach (IMesureVariablePanel mesureControle in mMesures)
                {
                    String decode = DecodeTrame(trame, mesureControle.Mesure);
                    if (decode == null)
                    {
                        decode = "";
                    }
                    if (withEntete)
                    {
                        liste.Add(mesureControle.Mesure.Variable.Nom + "=" + decode);
                    }
                    else
                    {
                        liste.Add(decode);
                    }
                }
            }
            
            return liste.ToArray();
        }
    }
}
