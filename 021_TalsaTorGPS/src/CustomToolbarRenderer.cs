/*
 * Paints enabled, checked toolbar buttons with a gold fill over the standard professional-renderer
 * background, so toggled tools stand out.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TalsaTor.GPS
{
	public class CustomToolbarRenderer : ToolStripProfessionalRenderer
	{
		protected override void OnRenderButtonBackground( ToolStripItemRenderEventArgs e )
		{
			base.OnRenderButtonBackground( e );
			var item = e.Item as ToolStripButton;
			if ( null == item ) return;
			// Disabled or unchecked buttons keep only the base rendering; items that are not
			// ToolStripButtons return early.
			if ( true == item.Enabled && true == item.Checked )
			{
				// Create a rectangle representing the size of the item.
				var rectangle = new Rectangle( 0, 0, e.Item.Width, e.Item.Height );
				e.Graphics.FillRectangle( Brushes.Gold, rectangle );
			}
		}
	}
}
