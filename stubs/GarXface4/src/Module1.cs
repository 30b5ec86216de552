// Stand-in for the native Garmin device library GarXface4 (not rebuilt here): the module
// functions GarXface calls, by the names it calls them. Values live in the stand-in structs.
// It presents exactly one unit, on USB: every device opened reaches it, it answers its product
// data and keeps in memory what is sent to it.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace GarXface4
{
    public static unsafe class Module1
    {
        /// <summary>Seconds from 1970-01-01 to the Garmin epoch 1989-12-31 00:00 UTC.</summary>
        private const long GarminEpoch = 631065600;
        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private static readonly sbyte* EmptyString = (sbyte*)@new(1);

        #region memory
        public static void* @new(uint size)
        {
            var p = (byte*)Marshal.AllocHGlobal((int)size);
            for (var i = 0; i < size; i++) p[i] = 0;
            return p;
        }

        public static void delete(void* p)
        {
            if (p != null) Marshal.FreeHGlobal((IntPtr)p);
        }
        #endregion

        #region time
        public static DateTime DateTime_From_time_t(long time) => UnixEpoch.AddSeconds(time);

        public static long DateTime_To_time_t(DateTime dateTime) => (long)(dateTime.ToUniversalTime() - UnixEpoch).TotalSeconds;

        /// <summary>Garmin time (seconds since the Garmin epoch) to time_t.</summary>
        public static long rv(uint garminTime) => GarminEpoch + garminTime;

        /// <summary>GPS week start (days since the Garmin epoch) and time of week to time_t, less the leap seconds when asked.</summary>
        public static long rv(uint weekNumberDays, double timeOfWeek, uint leapSeconds, bool applyLeapSeconds) =>
            GarminEpoch + weekNumberDays * 86400L + (long)timeOfWeek - (applyLeapSeconds ? leapSeconds : 0);

        public static uint rw(long time) => (uint)(time - GarminEpoch);
        #endregion

        #region product data and position
        public static sbyte* mu(ProductData* p) => p->Description != null ? p->Description : EmptyString;
        public static short mv(ProductData* p) => p->ProductID;
        public static float mw(ProductData* p) => p->SwVersion;
        public static ProtocolCapabilities* mx(ProductData* p) => p->Capabilities;
        public static double oa(Position* p) => p->Latitude;
        public static double ob(Position* p) => p->Longitude;
        #endregion

        #region fitness user profile
        public static FitnessUserProfile* iq(FitnessUserProfile* p) => p;
        public static void ir(FitnessUserProfile* p) { }
        public static void jd(FitnessUserProfile* to, FitnessUserProfile* from) => *to = *from;
        public static uint ja(FitnessUserProfile* p) => p->BirthYear;
        public static uint jb(FitnessUserProfile* p) => p->BirthMonth;
        public static uint jc(FitnessUserProfile* p) => p->BirthDay;
        public static void iv(FitnessUserProfile* p, uint value) => p->BirthYear = value;
        public static void iw(FitnessUserProfile* p, uint value) => p->BirthMonth = value;
        public static void ix(FitnessUserProfile* p, uint value) => p->BirthDay = value;
        public static void iy(FitnessUserProfile* p, FitnessUserProfile.GenderTypes value) => p->Gender = value;
        public static float iz(FitnessUserProfile* p) => p->Weight;
        public static void iu(FitnessUserProfile* p, float value) => p->Weight = value;

        public static FitnessUserProfile.Activity* je(FitnessUserProfile.Activity* p) => p;
        public static void jf(FitnessUserProfile.Activity* p) { }
        public static float jl(FitnessUserProfile.Activity* p) => p->MaxHeartRate;
        public static float jk(FitnessUserProfile.Activity* p) => p->GearWeight;
        public static void jh(FitnessUserProfile.Activity* p, float value) => p->MaxHeartRate = value;
        public static void jg(FitnessUserProfile.Activity* p, float value) => p->GearWeight = value;

        public static FitnessUserProfile.Activity.HeartRateZone* ju(FitnessUserProfile.Activity.HeartRateZone* p) => p;
        public static uint jx(FitnessUserProfile.Activity.HeartRateZone* p) => p->LowHeartRate;
        public static uint jy(FitnessUserProfile.Activity.HeartRateZone* p) => p->HighHeartRate;
        public static void jv(FitnessUserProfile.Activity.HeartRateZone* p, uint value) => p->LowHeartRate = value;
        public static void jw(FitnessUserProfile.Activity.HeartRateZone* p, uint value) => p->HighHeartRate = value;

        public static FitnessUserProfile.Activity.SpeedZone* jm(FitnessUserProfile.Activity.SpeedZone* p) => p;
        public static void jn(FitnessUserProfile.Activity.SpeedZone* p) { }
        public static float jr(FitnessUserProfile.Activity.SpeedZone* p) => p->LowSpeed;
        public static float js(FitnessUserProfile.Activity.SpeedZone* p) => p->HighSpeed;
        public static void jo(FitnessUserProfile.Activity.SpeedZone* p, float value) => p->LowSpeed = value;
        public static void jp(FitnessUserProfile.Activity.SpeedZone* p, float value) => p->HighSpeed = value;
        public static sbyte* jt(FitnessUserProfile.Activity.SpeedZone* p) => EmptyString;
        public static void jq(FitnessUserProfile.Activity.SpeedZone* p, sbyte* name) { }
        #endregion

        #region devices
        /// <summary>The one unit's USB device name.</summary>
        private const string UnitName = "USB GPS stand-in";
        private static readonly ProductData* Unit = NewUnit();

        /// <summary>
        /// What the unit has taken (GarXface Waypoint, Route and TrackLog objects), in the order sent;
        /// GarXface has no download call, so it is read back here.
        /// </summary>
        public static List<object> UnitMemory { get; } = new List<object>();

        private static ProductData* NewUnit()
        {
            var unit = (ProductData*)@new((uint)sizeof(ProductData));
            unit->ProductID = 1;
            unit->SwVersion = 1.0f;
            var description = System.Text.Encoding.ASCII.GetBytes("GPS stand-in unit");
            unit->Description = (sbyte*)@new((uint)description.Length + 1);
            Marshal.Copy(description, 0, (IntPtr)unit->Description, description.Length);
            var capabilities = unit->Capabilities = (ProtocolCapabilities*)@new((uint)sizeof(ProtocolCapabilities));
            // Garmin protocol numbers: A010 commands, L001 link, A100 waypoints (D108), A201 routes
            // (D202 header, D210 links), A301 tracks (D310 header, D301 points).
            capabilities->CmndProtocol = 10;
            capabilities->LnkProtocol = 1;
            capabilities->WptProtocol = 100;
            capabilities->RteProtocol = 201;
            capabilities->RteDataType = 202;
            capabilities->RteWptDataType = 108;
            capabilities->RteLnkDataType = 210;
            capabilities->TrkProtocol = 301;
            capabilities->TrkHeaderDataType = 310;
            capabilities->TrkPointDataType = 301;
            return unit;
        }

        public static string[] ComPortNames() => new string[0];
        public static string[] UsbDeviceNames() => new[] { UnitName };
        public static GpsDevice* NewDevice() => (GpsDevice*)@new((uint)sizeof(GpsDevice));

        /// <summary>Connects to the GPS on the device: the one unit always answers.</summary>
        public static bool GpsOpen(GpsDevice* device) => true;
        public static void GpsClose(GpsDevice* device) { }
        public static ProductData* GpsProductData(GpsDevice* device) => Unit;
        public static uint GpsRxUnitID(GpsDevice* device) => 1;

        /// <summary>The unit keeps each record sent (a waypoint, route or track log).</summary>
        public static void GpsTx(GpsDevice* device, object record) => UnitMemory.Add(record);
        #endregion
    }
}
