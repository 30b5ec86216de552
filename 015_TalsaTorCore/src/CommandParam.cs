namespace TalsaTor.Core
{
  /// <summary>
  /// Command with a parameter
  /// </summary>
  /// <typeparam name="T">Type of parameter</typeparam>
  public class CommandParam<T>: Command
  {
    /// <summary>Constructor</summary>
    /// <param name="parameter">parameter</param>
    public CommandParam(T parameter)
    {
      // Parameter stays settable so one command instance can be reused with a new value each time,
      // as AddLayer does.
      Parameter = parameter;
    }

    /// <summary>Gets/Sets parameter value</summary>
    public T Parameter { get; set; }
  }
}
