    using TalsaTor.Data.FeatureModel;
    using TalsaTor.Data.StyleModel;

    namespace TalsaTor.Data.Interfaces;

    /// <summary>
    /// Interface for specifying alignment for features.
    /// </summary>
    public interface IHasAlignment
    {
        /// <summary>
        /// Settable, so alignment can be changed after creation.
        /// </summary>
        OffsetType Offset { get; set; }
    }

    /// <summary>
    /// Interface for items with a label.
    /// </summary>
    public interface IHasLabel
    {
        string Name { get; }
        /// <summary>
        /// A method rather than a property, so the style may be built on each call.
        /// </summary>
        LabelStyle GetLabelStyle();
    }
