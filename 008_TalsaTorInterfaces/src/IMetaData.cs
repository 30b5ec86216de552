/*
 * Item metadata contract. The ExpandableObjectConverter makes a property of this type an
 * expandable node in a PropertyGrid, where Description appears under the Data category.
 */
using System.ComponentModel;

namespace TalsaTor.Interfaces
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public interface IMetaData : IHistory, IIDBase
    {
        [Category("Data")]
        [Description("The description of the item")]
        string Description { get; set; }

        // ReSharper disable once InconsistentNaming
        bool IsDirty { get; set; }
    }
}
