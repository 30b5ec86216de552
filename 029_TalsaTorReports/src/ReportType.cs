/*
 * Adds runtime behaviour to the XML-serialised ReportType: images held as Image objects beside
 * their PNG byte fields, formatted scale and declination labels, and conversion into a printable
 * ReportDocument. ToReportDocument loads the template named by Template through a ReportMaker fed
 * from ToHashtable, optionally swapping the full map image for a reduced preview. Images created
 * here are released by Dispose, and Clone gives the copy its own map image.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;
using System.Drawing;
using System.Collections;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using PrideLix.Utility;
using ReportPrinting;
using ReportPrinting.Framework;

using TalsaTor.Geographic;
using TalsaTor.Interfaces;
using TalsaTor.Data;
using TalsaTor.Common;
using TalsaTor.Core;

namespace TalsaTor.Reports
{

    public partial class ReportType :IDisposable, IMetaData, IHistory, IIDBase
    {
        /// <summary>
        /// When false, MapImage lives only in m_cachedImage and MapBytes is left alone; when true,
        /// the image is also kept as PNG bytes in MapBytes.
        /// </summary>
        bool m_serializeImage = false;
        Image m_cachedImage;

        public ReportType()
        {
            MetaDataHelper.CreateMetaData(this);
            // Fields starts as an empty collection, so callers can add to it straight away.
            Fields = new FieldCollection();
        }
        /// <summary>
        /// Gets / sets the image used in the map print.
        /// </summary>
        [XmlIgnore]
        public Image MapImage
        {
            get 
            {
                // In byte mode the image is decoded from MapBytes once and then cached; a missing
                // or empty byte array yields null.
                if (m_serializeImage)
                {
                    if (m_cachedImage != null)
                        return m_cachedImage;
                    if (MapBytes == null || MapBytes.Length == 0)
                        return null;

                    using (MemoryStream stream = new MemoryStream(MapBytes))
                    {
                        m_cachedImage = Image.FromStream(stream);
                    }
                    
                }
                return m_cachedImage;
                
            }
            set 
            {
                if (m_serializeImage && value == null)
                {
                    MapBytes = null;
                    return;
                }
                m_cachedImage = value;
                // In byte mode each assignment also re-encodes the image as PNG into MapBytes.
                if (m_serializeImage)
                {
                    using (MemoryStream stream = new MemoryStream())
                    {
                        value.Save(stream, ImageFormat.Png);
                        MapBytes = stream.GetBuffer();
                    }
                }
            }
        }

        /// <summary>
        /// Formats with the current culture's group separator, so 25000 becomes 1:25,000.
        /// </summary>
        [XmlIgnore]
        public string Scale { get { return string.Format("1:{0:N0}", ScaleValue); } }

        /// <summary>
        /// Keeps the sign and one decimal, naming negative values W and all others E: -3.46 gives
        /// -3.5° W, and 0 gives 0.0° E.
        /// </summary>
        [XmlIgnore]
        public string Declination { get { return string.Format("{0:F1}° {1}", DeclinationValue, DeclinationValue < 0 ? "W" : "E"); } }

        [XmlIgnore]
        public Image Logo
        {
            // Each read decodes a new Image from LogoBytes, so every call returns a separate
            // instance.
            get
            {
                if (LogoBytes == null || LogoBytes.Length == 0)
                    return null;
                // The stream stays open for the image's lifetime, as GDI+ requires.
                MemoryStream stream = new MemoryStream(LogoBytes);
                return Image.FromStream(stream);
            }
            set
            {
                // Null clears the bytes; any other image is stored as PNG, whatever its source
                // format.
                if (value == null)
                {
                    LogoBytes = null;
                    return;
                }
                using (MemoryStream stream = new MemoryStream())
                {
                    value.Save(stream, ImageFormat.Png);
                    LogoBytes = stream.GetBuffer();
                }
            }
        }
        // used to output a smaller preview to the print form.
        [XmlIgnore]
        public Image PreviewImage { get; set; }

        [XmlIgnore]
        public bool IsDirty { get; set; }

        /// <summary>
        /// Gets a value to determine if the name is the default 
        /// </summary>
        internal bool IsDefaultName
        {
            // True when ReportName still equals the name derived from the template path, which is
            // the name LoadReport applies by default.
            get { return ReportName == Utility.GetReportName(Template); }
        }

        /// <summary>
        /// Gets the print size of the map area in the report template
        /// </summary>
        internal SizeF GetSize()
        {
            // Reads the template file on every call; ReportDef caches the same value instead.
            return Utility.GetMapPrintSize(Paths.Expand(Template));
        }

        /// <summary>
        /// creates a report document from the report type
        /// </summary>
        /// <returns></returns>
        public ReportDocument ToReportDocument(bool usePreview = false, PrinterSettings printersettings = null)
        {
            ReportMaker reportMaker = new ReportMaker
            {
                Variables = ToHashtable(usePreview)
            };

            String formName = Paths.Expand(this.Template);


            reportMaker.Load(formName);
            // Header, body and footer stay empty, because the page content comes from the
            // ReportMaker attached below.
            ReportDocument reportDoc = new ReportDocument()
            {
                Body = null,
                PageFooter = null,
                PageFooterMaxHeight = 0,
                PageHeader = null,
                PageHeaderMaxHeight = 0,
                ResetAfterPrint = true,
                PrinterSettings = reportMaker.RPFDocument.PrinterSettings

            };
            reportDoc.DocumentName = ReportName;
            // A caller's PrinterSettings replace the template's; either way, the template still
            // supplies orientation, margins and paper size.
            reportDoc.PrinterSettings = printersettings == null ? reportMaker.RPFDocument.PrinterSettings : printersettings;
            reportDoc.DefaultPageSettings.Landscape = reportMaker.RPFDocument.Landscape;

            // Margins counts hundredths of an inch, so each template margin is multiplied by 100:
            // 0.5 becomes 50.
            reportDoc.DefaultPageSettings.Margins = new Margins(
                  (int)(reportMaker.RPFDocument.Margins.Left * 100F),
                  (int)(reportMaker.RPFDocument.Margins.Right * 100F),
                  (int)(reportMaker.RPFDocument.Margins.Top * 100F),
                  (int)(reportMaker.RPFDocument.Margins.Bottom * 100F));

            reportDoc.DefaultPageSettings.PaperSize = reportMaker.RPFDocument.GetPaperSize();
            reportDoc.ReportMaker = reportMaker;

            // only support a single page type.
            reportDoc.Pages = 1;

            return reportDoc;
        }
        /// <summary>
        /// creates a hashtable that can be passed to the report that is printed. 
        /// this helps decouple the report template from the model classes.
        /// </summary>
        /// <param name="usePreview"></param>
        /// <returns></returns>
        private Hashtable ToHashtable(bool usePreview = false)
        {
            // Preview mode regenerates PreviewImage first, so the MapImage entry below receives
            // the reduced image.
            if (usePreview)
                PreviewImage = GeneratePreview();
            // Keys are the names the template refers to. Modified falls back to the current time
            // when no modified date is set, and Printed is always the current time as text.
            Hashtable result = new Hashtable()
            {
                // application information
                {"ReportName",ReportName},
                {"Description",Description},
                {"MapName",MapName},
                {"MapPath",MapPath},
                {"MapImage",usePreview ? PreviewImage : MapImage},
                // details
                {"DeclinationValue",Declination},
                {"UTMZone",UTMZone},
                {"Projection",Projection},
                {"ContourInterval",ContourInterval},
                {"Datum",Datum},
                {"ScaleValue",Scale},
                {"Resolution",Resolution},
                // meta data
                {"MapID",ID},
                {"Source",Source},
                {"Version",Version},
                {"CreatedBy",CreatedBy},
                {"ModifiedBy",ModifiedBy},
                {"Created",Created},
                {"Modified",ModifiedSpecified ? Modified : DateTime.Now},
                {"Printed",DateTime.Now.ToString()}
            };
            return result;
        }

        internal Image GeneratePreview()
        {
            if (MapImage == null)
                return null;
            //create an image
            int pwidth = 3000;
            // Width is capped at 3000 pixels and the aspect ratio is kept: 6000 by 4000 gives a
            // shrink of 2 and a 3000 by 2000 preview, while anything narrower keeps its size.
            float shrink = MapImage.Width < pwidth ? 1 : MapImage.Width / (float)pwidth;
            // The old preview is disposed here; the caller assigns the returned image to
            // PreviewImage.
            if (PreviewImage != null)
            {
                PreviewImage.Dispose();
                PreviewImage = null;
            }
            return ImageHelper.Resize(this.MapImage, new Size((int)(MapImage.Width / shrink), (int)(MapImage.Height / shrink)));
        }

        #region IDispose Pattern
        public void Dispose()
        {
            Dispose(true);
        }
        /// <summary>
        /// The finalizer passes false, so it releases nothing; images are freed only through
        /// Dispose().
        /// </summary>
        ~ReportType()
        {
            Dispose(false);
        }
        protected virtual void Dispose(bool disposing)
        {
            if(disposing)
            {
                if(m_cachedImage != null)
                {
                    m_cachedImage.Dispose();
                    m_cachedImage = null;
                }
                if(PreviewImage != null)
                {
                    PreviewImage.Dispose();
                    PreviewImage = null;
                }
                // Setting Logo to null also clears LogoBytes, so a disposed report no longer holds
                // its logo data.
                if(Logo != null)
                {
                    Logo.Dispose();
                    Logo = null;
                }
            }
        }
        #endregion

        public override ReportType Clone()
        {
            var result = base.Clone();
            // MapImage is copied as a separate Image, so disposing either report leaves the
            // other's image intact.
            result.MapImage = MapImage == null ? null : (Image)MapImage.Clone();
            // Assigning through Logo re-encodes the decoded image into the copy's LogoBytes.
            result.Logo = Logo;
            return result;
        }

        public bool Equals(IIDBase other)
        {
            return MetaDataHelper.CompareIDBase(this, other);
        }
    }
}
