namespace TalsaTor.Interfaces
{
  // Allowing Interface Style to be get and set,
  // Are we allowing a feature to cache it's style?
  // style needs to be set before editing as well
  public interface IHasStyle
  {
    /// <summary>
    /// The style assigned to the item.
    /// </summary>
    IStyle Style { get; set; }
  }
}
