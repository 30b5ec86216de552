/*
 * Lets a property read or write a field keyed by its own name, filled in by CallerMemberName; a
 * null collection gives the default on read and ignores writes.
 */
using System.Runtime.CompilerServices;
using TalsaTor.Interfaces;

namespace TalsaTor.Data
{
  public static class FieldHelper
  {
    public static T Get<T>(this IFieldCollection fields, T def = default (T), [CallerMemberName] string name = "") => fields == null ? def : fields.Get<T>(name, def);

    public static void Set(this IFieldCollection fields, object value, [CallerMemberName] string name = "")
    {
      if (fields == null)
        return;
      fields.Set(name, value);
    }
  }
}
