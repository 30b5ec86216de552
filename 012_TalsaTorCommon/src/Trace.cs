namespace TalsaTor
{
    /// <summary>Binds unqualified Trace calls in every TalsaTor namespace (see PrideLix.Trace).</summary>
    public abstract class Trace : PrideLix.Trace { }
}

namespace TalsaTor.Common
{
    /// <summary>The TalsaTor.Common assembly's Trace, as 015 names it.</summary>
    public abstract class Trace : PrideLix.Trace { }
}
