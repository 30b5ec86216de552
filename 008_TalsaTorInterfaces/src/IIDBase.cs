/*
 * Identity shared by many items: a Guid ID and a name.
 */
using System;

namespace TalsaTor.Interfaces
{
  public interface IIDBase
  {
    Guid ID { get; set; }

    string Name { get; set; }
  }
}
