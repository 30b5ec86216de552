using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using PrideLix.Utility;

namespace TalsaTor2
{
    /// <summary>
    /// The main window's place, size and state, kept between runs in the form settings file.
    /// </summary>
    [Serializable]
    public class FormSettings : Serializable<FormSettings>
    {
        [XmlAttribute] public int X { get; set; }
        [XmlAttribute] public int Y { get; set; }
        [XmlAttribute] public int Width { get; set; }
        [XmlAttribute] public int Height { get; set; }
        [XmlAttribute] public FormWindowState WindowState { get; set; }

        public static FormSettings Load(string fileName) => FromFile(fileName);

        /// <summary>Places the form as saved; settings never saved (no size) change nothing.</summary>
        public void Apply(Form form)
        {
            if (Width <= 0 || Height <= 0)
                return;
            form.StartPosition = FormStartPosition.Manual;
            form.Bounds = new Rectangle(X, Y, Width, Height);
            // A window closed minimized comes back normal.
            form.WindowState = WindowState == FormWindowState.Minimized ? FormWindowState.Normal : WindowState;
        }

        /// <summary>Takes the form's normal bounds and state.</summary>
        public void Save(Form form)
        {
            var bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
            X = bounds.X;
            Y = bounds.Y;
            Width = bounds.Width;
            Height = bounds.Height;
            WindowState = form.WindowState;
        }
    }
}
