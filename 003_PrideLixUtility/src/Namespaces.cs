using System;
using System.Reflection;
using System.Windows.Forms;

namespace PrideLix.Utility.Generics
{
    public static class GenericHelper
    {
        /// <summary>Exchanges the two values.</summary>
        public static void Swap<T>(ref T a, ref T b)
        {
            var t = a;
            a = b;
            b = t;
        }
    }
}

namespace PrideLix.Utility.CastExtensions
{
    public static class ObjectCastExtensions
    {
        /// <summary>The value as T, or default(T) when it is not a T.</summary>
        public static T CastAs<T>(this object value) => value is T result ? result : default(T);
    }
}

namespace PrideLix.Utility.Events
{
    public static class EventExtensions
    {
        /// <summary>Raises the event if it has handlers.</summary>
        public static void Raise<T>(this EventHandler<T> handler, object sender, T e) where T : EventArgs => handler?.Invoke(sender, e);
    }
}

namespace PrideLix.Utility.WinForms
{
    public static class ControlExtensions
    {
        /// <summary>Turns double buffering of a control on or off (the property is protected).</summary>
        public static void SetDoubleBuffered(this Control control, bool value)
            => typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(control, value);
    }
}
