#define TRACE
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using PrideLix.GDAL;
using PrideLix.Utility;
using OSGeo.GDAL;
using TalsaTor.Common;
using TalsaTor.GDAL;
using TalsaTor.Interfaces;

namespace TalsaTor.Raster {
    /// <summary>
    /// Reprojects one raster at a time into a per-driver temp folder. It trims the neat line first
    /// when the image has one.
    /// </summary>
    [DebuggerDisplay("{Driver}")]
    public class RasterImporter {
        readonly IHandleProgress m_progress;

        /// <summary>
        /// Holds only the code digits, since the warp adds the "EPSG:" prefix. It must match
        /// image.EPSG exactly as a string, or the warp runs even when the projection already
        /// matches.
        /// </summary>
        public string EPSG { get; set; } = "3857";

        public RasterImporter(string driver, IHandleProgress progressForm = null) {
            // Driver also names the temp subfolder, so it cannot be empty.
            Trace.Assert(!PrideLix.Utility.StringHelper.IsNullOrEmpty(driver));
            Driver = driver;
            m_progress = progressForm;
        }

        public string ErrorMessage { get; private set; }

        public string Driver { get; }

        public bool Cancelled { get; private set; }

        private string TempPath {
            get {
                var path = Path.Combine(Paths.Expand("{TalsaTorTemp}"), "Raster", Driver);
                if (!Directory.Exists(path)) Directory.CreateDirectory(path);
                return path;
            }
        }

        public string Execute(string sourceFileName) {
            Trace.TraceVerbose("RasterImporter.Execute: starting \"{0}\"", sourceFileName);
            // Sources with the same base name share one output file, and the earlier output is
            // deleted.
            var destFile = Path.Combine(
                TempPath,
                Path.GetFileNameWithoutExtension(sourceFileName) + ".tif");
            // if it exists remove it from the last time we did this
            if (File.Exists(destFile)) File.Delete(destFile);

            try {
                var size = new Size();
                string wkt = null;
                // get the required information from gdal so we only need to open once 
#pragma warning disable IDE0067 // Dispose objects before losing scope
                using (var image = GDALImage.FromFile(sourceFileName, true)) {
                    // get the extents
                    var extentsIn = image.GetExtents();
                    var extentsIn2 = image.Dataset.GetExtents();
                    // make sure we projection information 
                    if (image.Wkt.IsNullOrEmpty()) {
                        // ErrorMessage is set before throwing, because this exception bypasses the
                        // general handler below.
                        ErrorMessage =
                            $"\"{Path.GetFileName(sourceFileName)}\" has no georeferencing information";
                        Trace.TraceError(ErrorMessage);
                        throw new ImportException(ErrorMessage);
                    }
                    // if we have a cutline
                    if (image.HasNeatLine) {
                        // trim the cutline
                        var filename = Path.Combine(
                            TempPath,
                            Path.GetFileNameWithoutExtension(sourceFileName) + "_cut.tiff");
                        using (var result = image.TrimNeatLine(ReportProgress)) {
                            size = result.GetSize();
                            result.Save(filename, "GTiff");

                        }
                        // From here on the warp reads the trimmed copy, so -ts uses the trimmed
                        // size.
                        sourceFileName = filename;
                    } else {
                        size = image.Size;
                    }
                    // don't warp if we don't have to
                    if (image.EPSG == this.EPSG) {
                        // This can hand back the caller's own file rather than a temp copy.
                        return sourceFileName;
                    }
                    // Captured now because the image is disposed before the warp.
                    wkt = image.Projection;
                    if (Debugger.IsAttached) Trace.TraceVerbose($"RasterImporter.Execute: {sourceFileName}:\r\n{image.Info}");
                }
#pragma warning restore IDE0067
                // convert the file to the output spatial reference
                Trace.TraceVerbose(
                    $"RasterImporter.Execute: Projecting from {wkt} to {this.EPSG}");
                // -ts keeps the pixel count. A 4000x3000 input gives a 4000x3000 output.
                var options = new [] {
                    "-s_srs", wkt ?? "",
                    "-t_srs", $"EPSG:{this.EPSG}",
                    "-ts", $"{size.Width}", $"{size.Height}",          // set the size of the output dataset to match existing values
                    "-dstalpha",                                        // add transparency
                    "-overwrite",                                       // overwrite file if exists
                    "-r", "cubicspline",                                // cubic spline algorithm
                    "-multi",                                           // use multiple threads
                    "-wo", "NUM_THREADS=ALL_CPUS",                      // this parameter doesn't appear to do anything but is included in the docs. seemed it would be good to use anyway
                    "-wm", "2048",
                    // by default specify the file format as GeoTiff and let GDAL work out the extension
                    "-of", "GTiff"
                };
                // warp the resulting file and return that where it all worked
                if (!GDALHelper.Warp(
                    sourceFileName,
                    destFile,
                    options,
                    ReportProgress
                ))
                    throw new GDALException("Error warping");
                Trace.TraceVerbose($"RasterImporter.Execute: Done \"{destFile}\"");
                return destFile;
            } catch (ImportException) {
                throw;
            } catch (Exception ex) {
                // Any other failure, including a cancelled warp, returns null. By then
                // sourceFileName may already be the _cut.tiff path.
                ErrorMessage = $"Error importing {Path.GetFileName(sourceFileName)}:\r\n{ex.Message}";
                FileSystem.DeleteTemporaryFiles(TempPath, false);
                Trace.TraceError($"RasterImporter.Execute: error importing {Path.GetFileName(sourceFileName)}\r\n{ex}");
                return null;
            } finally {
                // Set on every exit, including the early return and exceptions.
                Cancelled = m_progress?.IsCancelled ?? false;
            }
        }

        private string WriteNeatLineFile(string neatLine, string fileName) {
            using (var writer = new StreamWriter(fileName)) {
                writer.WriteLine("id,WKT");
                writer.WriteLine("1,\"{0}\"", neatLine);
            }
            return fileName;
        }

        /// <returns>True to continue, False to stop</returns>
        private bool ReportProgress(double complete, string message, string data) {
            // The handler returns true to stop, so its result is inverted. With no handler, the
            // import continues.
            return !(m_progress?.ReportProgress(complete, message) ?? false);
        }
    }
}
