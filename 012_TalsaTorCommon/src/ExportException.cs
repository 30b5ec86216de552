using System;

namespace TalsaTor.Common
{
    /// <summary>
    /// An export failed; the message is shown to the user as it is.
    /// </summary>
    [Serializable]
    public class ExportException : Exception
    {
        public ExportException(string message) : base(message)
        {
        }
    }
}
