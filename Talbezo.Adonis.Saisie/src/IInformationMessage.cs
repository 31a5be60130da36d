/*
 * Contract for showing a message string, with a flag that marks it as a warning.
 */
namespace Talbezo.Adonis.Saisie
{
    public interface IInformationMessage
    {
        void AfficheMessage(string message, bool warn);
    }
}
