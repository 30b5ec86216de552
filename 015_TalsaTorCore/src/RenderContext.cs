using System.Collections.Generic;
using System.Linq;
using TalsaTor.Common;
using TalsaTor.Geographic.Projections;
using TalsaTor.Interfaces;
namespace TalsaTor.Core
{
	/// <summary>
	/// Per-frame drawing state. Only Frame can change after construction; Flags is null when
	/// omitted.
	/// </summary>
	public class RenderContext: IRenderContext
	{
		public RenderContext( object surface, IViewport viewport, IProjection projection, ILowLevelRenderer renderer, IRenderFlags flags=null )
		{
			Surface = surface;
			Viewport = viewport;
			Projection = projection;
			Renderer = renderer;
			Flags = flags;
		}
		
		public long Frame { get; set;  }
		public object Surface { get; }
		public IViewport Viewport { get; }
		public IProjection Projection { get; }
		public ILowLevelRenderer Renderer { get; } 
		public IRenderFlags Flags { get; }

		/// <summary>The frame's DPI, from the flags (96 without flags).</summary>
		public float DPI => Flags?.DPI ?? 96;

		/// <summary>The flags that are set, as named fields; the page numbers come with Poster.</summary>
		public IFieldCollection Fields
		{
			get
			{
				var fields = new TalsaTor.Data.FieldCollection();
				if (Flags == null) return fields;
				if (Flags.Poster)
				{
					fields.AddField("Poster", true);
					fields.AddField("PagesX", Flags.PagesX).AddField("PagesY", Flags.PagesY);
					fields.AddField("CurrentX", Flags.CurrentX).AddField("CurrentY", Flags.CurrentY);
				}
				if (Flags.NoGrid) fields.AddField("NoGrid", true);
				if (Flags.Print) fields.AddField("Print", true);
				if (Flags.Tiles) fields.AddField("TILES", true);
				return fields;
			}
		}
		
	}

	public static class RenderFactory
	{
		class RenderType
		{
			public System.Type Type;
			public ILowLevelRenderer Instance;
		}
		
		private static readonly Dictionary<string, ICreateRenderer> s_mapRenderers = new Dictionary<string, ICreateRenderer>();

		public static void Register( ICreateRenderer instance )
		{
			// The first registration of a name wins; later ones with the same name are ignored
			// without error.
			if ( !s_mapRenderers.ContainsKey( instance.Name ) )
				s_mapRenderers.Add( instance.Name, instance );
		}

		public static IMapRenderer Create( string name )
		{
			// Unknown names return null instead of throwing.
			if ( s_mapRenderers.ContainsKey( name ) )
				return s_mapRenderers[name].Create;
			return null;
		}

		private static readonly Dictionary<string, RenderType> s_renderers = new Dictionary<string, RenderType>();

		/// <summary>
		/// Create a Low level renderer by name from a plugin, if it is not found, null is returned.
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public static ILowLevelRenderer CreateLowLevel( string name )
		{
			if ( s_renderers.ContainsKey( name ) )
			{
				var info = s_renderers[name];
				// Created once on first request and cached, so all callers share one instance. The
				// type needs a public parameterless constructor and must implement
				// ILowLevelRenderer.
				if ( info.Instance == null )
					info.Instance = (ILowLevelRenderer)System.Activator.CreateInstance( info.Type );
				return info.Instance;
			}
			return null;
		}

		/// <summary>
		/// Register a Low level renderer type by name, if the name is already registered, nothing is changed.
		/// </summary>
		/// <param name="type"></param>
		/// <param name="name"></param>
		public static void RegisterLowLevel( System.Type type, string name )
		{
			if ( !s_renderers.ContainsKey( name ) )
				s_renderers.Add( name, new RenderType() {Type = type} );
		}
	}
}
