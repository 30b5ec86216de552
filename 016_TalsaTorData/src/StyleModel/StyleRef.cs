using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using PrideLix.Utility;
using TalsaTor.Interfaces;

namespace TalsaTor.Data.StyleModel
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data/Style")]
    [XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data/Style", IsNullable = true)]
    [DebuggerDisplay("Name = {Name} ({Path}) Ref:{Ref}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class StyleRef : Style
    {
        [XmlAttribute()]
        public string Ref
        {
            get
            {
                return refField;
            }
            set
            {
                refField = value;
                RaisePropertyChanged("Ref");
            }
        }

        private string refField;

        [XmlIgnore]
        public Style Cached { get; set; }

        public bool IsAbsolute
        {
            get { return !(Ref.StartsWith(".") && !Path.IsNullOrEmpty() && Path.Contains(".")) || Parent == null; }
        }

        public string Dereference()
        {
            if (IsAbsolute) return Ref;
            var dots = Ref.TakeWhile(x => x == '.').Count();
            string derefence;
            var path = Path.Replace("ref:","");
            var path_list = path.Split('.').ToList();
            path_list.RemoveRange(path_list.Count - dots, dots);
            derefence = (path_list.Count > 0 ? path_list.Aggregate((current,next) => current + "." + next) + "." : "") + Ref.TrimStart(new[]{'.'});
            return derefence;

        }

        public StyleRef(StyleRef style) : base(style)
        {
            Ref = style.Ref;
        }

        public StyleRef(string name, string reference = "")
        {
            Name = name;
            Ref = reference;

        }

        public StyleRef(IStyle style)
        {
            Ref = (style is StyleRef) ? (style as StyleRef).Ref : style.Path;
            Cached = style as Style;
            
        }

        public StyleRef()
        {
        }

        public override string ToString()
        {
            return $"Ref:{(Path.IsNullOrEmpty() ? Ref : Path)}";
        }
    }
}
