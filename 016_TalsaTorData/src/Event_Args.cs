// ReSharper disable once CheckNamespace
namespace TalsaTor.Data
{
    #region Using Directives

    using System;
    using System.Drawing;

    #endregion

    /// <summary>
    /// Carries a LocationType with an event; the property is settable, so args made with the
    /// parameterless constructor can have it assigned later.
    /// </summary>
    [Serializable]
    public class LocationEventArgs : EventArgs
    {
        [System.Diagnostics.DebuggerStepThrough]
        public LocationEventArgs()
        {
        }

        [System.Diagnostics.DebuggerStepThrough]
        public LocationEventArgs(LocationType location)
        {
            Location = location;
        }

        public LocationType Location { get; set; }
    }

    /// <summary>
    /// Point is a value type, so these args hold a copy of the point passed in.
    /// </summary>
    [Serializable]
    public class PointEventArgs : EventArgs
    {
        /// <summary>
        /// With no argument, Point keeps its default value of (0,0).
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public PointEventArgs()
        {
        }

        [System.Diagnostics.DebuggerStepThrough]
        public PointEventArgs(Point point)
        {
            Point = point;
        }

        public Point Point { get; set; }
    }
}
