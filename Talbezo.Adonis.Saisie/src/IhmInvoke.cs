namespace Talbezo.Adonis.Saisie
{
    /// <summary>
    /// Traitement passé au thread de l'écran (Control.Invoke) depuis le thread du port série
    /// </summary>
    public delegate void IhmInvoke();

    /// <summary>
    /// Traitement à un paramètre passé au thread de l'écran (Control.Invoke)
    /// </summary>
    public delegate void IhmInvoke1Param<T>(T parametre);
}
