/*
 * Builds one shared set of screen colours and icons when the class is first used. The private
 * constructor reads each colour's resource text through FromKnownColor and keeps a fixed default
 * whenever that text yields no colour. As a result, every colour property holds a value after
 * construction and is never set again. FromKnownColor first reads the brace form or the semicolon
 * form as three integers, then falls back to a public static property of Color with exactly that
 * name. ChercheCouleur applies the same parsing to caller text with a caller default, and the icon
 * properties pass resource images straight through.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using Talbezo.Adonis.Ihm.Configuration.Properties;

namespace Talbezo.Adonis.Ihm.Configuration
{
    /// <summary>
    /// Paramétrage des interface d'ADONIS
    /// </summary>
    public class AdonisConfiguration
    {
        /// <summary>
        /// Répertoire contenant les fichiers d'echelle de notation
        /// </summary>
        public const string RerpertoireEchelleNotation = "echelles";

        /// <summary>
        /// Instance du singleton pour la configuration
        /// </summary>
        private static AdonisConfiguration mInstance = new AdonisConfiguration();

        /// <summary>
        /// Accési au singleton de la configuration
        /// </summary>
        public static AdonisConfiguration Instance
        {
            get
            {
                // The object is created by the static field initializer, so the constructor runs
                // once, before the first access, and every caller shares that same object.
                return AdonisConfiguration.mInstance;
            }
        }

        #region Configuration

        /// <summary>
        /// Constructeur
        /// </summary>
        private AdonisConfiguration()
        {
            // Each colour is parsed from its resource text; when FromKnownColor returns null
            // (unreadable numbers or an unknown name), the ?? default applies, so a misspelt name
            // here leaves this property at SystemColors.Control.
            this.SaisieBarreBoutonCouleurFond = FromKnownColor(Resources.SaisieBarreBoutonCouleurFond) ?? SystemColors.Control;
            this.SaisieBarreBoutonCouleurBoutons = FromKnownColor(Resources.SaisieBarreBoutonCouleurBoutons) ?? SystemColors.Control;
            this.SaisieTitreCouleurAvantPlan = FromKnownColor(Resources.SaisieTitreCouleurAvantPlan) ?? SystemColors.WindowText;
            // The resource key is SaisieTitreCouleurDeFond while the property is
            // SaisieTitreCouleurFond, so renaming either side must keep this pairing.
            this.SaisieTitreCouleurFond = FromKnownColor(Resources.SaisieTitreCouleurDeFond) ?? SystemColors.Window;
            this.FilArianeCouleurDispositif = FromKnownColor(Resources.FilArianeCouleurDispositif) ?? SystemColors.Window;
            this.FilArianeCouleurBloc = FromKnownColor(Resources.FilArianeCouleurBloc) ?? SystemColors.Window;
            this.FilArianeCouleurPU = FromKnownColor(Resources.FilArianeCouleurPU) ?? SystemColors.Window;
            this.FilArianeCouleurIndividu = FromKnownColor(Resources.FilArianeCouleurIndividu) ?? SystemColors.Window;
            this.SaisieMesureVariableListeCouleurNormal = FromKnownColor(Resources.SaisieMesureVariableListeCouleurNormal) ?? SystemColors.Window;
            this.SaisieMesureVariableListeCouleurAlternatif = FromKnownColor(Resources.SaisieMesureVariableListeCouleurAlternatif) ?? SystemColors.Window;
            // From here on the defaults are fixed named colours rather than SystemColors, so they
            // do not follow the Windows colour scheme.
            this.SaisieSelectionListeCouleur = FromKnownColor(Resources.SaisieSelectionListeCouleur) ?? Color.LightSalmon;
            this.VisualisationCouleurCouleurDeFond = FromKnownColor(Resources.VisualisationCouleurCouleurDeFond) ?? Color.DarkBlue;
            this.VisualisationGrilleNomGeneratrice = FromKnownColor(Resources.VisualisationGrilleNomGeneratrice) ?? Color.Green;
            this.VisualisationGrilleVariableGeneree = FromKnownColor(Resources.VisualisationGrilleVariableGeneree) ?? Color.IndianRed;
            this.VisualisationGrilleGeneratrice = FromKnownColor(Resources.VisualisationGrilleGeneratrice) ?? Color.Yellow;
        }

        /// <summary>
        /// Convertit une chaine de caractère en couleur
        /// </summary>
        /// <param name="colorName">Chaine de la couleur</param>
        /// <returns>Couleur</returns>
        public static Color? FromKnownColor(string colorName)
        {
            // Any exception in this block, including a null argument or numbers that cannot be
            // read, is traced, and the name lookup below still runs afterwards.
            try
            {
                // rgb stays null when the text neither starts with "RGB" or "Color" nor contains
                // ';', which sends plain names such as "Red" straight to the name lookup.
                string[] rgb = null;
                if (colorName.StartsWith("RGB", StringComparison.OrdinalIgnoreCase)
                    || colorName.StartsWith("Color", StringComparison.OrdinalIgnoreCase))
                {
                    // RGB {255 , 254 , 253}
                    var debutAccolade = colorName.IndexOf('{');
                    // With "RGB {255 , 254 , 253}" the '{' is at index 4 and the '}' at index 20;
                    // the increment moves the start to 5, and Substring(5, 15) yields "255 , 254 ,
                    // 253".
                    var finAccolade = colorName.LastIndexOf('}');
                    // Without a '{', IndexOf gives -1 and the increment makes the start 0; without
                    // a '}', the length becomes negative and Substring throws into the catch.
                    debutAccolade++;
                    var toSplit = colorName.Substring(debutAccolade, finAccolade - debutAccolade);
                    rgb = toSplit.Split(',');
                }
                else if (colorName.Contains(";"))
                {
                    // 255 ; 254 ; 253
                    rgb = colorName.Split(';');
                }

                // Exactly three parts are required; "1;2" or "1;2;3;4" builds no colour and goes
                // on to the name lookup, which finds nothing for such text, so null is returned.
                if (rgb != null && rgb.Length == 3)
                {
                    // Each part is trimmed and parsed with the current culture, and the
                    // three-argument FromArgb gives alpha 255; a part that is not a number or lies
                    // outside 0 to 255 throws and ends in the catch.
                    return Color.FromArgb(int.Parse(rgb[0].Trim(), CultureInfo.CurrentCulture), int.Parse(rgb[1].Trim(), CultureInfo.CurrentCulture), int.Parse(rgb[2].Trim(), CultureInfo.CurrentCulture));
                }
            }
            catch (Exception ex)
            {
                // The failure is only written to the trace listeners; the caller sees nothing but
                // the outcome of the name lookup below.
                Trace.WriteLine(string.Format(CultureInfo.CurrentCulture,"Erreur de configuration:{0}, Erreur={1}", colorName, ex.Message));
            }

            // The comparison is exact and case-sensitive, so "Red" matches Color.Red but "red" or
            // " Red" does not; property names are unique, so SingleOrDefault yields one match or
            // null.
            PropertyInfo prop = typeof(Color).GetProperties(BindingFlags.Public | BindingFlags.Static).Where(p => p.Name == colorName).SingleOrDefault();

            if (prop != null)
            {
                // The property is static, so its getter is called with a null target and no index
                // arguments, and the boxed Color is unboxed.
                return (Color)prop.GetValue(null, null);
            }

            // This null is what makes the constructor's ?? defaults and ChercheCouleur's default
            // take effect.
            return null;
        }
        #endregion

        /// <summary>
        /// Charche la valeur de confgiguation dans la liste des couleurs
        /// </summary>
        /// <param name="couleur">Couleur à chercher</param>
        /// <param name="couleurDefaut">couleur par défaut</param>
        /// <returns>Couleur</returns>
        public Color ChercheCouleur(string couleur, Color couleurDefaut)
        {
            Color? couleurTrouvee = null;
            // Null or empty text skips parsing entirely, so no trace line is written for a missing
            // value and the default is returned.
            if (!string.IsNullOrEmpty(couleur))
            {
                couleurTrouvee = FromKnownColor(couleur);
            }

            if (couleurTrouvee != null)
            {
                return couleurTrouvee.Value;
            }

            // For example, ChercheCouleur("10;20;30", Color.Black) returns the colour (10, 20,
            // 30), while ChercheCouleur("Rouge", Color.Black) fails both parses and the name
            // lookup and returns Color.Black.
            return couleurDefaut;
        }

        #region Ressources partagées

        /// <summary>
        /// Recupère l'image de l'histogramme
        /// </summary>
        public Bitmap HistogrammeImage
        {
            // Images are read from the resources on each access and are not kept in any field of
            // this object.
            get { return Resources.Histogramme; }
        }

        /// <summary>
        /// Recupère l'image d'accès à la saisie libre
        /// </summary>
        public Bitmap AllerSaisieLibre
        {
            get { return Resources.AllerSaisieLibre; }
        }

        /// <summary>
        /// Recupère l'image de changement de direction
        /// </summary>
        public Bitmap ChangementDeDirectionImage
        {
            // The resource key is the lowercase "direction", unlike the property name.
            get { return Resources.direction; }
        }
        #endregion

        /// <summary>
        /// Couleur du fond des graphiques
        /// </summary>
        public Color VisualisationCouleurCouleurDeFond { get; private set; }

        /// <summary>
        /// couleur du texte de la génératrice
        /// </summary>
        public Color VisualisationGrilleNomGeneratrice { get; private set; }

        /// <summary>
        /// Couleur de la génératrice dans la grille
        /// </summary>
        public Color VisualisationGrilleGeneratrice { get; private set; }

        /// <summary>
        /// Couleur du texte de la grille généré
        /// </summary>
        public Color VisualisationGrilleVariableGeneree { get; private set; }

        #region saisie
        /// <summary>
        /// Couleur de fond barre de boutons
        /// </summary>
        public Color SaisieBarreBoutonCouleurFond { get; private set; }

        /// <summary>
        /// Couleur des boutons de la barre de boutons
        /// </summary>
        public Color SaisieBarreBoutonCouleurBoutons { get; private set; }

        /// <summary>
        /// couleur du texte d'avant plan d'un libellé de zone
        /// </summary>
        public Color SaisieTitreCouleurAvantPlan { get; private set; }

        /// <summary>
        /// couleur de fond d'un libellé de zone
        /// </summary>
        public Color SaisieTitreCouleurFond { get; private set; }

        /// <summary>
        /// icone des informations contextuelles sur un controle
        /// </summary>
        public Bitmap SaisieDetailImage
        {
            // Like every icon property, this getter reads the resource on each access and sets no
            // state.
            get { return Resources.SaisieDetailImage; }
        }

        /// <summary>
        /// icone des informations utilisateur
        /// </summary>
        public Bitmap InformationImage
        {
            get { return Resources.Info; }
        }

        /// <summary>
        /// icone pour les métadonnées
        /// </summary>
        public Bitmap MetadonneImage
        {
            get { return Resources.MetadataImage; }
        }

        /// <summary>
        /// icone pour liste des codes d'état
        /// </summary>
        public Bitmap CodeEtatImage
        {
            get { return Resources.CodeEtat; }
        }

        /// <summary>
        /// icone pour les échelles
        /// </summary>
        public Bitmap EchelleImage
        {
            get { return Resources.Echelle; }
        }

        /// <summary>
        /// icone pour l'acquisition
        /// </summary>
        public Bitmap AcquisitionImage
        {
            get { return Resources.Acquisition; }
        }

        /// <summary>
        /// Recupère l'image d'ajout de variables généré
        /// </summary>
        public Bitmap SaisieVariableGeneratriceIncImage
        {
            // Plus1 is the resource behind the add action for generated variables, and Moins1
            // below is behind the remove action.
            get { return Resources.Plus1; }
        }

        /// <summary>
        /// Recupère l'image de suppression de variables généré
        /// </summary>
        public Bitmap SaisieVariableGeneratriceRemoveImage
        {
            get { return Resources.Moins1; }
        }

        /// <summary>
        /// Recupère l'image des variables généré
        /// </summary>
        public Bitmap SaisieVariableGeneratriceImage
        {
            // The resource key is SaisieVariableGeneree, unlike the property name.
            get { return Resources.SaisieVariableGeneree; }
        }

        /// <summary>
        /// Recupère l'image de fermeture de variables généré
        /// </summary>
        public Bitmap VariableGeneratriceClose
        {
            get { return Resources.VariableGeneratriceClose; }
        }

        #endregion

        #region FilAriane

        /// <summary>
        /// Couleur du fil d'ariane pour le dispositif
        /// </summary>
        public Color FilArianeCouleurDispositif { get; private set; }

        /// <summary>
        /// Couleur du fil d'ariane pour le bloc
        /// </summary>
        public Color FilArianeCouleurBloc { get; private set; }

        /// <summary>
        /// Couleur du fil d'ariane pour le PU
        /// </summary>
        public Color FilArianeCouleurPU { get; private set; }

        /// <summary>
        /// Couleur du fil d'ariane pour l'individu
        /// </summary>
        public Color FilArianeCouleurIndividu { get; private set; }

        #endregion

        /// <summary>
        /// Couleur de fond des ligndes des variables mesurées
        /// </summary>
        public Color SaisieMesureVariableListeCouleurNormal { get; private set; }

        /// <summary>
        /// Couleur de fond alternatif des ligndes des variables mesurées
        /// </summary>
        public Color SaisieMesureVariableListeCouleurAlternatif { get; private set; }

        /// <summary>
        /// Couleur des mesures sélectionnées dans une liste
        /// </summary>
        public Color SaisieSelectionListeCouleur { get; private set; }

        /// <summary>
        /// icone de position courante sur le graphique
        /// </summary>
        public Bitmap GraphiquePositionCouranteImage
        {
            // This is the last pass-through icon; the colours above are the only values the
            // constructor computes.
            get { return Resources.GraphiquePositionCourante; }
        }
    }
}
