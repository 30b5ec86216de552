using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using TalsaTor.Interfaces;
using TalsaTor.Common;

namespace TalsaTor.Core
{
	/// <summary>Provides parameters for a progress/waiting form object.</summary>	
    public class ProgressFormParameters : IProgressFormParameters
	{
		/// <summary>Gets or sets the title for the progress form.</summary>
		public string Title { get; set; } = string.Empty;

        /// <summary>Gets or sets the icon for the progress form.</summary>
        public Icon Icon { get; set; } = null;

        /// <summary>Gets or sets an image on the progress form.</summary>
        public Image Image { get; set; } = null;

		/// <summary>Gets or sets the primary display label on the progress form.</summary>
		public string PrimaryLabel { get; set; } = string.Empty;

        /// <summary>Gets or sets the secondary display label on the progress form.</summary>
        public string SecondaryLabel { get; set; } = string.Empty;

        /// <summary>Gets or sets the minumum value on the progress form.</summary>
		/// <remarks>Only valid if the style is set to other than Marquee.</remarks>
        public int Minimum { get; set; } = 0;

        /// <summary>Gets or sets the maximum value on the progress form.</summary>
        /// <remarks>Only valid if the style is set to other than Marquee.</remarks>
        public int Maximum { get; set; } = 100;

        /// <summary>Gets or sets if the progress form shows a cancel button.</summary>
        public bool ShowCancelButton { get; set; } = true;
        
        /// <summary>Gets or sets the style of the progress bar.</summary>
		public ProgressBarStyle Style { get; set; } = ProgressBarStyle.Marquee;

        /// <summary>Gets or sets the progress form progress bar value.</summary>
        public int Value { get; set; } = 0;

        /// <summary>Constructs a new instance of the ProgressFormParameters object.</summary>
        [DebuggerStepThrough]
        public ProgressFormParameters() { }

		/// <summary>Constructs a new instance of the ProgressFormParameters object.</summary>
		/// <param name="title">The title.</param>
		/// <param name="primary">The primary lable.</param>
        /// <param name="secondary">The secondary lable.</param>
        /// <param name="icon">The icon.</param>
        /// <param name="style">The style of the progress bar.</param>
        /// <param name="maximum">The maximum value of the progress bar.</param>
        [DebuggerStepThrough]
		public ProgressFormParameters(string title, string primary, string secondary, Icon icon, ProgressBarStyle style = ProgressBarStyle.Marquee, int maximum = 100)
        {
            // Maximum defaults to 100 and Style to Marquee; Minimum and Value only matter in the
            // other styles.
            Title = title;
            PrimaryLabel = primary;
            SecondaryLabel = secondary;
            Icon = icon;
            // The image is derived from the icon at 64 pixels, so setting Icon later does not
            // refresh Image.
            Image = Icon.ToImage(64);
            Style = style;
            Maximum = maximum;
        }

        /// <summary>Constructs a new instance of the ProgressFormParameters object.</summary>
        /// <param name="title">The title.</param>
        [DebuggerStepThrough]
        public ProgressFormParameters(string title) : this() => Title = title;
    }
}
