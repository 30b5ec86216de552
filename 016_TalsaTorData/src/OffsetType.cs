using System;
using System.Xml.Serialization;
using ComponentModelDesigner = System.ComponentModel.Design;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Reflection.Emit;
using System.Drawing;
using TalsaTor.Geographic;

namespace TalsaTor.Data
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PrideLix.ca/TalsaTor/Data")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PrideLix.ca/TalsaTor/Data", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
	public class OffsetType : Point2F, IEquatable<OffsetType>	{

        private ContentAlignmentType alignmentField;

        private bool alignmentFieldSpecified;
        
        ///<summary>Default Constructor</summary>
        public OffsetType ()
        {
			Alignment = ContentAlignmentType.Specified;
		}

        public OffsetType(float x, float y) :
            base(x, y)
        {
        }
        
        public OffsetType(ContentAlignmentType alignment)
		{
			Alignment = alignment;
			AlignmentSpecified = true;
		}

        public OffsetType(ContentAlignmentType alignment, Point2F position) : base (position)
		{
			Alignment = alignment;
			AlignmentSpecified = true;
		}

		public OffsetType(ContentAlignmentType alignment, float x, float y) : base(x,y)
		{
			Alignment = alignment;
			AlignmentSpecified = true;
		}
		
		public OffsetType(OffsetType offset) : base(offset.X, offset.Y)
		{
			Alignment = offset.Alignment;
			AlignmentSpecified = offset.AlignmentSpecified;
		}


        public bool IsDefault
        {
			get { return Alignment == ContentAlignmentType.Specified && X == 0 && Y == 0; }
		}
        
        public bool Equals(OffsetType other)
        {
            if (other == null) return false;
			if (ReferenceEquals(this, other)) return true;
            return X == other.X && Y == other.Y && Alignment == other.Alignment && AlignmentSpecified == other.AlignmentSpecified;
        }


        public PointFType GetPositionInner(System.Drawing.RectangleF rect)
        {
            if (!AlignmentSpecified)
                return new PointFType(0, 0);

            switch (Alignment)
            {
                case ContentAlignmentType.TopRight:
                    return new PointFType(rect.Right, rect.Top);

                case ContentAlignmentType.TopLeft:
                    return new PointFType(rect.Left, rect.Top);

                case ContentAlignmentType.TopCenter:
                    return new PointFType(rect.Left + rect.Width / 2, rect.Top);

                case ContentAlignmentType.MiddleRight:
                    return new PointFType(rect.Right, rect.Top + rect.Height / 2);

                case ContentAlignmentType.MiddleLeft:
                    return new PointFType(rect.Left, rect.Top + rect.Height / 2);

                case ContentAlignmentType.MiddleCenter:
                    return new PointFType(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);

                case ContentAlignmentType.BottomRight:
                    return new PointFType(rect.Right, rect.Bottom);

                case ContentAlignmentType.BottomLeft:
                    return new PointFType(rect.Left, rect.Bottom);

                case ContentAlignmentType.BottomCenter:
                    return new PointFType(rect.Left + rect.Width / 2, rect.Bottom);

                case ContentAlignmentType.Specified:
                    return new PointFType(0,0);
            }
            return new PointFType(0, 0);
        }
		
		
        public PointFType GetPosition(System.Drawing.RectangleF rect)
        {
			PointFType point = new PointFType() ;
			if (AlignmentSpecified)
			{
				switch(Alignment)
				{
					case ContentAlignmentType.TopRight:
						point = new PointFType(rect.Width/2, -rect.Height/2);
						break;
					case ContentAlignmentType.TopCenter:
				        point = new PointFType(0, -rect.Height/2);
						break;
					case ContentAlignmentType.TopLeft:
					    point = new PointFType(-rect.Width/2, -rect.Height/2);
						break;
					case ContentAlignmentType.MiddleRight:
				        point = new PointFType(rect.Width/2, 0);
						break;
					case ContentAlignmentType.MiddleCenter:
				        point = new PointFType(0,0);
						break;
					case ContentAlignmentType.MiddleLeft:
				        point = new PointFType(-rect.Width/2, 0);
						break;
					case ContentAlignmentType.BottomRight:
				        point = new PointFType(rect.Width/2, rect.Height/2);
						break;
					case ContentAlignmentType.BottomCenter:
				        point = new PointFType(0, rect.Height/2);
						break;
					case ContentAlignmentType.BottomLeft:
				        point = new PointFType(-rect.Width/2, rect.Height/2);
						break;
					case ContentAlignmentType.Specified:
				        point = new PointFType(0, 0);
						break;
				}
			}
			return  point + (Point2F)this;
		}


        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ContentAlignmentType Alignment
        {
            get
            {
                return this.alignmentField;
            }
            set
            {
                this.alignmentField = value;
				RaisePropertyChanged("Alignment");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AlignmentSpecified
        {
            get
            {
                return this.alignmentFieldSpecified;
            }
            set
            {
                this.alignmentFieldSpecified = value;
				RaisePropertyChanged("AlignmentSpecified");
            }
        }
    }

}
