/*
 * Exposes deleted features, hidden from PropertyGrid, and an Undelete call that returns one
 * feature.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace TalsaTor.Interfaces
{
    public interface ISupportUndo
    {
        [Browsable(false)]
        IEnumerable<IFeature> Deleted { get; }

        IFeature Undelete();
    }
}
