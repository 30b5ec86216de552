namespace TalsaTor2
{
    /// <summary>
    /// Marks the object that manages the main window (<see cref="UIManager"/>).
    /// </summary>
    internal interface IMainWindow
    {
    }
}
