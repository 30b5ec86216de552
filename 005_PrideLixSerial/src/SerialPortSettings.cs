using PrideLix.Utility;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.XPath;

namespace PrideLix.Serial
{
    /// <remarks/>
    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [CLSCompliant(false)]
    [XmlType(Namespace = "http://PrideLix.ca/SerialSettings")]
    [XmlRoot(ElementName = "Settings", Namespace = "http://PrideLix.ca/SerialSettings", IsNullable = false)]

    public class SerialPortSettings : SerialSettings, ICloneable
    {
        private DTRControlFlows dTRControlField;
        private bool dTRControlFieldSpecified;
        private RTSControlFlows rTSControlField;
        private bool rTSControlFieldSpecified;
        private bool outCTSField;
        private bool outCTSFieldSpecified;
        private bool outDSRField;
        private bool outDSRFieldSpecified;
        private bool dSRSensitiveField;
        private bool dSRSensitiveFieldSpecified;
        private bool txContinueOnXOffField;
        private bool txContinueOnXOffFieldSpecified;
        private bool outXField;
        private bool outXFieldSpecified;
        private bool inXField;
        private bool inXFieldSpecified;
        private bool replaceErrorCharField;
        private bool replaceErrorCharFieldSpecified;
        private bool abortOnErrorField;
        private bool abortOnErrorFieldSpecified;
        private sbyte xonCharField;
        private bool xonCharFieldSpecified;
        private sbyte xoffCharField;
        private bool xoffCharFieldSpecified;
        private sbyte errorCharField;
        private bool errorCharFieldSpecified;
        private sbyte eOFCharField;
        private bool eOFCharFieldSpecified;
        private sbyte eVTCharField;
        private bool eVTCharFieldSpecified;

        /// <summary>
        /// Gets or sets a value indicating whether the Data Terminal Ready (DTR) signal is enabled
        /// during serial communication.
        /// </summary>
        /// <value>
        /// <code>true</code> if the DTR signal is enabled; otherwise, <code>false</code>.
        /// </value>
        /// <exception cref="System.IO.IOException">An attempt to set the control failed.— Or the stream is closed.</exception>
        /// <remarks> Possible values are: (0="disable", 1="enable", 2="handshake")</remarks>
        /// <remarks/>
        public DTRControlFlows DTRControl
        {
            get
            {
                return this.dTRControlField;
            }
            set
            {
                this.dTRControlField = value;
                this.RaisePropertyChanged("DTRControl");
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool DTRControlSpecified
        {
            get
            {
                return this.dTRControlFieldSpecified;
            }
            set
            {
                this.dTRControlFieldSpecified = value;
                this.RaisePropertyChanged("DTRControlSpecified");
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether the Request to Send (RTS) signal is enabled during serial communication.
        /// </summary>
        /// <exception cref="InvalidOperationException">The Handshake property is one of the following values:
        /// <code>System.IO.Ports.Handshake.RequestToSend</code> or
        /// <code>System.IO.Ports.Handshake.RequestToSendXOnXOff</code>. </exception>
        /// <exception cref="System.IO.IOException">An attempt to set the control failed.— Or the stream is closed. </exception>
        /// <remarks>Possible values are: (0="disable", 1="enable", 2="handshake") </remarks>
        /// <remarks/>
        public RTSControlFlows RTSControl
        {
            get
            {
                return this.rTSControlField;
            }
            set
            {
                this.rTSControlField = value;
                this.RaisePropertyChanged("RTSControl");
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool RTSControlSpecified
        {
            get
            {
                return this.rTSControlFieldSpecified;
            }
            set
            {
                this.rTSControlFieldSpecified = value;
                this.RaisePropertyChanged("RTSControlSpecified");
            }
        }


        /// <summary>
        /// Gets or sets a value that enables the Clear-to-Send (CTS) circuit.
        /// </summary>
        /// <exception cref="InvalidOperationException">The Handshake property is set and the Handshake
        /// property is set to <code>System.IO.Ports.Handshake.RequestToSend</code> or
        /// <code>System.IO.Ports.Handshake.RequestToSendXOnXOff</code>. </exception>
        /// <remarks> The OutCTS/OutDSR/RTSEnable are initialized by the Port 1st.
        ///   It is kind of weird, but sometimes you have to close and re-open the port to get it to work again. </remarks>
        /// <remarks/>
        public bool OutCTS
        {
            get
            {
                return this.outCTSField;
            }
            set
            {
                this.outCTSField = value;
                this.RaisePropertyChanged("OutCTS");
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool OutCTSSpecified
        {
            get
            {
                return this.outCTSFieldSpecified;
            }
            set
            {
                this.outCTSFieldSpecified = value;
                this.RaisePropertyChanged("OutCTSSpecified");
            }
        }


        /// <summary>
        /// Enables RS-232 Data Set Ready (DSR) signal.
        /// </summary>
        /// <exception cref="InvalidOperationException">The Handshake property is set and the Handshake
        /// property is set to <code>System.IO.Ports.Handshake.RequestToSend</code> or
        /// <code>System.IO.Ports.Handshake.RequestToSendXOnXOff</code>. </exception>
        /// <remarks>  The OutCTS/OutDSR/RTSEnable are initialized by the Port 1st. </remarks>
        /// <remarks/>
        public bool OutDSR
        {
            get
            {
                return this.outDSRField;
            }
            set
            {
                this.outDSRField = value;
                this.RaisePropertyChanged("OutDSR");
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool OutDSRSpecified
        {
            get
            {
                return this.outDSRFieldSpecified;
            }
            set
            {
                this.outDSRFieldSpecified = value;
                this.RaisePropertyChanged("OutDSRSpecified");
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether the serial driver is sensitive to the state of the Data Set
        /// Ready (DSR) signal.
        /// </summary>
        public bool DSRSensitive
        {
            get
            {
                return this.dSRSensitiveField;
            }
            set
            {
                this.dSRSensitiveField = value;
                this.RaisePropertyChanged("DSRSensitive");
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool DSRSensitiveSpecified
        {
            get
            {
                return this.dSRSensitiveFieldSpecified;
            }
            set
            {
                this.dSRSensitiveFieldSpecified = value;
                this.RaisePropertyChanged("DSRSensitiveSpecified");
            }
        }


        /// <summary>
        /// Gets or sets a value that enables a write operation to continue when the
        /// System.IO.Ports.SerialPort.XOffChar character has been received.
        /// </summary>
        /// <exception cref="InvalidOperationException">The Handshake property is set and the Handshake property
        /// is set to <code>System.IO.Ports.Handshake.XOnXOff</code> or
        /// <code>System.IO.Ports.Handshake.RequestToSendXOnXOff</code>.</exception>
        /// <exception cref="System.IO.IOException">The stream is closed.</exception>
        /// <remarks/>
        public bool TxContinueOnXOff
        {
            get
            {
                return this.txContinueOnXOffField;
            }
            set
            {
                this.txContinueOnXOffField = value;
                this.RaisePropertyChanged("TxContinueOnXOff");
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool TxContinueOnXOffSpecified
        {
            get
            {
                return this.txContinueOnXOffFieldSpecified;
            }
            set
            {
                this.txContinueOnXOffFieldSpecified = value;
                this.RaisePropertyChanged("TxContinueOnXOffSpecified");
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether the XON/XOFF protocol is used when transmitting data.
        /// </summary>
        /// <exception cref="InvalidOperationException">The Handshake property is set and the Handshake property
        /// is set to <code>System.IO.Ports.Handshake.XOnXOff</code> or
        /// <code>System.IO.Ports.Handshake.RequestToSendXOnXOff</code>.</exception>
        /// <remarks/>
        public bool OutX
        {
            get
            {
                return this.outXField;
            }
            set
            {
                this.outXField = value;
                this.RaisePropertyChanged("OutX");
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool OutXSpecified
        {
            get
            {
                return this.outXFieldSpecified;
            }
            set
            {
                this.outXFieldSpecified = value;
                this.RaisePropertyChanged("OutXSpecified");
            }
        }


        /// <summary>
        /// Gets or sets a value that enables the XON/XOFF protocol when receiving data.
        /// </summary>
        /// <exception cref="InvalidOperationException">The Handshake property is set and the Handshake property
        /// is set to <code>System.IO.Ports.Handshake.XOnXOff</code> or
        /// <code>System.IO.Ports.Handshake.RequestToSendXOnXOff</code>. </exception>
        /// <remarks/>
        public bool InX
        {
            get
            {
                return this.inXField;
            }
            set
            {
                this.inXField = value;
                this.RaisePropertyChanged("InX");
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool InXSpecified
        {
            get
            {
                return this.inXFieldSpecified;
            }
            set
            {
                this.inXFieldSpecified = value;
                this.RaisePropertyChanged("InXSpecified");
            }
        }


        /// <summary>
        /// Gets or sets a value that enables the replacement of bytes with parity errors with a specified value.
        /// </summary>
        /// <remarks/>
        public bool ReplaceErrorChar
        {
            get
            {
                return this.replaceErrorCharField;
            }
            set
            {
                this.replaceErrorCharField = value;
                this.RaisePropertyChanged("ReplaceErrorChar");
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool ReplaceErrorCharSpecified
        {
            get
            {
                return this.replaceErrorCharFieldSpecified;
            }
            set
            {
                this.replaceErrorCharFieldSpecified = value;
                this.RaisePropertyChanged("ReplaceErrorCharSpecified");
            }
        }


        /// <summary>
        /// Gets or sets a value that determines if the serial driver terminates all read and write
        /// operations when a communication error occurs.
        /// </summary>
        /// <remarks/>
        public bool AbortOnError
        {
            get
            {
                return this.abortOnErrorField;
            }
            set
            {
                this.abortOnErrorField = value;
                this.RaisePropertyChanged("AbortOnError");
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool AbortOnErrorSpecified
        {
            get
            {
                return this.abortOnErrorFieldSpecified;
            }
            set
            {
                this.abortOnErrorFieldSpecified = value;
                this.RaisePropertyChanged("AbortOnErrorSpecified");
            }
        }


        /// <summary>
        /// Gets or sets the value used to resume transmission when using software flow control.
        /// </summary>
        /// <remarks/>
        public sbyte XonChar
        {
            get
            {
                return this.xonCharField;
            }
            set
            {
                this.xonCharField = value;
                this.RaisePropertyChanged("XonChar");
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool XonCharSpecified
        {
            get
            {
                return this.xonCharFieldSpecified;
            }
            set
            {
                this.xonCharFieldSpecified = value;
                this.RaisePropertyChanged("XonCharSpecified");
            }
        }


        /// <summary>
        /// Gets or sets the value used to suspend transmission when using software flow control.
        /// </summary>
        /// <remarks/>
        public sbyte XoffChar
        {
            get
            {
                return this.xoffCharField;
            }
            set
            {
                this.xoffCharField = value;
                this.RaisePropertyChanged("XoffChar");
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool XoffCharSpecified
        {
            get
            {
                return this.xoffCharFieldSpecified;
            }
            set
            {
                this.xoffCharFieldSpecified = value;
                this.RaisePropertyChanged("XoffCharSpecified");
            }
        }

        /// <summary>
        /// Gets or sets the value used to replace corrupted data when a parity error occurs.
        /// </summary>
        /// <remarks/>
        public sbyte ErrorChar
        {
            get
            {
                return this.errorCharField;
            }
            set
            {
                this.errorCharField = value;
                this.RaisePropertyChanged("ErrorChar");
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool ErrorCharSpecified
        {
            get
            {
                return this.errorCharFieldSpecified;
            }
            set
            {
                this.errorCharFieldSpecified = value;
                this.RaisePropertyChanged("ErrorCharSpecified");
            }
        }


        /// <summary>
        /// Gets or sets a value that signals the end of file (EOF) character.
        /// </summary>
        /// <remarks> 0x04 </remarks>
        public sbyte EOFChar
        {
            get
            {
                return this.eOFCharField;
            }
            set
            {
                this.eOFCharField = value;
                this.RaisePropertyChanged("EOFChar");
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool EOFCharSpecified
        {
            get
            {
                return this.eOFCharFieldSpecified;
            }
            set
            {
                this.eOFCharFieldSpecified = value;
                this.RaisePropertyChanged("EOFCharSpecified");
            }
        }


        /// <summary>
        /// Gets or sets a value that specifies the character used to signal an event when the pin is changed.
        /// </summary>
        /// <remarks/>
        public sbyte EVTChar
        {
            get
            {
                return this.eVTCharField;
            }
            set
            {
                this.eVTCharField = value;
                this.RaisePropertyChanged("EVTChar");
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool EVTCharSpecified
        {
            get
            {
                return this.eVTCharFieldSpecified;
            }
            set
            {
                this.eVTCharFieldSpecified = value;
                this.RaisePropertyChanged("EVTCharSpecified");
            }
        }


        /// <summary>
        /// Initialize no-handshaking settings.
        /// </summary>
        public static SerialPortSettings HandshakeNone = new SerialPortSettings()
        {
            OutCTS = false,
            OutCTSSpecified = true,
            OutDSR = false,
            OutDSRSpecified = true,
            OutX = false,
            OutXSpecified = true,
            InX = false,
            InXSpecified = true,
            RTSControl = RTSControlFlows.enable,
            RTSControlSpecified = true,
            DTRControl = DTRControlFlows.enable,
            DTRControlSpecified = true,
            TxContinueOnXOff = true,
            TxContinueOnXOffSpecified = true,
            DSRSensitive = false,
            DSRSensitiveSpecified = true,
            Handshake = Serial.Handshake.none,
        };

        /// <summary>
        /// Initialize xon/xoff handshaking settings.
        /// </summary>
        public static SerialPortSettings HandshakeXonXoff = new SerialPortSettings()
        {
            OutCTS = false,
            OutCTSSpecified = true,
            OutDSR = false,
            OutDSRSpecified = true,
            OutX = true,
            OutXSpecified = true,
            InX = true,
            InXSpecified = true,
            RTSControl = RTSControlFlows.enable,
            RTSControlSpecified = true,
            DTRControl = DTRControlFlows.enable,
            DTRControlSpecified = true,
            TxContinueOnXOff = true,
            TxContinueOnXOffSpecified = true,
            DSRSensitive = false,
            DSRSensitiveSpecified = true,
            XonChar = 17, // DC1
            XoffChar = 19, // DC3
            Handshake = Serial.Handshake.XonXoff,
        };

        /// <summary>
        /// Initialize CTS/RTS handshaking settings.
        /// </summary>
        public static SerialPortSettings HandshakeCtsRts = new SerialPortSettings()
        {
            OutCTS = true,
            OutCTSSpecified = true,
            OutDSR = false,
            OutDSRSpecified = true,
            OutX = false,
            OutXSpecified = true,
            InX = false,
            InXSpecified = true,
            RTSControl = RTSControlFlows.handshake,
            RTSControlSpecified = true,
            DTRControl = DTRControlFlows.enable,
            DTRControlSpecified = true,
            TxContinueOnXOff = true,
            TxContinueOnXOffSpecified = true,
            DSRSensitive = false,
            DSRSensitiveSpecified = true,
            Handshake = Serial.Handshake.CtsRts,
        };

        /// <summary>
        /// Initialize DSR/DTR handshaking settings.
        /// </summary>
        public static SerialPortSettings HandshakeDsrDtr = new SerialPortSettings()
        {
            OutCTS = false,
            OutCTSSpecified = true,
            OutDSR = true,
            OutDSRSpecified = true,
            OutX = false,
            OutXSpecified = true,
            InX = false,
            InXSpecified = true,
            RTSControl = RTSControlFlows.enable,
            RTSControlSpecified = true,
            DTRControl = DTRControlFlows.handshake,
            DTRControlSpecified = true,
            TxContinueOnXOff = true,
            TxContinueOnXOffSpecified = true,
            DSRSensitive = false,
            DSRSensitiveSpecified = true,
            Handshake = Serial.Handshake.DsrDtr,
        };

        public SerialPortSettings()
        {
            Baud = 19200;

            OutCTS = true; // true is good.
            OutDSR = true; // true is good.
            DTRControl = DTRControlFlows.handshake;
            DSRSensitive = true; // true is good.
            TxContinueOnXOff = true; // true is good.
            OutX = true; // default.
            InX = true; // default.
            ReplaceErrorChar = true; // default.

            RTSControl = RTSControlFlows.handshake; // take control of it.
            AbortOnError = true; // Failure to do so may result in an unrecoverable application state.

            XonChar = 17; // DC1
            XoffChar = 19; // DC3
            ErrorChar = 21; // NAK
            EOFChar = 4; // EOT
            EVTChar = 0; // NULL
        }

        public SerialPortSettings(string name, uint baud = 19200): this()
        {
            Name = name;
            Port = name;
            Baud = baud;
        }
        public override string ToString()
        {
            return $"Serial Port Settings:\r\n" + ToXml();
        }

        public SerialPortSettings Clone()
        {
            return base.Clone() as SerialPortSettings;
        }
    }
}
