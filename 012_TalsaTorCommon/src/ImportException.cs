using System;

namespace TalsaTor.Common
{
    /// <summary>
    /// An import failed; the message is shown to the user as it is.
    /// </summary>
    [Serializable]
    public class ImportException : Exception
    {
        public ImportException(string message) : base(message)
        {
        }
    }
}
