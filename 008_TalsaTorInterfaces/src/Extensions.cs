/*
 * Extension helpers for looking up plugins by ID, for a stack of input handlers on a map view, and
 * for clearing a map's identities. Input handlers are chained through their Base property:
 * PushInputHandler puts a handler on top of the current one, PopInputHandler terminates the top
 * handler and falls back to its Base, and ClearInputHandler terminates the top handler and drops
 * the whole chain. Views that do not implement IHaveInput are left unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using TalsaTor.Geographic;
using TalsaTor.Interfaces.UI;

namespace TalsaTor.Interfaces
{
  public static class Extensions
  {
    /// <summary>
    /// Returns default(T) when no plugin of type T has the ID, which is null for reference types.
    /// </summary>
    public static T GetPlugin<T>(this List<IPlugin> plugins, System.Guid id) where T : IPlugin => plugins.OfType<T>().FirstOrDefault(x => x.ID == id);

    public static IPlugin GetPlugin(this List<IPlugin> plugins, System.Guid id) => plugins.FirstOrDefault(x => x.ID == id);

    public static bool SetInputHandler(this IMapView view, IInputHandler handler)
    {
      var input = view as IHaveInput;
      if(input == null) return false;
      input.InputHandler = handler;
      return true;
    }

    /// <summary>
    /// Returns false, and leaves the handler's Base untouched, when the view takes no input.
    /// </summary>
    public static bool PushInputHandler(this IMapView view, IInputHandler handler)
    {
      var input = view as IHaveInput;
      if(input == null) return false;
      handler.Base = input.InputHandler;
      input.InputHandler = handler;
      return true;
    }

    public static void PopInputHandler(this IMapView view, IInputHandler handler = null)
    {
      var inputs = view as IHaveInput;
      if(inputs is null) return;
      if(inputs.InputHandler == null) return;
      inputs.InputHandler.Terminate();
      // With no argument the top handler is popped; with one, it is popped only if it is the top
      // handler.
      if(handler == null) inputs.InputHandler = inputs.InputHandler.Base;
      else if(inputs.InputHandler == handler) inputs.InputHandler = inputs.InputHandler.Base;
      if(inputs.InputHandler != null) view.Cursor = inputs.InputHandler.Cursor;
    }

    public static void ClearInputHandler(this IMapView view)
    {
      var inputs = view as IHaveInput;
      if(inputs is null) return;
      if(inputs.InputHandler != null) inputs.InputHandler.Terminate();
      inputs.InputHandler = null;
    }

    public static List<ILayer> AddItem(this List<ILayer> list, ILayer item)
    {
      if(item != null) list.Add(item);
      return list;
    }

    public static void ShowFeature(this IMapView view, IFeature feature)
    {
      if(feature == null) return;
      // Inflate(100, 100) widens the view beyond the feature's own bounds before it is shown.
      Extents extents = feature.Extents.Clone().Inflate(100, 100);
      view.Viewport.Extents = extents;
      view.RefreshGraphics();
    }

    public static IMap ToTemplate(this IMap map)
    {
      // Only the map's own Layers collection is reset; ToTemplate and NewIDs differ only in the
      // Source they set.
      foreach(var layer in map.Layers) layer.ID = System.Guid.Empty;
      map.ID = System.Guid.Empty;
      map.Source = "Template";
      return map;
    }

    public static IMap NewIDs(this IMap map)
    {
      foreach(var layer in map.Layers) layer.ID = System.Guid.Empty;
      map.ID = System.Guid.Empty;
      map.Source = string.Empty;
      return map;
    }
  }
}
