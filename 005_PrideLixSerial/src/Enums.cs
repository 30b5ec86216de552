namespace PrideLix.Serial
{
    public enum ProtocolType
    {
        Tcp,
        Udp,
    }

    /// <remarks>Values as System.IO.Ports.Parity.</remarks>
    public enum Parity
    {
        none,
        odd,
        even,
        mark,
        space,
    }

    /// <remarks>Values as System.IO.Ports.StopBits.</remarks>
    public enum StopBits
    {
        one = 1,
        two = 2,
        onePointFive = 3,
    }

    public enum Handshake
    {
        none,
        XonXoff,
        CtsRts,
        DsrDtr,
    }

    public enum DTRControlFlows
    {
        disable,
        enable,
        handshake,
    }

    public enum RTSControlFlows
    {
        disable,
        enable,
        handshake,
    }

    /// <summary>
    /// Text encoding of a port; Default leaves the port's own.
    /// </summary>
    public enum EncodingType
    {
        Default,
        ASCII,
        UTF8,
        Unicode,
    }
}
