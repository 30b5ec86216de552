/*
 * Device entry that adds a read-only path to a named DeviceInfo.
 */
using TalsaTor.Devices;
using TalsaTor.Interfaces;

namespace TalsaTor.GPS
{
	internal class PathDeviceInfo : DeviceInfo
	{
		public PathDeviceInfo( string path, string name )
			: base( null, name )
		{
			Path = path;
		}

		public string Path { get; }
	}
}
