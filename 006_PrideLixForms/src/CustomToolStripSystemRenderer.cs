/*
 * Tool strip renderer that draws as the system renderer but skips the border.
 */
using System.Windows.Forms;


namespace PrideLix.Forms
{
	internal class CustomToolStripSystemRenderer : ToolStripSystemRenderer
	{
		
		protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
		{
			return;
		}
	}


}
