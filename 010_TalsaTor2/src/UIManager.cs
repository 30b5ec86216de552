/*
 * UIManager wraps the application's MainForm and its DockPanel so the rest of the program can
 * open, find and show docked windows, dialogs and messages through the IUIManager, IForm and
 * IControl interfaces. Window requests either activate an existing DockContent or wrap a plain
 * Control in a GenericForm that is then shown in the dock panel, and lookups filter the panel's
 * Contents. It also reads and writes the docking layout and the form settings files, and builds
 * menu items and tool strips for import, export, print, map and tool plugins whose click handlers
 * run the plugin against the Controller. One progress form is shared across nested start and end
 * progress events by keeping a reference count and a stack of saved parameters. Most property
 * setters and dialogs run through InvokeIfRequired on the main form, while most getters read it
 * directly.
 */
using PrideLix.Utility;
using PrideLix.WorkItem;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

using TalsaTor.Common;
using TalsaTor.CommonUI;
using TalsaTor.Controller;
using TalsaTor.Controls;
using TalsaTor.Core;

using WeifenLuo.WinFormsUI.Docking;
using Interfaces = TalsaTor.Interfaces;
using IForm = TalsaTor.Interfaces.IForm;
using MessageBox = System.Windows.Forms.MessageBox;

namespace TalsaTor2
{
  /// <summary>
  /// This class tracks the docked windows in the main interface
  /// </summary>
  internal class UIManager : Interfaces.IUIManager, IMainWindow, Interfaces.IForm, Interfaces.IControl, Interfaces.IControllable
  {
    /// <summary>
    /// The main form that every window, dialog, IForm property and the Controller property forward
    /// to.
    /// </summary>
    private readonly MainForm m_form;
    /// <summary>
    /// Static, so it is shared by every UIManager. LoadFormSettings fills it at most once, and
    /// SaveFormSettings reads it, so SaveFormSettings needs LoadFormSettings to have run first.
    /// </summary>
    private static FormSettings s_settings;
    /// <summary>
    /// The one progress form shared by all nested Start events; null while no progress is being
    /// displayed.
    /// </summary>
    private Interfaces.IProgressForm m_progressForm;
    /// <summary>
    /// Number of Start events not yet matched by an End. The progress form is closed once this
    /// drops to zero or below.
    /// </summary>
    private int m_progressFormReferenceCount = 0;
    /// <summary>
    /// Parameters of outer progress operations, saved when a nested Start reuses the form and
    /// restored last-in-first-out by StopProgressForm.
    /// </summary>
    private readonly Stack<Interfaces.IProgressFormParameters> m_paramStack = new Stack<Interfaces.IProgressFormParameters>();

    /// <summary>
    /// Default Constructor
    /// </summary>
    /// <param name="form">MainForm</param>
    public UIManager( MainForm form ) => m_form = form;

    /// <summary>
    /// Exposes the wrapped form through its IMainForm interface.
    /// </summary>
    public Interfaces.IMainForm MainForm { get => m_form; }

    /// <summary>
    /// A DockContent is activated in the dock panel through the static OpenWindow, a plain WinForms
    /// Form is shown modeless with the main form as owner, and anything else gives null. An
    /// exception is reported through DisplayError and also gives null.
    /// </summary>
    public Interfaces.IForm OpenWindow( Interfaces.IForm form )
    {
      try
      {
        // DockContent is a WinForms Form, so it has to be tested first; otherwise it would fall
        // into the Form branch and be shown as an owned floating window instead of inside the dock
        // panel.
        if ( form is DockContent )
          return OpenWindow( m_form.DockPanel, form as DockContent ) as Interfaces.IForm;
        else if ( form is System.Windows.Forms.Form )
        {
          ( form as System.Windows.Forms.Form ).Show( m_form );
          return form;
        }
        else
          return null;
      }
      catch ( Exception ex )
      {
        DisplayError( ex, "Error opening window" );
        return null;
      }
    }

    /// <summary>
    /// Defaults used by the shorter control overloads: dockable in all areas, opened as a document,
    /// no icon.
    /// </summary>
    public Interfaces.IForm OpenWindow( Interfaces.IControl control ) => OpenWindow( control, Interfaces.DockAreas.All, Interfaces.DockState.Document, null );
    public Interfaces.IForm OpenWindow( Interfaces.IControl control, Interfaces.DockState state ) => OpenWindow( control, Interfaces.DockAreas.All, state, null );
    public Interfaces.IForm OpenWindow( Interfaces.IControl control, Interfaces.DockAreas areas, Interfaces.DockState state ) => OpenWindow( control, areas, state, null );
    /// <summary>
    /// The control is cast to a WinForms Control, so an IControl that is not one becomes null and
    /// no window is made. The new window gets this UIManager's Controller.
    /// </summary>
    public Interfaces.IForm OpenWindow( Interfaces.IControl control, Interfaces.DockAreas areas, Interfaces.DockState state, System.Drawing.Icon icon )
      => OpenWindow( m_form.DockPanel, control as System.Windows.Forms.Control, areas, state, icon, this.Controller );

    /// <summary>
    /// Takes the same path as OpenWindow(IForm): the form is activated or shown right away, not
    /// only created.
    /// </summary>
    public Interfaces.IForm CreateWindow( Interfaces.IForm form )
    {
      try
      {
        if ( form is DockContent )
          return OpenWindow( m_form.DockPanel, form as DockContent ) as Interfaces.IForm;
        else if ( form is System.Windows.Forms.Form )
        {
          ( form as System.Windows.Forms.Form ).Show( m_form );
          return form;
        }
        else
          return null;
      }
      catch ( Exception ex )
      {
        DisplayError( ex, "Error opening window" );
        return null;
      }
    }

    /// <summary>
    /// Unlike the OpenWindow control overloads, these build the GenericForm around the control but
    /// do not show it in the dock panel; the caller must show it.
    /// </summary>
    public Interfaces.IForm CreateWindow( Interfaces.IControl control ) => CreateWindow( control, Interfaces.DockAreas.All, Interfaces.DockState.Document, null );
    public Interfaces.IForm CreateWindow( Interfaces.IControl control, Interfaces.DockState state ) => CreateWindow( control, Interfaces.DockAreas.All, state, null );
    public Interfaces.IForm CreateWindow( Interfaces.IControl control, Interfaces.DockAreas areas, Interfaces.DockState state ) => CreateWindow( control, areas, state, null );
    /// <summary>
    /// Same cast as OpenWindow: a control that is not a WinForms Control yields null.
    /// </summary>
    public Interfaces.IForm CreateWindow( Interfaces.IControl control, Interfaces.DockAreas areas, Interfaces.DockState state, System.Drawing.Icon icon )
      => CreateWindow( control as System.Windows.Forms.Control, areas, state, icon, this.Controller );


    /// <summary>
    /// Shows the given window modally with the main form as owner and returns its result. Null
    /// input, or input that is not a Form, is traced and gives DialogResult.None.
    /// </summary>
    public System.Windows.Forms.DialogResult Prompt( System.Windows.Forms.IWin32Window form )
    {
      var result = System.Windows.Forms.DialogResult.None;
      if ( form == null )
      {
        Trace.TraceError( "UIManager.Prompt: Error: form is null in UIManager3:Prompt" );
        return result;
      }
      System.Windows.Forms.Form theform = form as System.Windows.Forms.Form;
      if ( theform == null )
      {
        Trace.TraceError( "UIManager.Prompt: Error: form cannot be cast to Form in UIManager3:Prompt" );
        return result;
      }
      // The lambda writes the captured local, which is then returned as the dialog result.
      m_form.InvokeIfRequired( x => result = theform.ShowDialog( x ) );
      return result;
    }

    /// <summary>
    /// Builds a MapForm for the map inside InvokeIfRequired, hooks its FormClosing handler and
    /// shows it in the dock panel. ProgressUpdate is raised with empty arguments after each step,
    /// three times in all, so subscribers can advance a progress display. On an exception the error
    /// is shown and null is returned.
    /// </summary>
    public Interfaces.IMapForm ShowMap( Interfaces.IMap map )
    {
      try
      {
        MapForm f = null;
        m_form.InvokeIfRequired( x =>
          {
            f = new MapForm( this.Controller, map );
            ProgressUpdate?.Invoke( this, new Interfaces.ProgressEventArgs() );
            // Hooked before Show, so the save prompt in MapForm_FormClosing covers every close of
            // this window.
            f.FormClosing += MapForm_FormClosing;
            ProgressUpdate?.Invoke( this, new Interfaces.ProgressEventArgs() );
            f.Show( m_form.DockPanel );
            ProgressUpdate?.Invoke( this, new Interfaces.ProgressEventArgs() );
          },
          true
        );
        return f;
      }
      catch ( Exception ex )
      {
        DisplayError( ex, "UIManager.ShowMap: Error showing map" );
        return null;
      }
    }

    /// <summary>
    /// First docked IForm whose hosted Control is a T, subclasses included because the test uses
    /// "is"; null when none matches.
    /// </summary>
    public Interfaces.IForm FindControl<T>() where T : Interfaces.IControl => this.FindControls<T>().FirstOrDefault();

    public IEnumerable<Interfaces.IForm> FindControls<T>() where T : Interfaces.IControl => m_form.DockPanel.Contents.OfType<Interfaces.IForm>().Where( x => x.Control is T );

    public Interfaces.IForm FindControl( Type type ) => FindControls( type ).FirstOrDefault();

    /// <summary>
    /// Matches the control's exact runtime type, so unlike FindControls&lt;T&gt; a subclass of type
    /// does not match. Forms with no Control are skipped.
    /// </summary>
    public IEnumerable<Interfaces.IForm> FindControls( Type type )
        => m_form.DockPanel.Contents.OfType<Interfaces.IForm>().Where( x => x.Control != null && x.Control.GetType() == type );

    /// <summary>
    /// Matches on the window's own type, not on the control it hosts.
    /// </summary>
    public T FindWindow<T>() where T : class, Interfaces.IForm => m_form.DockPanel.Contents.OfType<T>().FirstOrDefault();

    public IEnumerable<T> FindWindows<T>() where T : class, Interfaces.IForm => m_form.DockPanel.Contents.OfType<T>();

    /// <summary>
    /// Compares Map by reference, so only windows showing this very map instance are returned.
    /// </summary>
    public IEnumerable<Interfaces.IMapForm> FindWindows( Interfaces.IMap map )
        => this.FindWindows<Interfaces.IMapForm>().Where( x => x.Map == map );

    /// <summary>
    /// Prefers an activated window showing the map and otherwise takes the first one showing it.
    /// For example, with two windows on the same map where only the second is activated, the second
    /// is returned; with none, null.
    /// </summary>
    public Interfaces.IMapForm FindWindow( Interfaces.IMap map )
    {
      Trace.Assert( map != null );
      var items = this.FindWindows<Interfaces.IMapForm>();
      return items?.FirstOrDefault( x => x.Map == map && x.IsActivated ) ?? items?.FirstOrDefault( x => x.Map == map );
    }
    /// <summary>
    /// The panel's active document cast to T; null when there is no active document or it is not a
    /// T.
    /// </summary>
    public T Active<T>() where T : class, Interfaces.IForm => m_form.DockPanel.ActiveDocument as T;

    /// <summary>
    /// Reuses the first docked T unless it has been disposed, and otherwise creates a new T and
    /// gives it this Controller. A new window is not shown here; the caller or the dock panel that
    /// asked for it places it. On an exception the error is shown and null is returned.
    /// </summary>
    public T FindOrCreateWindow<T>() where T : class, Interfaces.IForm, Interfaces.IControllable, new()
    {
      try
      {
        var t = this.FindWindow<T>();
        if ( t == null || ( ( t is System.Windows.Forms.Control ) && ( t as System.Windows.Forms.Control ).IsDisposed ) || t == null )
        {
          t = new T();
          t.SetController( this.Controller );
        }
        return t;
      }
      catch ( Exception ex )
      {
        DisplayError( ex, "Error finding window" );
        return default(T);
      }
    }

    /// <summary>
    /// Displays a generic error with a description and an exception for more information.
    /// </summary>
    /// <param name="ex">The exception thrown.</param>
    /// <param name="format">The format of the description.</param>
    /// <param name="list">Parameters.</param>
    public void DisplayError( Exception ex, string format, params object[] list )
    {
      // Frame 1 is the method that called DisplayError, and its class and method names prefix the
      // trace line, e.g. "UIManager.ImportActivated: Importing from plugin X".
      StackTrace t = new StackTrace();
      MethodBase m = t.GetFrame( 1 ).GetMethod();
      String method = m.Name;
      String classname = m.ReflectedType.Name;
      // The list has to supply every placeholder in format, since String.Format throws otherwise,
      // before anything is traced or shown.
      var message = String.Format( format, list );
      if ( ex == null )
        Trace.TraceError( "{0}.{1}: {2}", classname, method, message );
      else
        Trace.TraceError( "{0}.{1}: {2}\r\n{3}", classname, method, message, ex );
      // The error box is shown through the main form; when an exception is given, it is passed
      // along so its details can be shown with the message.
      m_form.InvokeIfRequired( form =>
                                 {
                                   if ( ex == null )
                                     MessageForm.Show( form, Properties.Resources.Caption_Error, message, Interfaces.MessageFormIcons.Error );
                                   else
                                     MessageForm.Show( form, Properties.Resources.Caption_Error, message, ex, Interfaces.MessageFormIcons.Error );
                                 }
      );
    }
    /// <summary>
    /// Calls through the IUIManager interface with a null exception, so only the formatted message
    /// is traced and shown.
    /// </summary>
    public void DisplayError( string format, params object[] list ) => ( ( Interfaces.IUIManager )( this ) ).DisplayError( null, format, list );

    /// <summary>
    /// Shows a MessageForm owned by the main form and returns the button the user pressed; the
    /// lambda writes the captured result.
    /// </summary>
    public System.Windows.Forms.DialogResult DisplayMessage( String title,
                                     String message,
                                     Interfaces.MessageFormIcons icon = Interfaces.MessageFormIcons.Information,
                                     Interfaces.MessageFormButtons buttons = Interfaces.MessageFormButtons.OK )
    {
      var result = System.Windows.Forms.DialogResult.None;
      m_form.InvokeIfRequired( x => result = MessageForm.Show( m_form, title, message, icon, buttons ), true );

      return result;
    }

    /// <summary>
    /// Same as the overload above, but with a custom icon image instead of one of the
    /// MessageFormIcons values.
    /// </summary>
    public System.Windows.Forms.DialogResult DisplayMessage( String title, String message, System.Drawing.Icon icon, Interfaces.MessageFormButtons buttons = Interfaces.MessageFormButtons.OK )
    {
      var result = System.Windows.Forms.DialogResult.None;
      m_form.InvokeIfRequired( x => result = MessageForm.Show( m_form, title, message, icon, buttons ), true );
      return result;
    }

    /// <summary>
    /// The WinForms MessageBox icon and buttons are converted with ToMFI and ToMFB before being
    /// passed to MessageForm, and the owner is the form handed to the lambda.
    /// </summary>
    public System.Windows.Forms.DialogResult DisplayMessage( String title, String message, System.Windows.Forms.MessageBoxIcon icon, System.Windows.Forms.MessageBoxButtons buttons )
    {
      var result = System.Windows.Forms.DialogResult.None;
      m_form.InvokeIfRequired( x => result = MessageForm.Show( x, title, message, icon.ToMFI(), buttons.ToMFB() ), true );
      return result;
    }

    /// <summary>
    /// Shows the window modally, with the form handed to the lambda as owner, and returns its
    /// result.
    /// </summary>
    public System.Windows.Forms.DialogResult ShowDialogWindow( System.Windows.Forms.IWin32Window window )
    {
      var result = System.Windows.Forms.DialogResult.None;
      m_form.InvokeIfRequired( x => result = ( window as System.Windows.Forms.Form ).ShowDialog( x ), true );
      return result;
    }

    /// <summary>
    /// Shows the window modeless, with the form handed to the lambda as owner.
    /// </summary>
    public void ShowWindow( System.Windows.Forms.IWin32Window window ) => m_form.InvokeIfRequired( x => ( window as System.Windows.Forms.Form ).Show( x ) );

    /// <summary>
    /// The PromptForm's "don't show again" state is read from the static DontShowThisAgain after
    /// ShowDialog returns, so it reflects the prompt just closed.
    /// </summary>
    public System.Windows.Forms.DialogResult Prompt( string caption, string message, System.Windows.Forms.MessageBoxButtons messageBoxButtons, System.Windows.Forms.MessageBoxIcon messageBoxIcon, out bool dontShowAgain )
    {
      var result = PromptForm.ShowDialog( this.MainForm, caption, message, messageBoxButtons, messageBoxIcon );
      dontShowAgain = PromptForm.DontShowThisAgain;
      return result;
    }

    /// <summary>
    /// Forwards to OpenWindow(IForm), dropping the returned form.
    /// </summary>
    public void ShowWindow( IForm form ) => OpenWindow( form );

    /// <summary>
    /// Forward to ShowDialogWindow and ShowWindow so they can serve under these interface names.
    /// </summary>
    public System.Windows.Forms.DialogResult ShowDialog( System.Windows.Forms.IWin32Window dialog ) => ShowDialogWindow( dialog );

    public void Show( System.Windows.Forms.IWin32Window dialog ) => ShowWindow( dialog );

    /// <summary>
    /// Gets or sets the title of a form.
    /// </summary>
    public String Text
    {
      // The getter reads the form directly, while the setter goes through InvokeIfRequired.
      get => m_form.Text;

      set => m_form.InvokeIfRequired( x => x.Text = value );
    }

    /// <summary>
    /// Gets or sets the icon of a form.
    /// </summary>
    public System.Drawing.Icon Icon
    {
      // Same split as Text: direct read, write through InvokeIfRequired.
      get => m_form.Icon;

      set => m_form.InvokeIfRequired( x => x.Icon = value );
    }
    /// <summary>
    /// Not tied to the main form; it holds whatever the assembly sets it to.
    /// </summary>
    public Interfaces.IControl Control { get; internal set; }

    /// <summary>
    /// These calls and the setters below are passed to the main form through InvokeIfRequired.
    /// </summary>
    public void BringToFront() => m_form.InvokeIfRequired( x => x.BringToFront() );
    public void Activate() => m_form.InvokeIfRequired( x => x.Activate() );
    public bool TopMost
    {
      get => m_form.TopMost;
      set => m_form.InvokeIfRequired( x => x.TopMost = value );
    }
    public System.Windows.Forms.FormWindowState WindowState
    {
      get => m_form.WindowState;
      set => m_form.InvokeIfRequired( x => x.WindowState = value );
    }

    public System.Windows.Forms.Cursor Cursor
    {
      get => m_form.Cursor;
      set => m_form.InvokeIfRequired( x => x.Cursor = value );
    }

    /// <summary>
    /// Tag and Update act on the form directly, without InvokeIfRequired.
    /// </summary>
    public object Tag { get => m_form.Tag; set => m_form.Tag = value; }
    public void Update() => m_form.Update();

    public void Close() => m_form.InvokeIfRequired( x => x.Close() );

    public System.Drawing.Rectangle DisplayRectangle
    {
      get => m_form.DisplayRectangle;
    }


    /// <summary>
    /// The Controller lives on the main form, so every window this class creates and every plugin
    /// handler uses whatever the main form holds at the time.
    /// </summary>
    public Interfaces.IController Controller
    {
      get => m_form.Controller;
    }

    /// <summary>
    /// Replaces the main form's Controller and always reports true.
    /// </summary>
    public bool SetController( Interfaces.IController controller )
    {
      m_form.Controller = controller;
      return true;
    }

    /// <summary>
    /// Gets the path of the docking layout file.
    /// </summary>
    static string DockingLayoutFile { get => Paths.Expand( Properties.Settings.Default.DockingLayoutFileName.Trim() ); }


    /// <summary>
    /// Reads the docking layout, preferring the local file and falling back to the global one. When
    /// neither exists, the panel keeps its current layout. On a read failure the error is traced,
    /// the user is told, and the local layout file is deleted, so the next start falls back to the
    /// global file or to no layout file at all. Layout is resumed on every path.
    /// </summary>
    internal void LoadLayout( DockPanel dockPanel )
    {
      dockPanel.SuspendLayout( true );

      /// Load a local file
      var file = UIManager.DockingLayoutFile;
      // The local file is tried first, so a user's saved layout wins over the global default.
      if ( !System.IO.File.Exists( file ) )
      {
        // Could not find the layout file, try loading the global layout file
        file = Paths.Expand( Properties.Settings.Default.GlobalDockingLayoutFileName.Trim() );
        if ( !System.IO.File.Exists( file ) )
        {
          // Layout must be resumed before this early return, or the panel would stay suspended.
          dockPanel.ResumeLayout( true, true );
          return;
        }
      }

      try
      {
        // The dock panel calls LoadForm with each persisted content name to get the window to
        // place there.
        dockPanel.LoadFromXml( file, x => LoadForm( x ) );
      }
      catch ( Exception ex )
      {
        Trace.TraceError( "UIManager.LoadLayout: error loading UI Layout:\r\n{0}", ex );
        DisplayMessage( "Alert", "Resetting window layout", System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxButtons.OK );
        // Deletes only the local layout file; the global file is kept.
        UIManager.ResetLayout();
      }
      dockPanel.ResumeLayout( true, true );
    }

    /// <summary>
    /// Turns a persisted content name into a window for the dock panel.
    /// </summary>
    IDockContent LoadForm( string name )
    {
      // Persisted names may carry the "TalsaTor.Controls." namespace prefix. Stripping it lets
      // both forms of the name match the cases below.
      name = name.Replace( "TalsaTor.Controls.", "" );

      // LayersForm and PropertyForm are reused or created. MapForm names give null, so map windows
      // are not rebuilt from the layout. Any other name is looked up among the plugins.
      switch ( name )
      {
      case "LayersForm": return this.FindOrCreateWindow<LayersForm>();
      case "PropertyForm": return this.FindOrCreateWindow<PropertyForm>();
      case "MapForm": return null;

      default:
        return LoadFromPlugin( name );
      }
    }

    /// <summary>
    /// Finds the first plugin whose Type equals the name. Only an ILoadForm plugin yields content,
    /// and only when its Load result is an IDockContent; content that is IControllable is handed
    /// the Controller. In every other case the result is null.
    /// </summary>
    IDockContent LoadFromPlugin( string name )
    {
      IDockContent content = null;
      var plugin = m_form.Controller.Plugins.Find( x => x.Type == name );
      if ( plugin == null )
        return null;

      if ( plugin is Interfaces.ILoadForm )
        content = ( plugin as Interfaces.ILoadForm ).Load( m_form.Controller ) as IDockContent;

      if ( content is Interfaces.IControllable control )
        control?.SetController( m_form.Controller );
      return content;
    }

    /// <summary>
    /// Saves the current Docking Layout.
    /// </summary>
    internal static void SaveLayout( DockPanel dockPanel ) => dockPanel.SaveAsXml( DockingLayoutFile );

    /// <summary>
    /// Deletes the current Docking Layout.
    /// </summary>
    internal static void ResetLayout() => FileSystem.DeleteFile( DockingLayoutFile );

    #region Form Settings

    /// <summary>
    /// Gets the path of the form settings file.
    /// </summary>
    static string FormSettingsFile { get => Paths.Expand( Properties.Settings.Default.FormSettingsFileName ); }

    /// <summary>
    /// Loads the form settings from file and applies them to the form.
    /// </summary>
    internal static void LoadFormSettings( System.Windows.Forms.Form mainForm )
    {
      // The Load handler reads s_settings when it runs, after the code below has filled it, so the
      // settings are applied both now and again once the form has loaded.
      mainForm.Load += ( s, e ) => s_settings.Apply( mainForm );
      try
      {
        // Settings are read from disk only once per process; later calls reuse the same object.
        if ( s_settings == null )
          s_settings = FormSettings.Load( UIManager.FormSettingsFile );
      }
      catch
      {
      }
      // When the file is missing or could not be read, since the catch above swallows every error,
      // default settings are used.
      if ( s_settings == null )
        s_settings = new FormSettings();
      s_settings.Apply( mainForm );
    }

    /// <summary>
    /// Saves the form settings to file.
    /// </summary>
    internal static void SaveFormSettings( System.Windows.Forms.Form mainForm )
    {
      // Captures the form's current state into the shared settings, then writes them to the file;
      // s_settings has to be non-null, so LoadFormSettings must have run first.
      s_settings.Save( mainForm );
      s_settings.ToFile( FormSettingsFile );
    }

    /// <summary>
    /// Deletes the form settings file.
    /// </summary>
    internal static void ResetFormSettings() => FileSystem.DeleteFile( FormSettingsFile );
    #endregion

    /// <summary>
    /// Sets up the import plugins. Finds all the import plugins and makes buttons for them on the toolbar
    /// </summary>
    /// <param name="pluginManager">the plugin manager</param>
    /// <param name="importMenuItem">the menu item to which to add the plugins</param>
    internal void SetupImportPlugins( Interfaces.IPluginManager pluginManager, System.Windows.Forms.ToolStripDropDownItem importMenuItem )
    {
      // Only Visible import plugins, in ascending Index order. Each becomes a menu item with a
      // 32-pixel icon above its text and the plugin in Tag, which ImportActivated reads back.
      var plugins = pluginManager.GetPlugins<Interfaces.IImportPlugin>().Where( x => x.Visible ).OrderBy( x => x.Index );
      // Count() runs the query once, and the foreach below runs it again.
      Trace.TraceInformation( "UIManager.SetupImportPlugins: {0} import plugins", plugins.Count() );
      foreach ( var plugin in plugins )
      {
        // Each plugin has its own try, so one whose icon or properties throw is traced and left
        // off the menu while the rest are still added.
        try
        {
          var item = new System.Windows.Forms.ToolStripMenuItem()
          {
            Image = plugin.Icon.ToImage( 32 ),
            Text = plugin.Name,
            ToolTipText = plugin.Description,
            TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText,
            ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None,
            Tag = plugin
          };

          item.Click += this.ImportActivated;
          importMenuItem.DropDownItems.Add( item );
        }
        catch ( Exception ex )
        {
          Trace.TraceError( "UIManager.SetupImportPlugins: Error loading {0}:\r\n{1}", plugin.Name, ex );
        }
      }
    }

    /// <summary>
    /// Setup the export plugins and add them to this form's
    /// export menu item
    /// </summary>
    internal void SetupExportPlugins( Interfaces.IPluginManager pluginManager, System.Windows.Forms.ToolStripDropDownItem exportMenuItem )
    {
      // Same scheme as the import plugins: Visible only, in Index order, plugin kept in Tag for
      // ExportActivated.
      var plugins = pluginManager.GetPlugins<Interfaces.IExportPlugin>().Where( x => x.Visible ).OrderBy( x => x.Index );
      Trace.TraceInformation( "UIManager.SetupExportPlugins: {0} export plugins", plugins.Count() );
      foreach ( var plugin in plugins )
      {
        try
        {
          var item = new System.Windows.Forms.ToolStripMenuItem()
          {
            Image = plugin.Icon.ToImage( 32 ),
            Text = plugin.Name,
            ToolTipText = plugin.Description,
            TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText,
            ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None,
            Tag = plugin
          };
          item.Click += this.ExportActivated;
          exportMenuItem.DropDownItems.Add( item );
        }
        catch ( Exception ex )
        {
          Trace.TraceError( "UIManager.SetupExportPlugins: error setting up {0}:\r\n{1}", plugin, ex );
        }
      }
    }

    /// <summary>
    /// Setup the print plugins and add them to this form's
    /// print menu item
    /// </summary>
    internal void SetupPrintPlugins( Interfaces.IPluginManager pluginManager, System.Windows.Forms.ToolStripDropDownItem menuItem )
    {
      // Unlike import and export, print plugins are not filtered by Visible.
      var plugins = pluginManager.GetPlugins<Interfaces.IPrintPlugin>().OrderBy( x => x.Index );
      Trace.TraceInformation( "UIManager.SetupPrintPlugins: {0} print plugins", plugins.Count() );
      foreach ( var plugin in plugins )
      {
        try
        {
          var item = new System.Windows.Forms.ToolStripMenuItem()
          {
            Image = plugin.Icon.ToImage( 32 ),
            Text = plugin.Name,
            ToolTipText = plugin.Description,
            TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText,
            ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None,
            Tag = plugin
          };
          item.Click += this.PrintActivated;
          menuItem.DropDownItems.Add( item );
        }
        catch ( Exception ex )
        {
          Trace.TraceError( "UIManager.SetupPrintPlugins: error setting up {0}:\r\n{1}", plugin, ex );
        }
      }
    }

    internal void SetupMapPlugins( Interfaces.IPluginManager pluginManager, System.Windows.Forms.ToolStripDropDownItem menuItem )
    {
      // Index is read through the IPlugin interface; map plugins are not filtered by Visible
      // either.
      var plugins = pluginManager.GetPlugins<Interfaces.IMapPlugin>().OrderBy( x => ( x as Interfaces.IPlugin ).Index );
      Trace.TraceInformation( "UIManager.SetupMapPlugins: {0} map plugins", plugins.Count() );
      foreach ( var plugin in plugins )
      {
        try
        {
          var item = new System.Windows.Forms.ToolStripMenuItem()
          {
            Image = plugin.Icon.ToImage( 32 ),
            Text = plugin.Name,
            ToolTipText = plugin.Description,
            TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText,
            ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None,
            Tag = plugin
          };
          item.Click += this.MapActivated;
          menuItem.DropDownItems.Add( item );
        }
        catch ( Exception ex )
        {
          Trace.TraceError( "UIManager.SetupMapPlugins: error setting up {0}:\r\n{1}", plugin, ex );
        }
      }
    }

    /// <summary>
    /// Tool plugins are grouped into one TNToolStrip per category, and an empty category becomes
    /// "System". A strip is found by its Text among the tab's direct controls and created, docked
    /// left, the first time its category appears. For example, A(Index 1, "Edit"), B(2, "") and
    /// C(3, "Edit") give an "Edit" strip with A then C and a "System" strip with B.
    /// </summary>
    internal void SetupToolPlugins( Interfaces.IPluginManager pluginManager, System.Windows.Forms.TabPage toolTab )
    {
      var plugins = pluginManager.GetPlugins<Interfaces.IToolPlugin>().OrderBy( x => x.Index );
      Trace.TraceInformation( "UIManager.SetupToolPlugins: {0} tool plugins", plugins.Count() );
      foreach ( var plugin in plugins )
      {
        try
        {
          string category = plugin.Category.IsNullOrEmpty() ? "System" : plugin.Category;
          var toolBox = toolTab.Controls.OfType<TNToolStrip>().FirstOrDefault( y => y.Text == category );
          if ( toolBox == null )
          {
            toolBox = new TNToolStrip()
            {
              Text = category,
              Name = category,
              Dock = System.Windows.Forms.DockStyle.Left,
              LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow,
              CanOverflow = true
            };

            toolTab.Controls.Add( toolBox );
          }

          // Buttons may move to the strip's overflow menu when space runs out; the plugin is kept
          // in Tag for ToolActivated.
          var item = new System.Windows.Forms.ToolStripButton()
          {
            Text = plugin.Name,
            Image = plugin.Icon.ToImage( 32 ),
            Tag = plugin,
            ToolTipText = plugin.Description,
            TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText,
            ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None,
            Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded
          };

          item.Click += this.ToolActivated;
          toolBox.Items.Add( item );
        }
        catch ( Exception ex )
        {
          Trace.TraceError( "UIManager.SetupToolPlugins: error setting up {0}:\r\n{1}", plugin, ex );
        }
      }
    }



    /// <summary>
    /// When the toolstrip is clicked, activate the tool.
    /// </summary>
    /// <param name="sender">a ToolStrip</param>
    /// <param name="e">Event</param>
    void ImportActivated( object sender, EventArgs e )
    {
      // The whole import runs inside an ActivityTracerScope named "Import".
      using ( new ActivityTracerScope( "Import" ) )
      {
        var item = sender as System.Windows.Forms.ToolStripItem;
        if ( item == null )
        {
          Trace.TraceError( "UIManager.ImportActivated: ToolStripItem is null" );
          return;
        }

        var plugin = item.Tag as Interfaces.IImportPlugin;
        if ( plugin == null )
        {
          Trace.TraceError( "UIManager.ImportActivated: plugin is null after clicking menu item {0}", item.Name );
          return;
        }

        // An import always needs an active map, so one is created first when there is none.
        if ( this.Controller.Maps.Active.IsNullOrEmpty() )
          this.Controller.Execute( new CreateMap() );
        try
        {
          Trace.TraceVerbose( "UIManager.ImportActivated: Execute import plugin \"{0}\"", plugin.Name );
          // A null or empty result from the plugin is treated as nothing imported and ends the
          // handler without a message.
          var layers = plugin.Import( Controller, "", true );
          if ( layers == null || layers.Count == 0 )
          {
            Trace.TraceInformation( "UIManager.ImportActivated layer is null after import from {0}", plugin.Name );
            return;
          }

          // A single layer is added straight into the active map.
          var target = Controller.Maps.Active as Interfaces.ILayerContainer;
          if ( layers.Count > 1 )
          {
            // Two or more layers are collected under a new GroupLayer, which is added to the map
            // first so AddLayers places them inside it.
            target = new GroupLayer();
            Controller.Maps.Active.Add( target as Interfaces.ILayer );
          }
          // AddLayers runs in the work item's DoWork while this modal marquee progress dialog is
          // shown, and success is read after ShowDialog returns.
          var progressform = new ProgressFormWorkItem( "Importing Layer", "Importing Layer", Properties.Resources.LayerAdd_32x, System.Windows.Forms.ProgressBarStyle.Marquee );
          var success = true;
          progressform.DoWork += ( se, ev ) =>
          {
            success = Controller.Execute( new AddLayers( target, layers ) );
          };
          progressform.ShowDialog( this.MainForm );
          if ( !success )
            DisplayError( "Error adding layers:\r\n{0}", layers.Select( x => "   " + x.Name ).Aggregate( ( c, n ) => c + ", " + n ) );
        }
        catch ( Exception ex )
        {
          DisplayError( ex, "Importing from plugin {0}", plugin.Name );
        }
      }
    }

    /// <summary>
    /// When the toolstrip is clicked, activate the tool.
    /// </summary>
    /// <param name="sender">a ToolStrip</param>
    /// <param name="e">Event</param>
    void ExportActivated( object sender, EventArgs e )
    {
      // Same checks as ImportActivated: the sender must be a ToolStripItem and its Tag an
      // IExportPlugin, or the failure is only traced.
      using ( new ActivityTracerScope( "Export" ) )
      {
        var item = sender as System.Windows.Forms.ToolStripItem;
        if ( item == null )
        {
          Trace.TraceError( "UIManager.ExportActivated: Error: ToolStripItem is null in myExportMenuItem_Click" );
          return;
        }

        var plugin = item.Tag as Interfaces.IExportPlugin;
        if ( plugin == null )
        {
          Trace.TraceError( "UIManager.ExportActivated: Error: plugin is null in myExportMenuItem_Click" );
          return;
        }

        try
        {
          Trace.TraceVerbose( "UIManager.ExportActivated: Execute export plugin \"{0}\"", plugin.Name );
          // The export plugin gets the Controller, an empty string and null; any exception it
          // throws is shown to the user.
          plugin.Export( this.Controller, "", null );
        }
        catch ( Exception ex )
        {
          DisplayError( ex, "Error exporting to plugin {0}", plugin.Name );
        }
      }
    }

    /// <summary>
    /// When the toolstrip is clicked, activate the tool.
    /// </summary>
    /// <param name="sender">a ToolStrip</param>
    /// <param name="e">Event</param>
    void PrintActivated( object sender, EventArgs e )
    {
      // Same pattern as the other handlers, with the active map handed to the print plugin.
      using ( new ActivityTracerScope( "Print" ) )
      {
        var item = sender as System.Windows.Forms.ToolStripItem;
        if ( item == null )
        {
          Trace.TraceError( "UIManager.PrintActivated: Error: ToolStripItem is null" );
          return;
        }

        var plugin = item.Tag as Interfaces.IPrintPlugin;
        if ( plugin == null )
        {
          Trace.TraceError( "UIManager.PrintActivated: Error: plugin is null" );
          return;
        }

        try
        {
          Trace.TraceVerbose( "UIManager.PrintActivated: Execute print plugin \"{0}\"", plugin.Name );
          // Pass map in to print plugin
          plugin.Execute( this.Controller.Maps.Active );
        }
        catch ( Exception ex )
        {
          DisplayError( ex, "Error printing with plugin {0}", plugin.Name );
        }
      }
    }

    /// <summary>
    /// When the toolstrip is clicked, activate the tool.
    /// </summary>
    /// <param name="sender">a ToolStrip</param>
    /// <param name="e">Event</param>
    void ToolActivated( object sender, EventArgs e )
    {
      // Tool buttons run their plugin with the Controller; a missing item or plugin is only
      // traced.
      using ( new ActivityTracerScope( "Tool" ) )
      {
        var item = sender as System.Windows.Forms.ToolStripItem;
        if ( item == null )
        {
          Trace.TraceError( "UIManager.ToolActivated: Error: item is not a ToolStripMenuItem" );
          return;
        }

        var plugin = item.Tag as Interfaces.IToolPlugin;
        if ( plugin == null )
        {
          Trace.TraceError( "UIManager.ToolActivated: Error: menu item \"{0}\" does not refer to a plugin", item.Name );
          return;
        }

        try
        {
          plugin.Execute( this.Controller );
        }
        catch ( Exception ex )
        {
          DisplayError( ex, "Error executing plugin \"{0}\"", plugin.Name );
        }
      }
    }

    /// <summary>
    /// When the toolstrip is clicked, execute the plugin on the map.
    /// It will then exist, or cease to exist, as a map, depending upon the
    /// return value of the plugin's Execute method.
    /// </summary>
    /// <param name="sender">a ToolStrip</param>
    /// <param name="e">Event</param>
    void MapActivated( object sender, EventArgs e )
    {
      // Map plugins are run with the Controller, and errors they throw are shown with the plugin's
      // name.
      using ( new ActivityTracerScope( "Map" ) )
      {
        var item = sender as System.Windows.Forms.ToolStripItem;
        if ( item == null )
        {
          Trace.TraceError( "UIManager.MapActivated: Error: ToolStripItem is null" );
          return;
        }

        var plugin = item.Tag as Interfaces.IMapPlugin;
        if ( plugin == null )
        {
          Trace.TraceError( "UIManager.MapActivated: Error: plugin is null" );
          return;
        }

        try
        {
          Trace.TraceVerbose( "UIManager.MapActivated: Execute map plugin \"{0}\"", plugin.Name );
          plugin.Execute( this.Controller );
        }
        catch ( Exception ex )
        {
          DisplayError( ex, "Error calling map plugin {0}", plugin.Name );
        }
      }
    }

    /// <summary>
    /// Every ribbon plugin, with no Visible filter, is added through AddToRibbon in the order
    /// GetPlugins returns them.
    /// </summary>
    internal void SetupRibbonPlugins( Interfaces.IPluginManager pluginManager ) => pluginManager.GetPlugins<Interfaces.Plugin.IRibbonPlugin>()
                                                                  .ForEach( x => AddToRibbon( x ) );

    /// <summary>
    /// Event that informs the UI on the progress of a method.
    /// </summary>
    [PrideLix.EventBroker.EventPublication( "event:Progress/Update" )]
    public event System.EventHandler<Interfaces.ProgressEventArgs> ProgressUpdate;


    /// <summary>
    /// Start progress display.
    /// </summary>
    /// <param name="e"></param>
    [PrideLix.EventBroker.EventSubscription( "event:Progress/Start", PrideLix.EventBroker.HandlerStrategy.FarApplication )]
    public void StartProgressForm( object sender, Interfaces.ProgressParametersEventArgs e )
    {
      // The count rises before anything else. The first Start creates, registers and shows the
      // form modeless, then pumps messages so it paints. A nested Start saves the current
      // parameters and shows the new ones. For example Start(A) then Start(B) leaves the count at
      // 2, the stack holding A and the form showing B.
      m_progressFormReferenceCount++;
      if ( m_progressForm == null )
      {
        m_progressForm = new ProgressFormAppRun().Initialize( e.Parameters );
        Controller.Register( m_progressForm );
        m_progressForm.Show( this.MainForm );
        System.Windows.Forms.Application.DoEvents();
      }
      else
      {
        m_paramStack.Push( m_progressForm.Parameters() );
        m_progressForm?.Initialize( e.Parameters );
      }
      // The shared form is handed back through the event arguments so the publisher can drive it.
      e.Form = m_progressForm;
    }

    /// <summary>
    /// End progress display.
    /// </summary>
    [PrideLix.EventBroker.EventSubscription( "event:Progress/End", PrideLix.EventBroker.HandlerStrategy.FarApplication )]
    public void StopProgressForm( object sender, EventArgs e )
    {
      // Continuing the example, the first End drops the count to 1 and pops A back onto the form;
      // the second drops it to 0 and closes the form.
      m_progressFormReferenceCount--;
      if ( m_progressFormReferenceCount <= 0 )
      {
        // Messages are pumped before unregistering and after closing, so pending work on the form
        // is handled and the closed form disappears from the screen.
        System.Windows.Forms.Application.DoEvents();
        Controller.Unregister( m_progressForm );
        m_progressForm?.Close();
        m_progressForm = null;
        System.Windows.Forms.Application.DoEvents();
      }
      else
      {
        var p = m_paramStack.Pop();
        m_progressForm?.Initialize( p );
      }
    }

    /// <summary>
    /// Event to call when errors have occurred while loading plugins and such
    /// </summary>
    /// <param name="sender">Object reporting the errors.</param>
    /// <param name="e">Event containing the load errors</param>
    [PrideLix.EventBroker.EventSubscription( "event:Application/LoadErrors", PrideLix.EventBroker.HandlerStrategy.FarApplication )]
    public void LoadErrors( object sender, Interfaces.LoadErrorsEventArgs e )
    {
      // Open a PluginErrorsForm with the errors
      new PluginErrorsForm( e.Errors ).ShowDialog( MainForm );
    }

    /// <summary>
    /// Asks to save only when this is the last window showing the map and the map is dirty. For
    /// example, closing one of two windows on a dirty map gives a count of 2 and no prompt. Yes
    /// saves to the map's Source, No closes without saving, and Cancel keeps the window open.
    /// </summary>
    private void MapForm_FormClosing( object sender, System.Windows.Forms.FormClosingEventArgs e )
    {
      try
      {
        var theform = sender as MapForm;
        if ( theform == null )
        {
          Trace.TraceWarning( "UIManager.MapForm_FormClosing: Map form is null in MapForm_FormClosing" );
          return;
        }

        if ( theform.Map == null )
        {
          Trace.TraceWarning( "UIManager.MapForm_FormClosing: Map form is null in MapForm_FormClosing" );
          return;
        }

        // Windows are counted through the Controller's UIManager, which searches its own dock
        // panel.
        if ( this.Controller.UIManager.FindWindows( theform.Map ).Count() == 1
          && theform.Map.IsDirty )
        {
          var result = System.Windows.Forms.MessageBox.Show( m_form, "Map \"" + theform.Map.Name + "\" has changed, would you like to save it?", "Save map?", System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question );
          if ( result == System.Windows.Forms.DialogResult.Yes )
          {
            // The save runs through the Controller with the map's current Source as target.
            this.Controller.Execute( new SaveMap( theform.Map, theform.Map.Source, true ) );
          }
          else if ( result == System.Windows.Forms.DialogResult.Cancel )
            e.Cancel = true;
        }
      }
      catch ( Exception ex )
      {
        DisplayError( ex, "UIManager.MapForm_FormClosing: Error closing Map Form" );
      }
    }

    /// <summary>
    /// Runs the AddToRibbon command with the ribbon the plugin builds, the plugin as an IPlugin,
    /// its category and an empty string.
    /// </summary>
    void AddToRibbon( Interfaces.Plugin.IRibbonPlugin plugin ) => this.Controller.Execute( new AddToRibbon( plugin.GetRibbon( Controller ), plugin as Interfaces.IPlugin, plugin.Category, "" ) );


    /// <summary>
    /// Null content gives null; content that is already activated is returned without being
    /// activated again.
    /// </summary>
    internal static System.Windows.Forms.Form OpenWindow( DockPanel dockPanel, DockContent dockContent )
    {
      if ( dockContent == null )
        return null;

      if ( !dockContent.IsActivated )
        dockContent.DoActivate( dockPanel );

      return dockContent;
    }

    /// <summary>
    /// Create a window with a control in it with the specified rules.
    /// </summary>
    /// <param name="control">Control to be added to form.</param>
    /// <param name="state">Show hint as to the starting state for the added form.</param>
    /// <param name="dockPanel">Specify the dockPanel to load the form into.</param>
    /// <param name="areas">Specify which DockAreas the form can be docked.</param>
    /// <param name="icon">Window icon</param>
    /// <param name="controller">Reference to the parent Controller.</param>
    /// <returns>Reference to the created form.</returns>
    internal static Interfaces.IForm OpenWindow( DockPanel dockPanel, System.Windows.Forms.Control control, Interfaces.DockAreas areas, Interfaces.DockState state, System.Drawing.Icon icon, Interfaces.IController controller )
    {
      // The panel is checked only through Trace.Assert; a null panel is not otherwise rejected.
      Trace.Assert( dockPanel != null );
      // The window is created first and shown in the panel only when it is a DockContent.
      var formwindow = CreateWindow( control, areas, state, icon, controller );
      ( formwindow as DockContent )?.Show( dockPanel );
      return formwindow;
    }

    /// <summary>
    /// Create a window with a control in it with the specified rules.
    /// </summary>
    /// <param name="control">Control to be added to form.</param>
    /// <param name="areas">Specify which DockAreas the form can be docked.</param>
    /// <param name="state">Show hint as to the starting state for the added form.</param>
    /// <param name="icon">Window icon</param>
    /// <param name="controller">Reference to the parent Controller.</param>
    /// <returns>Reference to the created form.</returns>
    internal static Interfaces.IForm CreateWindow( System.Windows.Forms.Control control, Interfaces.DockAreas areas, Interfaces.DockState state, System.Drawing.Icon icon, Interfaces.IController controller )
    {
      // A null control gives null. Otherwise the GenericForm is sized to the control plus frame:
      // width plus twice the border width plus 50, height plus the caption height. For a 400x300
      // control with a border width of 1 and a caption height of 23, that is 452x323.
      if ( control == null )
        return null;
      System.Drawing.Size size = control.Size;
      GenericForm form = new GenericForm( control )
      {
        DockAreas = areas,
        ShowHint = state,
        Text = control.Text,
        Size = new System.Drawing.Size( size.Width
                                          + System.Windows.Forms.SystemInformation.BorderSize.Width
                                          * 2 + 50,
                                        size.Height
                                          + System.Windows.Forms.SystemInformation.CaptionHeight )
      };
      ( control as Interfaces.IControllable )?.SetController( controller ); // set controller of the underlying control
      ( form as Interfaces.IForm ).Text = control.Text;
      // A null icon keeps whatever icon the GenericForm already has.
      if ( icon != null )
        form.Icon = icon;
      return form;

    }

    /// <summary>
    /// Passes a help request on to the main form.
    /// </summary>
    /// <param name="sender">Object sending the request.</param>
    /// <param name="text">Help text to display.</param>
    public void HelpRequested( object sender, string text ) => m_form.HandleHelpRequested( sender, text );
    /// <summary>
    /// The handle and the invoke members below forward to the main form, so callers marshal onto
    /// its thread.
    /// </summary>
    public IntPtr Handle { get => m_form.Handle; }

    public IAsyncResult BeginInvoke( Delegate method, object[] args ) => m_form.BeginInvoke( method, args );

    public object EndInvoke( IAsyncResult result ) => m_form.EndInvoke( result );

    public object Invoke( Delegate method, object[] args ) => m_form.Invoke( method, args );

    public bool InvokeRequired { get => m_form.InvokeRequired; }

    /// <summary>
    /// Always false, whatever the state of the main form.
    /// </summary>
    public bool IsDisposed { get => false; }

    /// <summary>
    /// Focus, Select and PointToScreen go through the main form's IControl interface.
    /// </summary>
    public bool Focus() => ( ( Interfaces.IControl )this.MainForm ).Focus();

    public void Select() => ( ( Interfaces.IControl )this.MainForm ).Select();


    /// <summary>
    /// Auto-property not tied to the main form; whatever is assigned is simply stored.
    /// </summary>
    public System.Windows.Forms.Control Parent { get; set; }
    /// <summary>
    /// Converts using the main form's client coordinates.
    /// </summary>
    public System.Drawing.Point PointToScreen( System.Drawing.Point p ) => ( ( Interfaces.IControl )this.MainForm ).PointToScreen( p );
  }
}
