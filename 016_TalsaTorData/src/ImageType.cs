namespace TalsaTor.Data
{
    #region Using Directives

    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Xml.Serialization;

    using PrideLix.Utility;
    using TalsaTor.Common;

    #endregion

    [Serializable]
    [XmlInclude(typeof(PictureType))]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data")]
    [XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data", IsNullable = true)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ImageType : INotifyPropertyChanged, ICloneable
    {
        #region Fields

        private byte[] dataField;
        private string formatField;
        private string descriptionField;
        private string nameField;
        private string uriField;
        private bool cacheField;
        private bool cacheFieldSpecified;
        private Image m_image;

        #endregion

        #region Constructors and Destructors

        public ImageType()
        {
            this.Format = string.Empty;
        }

        public ImageType(byte[] imageBytes)
        {
            this.Data = imageBytes;
        }

        public ImageType(Image image, bool saveData = false, bool saveImage = true)
        {
            this.SaveDataInline = saveData;
            this.SaveImage = saveImage;
            this.SetImage(image);
        }

        public ImageType(string name, Image image, bool saveData = false, bool saveImage = true)
        {
            this.Name = name;
            this.SaveDataInline = saveData;
            this.SaveImage = saveImage;
            this.SetImage(image);
        }

        public ImageType(ImageType other)
        {
            this.Data = other.Data;
            this.SaveDataInline = other.SaveDataInline;
            this.Name = other.Name;
            this.Uri = other.Uri;
            this.Format = other.Format;
            this.Description = other.Description;
            this.Cache = other.Cache;
            this.CacheSpecified = other.CacheSpecified;
        }

        #endregion

        #region Public Properties

        [XmlElement(DataType = "base64Binary")]
        public byte[] Data
        {
            get { return this.dataField; }
            set
            {
                this.dataField = value;
                this.RaisePropertyChanged("Data");
            }
        }

        public string Format
        {
            get { return this.formatField; }
            set
            {
                this.formatField = value;
                this.RaisePropertyChanged("Format");
            }
        }

        public string Description
        {
            get { return this.descriptionField; }
            set
            {
                this.descriptionField = value;
                this.RaisePropertyChanged("Description");
            }
        }

        [XmlAttribute]
        public string Name
        {
            get { return this.nameField; }
            set
            {
                this.nameField = value;
                this.RaisePropertyChanged("Name");
            }
        }

        [XmlAttribute(DataType = "anyURI")]
        public string Uri
        {
            get { return this.uriField; }
            set
            {
                this.uriField = value;
                this.RaisePropertyChanged("Uri");
            }
        }

        [XmlAttribute]
        public bool Cache
        {
            get { return this.cacheField; }
            set
            {
                this.cacheField = value;
                this.RaisePropertyChanged("Cache");
            }
        }

        [XmlIgnore]
        public bool CacheSpecified
        {
            get { return this.cacheFieldSpecified; }
            set
            {
                this.cacheFieldSpecified = value;
                this.RaisePropertyChanged("CacheSpecified");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool SaveDataInline { get; private set; }

        [System.Xml.Serialization.XmlIgnore]
        public bool SaveImage { get; private set; }

        #endregion

        #region Interfaces

        #region ICloneable

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        #endregion

        #region INotifyPropertyChanged

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            var propertyChanged = this.PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #endregion

        #region Public Methods and Operators

        public ImageType Clone()
        {
            return new ImageType(this);
        }

        #endregion

        public string ImageName
        {
            get { return StringHelper.IsNullOrEmpty(Name) ? Uri : Name; }
        }

        public void SetImage(Image value)
        {
            // don't do this if the images are equal
            if (ReferenceEquals(m_image, value)) return;

            this.RaisePropertyChanged("Image");

            if (value == null)
            {
                // delete the image, we have no more data
                m_image = null;
                this.Data = null;
                return;
            }

            // cache image if asked to
            if (SaveImage)
            {
                m_image = value;

                // if we want to cache images, add there
                if (this.CacheSpecified &&
                    this.Cache)
                    Singleton<SymbolCache>.Instance.Add(StringHelper.IsNullOrEmpty(Name) ? Uri : Name, m_image);
            }

            // update data bytes
            using (var mstream = new MemoryStream())
            {
                using var bitmap = new Bitmap(value);

                if (value.RawFormat.Guid == ImageFormat.Bmp.Guid)
                {
                    this.Format = nameof(ImageFormat.Bmp);
                    bitmap.Save(mstream, ImageFormat.Bmp);
                }
                else if (value.RawFormat.Guid == ImageFormat.Emf.Guid)
                {
                    this.Format = nameof(ImageFormat.Emf);
                    bitmap.Save(mstream, ImageFormat.Emf);
                }
                else if (value.RawFormat.Guid == ImageFormat.Exif.Guid)
                {
                    this.Format = nameof(ImageFormat.Exif);
                    bitmap.Save(mstream, ImageFormat.Exif);
                }
                else if (value.RawFormat.Guid == ImageFormat.Gif.Guid)
                {
                    this.Format = nameof(ImageFormat.Gif);
                    bitmap.Save(mstream, ImageFormat.Gif);
                }
                else if (value.RawFormat.Guid == ImageFormat.Icon.Guid)
                {
                    this.Format = nameof(ImageFormat.Icon);
                    bitmap.Save(mstream, ImageFormat.Icon);
                }
                else if (value.RawFormat.Guid == ImageFormat.Jpeg.Guid)
                {
                    this.Format = nameof(ImageFormat.Jpeg);
                    bitmap.Save(mstream, ImageFormat.Jpeg);
                }
                else if (value.RawFormat.Guid == ImageFormat.MemoryBmp.Guid)
                {
                    this.Format = nameof(ImageFormat.MemoryBmp);
                    bitmap.Save(mstream, ImageFormat.Png);
                }
                else if (value.RawFormat.Guid == ImageFormat.Png.Guid)
                {
                    this.Format = nameof(ImageFormat.Png);
                    bitmap.Save(mstream, ImageFormat.Png);
                }
                else if (value.RawFormat.Guid == ImageFormat.Tiff.Guid)
                {
                    this.Format = nameof(ImageFormat.Tiff);
                    bitmap.Save(mstream, ImageFormat.Tiff);
                }
                else if (value.RawFormat.Guid == ImageFormat.Wmf.Guid)
                {
                    this.Format = nameof(ImageFormat.Wmf);
                    bitmap.Save(mstream, ImageFormat.Wmf);
                }

                this.Data = mstream.ToArray();
            }
        }

        public Image GetImage()
        {
            if (m_image != null)
                return m_image;

            // check for this resource in the cache first
            if (Singleton<SymbolCache>.Instance.Contains(Name))
                m_image = ImageHelper.FromBytes(Singleton<SymbolCache>.Instance.Retrieve(Name));
            else if (Singleton<SymbolCache>.Instance.Contains(Uri))
                m_image = ImageHelper.FromBytes(Singleton<SymbolCache>.Instance.Retrieve(Uri));

            else if (Data != null && Data.Length != 0)
                m_image = ImageHelper.FromBytes(Data);
            else
                System.Diagnostics.Trace.TraceWarning("Image is null: no file or image data to create image");

            return m_image;
        }

        public bool Equals(ImageType other)
        {
            // if the other object is null, we are not equal
            if (other == null) return false;

            // if attempting to compare to self, return true
            if (ReferenceEquals(this, other)) return true;

            return Name == other.Name &&
                    Uri == other.Uri &&
                    this.Data.ComputeHash() == other.Data.ComputeHash();
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;

            return Equals((ImageType)obj);
        }

        public static bool operator ==(ImageType a, ImageType b)
        {
            if (ReferenceEquals(a, b)) return true;
            if ((object)a == null || (object)b == null) return false;

            return a.Equals(b);
        }

        public static bool operator !=(ImageType a, ImageType b)
        {
            return !(a == b);
        }

        public override int GetHashCode()
        {
            if (this.Data == null)
                return base.GetHashCode();
            else
                return ByteHelper.GetHashCode(this.Data);
        }
    }
}
