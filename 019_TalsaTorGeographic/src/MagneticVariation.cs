using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

using GeoMagSharp;

using PrideLix.Utility;

using TalsaTor.Geographic.Properties;

namespace TalsaTor.Geographic
{
  public class MagneticVariation
	{
		///<summary>
		/// Gets the magnetic variation/declination at the given latitude and longitude
		///</summary>
		///<param name="lat">Latitude in degrees</param>
		///<param name="lon">Longitude in degrees</param>
		///<returns>Degrees variation</returns>
		public static double GetDeclination(double lat, double lon)
		{
			return GetDeclination(lat, lon, 0);
		}
	
		private static MagneticModelSet s_Model;

		/// <summary>
		/// Loads the magnetic model, writing the built-in model file when it is missing 
		/// or when the loaded model is not valid for the current date.
		/// </summary>
		/// <returns>The loaded model set.</returns>
		private static MagneticModelSet GetModel()
		{
      // The model is cached for the life of the process. It is only re-read when the cached value
      // is still null, for example after a failed read.
      if (s_Model != null)
        return s_Model;

      string path = Path.Combine(Paths.Expand("{ApplicationData}"), "WMM.COF");

      if (!File.Exists(path))
        File.WriteAllBytes(path, Resources.WMM);

			s_Model = ModelReader.Read(path);

      // A bundled model that has gone out of date is written over the file again and re-read. If
      // the bundled resource is out of range too, that stale model is still used.
      if (null != s_Model && !s_Model.IsDateInRange(DateTime.Now))
			{
				File.WriteAllBytes(path, Resources.WMM);
				s_Model = ModelReader.Read(path);
			}

			return s_Model;
		}
		
		///<summary>
		/// Gets the magnetic variation/declination at the given latitude and longitude
		///</summary>
		///<param name="lat">Latitude in degrees</param>
		///<param name="lon">Longitude in degrees</param>
		///<param name="altitude">Surface altitude in metres</param>
		///<returns>Degrees variation</returns>
		public static double GetDeclination(double lat, double lon, double altitude)
		{
			// A NaN position gives 0 rather than NaN. Callers therefore cannot tell it apart from
			// a true zero declination.
			if (double.IsNaN(lat) || double.IsNaN(lon))
				return 0;

			GeoMag result = null;


			// Any failure while loading or calculating is traced and swallowed. Such a failure
			// comes out as NaN through the results check below.
			try
			{
				MagneticModelSet magModelSet = GetModel();
        if (null == magModelSet)
          return double.NaN;

				result = new GeoMag();
				result.LoadModel(s_Model);

				CalculationOptions options = new CalculationOptions
			    {
					Latitude = lat,
					Longitude = lon,
			        StartDate = DateTime.Now,
			        StepInterval = 1,
			    };
				options.SetElevation(altitude, GeoMagSharp.Distance.Unit.meter, true);

				result.MagneticCalculations(options);
			}
			catch (Exception ex)
			{
				Trace.TraceError("MagVar2.GetDeclination: Error:\r\n{0}", ex);
			}

			// NaN means no declination could be computed, whether the model was missing, the call
			// threw, or the calculation returned no rows.
			if (null == result || null == result.ResultsOfCalculation || !result.ResultsOfCalculation.Any())
				return double.NaN;

			return result.ResultsOfCalculation.First().Declination.Value;

		}
	}
}
