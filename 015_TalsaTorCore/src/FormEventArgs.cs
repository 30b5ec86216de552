using System;
using System.Diagnostics;
using PrideLix.EventBroker;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
    /// <summary>Custom EventArgs primarily created for Form Loading and Form Resizing events.</summary>
    public class FormEventArgs : EventArgs<IControl>
    {
        /// <summary>Default class constructor.</summary>
        [DebuggerStepThrough]
        public FormEventArgs() { }

        /// <summary>Construct instance of <see cref="FormEventArgs" /> with the specified form.</summary>
        /// <param name="control">Control for the event.</param>
        [DebuggerStepThrough]
        public FormEventArgs(IControl control) : base(control) { }

        /// <summary>Control associated with the event handled.</summary>
        public IControl Control => Value;
    }
}
