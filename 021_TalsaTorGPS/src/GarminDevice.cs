/*
 * Lists ready removable drives whose volume label is exactly "GARMIN", skipping drive A: and any
 * drive that throws while being checked.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using TalsaTor.Devices;
using TalsaTor.Features;
using TalsaTor.Interfaces;

namespace TalsaTor.GPS
{
	class GarminDevice
	{
		public static List<DriveInfo> ScanForGarminDevices()
		{
			var drives = DriveInfo.GetDrives();
			var r = new List<DriveInfo>();
			foreach ( var drive in drives )
			{
				try
				{
					if ( drive.Name == "A:\\" )
					{
						continue;
					}

					// Reading VolumeLabel on a drive that is not ready throws, so unready drives
					// are skipped first.
					if ( drive.IsReady == false )
					{
						continue;
					}

					if ( drive.DriveType == DriveType.Removable && drive.VolumeLabel == "GARMIN" )
						r.Add( drive );
				}
				catch ( Exception ex )
				{
					Trace.TraceError( "GarminDevice:ScanForGarminDevices - Error detecting Garmin devices:\r\n{0}", ex );
				}
			}
			return r;
		}
	}
}
