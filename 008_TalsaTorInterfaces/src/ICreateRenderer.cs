/*
 * A named factory entry whose Create property supplies a map renderer.
 */
namespace TalsaTor.Interfaces
{
  public interface ICreateRenderer
  {
    string Name   { get; }
    IMapRenderer Create { get; }
  }
}
