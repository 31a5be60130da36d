namespace Talbezo.Adonis.Ihm.Configuration.Properties {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Talbezo.Adonis.Ihm.Configuration.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Acquisition {
            get {
                object obj = ResourceManager.GetObject("Acquisition", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AllerSaisieLibre {
            get {
                object obj = ResourceManager.GetObject("AllerSaisieLibre", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap CodeEtat {
            get {
                object obj = ResourceManager.GetObject("CodeEtat", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap direction {
            get {
                object obj = ResourceManager.GetObject("direction", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Echelle {
            get {
                object obj = ResourceManager.GetObject("Echelle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GraphiquePositionCourante {
            get {
                object obj = ResourceManager.GetObject("GraphiquePositionCourante", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Histogramme {
            get {
                object obj = ResourceManager.GetObject("Histogramme", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Info {
            get {
                object obj = ResourceManager.GetObject("Info", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MetadataImage {
            get {
                object obj = ResourceManager.GetObject("MetadataImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Moins1 {
            get {
                object obj = ResourceManager.GetObject("Moins1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Plus1 {
            get {
                object obj = ResourceManager.GetObject("Plus1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap SaisieDetailImage {
            get {
                object obj = ResourceManager.GetObject("SaisieDetailImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap SaisieVariableGeneree {
            get {
                object obj = ResourceManager.GetObject("SaisieVariableGeneree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap VariableGeneratriceClose {
            get {
                object obj = ResourceManager.GetObject("VariableGeneratriceClose", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à PaleGreen.
        /// </summary>
        internal static string FilArianeCouleurBloc {
            get {
                return ResourceManager.GetString("FilArianeCouleurBloc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à LightGoldenrodYellow.
        /// </summary>
        internal static string FilArianeCouleurDispositif {
            get {
                return ResourceManager.GetString("FilArianeCouleurDispositif", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à MistyRose.
        /// </summary>
        internal static string FilArianeCouleurIndividu {
            get {
                return ResourceManager.GetString("FilArianeCouleurIndividu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à LightSkyBlue.
        /// </summary>
        internal static string FilArianeCouleurPU {
            get {
                return ResourceManager.GetString("FilArianeCouleurPU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à AliceBlue.
        /// </summary>
        internal static string SaisieBarreBoutonCouleurBoutons {
            get {
                return ResourceManager.GetString("SaisieBarreBoutonCouleurBoutons", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à LightSteelBlue.
        /// </summary>
        internal static string SaisieBarreBoutonCouleurFond {
            get {
                return ResourceManager.GetString("SaisieBarreBoutonCouleurFond", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 235;240;250.
        /// </summary>
        internal static string SaisieMesureVariableListeCouleurAlternatif {
            get {
                return ResourceManager.GetString("SaisieMesureVariableListeCouleurAlternatif", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à White.
        /// </summary>
        internal static string SaisieMesureVariableListeCouleurNormal {
            get {
                return ResourceManager.GetString("SaisieMesureVariableListeCouleurNormal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à LightSalmon.
        /// </summary>
        internal static string SaisieSelectionListeCouleur {
            get {
                return ResourceManager.GetString("SaisieSelectionListeCouleur", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à White.
        /// </summary>
        internal static string SaisieTitreCouleurAvantPlan {
            get {
                return ResourceManager.GetString("SaisieTitreCouleurAvantPlan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à RGB {0, 51, 102}.
        /// </summary>
        internal static string SaisieTitreCouleurDeFond {
            get {
                return ResourceManager.GetString("SaisieTitreCouleurDeFond", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à DarkBlue.
        /// </summary>
        internal static string VisualisationCouleurCouleurDeFond {
            get {
                return ResourceManager.GetString("VisualisationCouleurCouleurDeFond", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Yellow.
        /// </summary>
        internal static string VisualisationGrilleGeneratrice {
            get {
                return ResourceManager.GetString("VisualisationGrilleGeneratrice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Green.
        /// </summary>
        internal static string VisualisationGrilleNomGeneratrice {
            get {
                return ResourceManager.GetString("VisualisationGrilleNomGeneratrice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à IndianRed.
        /// </summary>
        internal static string VisualisationGrilleVariableGeneree {
            get {
                return ResourceManager.GetString("VisualisationGrilleVariableGeneree", resourceCulture);
            }
        }
    }
}
