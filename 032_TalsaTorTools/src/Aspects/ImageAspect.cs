/*
 * A feature aspect that shows a feature's attached image and lets the user attach a new one.
 * Setting Feature enables the aspect only for a non-null feature and loads its image into the
 * picture box. The button opens a file picker, adds the chosen file to the feature, and reloads
 * the picture from the feature.
 */
using System.Windows.Forms;
using TalsaTor.Controls;
using TalsaTor.Core;
using TalsaTor.Interfaces;

namespace TalsaTor.Tools.Aspects
{
    /// <summary>
    /// Shows the image attached to a waypoint and lets the user attach another.
    /// </summary>
    public class ImageAspect : FeatureAspectBase
    {
        internal readonly PictureBox Picture = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
        readonly Button m_attach = new Button { Dock = DockStyle.Bottom, Text = "Attach image..." };

        public ImageAspect()
        {
            Text = "Image";
            HelpKey = nameof(ImageAspect);
            Controls.AddRange(new Control[] { Picture, m_attach });
            m_attach.Click += (s, e) => Attach();
        }

        public override IFeature Feature
        {
            get => base.Feature;
            set
            {
                base.Feature = value;
                // Disabling the aspect for a null feature keeps the button from reaching Attach,
                // which uses Feature without a null check.
                Enabled = value != null;
                Picture.Image = value?.GetAttachedImage();
            }
        }

        void Attach()
        {
            using (var dialog = new OpenFileDialog { Filter = "Images|*.png;*.jpg;*.jpeg;*.bmp;*.gif;*.tif" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                Feature.AddImage(dialog.FileName);
                // The picture is read back from the feature rather than from the chosen file, so
                // it shows what the feature now reports as its attached image.
                Picture.Image = Feature.GetAttachedImage();
            }
        }
    }
}
