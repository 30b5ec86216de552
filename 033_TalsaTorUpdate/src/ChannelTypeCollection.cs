using System;
using System.Collections.Generic;

namespace TalsaTor.Update
{
    /// <summary>
    /// The update channels a configuration knows.
    /// </summary>
    [Serializable]
    public class ChannelTypeCollection : List<ChannelType>
    {
        public ChannelTypeCollection()
        {
        }

        public ChannelTypeCollection(IEnumerable<ChannelType> channels)
            : base(channels)
        {
        }
    }
}
