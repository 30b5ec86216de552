#pragma warning disable 1591

namespace TalsaTor.DefaultGrid.Data {
    using System.Xml.Serialization;
    using System;
    using TalsaTor.Core;
    using System.Drawing;
    using TalsaTor.Data;
    using TalsaTor.Data.StyleModel;
    using TalsaTor.DefaultGrid.Properties;
    using TalsaTor.Interfaces;
    using TalsaTor.Geographic;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PrideLix.ca/TalsaTor/Grid/GridSettings")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PrideLix.ca/TalsaTor/Grid/GridSettings", IsNullable=true)]
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class ScaleBarType : OverlayType, IOverlayType {
        
        private LineStyle lineField;
        private LabelStyle labelField;
        private OffsetType offsetField;
        
        public ScaleBarType() : base("Scale Bar", "Displays graphical scale") {
            Enable();
            Line = new LineStyle(new ColourType("Red"), 3);
            Label = new LabelStyle();
            Offset = new OffsetType(ContentAlignmentType.BottomRight, new Point2F(-70, -45));
            Icon = Resources.hrule;
        }

        [XmlIgnore]
        public Color Color {
            get => Line.Colour;
            set => Line.Colour = value;
        }

        internal override void PreSerialize() {
            if (Label == LabelStyle.Default) Label = null;
            Label?.PreSerialize();
            Line?.PreSerialize();
            
            base.PreSerialize();
        }
        
        internal override void PostDeserialize() {
            if (Label == null) Label = new LabelStyle();
            Label?.PostDeserialize();
            if (Line == null) Line = new LineStyle();
            Line?.PostDeserialize();

            base.PostDeserialize();
        }
        
        /// <remarks/>
        public LineStyle Line {
            get {
                return this.lineField;
            }
            set {
                this.lineField = value;
                RaisePropertyChanged("Line");
            }
        }
        
        /// <remarks/>
        public LabelStyle Label {
            get {
                return this.labelField;
            }
            set {
                this.labelField = value;
                RaisePropertyChanged("Label");
            }
        }
        
        /// <remarks/>
        public OffsetType Offset {
            get {
                return this.offsetField;
            }
            set {
                this.offsetField = value;
                RaisePropertyChanged("Offset");
            }
        }

        private static void GetMetricUnits(float meters, out float output, out string units) {
            output = meters;
            units = "m";

            if (meters >= 1000) {
                output = meters / 1000;
                units = "km";
            } else if (meters < 100) {
                output = meters;
                units = "m";
            }
        }

        public override System.Windows.Forms.Control GetControl() {
            return new ScaleControl() { Overlay = this };
        }
        
        public override void Draw(IRenderContext context) {
            #region Test for poster export
            if (context.Fields.Contains("Poster")) {
                int pagesX = context.Fields.Get<int>("PagesX");
                int pagesY = context.Fields.Get<int>("PagesY");
                int currentX = context.Fields.Get<int>("CurrentX");
                int currentY = context.Fields.Get<int>("CurrentY");
                bool isLast = (currentX == pagesX - 1) && (currentY == pagesY - 1);
                if (!isLast)
                    return;
            }
            #endregion
            var extents = context.Viewport.Bounds;
            // calculate size of bar in screen units

            var screenSizePerKilometer = context.GetPixelsPerKilometer();
            if (screenSizePerKilometer <= 0)
                return;

            var kmPerBar = 1f;
            if (screenSizePerKilometer / extents.Width > 0.15f) {
                while (screenSizePerKilometer * kmPerBar / extents.Width > 0.15f)
                    kmPerBar /= 2;
            } else {
                while (screenSizePerKilometer * kmPerBar / extents.Width < 0.05f)
                    kmPerBar++;
            }
            if (kmPerBar > 10 && kmPerBar <= 50)
                kmPerBar = 50;
            else if (kmPerBar > 50 && kmPerBar <= 100)
                kmPerBar = 100;
            else if (kmPerBar > 100 && kmPerBar <= 500)
                kmPerBar = 500;
            else if (kmPerBar > 500 && kmPerBar <= 1000)
                kmPerBar = (int)Math.Round(kmPerBar / 10d) * 10;

            var barsize = screenSizePerKilometer * kmPerBar;

            // output units and scale label
            GetMetricUnits(1000*kmPerBar, out var actualSize, out var unitName);

            // base of graph 
            var p0 = (PointFType)((PointF)Offset.GetPositionInner(extents) + (Point2F)Offset);
            var p1 = new PointFType(p0.X - (float)barsize, p0.Y, 0);

            // endpoint markers
            var endMarkSize = 5;

            context.Renderer.DrawLine(context.Surface, p0, p1, Line);
            context.Renderer.DrawLine(context.Surface, p0, new PointFType(p0.X, p0.Y - endMarkSize, 0), Line);
            context.Renderer.DrawLine(context.Surface, p1, new PointFType(p1.X, p1.Y - endMarkSize, 0), Line);

            if (kmPerBar > 1 && kmPerBar <= 10) {
                for (int i = 0; i < Math.Round(kmPerBar); i++) {
                    var p = new PointFType(p0.X - (float)(i * screenSizePerKilometer), p0.Y, 0);
                    context.Renderer.DrawLine(context.Surface, p, new PointFType(p.X, p.Y - endMarkSize, 0), Line);
                }
            } else if (kmPerBar > 10 && kmPerBar <= 100) {
                for (int i = 0; i < Math.Round(kmPerBar); i += 10) {
                    var p = new PointFType(p0.X - (float)(i * screenSizePerKilometer), p0.Y, 0);
                    context.Renderer.DrawLine(context.Surface, p, new PointFType(p.X, p.Y - endMarkSize, 0), Line);
                }
            } else if (kmPerBar > 100 && kmPerBar <= 500) {
                for (int i = 0; i < Math.Round(kmPerBar); i += 100) {
                    var p = new PointFType(p0.X - (float)(i * screenSizePerKilometer), p0.Y, 0);
                    context.Renderer.DrawLine(context.Surface, p, new PointFType(p.X, p.Y - endMarkSize, 0), Line);
                }
            }


            var labelPos = new PointFType(p1.X + (float)barsize / 2, p1.Y, 0);
            Label.Offset.Y = -3;
            Label.Offset.Alignment = ContentAlignmentType.TopCenter;
            Label.Offset.AlignmentSpecified = true;
            context.Renderer.DrawText(context.Surface, labelPos, string.Format("{0} {1}", actualSize, unitName), Label);

            var scale = context.Fields.Get("Print", false) ? context.Viewport.GetPrintScale(context.Projection) : context.Viewport.GetScreenScale(context.Projection, context.DPI).ForDisplay();
            var txt = $"scale: 1:{(int) scale.ForDisplay():N0}";
            Label.Offset.Y = 3;
            Label.Offset.Alignment = ContentAlignmentType.BottomCenter;
            context.Renderer.DrawText(context.Surface, labelPos, txt, Label);
        }
    }
}
