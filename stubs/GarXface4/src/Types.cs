// Stand-in for the native Garmin device library GarXface4 (not rebuilt here): the native types
// that GarXface wraps, as plain structs. The stand-in's one unit fills its product data and
// capabilities; the rest hold only what the wrapper itself stores in them.
using System.Runtime.InteropServices;

namespace GarXface4
{
    public struct GpsDevice
    {
        internal int Unused;
    }

    public unsafe struct ProductData
    {
        internal short ProductID;
        internal float SwVersion;
        internal sbyte* Description;
        internal ProtocolCapabilities* Capabilities;
    }

    /// <summary>
    /// Read by GarXface at fixed 16-bit offsets up to 0x54.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 0x58)]
    public struct ProtocolCapabilities
    {
        [FieldOffset(4)] internal short CmndProtocol;
        [FieldOffset(0x1a)] internal short LnkProtocol;
        [FieldOffset(0x2a)] internal short RteLnkDataType;
        [FieldOffset(0x2c)] internal short RteProtocol;
        [FieldOffset(0x2e)] internal short RteDataType;
        [FieldOffset(0x30)] internal short RteWptDataType;
        [FieldOffset(0x36)] internal short TrkPointDataType;
        [FieldOffset(0x38)] internal short TrkHeaderDataType;
        [FieldOffset(0x3a)] internal short TrkProtocol;
        [FieldOffset(0x3c)] internal short WptProtocol;
    }

    public struct Position
    {
        internal double Latitude;
        internal double Longitude;
    }

    /// <summary>
    /// 0x28 bytes, the gender at 0x24 as GarXface reads it.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 0x28)]
    public struct FitnessUserProfile
    {
        public enum GenderTypes
        {
            female = 0,
            male = 1
        }

        [FieldOffset(0)] internal float Weight;
        [FieldOffset(4)] internal uint BirthYear;
        [FieldOffset(8)] internal uint BirthMonth;
        [FieldOffset(12)] internal uint BirthDay;
        [FieldOffset(0x24)] internal GenderTypes Gender;

        [StructLayout(LayoutKind.Explicit, Size = 0x44)]
        public struct Activity
        {
            [FieldOffset(0)] internal float MaxHeartRate;
            [FieldOffset(4)] internal float GearWeight;

            public struct HeartRateZone
            {
                internal uint LowHeartRate;
                internal uint HighHeartRate;
            }

            /// <summary>
            /// 12 bytes: the speeds; the name is not kept by the stand-in.
            /// </summary>
            public struct SpeedZone
            {
                internal float LowSpeed;
                internal float HighSpeed;
                internal int Unused;
            }
        }
    }
}
