using PrideLix.EventBroker;
using PrideLix.Utility;
using System;
using TalsaTor.Common.Properties;
using TalsaTor.Interfaces;
namespace TalsaTor.Core
{
  /// <summary>
  /// Create a new map
  /// </summary>
  public class CreateMap : Command<IMap>
  {
    private string m_name;

    /// <summary>
    /// Constructure
    /// </summary>
    /// <param name="name">map name</param>
    public CreateMap(string name=null)
    {
      m_name = name;
    }

    /// <summary>
    /// Raised when create map event should happen
    /// </summary>
    [EventPublication(EventTopicNames.MapCreated)]
    public event EventHandler<MapEventArgs> MapCreated;

    /// <summary>
    /// Executes the command
    /// </summary>
    /// <param name="controller">the data manager</param>
    /// <returns></returns>
    public override IMap Execute(IController controller)
    {
      try
      {
        // The generated name is kept, so a rerun of this instance reuses the same name.
        if (m_name == null)
          m_name = controller.Maps.CreateMapName();

        IMap map = MapFactory.Instance.Create(m_name);

        // MapCreated is raised before the map is added to Maps or shown.
        MapCreated?.Invoke(this, new MapEventArgs(map));

        controller.Maps.Add(map);
        controller.ShowMap(map);
        return map;
      }
      catch(Exception ex)
      {
        // On failure the error is shown and null is returned.
        controller.UIManager.DisplayError(ex, "Error creating map");
      }

      return null;
    }
  }
}
