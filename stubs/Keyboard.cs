// Stand-in for the handheld's keyboard driver (IxroVex.Keyboard.Keyboard), whose ShowIndicator
// shows the keyboard-mode indicator on the device's screen (AdonisFormPrincipale). There is no
// such indicator here: it does nothing.
namespace IxroVex.Keyboard
{
    public static class Keyboard
    {
        public static void ShowIndicator()
        {
        }
    }
}
