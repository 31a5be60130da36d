// Stand-in for the handheld's RFID driver (IxroVex.RFID.RFIDDriver, vendor device code): it powers
// the reader and gives its serial port. Here the driver is always installed, Enable/Disable only
// switch a flag, and the reader behind ComPort is the native stand-in stubs/MedioSTX.
namespace IxroVex.RFID
{
    public class RFIDDriver
    {
        public RFIDDriver()
        {
            IsInstalled = true;
            ComPort = 1;
        }

        public bool IsInstalled { get; private set; }

        public bool IsEnabled { get; private set; }

        public int ComPort { get; private set; }

        public void Enable()
        {
            IsEnabled = true;
        }

        public void Disable()
        {
            IsEnabled = false;
        }
    }
}
