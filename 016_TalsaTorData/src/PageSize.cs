namespace TalsaTor.Data {
  using System.Xml.Serialization;
  using System.ComponentModel;
  using System.Windows.Forms.Design;
  using System.Reflection.Emit;
  using System.Drawing;
  using System.CodeDom;
  using System.CodeDom.Compiler;
    using System;
    using TalsaTor.Geographic; 
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PrideLix.ca/TalsaTor/Data/PageSize")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PrideLix.ca/TalsaTor/Data/PageSize", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
  public partial class PageSizes : PrideLix.Utility.Serializable<PageSizes>, System.ComponentModel.INotifyPropertyChanged {
    
    private static PageSizes s_pageSizes;
    private PageSizeTypeCollection pagesField;

        public PageSizes()
        {
            this.Pages = new PageSizeTypeCollection();
        }

        public void Add(PageSizeType pageSize)
        {
            this.Pages.Add(pageSize);
        }
        
        public static PageSizes Instance
        {
            get { return (s_pageSizes != null) ? s_pageSizes : s_pageSizes = Load(); }
        }


        #region initializer

        private static PageSizes Load()
        {
            string configFile = System.IO.Path.Combine(PrideLix.Utility.Paths.Expand("{CommonApplicationData}"), "PageSizes.xml");

            try
            {
                if (System.IO.File.Exists(configFile))
                    s_pageSizes = PrideLix.Utility.Serializable<PageSizes>.FromFile(configFile);
                else
                {
                    Initialize();
                    s_pageSizes.ToFile(configFile);
                }


            }
            catch
            {
                Initialize();
                s_pageSizes.ToFile(configFile);
            }
            return s_pageSizes;
        }


        private static void Initialize()
        {
            s_pageSizes = new PageSizes()
            {
                Pages = new PageSizeTypeCollection()
                {
                    new PageSizeType("Letter", 850, 1100),
                    new PageSizeType("Legal", 850, 1400),
                    new PageSizeType("Ledger", 1700, 1100),
                    new PageSizeType("Tabloid", 1100, 1700),
                    new PageSizeType("CSheet", 1700, 2200),
                    new PageSizeType("20x30", 2000, 3000),
                    new PageSizeType("30x20", 3000, 2000),
                    new PageSizeType("24x18", 2400, 1800),
                    new PageSizeType("36x24", 3600, 2400),
                    new PageSizeType("48x36", 4800, 3600)
                }
            };
        }

        #endregion 


        public event PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Pages")]
        public PageSizeTypeCollection Pages {
            get {
                return this.pagesField;
            }
            set {
                this.pagesField = value;
                this.RaisePropertyChanged("Pages");
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerDisplayAttribute("{Name} ({Width},{Height})")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PrideLix.ca/TalsaTor/Data/PageSize")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PrideLix.ca/TalsaTor/Data/PageSize", IsNullable=true)]
    [System.ComponentModel.TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
  public partial class PageSizeType : INotifyPropertyChanged {
    
    private SizeType sizeField;
    
    private string nameField;

        public PageSizeType()
        {

        }

        /// <summary>
        /// Constructor allowing you to specify an actual print paper size.
        /// </summary>
        public PageSizeType(System.Drawing.Printing.PaperSize s)
        {
            this.PaperSize = s;
            this.Size = new SizeType(s.Width, s.Height);
            this.Name = s.PaperName;
        }

        /// <summary>
        /// Constructor for standard measurements. The actual paper size is still referenced.
        /// </summary>
        public PageSizeType(string name, int width, int height)
        {
            this.Size = new SizeType(width, height);
            this.Name = name;
            this.PaperSize = new System.Drawing.Printing.PaperSize(name, width, height);
        }



        [XmlIgnore]
        public System.Drawing.Printing.PaperSize PaperSize { get; set; }

        public override string ToString()
        {
            return Name;
        }



        public event PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        
        public SizeType Size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
                this.RaisePropertyChanged("Size");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
                this.RaisePropertyChanged("Name");
            }
        }
    }
}
