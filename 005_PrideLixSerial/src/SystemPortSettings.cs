using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace PrideLix.Serial
{
    /// <remarks/>
    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [CLSCompliant(false)]
    [XmlType(Namespace = "http://PrideLix.ca/SerialSettings")]
    [XmlRoot(Namespace = "http://PrideLix.ca/SerialSettings", IsNullable = true)]
    public class SystemPortSettings : SerialSettings
    {
        private bool breakStateField;
        private bool dtrEnableField;
        private EncodingType encodingField;
        private string newLineField;
        private sbyte parityReplaceField;
        private int readTimeoutField;
        private bool rtsEnableField;
        private int writeBufferSizeField;
        private int writeTimeoutField;

        public SystemPortSettings()
        {
            Baud = 9600;
            DiscardNull = false;
            DtrEnable = false;
            Handshake = Serial.Handshake.none;
            NewLine = "\n";
            ParityReplace = 99;
            ReadBufferSize = 4096;
            ReadTimeout = -1;
            ReceivedBytesThreshold = 1;
            RtsEnable = false;
            WriteBufferSize = 2048;
            WriteTimeout = -1;
            Encoding = EncodingType.ASCII;
        }
        public SystemPortSettings(string name, uint baud = 9600) : this()
        {
            Name = name;
            Port = name;
            Baud = baud;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the serial port is in a break state.
        /// </summary>
        public bool BreakState
        {
            get
            {
                return breakStateField;
            }
            set
            {
                breakStateField = value;
                RaisePropertyChanged("BreakState");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Data Terminal Ready (DTR) signal is enabled during
        /// serial communication.
        /// </summary>
        public bool DtrEnable
        {
            get
            {
                return dtrEnableField;
            }
            set
            {
                dtrEnableField = value;
                RaisePropertyChanged("DtrEnable");
            }
        }

        /// <summary>
        /// Gets or sets the byte encoding for pre- and post-transmission conversion of text. for the
        /// <see cref="SerialPort.Encoding"/>.
        /// </summary>
        public EncodingType Encoding
        {
            get
            {
                return encodingField;
            }
            set
            {
                encodingField = value;
                RaisePropertyChanged("Encoding");
            }
        }

        /// <summary>
        /// Gets or sets the value used to interpret the end of a call to the System.IO.Ports.SerialPort.ReadLine()
        /// and System.IO.Ports.SerialPort.WriteLine(System.String) methods.
        /// </summary>
        public string NewLine
        {
            get
            {
                return newLineField;
            }
            set
            {
                newLineField = value;
                RaisePropertyChanged("NewLine");
            }
        }


        /// <summary>
        /// Gets or sets a value that enables the replacement of bytes with parity errors with a speci-fied value.
        /// </summary>
        public sbyte ParityReplace
        {
            get
            {
                return parityReplaceField;
            }
            set
            {
                parityReplaceField = value;
                RaisePropertyChanged("ParityReplace");
            }
        }

        /// <summary>
        /// Gets or sets the number of milliseconds before a time-out occurs when a read operation does not
        /// finish.
        /// </summary>
        public int ReadTimeout
        {
            get
            {
                return readTimeoutField;
            }
            set
            {
                readTimeoutField = value;
                RaisePropertyChanged("ReadTimeout");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Request to Send (RTS) signal is enabled during
        /// serial communication.
        /// </summary>
        public bool RtsEnable
        {
            get
            {
                return rtsEnableField;
            }
            set
            {
                rtsEnableField = value;
                RaisePropertyChanged("RtsEnable");
            }
        }

        /// <summary>
        /// Gets or sets the size of the serial port write buffer.
        /// </summary>
        public int WriteBufferSize
        {
            get
            {
                return writeBufferSizeField;
            }
            set
            {
                writeBufferSizeField = value;
                RaisePropertyChanged("WriteBufferSize");
            }
        }


        /// <summary>
        /// Gets or sets the number of milliseconds before a time-out occurs when a write operation does not
        /// finish.
        /// </summary>
        public int WriteTimeout
        {
            get
            {
                return writeTimeoutField;
            }
            set
            {
                writeTimeoutField = value;
                RaisePropertyChanged("WriteTimeout");
            }
        }

    }
}
