/*
 * Selects single features; GetSelected and ClearSelected both return feature sequences.
 */
using System.Collections.Generic;

namespace TalsaTor.Interfaces
{
    public interface ISupportSelection
    {
        void Select(IFeature item);

        IEnumerable<IFeature> GetSelected();

        IEnumerable<IFeature> ClearSelected();
    }
}
