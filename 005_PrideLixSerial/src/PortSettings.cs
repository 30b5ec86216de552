/*
 * Serializable, observable settings that describe a port to open: a shared name, then either
 * serial line parameters or a network endpoint. Each serial property setter raises PropertyChanged
 * through the base class, so bound views see edits. NetworkPortSettings uses auto-properties and
 * raises the event only for Name. ToXml serialises the runtime type, and Clone gives a shallow
 * copy detached from listeners.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

namespace PrideLix.Serial
{
    /// <summary>
    /// Base of the port settings: the name the port is shared under.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://PrideLix.ca/SerialSettings")]
    public abstract class PortSettings : INotifyPropertyChanged, ICloneable
    {
        private string nameField;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Name
        {
            get => nameField;
            set
            {
                nameField = value;
                // The event is raised after the store, so handlers that read Name see the new
                // value. It is raised even when the value is unchanged.
                RaisePropertyChanged("Name");
            }
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            // The null-conditional call skips both the invoke and the event-args allocation when
            // nobody is listening.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The settings as XML, written as their own type.
        /// </summary>
        public string ToXml()
        {
            using (var writer = new StringWriter())
            {
                // GetType() rather than the abstract base type lets the serializer see the derived
                // class's own properties.
                new XmlSerializer(GetType()).Serialize(writer, this);
                return writer.ToString();
            }
        }

        /// <summary>
        /// A copy of the same type, without the PropertyChanged listeners.
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone is shallow. That is enough for the fields shown here, which are
            // strings, enums and numbers.
            var clone = (PortSettings)MemberwiseClone();
            // Without this the copy would share the original's delegate, and edits to the copy
            // would notify the original's subscribers.
            clone.PropertyChanged = null;
            return clone;
        }
    }

    /// <summary>
    /// Settings of a serial port.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://PrideLix.ca/SerialSettings")]
    public abstract class SerialSettings : PortSettings
    {
        private string portField;
        /// <summary>
        /// Together with the fields below, the defaults give 9600 baud, 8 data bits, no parity, one
        /// stop bit and no handshake.
        /// </summary>
        private uint baudField = 9600;
        private Parity parityField = Parity.none;
        private int dataBitsField = 8;
        private StopBits stopBitsField = StopBits.one;
        private Handshake handshakeField = Handshake.none;
        private bool discardNullField;
        private int readBufferSizeField = 4096;
        private int receivedBytesThresholdField = 1;

        /// <summary>
        /// The port to open, e.g. COM3 or /dev/ttyUSB0.
        /// </summary>
        public string Port
        {
            get => portField;
            set { portField = value; RaisePropertyChanged("Port"); }
        }

        /// <summary>
        /// Being unsigned keeps negative rates out; there is no other range check.
        /// </summary>
        public uint Baud
        {
            get => baudField;
            set { baudField = value; RaisePropertyChanged("Baud"); }
        }

        public Parity Parity
        {
            get => parityField;
            set { parityField = value; RaisePropertyChanged("Parity"); }
        }

        public int DataBits
        {
            get => dataBitsField;
            set { dataBitsField = value; RaisePropertyChanged("DataBits"); }
        }

        public StopBits StopBits
        {
            get => stopBitsField;
            set { stopBitsField = value; RaisePropertyChanged("StopBits"); }
        }

        public Handshake Handshake
        {
            get => handshakeField;
            set { handshakeField = value; RaisePropertyChanged("Handshake"); }
        }

        public bool DiscardNull
        {
            get => discardNullField;
            set { discardNullField = value; RaisePropertyChanged("DiscardNull"); }
        }

        public int ReadBufferSize
        {
            get => readBufferSizeField;
            set { readBufferSizeField = value; RaisePropertyChanged("ReadBufferSize"); }
        }

        public int ReceivedBytesThreshold
        {
            get => receivedBytesThresholdField;
            // The event name string must match the property name, or bindings listening for
            // ReceivedBytesThreshold will not update.
            set { receivedBytesThresholdField = value; RaisePropertyChanged("ReceivedBytesThreshold"); }
        }
    }

    /// <summary>
    /// Settings of a TCP or UDP endpoint.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://PrideLix.ca/SerialSettings")]
    public class NetworkPortSettings : PortSettings
    {
        /// <summary>
        /// IP address or resolvable name.
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// Unlike SerialSettings.Port, this is a numeric network port, and it is not range-checked.
        /// </summary>
        public int Port { get; set; }

        /// <summary>
        /// Connection timeout in milliseconds.
        /// </summary>
        public int Timeout { get; set; } = 5000;

        public uint RxBufferSize { get; set; } = 8192;

        /// <summary>
        /// New settings default to TCP.
        /// </summary>
        public ProtocolType Protocol { get; set; } = ProtocolType.Tcp;
    }
}
