using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;




namespace TalsaTor.Features
{
	/// <summary>
	/// EXIF (image with metadata) GPS (global positioning system) coordinates utiltiy class.
	/// </summary>
	/// <remarks>
	/// EXIF is a format newly standardized by the Japan Electronic Industry Development Association (JEIDA).
	/// The standard data format used in PCD (Picture Card) cameras, this is a sub-category of the JPEG (Joint Photographic 
	/// Experts Group) standard. Surveyors are already aware of JPEG as that format is already used by the INTERGRAPH INTERPRET system. 
	/// Although it is not a pure JPEG format, the difference is small enough that each could read the others formatted files. 
	/// <para>
	/// JPEG is the standard format used by the INTERGRAPH INTERPRET system, and custom cameras are already available. 
	/// The idea of EXIF is to create a standard that will help a customer realize the full potential of digital photography; 
	/// enabling the digital photograph to stand on its own even if separated from the JPEG file description.
	/// </para>
	/// <para>
	/// As written in the standard, there are three types of factors in possible GPS and optional image information, 
	/// JPEG thumbnails with EXIF tags. The GPSInformation tags are Latitude, Longitude, and Altitude. Each has an 
	/// orientation direction (North or South, West or East). A value of 0 for Altitude means the altitude is above 
	/// the mean sea level, and a value of 1 is below the mean sea level.
	/// </para>
	/// </remarks>
	public static class ImageMetaData 
	{
		/// <summary>
		/// Gets the latitude GPS for the image.
		/// </summary>
		/// <returns>Double if it exists, otherwise null.</returns>
		public static double? GetLatitude(this Image image)
		{
			// GetPropertyItem throws ArgumentException when the tag is absent, so a missing
			// reference or value tag yields null rather than a partial result.
			try
			{
				// The reference tag is read first; both tags must be present for a coordinate to
				// be returned.
				var directionItem = image.GetPropertyItem( (int) EXIFTags.GpsLatitudeRef );
				var valueItem = image.GetPropertyItem( (int) EXIFTags.GpsLatitute );
				// The rational triple is converted to decimal degrees and negated for a southern
				// reference.
				return ExifGpsToFloat( directionItem, valueItem );
			}
			catch (ArgumentException)
			{
				return null;
			}
		}

		/// <summary>
		/// Gets the longitude GPS for the image.
		/// </summary>
		/// <returns>Double if it exists, otherwise null.</returns>
		public static double? GetLongitude(this Image image)
		{
			try
			{
				// Both tags must exist; a missing one raises ArgumentException and the method
				// returns null.
				var directionItem = image.GetPropertyItem( (int) EXIFTags.GpsLongitudeRef );
				var valueItem = image.GetPropertyItem( (int) EXIFTags.GpsLongitude );
				// A western reference makes the result negative, so east is positive.
				return ExifGpsToFloat( directionItem, valueItem );
			}
			catch (ArgumentException)
			{
				return null;
			}
		}

		/// <summary>
		/// Gets the altitude GPS for the image.
		/// </summary>
		/// <returns>Double if it exists, otherwise null.</returns>
		public static double? GetAltitude(this Image image)
		{
			try
			{
				var directionItem = image.GetPropertyItem( (int) EXIFTags.GpsAltitudeRef );
				var valueItem = image.GetPropertyItem( (int) EXIFTags.GpsAltitude );
				// Altitude is a single rational: numerator in bytes 0 to 3, denominator in bytes 4
				// to 7. For example 2515/10 gives 251.5.
				uint num1 = BitConverter.ToUInt32(valueItem.Value, 0);
				// A zero denominator gives infinity or NaN rather than an exception, because the
				// division is in float.
				uint num2 = BitConverter.ToUInt32(valueItem.Value, 4);
				float altitudeFloat = ((float) num1 / (float) num2);                      
				// A reference byte of 1 means below sea level, so the result is made negative.
				string direction = Encoding.ASCII.GetString( new byte[ ] { directionItem.Value[ 0 ] } );
				if (directionItem.Value[ 0 ] == 1) altitudeFloat = -altitudeFloat;
				return altitudeFloat;
			}
			catch (ArgumentException)
			{
				return null;
			}
		}

		/// <summary>
		/// Gets the date photo was taken, as a DateTime object.
		/// </summary>
		/// <param name="image">Image.</param>
		/// <returns>DateTime object.</returns>
		public static DateTime? GetDateTaken(this Image image)
		{
			// Any failure, including a missing tag, a short string or an unparseable date, is
			// caught and returns null.
			try
			{
				var item = image.GetPropertyItem( ( int) EXIFTags.DateTaken ); 
				// Trim removes surrounding whitespace only; a trailing NUL terminator in the tag
				// value is not whitespace and stays in the string.
				string dateInfo = System.Text.Encoding.UTF8.GetString( item.Value ).Trim( );
				// The time part keeps its leading space so it can be appended directly to the
				// date. For "2019:05:04 13:22:10" it is " 13:22:10".
				string timePart = dateInfo.Substring( dateInfo.IndexOf( " " ), ( dateInfo.Length - dateInfo.IndexOf( " " ) ) ); 
				// This assumes the date occupies exactly the first 10 characters, in the form
				// yyyy:MM:dd.
				string datePart = dateInfo.Substring( 0, 10 );
				// Colons become dashes so DateTime.Parse reads "2019-05-04" as a date and not as a
				// time.
				datePart = datePart.Replace( ":","-" );
				dateInfo = datePart + timePart;
                // Parse uses the current culture and returns DateTimeKind.Unspecified, because the
                // tag has no zone.
                var d = DateTime.Parse( dateInfo );
                return d;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Helper function to convert Exif property image GPS tags to C# friendly form.
		/// </summary>
		/// <param name="propItemRef">The prop item reference.</param>
		/// <param name="propItem">The prop item.</param>
		/// <returns>The GPS value as a float.</returns>
		private static double ExifGpsToFloat(PropertyItem propItemRef, PropertyItem propItem)
		{
			double degreesFloat;
			double minutesFloat;
			double secondsFloat;
			/* 
				Gets the degress associated with the longitude.
				The gps data is stored as a 32 bit unsigned int, this is the numerator of the gps field
				4 bytes for the numerator, 4 bytes for the denominator, 
				and is stored in the value byte array of the property item
			*/
			uint degreesNumerator = BitConverter.ToUInt32( propItem.Value, 0 );
			// The value holds three 8-byte rationals (degrees, minutes, seconds), so it needs at
			// least 24 bytes. Anything shorter throws ArgumentException, which the callers turn
			// into null.
			uint degreesDenominator = BitConverter.ToUInt32( propItem.Value, 4 );
			degreesFloat = ((float) degreesNumerator / (float) degreesDenominator);
			/* 
				Gets the minutes 
			*/
			uint minutesNumerator = BitConverter.ToUInt32( propItem.Value, 8 );
			uint minutesDenominator = BitConverter.ToUInt32( propItem.Value, 12 );
			minutesFloat = ((float) minutesNumerator / (float) minutesDenominator);
			/*
				Gets the seconds
			*/
			uint secondsNumerator = BitConverter.ToUInt32( propItem.Value, 16 );
			uint secondsDenominator = BitConverter.ToUInt32( propItem.Value, 20 );
			secondsFloat = ((float) secondsNumerator / (float) secondsDenominator);
			// Example: 51/1, 30/1, 3600/100 gives 51 + 0.5 + 0.01 = 51.51.
			double value = degreesFloat + (minutesFloat / 60) + (secondsFloat / 3600);
			string direction = Encoding.ASCII.GetString( new byte[ ] { propItemRef.Value[ 0 ] } );
			// Only the first byte of the reference is compared, so "S" and "W" make the value
			// negative and any other letter keeps it positive.
			if (direction == "S" || direction == "W") value = 0 - value;
			return value;
		}



	}
}
