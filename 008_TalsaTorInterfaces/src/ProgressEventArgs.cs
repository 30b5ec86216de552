/*
 * Progress event data with an integer value, an optional user state that serves as the message
 * when it is a string, and a Cancel flag that a handler can set.
 */
using System;
using System.Diagnostics;
using System.Runtime;

namespace TalsaTor.Interfaces
{
  public class ProgressEventArgs : EventArgs
  {
    [DebuggerStepThrough]
    public ProgressEventArgs()
    {
      Value = 0;
    }

    /// <summary>
    /// The cast to object routes the message to the (int, object) constructor; without it, the call
    /// would resolve to this constructor itself.
    /// </summary>
    [DebuggerStepThrough]
    [TargetedPatchingOptOut("Performance critical to inline this type of method across NGen image boundaries")]
    public ProgressEventArgs(int value, string message = null) : this(value, (object)message) { }

    [DebuggerStepThrough]
    [TargetedPatchingOptOut("Performance critical to inline this type of method across NGen image boundaries")]
    public ProgressEventArgs(int value, object userState = null)
    {
      Value = value;
      UserState = userState;
    }

    public int Value { get; internal set; }

    public object UserState { get; internal set; }

    /// <summary>
    /// Null whenever UserState is not a string.
    /// </summary>
    public string Message => UserState as string;

    public bool Cancel { get; set; }
  }
}
