/*
 * Carries one device request and its result between callers and devices: frequency, time, value,
 * status and index, plus an optional completion callback. As a WPF RoutedEventArgs, it can also
 * travel as a routed event when built with the four-argument constructor.
 */
namespace Protocol.Device.Base {
    using Protocol.Enumerations;
    using System;
    using System.Windows;

    public class BaseDeviceArgs : RoutedEventArgs {
        public event TransmitCompleteHandler TransmitComplete;

        public BaseDeviceArgs() {
        }

        public BaseDeviceArgs(Frequency freq) {
            this.Freq = freq;
        }

        public BaseDeviceArgs(Frequency freq, TransmitCompleteHandler handler) {
            this.Freq = freq;
            this.TransmitComplete += handler;
        }

        public BaseDeviceArgs(string sender, Frequency freq, TransmitCompleteHandler handler, RoutedEvent e) : base(e) {
            this.Freq = freq;
            this.Sender = sender;
            this.TransmitComplete += handler;
        }

        /// <summary>
        /// Invokes the callback with this args object itself, so a handler reads the results from
        /// it; does nothing when no handler was attached.
        /// </summary>
        public void NotifyTransmitComplete() {
            if (this.TransmitComplete != null) {
                this.TransmitComplete(this);
            }
        }

        public string Sender { get; set; }

        public Frequency Freq { get; set; }

        public int Time { get; set; }

        public uint Value { get; set; }

        public DataStatus CommandStatus { get; set; }

        public uint Index { get; set; }

        public delegate void TransmitCompleteHandler(object args);
    }
}
