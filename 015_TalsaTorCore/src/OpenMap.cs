using PrideLix.EventBroker;
using PrideLix.Utility;
using System;
using System.Windows.Forms;
using TalsaTor.Common;
using TalsaTor.Common.Properties;
using TalsaTor.Interfaces;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace TalsaTor.Core
{
  /// <summary>
  /// Command to open a map
  /// </summary>
  public class OpenMap : Command<IMap>
  {
    /// <summary>
    /// Only one source is used: a non-empty file name wins over a stream, and with neither the user
    /// is asked for a file.
    /// </summary>
    private readonly string m_fileName;
    private readonly Stream m_stream;
    private readonly bool m_ui;
    private readonly bool m_show;

    /// <summary>
    /// Command to show an open map
    /// </summary>
    /// <param name="fileName">file name of map</param>
    /// <param name="ui">should the stuff be displayed</param>
    /// <param name="show">should the map be added to the UI</param>
    public OpenMap(string fileName="", bool ui=true, bool show = true)
    {
      m_ui = ui;
      m_show = show;
      m_fileName = fileName;
    }

    /// <summary>
    /// Command to show an open map
    /// </summary>
    /// <param name="stream">stream to load map from</param>
    /// <param name="ui">show the user interface</param>
    public OpenMap(Stream stream, bool ui=true)
    {
      m_ui = ui;
      m_show = true;
      m_stream = stream;
    }

    /// <summary>
    /// Raised when a file-open event occurs
    /// </summary>
    [EventPublication(EventTopicNames.FileOpened)]
    public event EventHandler<StringEventArgs> FileOpened;

    /// <summary>
    /// Raised when a file-open event occurs
    /// </summary>
    [EventPublication(EventTopicNames.FileOpening)]
    public event EventHandler<StringEventArgs> FileOpening;

    /// <summary>
    /// Raised just before a map will start to open
    /// </summary>
    [EventPublication(EventTopicNames.MapLoading)]
    public event EventHandler<MapEventArgs> MapLoading;

    /// <summary>
    /// Raised just after a map was loaded
    /// </summary>
    [EventPublication(EventTopicNames.MapLoaded)]
    public event EventHandler<MapEventArgs> MapLoaded;

    /// <summary>
    /// Raised when there are load errors
    /// </summary>
    [EventPublication(EventTopicNames.ApplicationLoadErrors)]
    public event EventHandler<LoadErrorsEventArgs> LoadErrors;

    /// <summary>
    /// Raised when the progress form should be shown
    /// </summary>
    [EventPublication(EventTopicNames.ProgressStart)]
    public event EventHandler<ProgressParametersEventArgs> StartProgressForm;

    /// <summary>
    /// Raised when the progress form should be closed
    /// </summary>
    [EventPublication(EventTopicNames.ProgressEnd)]
    public event EventHandler StopProgressForm;

    /// <summary>
    /// Does actual work
    /// </summary>
    /// <param name="controller">data interface</param>
    public override IMap Execute(IController controller)
    {
      try
      {
        using (ActivityTracerScope ts = new ActivityTracerScope("Open Map"))
        {
          // The cursor set here is put back in the finally block on every path, early returns
          // included.
          if (m_ui) controller.MainForm.Cursor = Cursors.WaitCursor;
          // MapLoading is raised before anything is read, so no map is passed; a subscriber
          // clearing Flag cancels the open.
          if (!RaiseMapLoading(null))
            return null;

          IMap map;

          if (!m_fileName.IsNullOrEmpty())
            map = OpenFromFile(controller, m_fileName);
          else if (m_stream != null)
            map = OpenFromStream(m_stream);
          else
            map=OpenFromFile(controller);

          if (map == null)
            return null;

          // A MapLoaded subscriber can reject the map once it has been read.
          if (!RaiseMapLoaded(map))return null;

          // Maps.Contains is checked first, and HandleOpenTwice then looks the match up by ID.
          if (controller.Maps.Contains(map))
          {
            map=HandleOpenTwice(map, controller);

            if (map == null) return null;
          }

          // When show is off, the map is returned without being added to controller.Maps.
          return m_show ? controller.Execute(new ShowMap(map)) : map;
        }
      }
      catch(Exception ex)
      {
        if (m_ui) controller.UIManager.DisplayError(ex, "Error loading map file");
        else Trace.TraceError("OpenMap.Execute: Error opening map:\\r\n{0}", ex);
        return null;
      }
      finally
      {
        if(m_ui) controller.MainForm.Cursor = Cursors.Default;
      }
    }

    private IMap OpenFromStream(Stream stream)
    {
      IMap result = MapFactory.Instance.Load(stream);
      // Load errors are reported even when a map was returned, so a partial load still reaches
      // subscribers.
      if(MapFactory.Instance.LoadErrors.Count > 0)
        LoadErrors?.Invoke(this, new LoadErrorsEventArgs(MapFactory.Instance.LoadErrors));

      return result;
    }

    private IMap OpenFromFile(IController controller, string fileName="")
    {
      Trace.TraceVerbose("OpenMap.OpenFromFile: \"{0}\"", fileName);

      IMap result = null;

      if (fileName.IsNullOrEmpty())
        fileName = PromptForFileName(controller);

      if (fileName.IsNullOrEmpty()) return null;

      try
      {
        FileOpening?.Invoke(this, new StringEventArgs(fileName));
        ProgressParametersEventArgs args = new ProgressFormParameters("Loading Map...", "Loading map", Path.GetFileName(fileName), 
          Resources.FolderOpened, ProgressBarStyle.Marquee).ToEventArgs();

        StartProgressForm?.Invoke(this, args);

        // The lowercased extension, with its dot, selects the serializer and is also the key for
        // cancelling it.
        string serializer = Path.GetExtension(fileName).ToLower();

        // Cancelling the progress form asks the factory to stop that serializer; the check after
        // Load then discards whatever it returned.
        args.Form.Cancelled += (sender, ev) => MapFactory.Instance.Cancel(serializer);
        

        result = MapFactory.Instance.Load(fileName, serializer);

        if (args.Form.IsCancelled)
        {
          Trace.TraceInformation("OpenMap.OpenFromFile: progress form cancelled");
          return null;
        }

        if (MapFactory.Instance.LoadErrors.Count > 0)
          LoadErrors?.Invoke(this, new LoadErrorsEventArgs(MapFactory.Instance.LoadErrors));

        if (result == null)
        {
          Trace.TraceError("OpenMap.OpenFromFile: map is null");
          controller.UIManager.DisplayError("The map is null; no data was read. Either the file is empty or the data cannot be read by TalsaTor");
          return null;
        }

        FileOpened?.Invoke(this, new StringEventArgs(fileName));
      }
      catch (Exception ex)
      {
        Trace.TraceError("OpenMap.OpenFromFile: loading file in:\r\n{0}", ex);
        if (m_ui) controller.UIManager.DisplayError(ex, "Error loading map file");
        return null;
      }
      finally
      {
        // The progress form is closed on every path out of the try, early returns included.
        StopProgressForm?.Invoke(this, EventArgs.Empty);
      }

      return result;
    }

    /// <summary>
    /// Raises map loading event and returns flag to continue
    /// </summary>
    /// <param name="map"></param>
    /// <returns></returns>
    private bool RaiseMapLoading(IMap map)
    {
      MapEventArgs args = new MapEventArgs(map) { Flag = true };
      MapLoading?.Invoke(this, args);
      return args.Flag;
    }

    /// <summary>
    /// Raises map loaded event and returns flag to continue
    /// </summary>
    /// <param name="map"></param>
    /// <returns></returns>
    private bool RaiseMapLoaded(IMap map)
    {
      MapEventArgs args = new MapEventArgs(map) { Flag = true };
      MapLoaded?.Invoke(this, args);
      return args.Flag;
    }

    /// <summary>
    /// Same source path: answering Yes returns the map already open. Different path: the new map
    /// either gets a fresh ID or is dropped.
    /// </summary>
    private IMap HandleOpenTwice(IMap map, IController controller)
    {
      // map with same file path/filename and same id
      IMap openMap = controller.Maps.FirstOrDefault(x => x.ID == map.ID);

      // can't show the same file more than once
      if (openMap.Source == map.Source)
      {
        Trace.TraceWarning("DefaultController.OpenMap: map already open");
        if (controller.UIManager.DisplayMessage("Map already loaded", "The map you opened is already loaded. Show the map in a new window?",
          MessageBoxIcon.Question, MessageBoxButtons.YesNo) == DialogResult.Yes)
        {
          return openMap;
        }
        else
          return null;
      }

      if (controller.UIManager.DisplayMessage("Map already loaded",
        "This map has the same ID but a different path than a previously loaded map\r\n" +
        "Change the ID of the newly-loaded map?\r\n" +
        "Yes will change the ID, no will cancel loading the map.", MessageFormIcons.Question, MessageFormButtons.YesNo) == DialogResult.Yes)
      {
        map.ID = Guid.NewGuid();
      }
      else
        return null;

      return map;
    }

    /// <summary>
    /// One dialog is built lazily and shared, so the last folder and filter chosen carry over
    /// between opens.
    /// </summary>
    internal static OpenFileDialog GetOpenDialog()
    {
      if (s_ofd != null) return s_ofd;
      s_ofd = new OpenFileDialog()
      {
        Title = "Open TalsaTor Map",
        DefaultExt = "*" + Properties.Resources.ExtMapFile,
        RestoreDirectory = true,
        InitialDirectory = OS.CurrentDirectory,
        Filter = GetFilter()
      };
      return s_ofd;
    }

    private static string GetFilter()
    {
      StringBuilder filter = new StringBuilder();
      // Each serializer adds "Name|*ext|", so two serializers give "A|*.a|B|*.b|", and the
      // trailing pipe is trimmed after the loop.
      MapFactory.Instance.Serializers.ForEach(x => filter.Append(x.Name + "|*" + x.Extension + "|") );
      // With no serializers the builder is empty and Remove(-1, 1) throws.
      filter.Remove(filter.Length - 1, 1);
      return filter.ToString();
    }

    private static string PromptForFileName(IController controller)
    {
      OpenFileDialog ofd = GetOpenDialog();

      return ofd.ShowDialog(controller.MainForm) == DialogResult.OK ? ofd.FileName : null;
    }
    static OpenFileDialog s_ofd;
  }
}
