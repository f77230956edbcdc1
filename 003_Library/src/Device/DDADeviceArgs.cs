/*
 * Adds a DDA register and status to the base device arguments; two constructors set the frequency
 * themselves, and the others forward it to base constructors.
 */
using Protocol.Device.Base;
using Protocol.Enumerations;

using System.Windows;

namespace Protocol.Device
{
    public class DDADeviceArgs : BaseDeviceArgs
    {
        public DDARegister Register { get; set; }

        public DDAStatus Status { get; set; }

        public DDADeviceArgs()
        {
            Freq = Frequency.FREQ_0_CYCLE;
        }

        public DDADeviceArgs(Frequency freq)
        {
           // The parameterless base constructor runs implicitly first, so no handler is set here.
           Freq = freq;
        }

        public DDADeviceArgs(Frequency freq, TransmitCompleteHandler handler) : base(freq, handler)
        {
        }

        public DDADeviceArgs(string sender, Frequency freq, TransmitCompleteHandler handler, RoutedEvent e) : base(sender, freq, handler, e)
        {
        }
    }
}
