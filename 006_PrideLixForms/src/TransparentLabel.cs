using System.Drawing;
using System.Windows.Forms;

namespace PrideLix.Forms
{
	/// <summary>
	/// Label whose background shows its parent, so the title text sits on the caption colour.
	/// </summary>
	public class TransparentLabel : Label
	{
		public TransparentLabel()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			BackColor = Color.Transparent;
		}
	}
}
