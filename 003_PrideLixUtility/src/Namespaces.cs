/*
 * Declares four empty static classes, one in each of four namespaces under PrideLix.Utility.
 */
namespace PrideLix.Utility.Generics
{
    public static class GenericHelper
    {
    }
}

namespace PrideLix.Utility.CastExtensions
{
    public static class ObjectCastExtensions
    {
    }
}

namespace PrideLix.Utility.Events
{
    public static class EventExtensions
    {
    }
}

namespace PrideLix.Utility.WinForms
{
    public static class ControlExtensions
    {
    }
}
