/*
 * Exposes a native protocol capability record as int properties by reading 16-bit values at fixed
 * byte offsets from a pointer this class does not own. Each getter adds its offset to the pointer,
 * reads a short and widens it to int, so a raw pattern of 0xFFFF comes back as -1. Declaration
 * order does not follow the offsets, which run from 0 to 0x54. Dispose calls only uq, whose body
 * is empty, so disposing never touches native memory.
 */
using System;
using GarXface4;



namespace GarXface
{
	public class ProtocolCapabilities: IDisposable
	{
        /// <summary>
        /// Borrowed pointer; it stays null when the parameterless constructor is used, and the
        /// getters do not check it.
        /// </summary>
        private unsafe GarXface4.ProtocolCapabilities* m_pProtocolCapabilities;

		internal ProtocolCapabilities()
		{
		}

		internal unsafe ProtocolCapabilities(GarXface4.ProtocolCapabilities* pProtocolCapabilities)
		{
			// Stores the pointer as given; the record stays with whatever produced it.
			this.m_pProtocolCapabilities = pProtocolCapabilities;
		}

        private void uq()
        {
        }

        public unsafe int AlmDataType
		{
			get
			{
				// Offset 0 holds the first field; AlmProtocol follows at 2 and CmndProtocol at 4.
				return (int) (*((short*) this.m_pProtocolCapabilities));
			}
		}
        public unsafe int AlmProtocol
		{
			get
			{
				return (int) (*((short*)(((byte*)this.m_pProtocolCapabilities) + 2)));
			}
		}
        public unsafe int CourseDataType
		{
			get
			{
				// 0x4a is 74, near the end of the record and far from CourseProtocol at 6.
				return (int) (*((short*)(((byte*)this.m_pProtocolCapabilities) + 0x4a)));
			}
		}
        public unsafe int CourseProtocol
		{
			get
			{
				return (int) (*((short*)(((byte*)this.m_pProtocolCapabilities) + 6)));
			}
		}
        public unsafe int CoursePointDataType
		{
			get
			{
				return (int) (*((short*)(((byte*)this.m_pProtocolCapabilities) + 8)));
			}
		}
        public unsafe int CourseLimitsDataType
		{
			get
			{
				return (int) (*((short*)(((byte*)this.m_pProtocolCapabilities) + 0x4e)));
			}
		}
        public unsafe int CourseLimitsProtocol
		{
			get
			{
				// Decimal 80 is 0x50, between CourseLimitsDataType at 0x4e and WptCategoryDataType
				// at 0x52.
				return (int) (*((short*)(((byte*)this.m_pProtocolCapabilities) + 80)));
			}
		}
        public unsafe int CmndProtocol
		{
			get
			{
				return (int) (*((short*)(((byte*)this.m_pProtocolCapabilities) + 4)));
			}
		}
        public unsafe int DateTimeDataType
		{
			get
			{
				return (int) (*((short*)(((byte*)this.m_pProtocolCapabilities) + 10)));
			}
		}
        public unsafe int DateTimeProtocol
		{
			get
			{
				return (int) (*((short*)(((byte*)this.m_pProtocolCapabilities) + 12)));
			}
		}
        public unsafe int FitnessUserProfileProtocol
		{
			get
			{
				return (int) (*((short*)(((byte*)this.m_pProtocolCapabilities) + 14)));
			}
		}
        public unsafe int FitnessUserProfileDataType
		{
			get
			{
				// 0x10 is 16; the next offset read is LapProtocol at 0x16 (22).
				return (int) (*((short*)(((byte*)this.m_pProtocolCapabilities) + 0x10)));
			}
		}
        public unsafe int LapDataType
		{
			get
			{
				// In memory LapDataType at 0x18 comes after LapProtocol at 0x16, though it is
				// declared first.
				return (int) (*((short*)(((byte*)this.m_pProtocolCapabilities) + 0x18)));
			}
		}
        public unsafe int LapProtocol
		{
			get
			{
				return (int) (*((short*)(((byte*)this.m_pProtocolCapabilities) + 0x16)));
			}
		}
        public unsafe int LnkProtocol
		{
			get
			{
				return (int) (*((short*)(((byte*)this.m_pProtocolCapabilities) + 0x1a)));
			}
		}
        public unsafe int PhysProtocol
		{
			get
			{
				return (int) (*((short*)(((byte*)this.m_pProtocolCapabilities) + 0x1c)));
			}
		}
        public unsafe int PositionDataType
		{
			get
			{
				// Decimal 30 is 0x1e, right after PhysProtocol at 0x1c.
				return (int) (*((short*)(((byte*)this.m_pProtocolCapabilities) + 30)));
			}
		}
        public unsafe int PositionProtocol
		{
			get
			{
				return (int) (*((short*)(((byte*)this.m_pProtocolCapabilities) + 0x20)));
			}
		}
        public unsafe int PrxDataType
		{
			get
			{
				return (int) (*((short*)(((byte*)this.m_pProtocolCapabilities) + 0x22)));
			}
		}
        public unsafe int PrxProtocol
		{
			get
			{
				return (int) (*((short*)(((byte*)this.m_pProtocolCapabilities) + 0x24)));
			}
		}
        public unsafe int PVTDataType
		{
			get
			{
				return (int) (*((short*)(((byte*)this.m_pProtocolCapabilities) + 0x26)));
			}
		}
        public unsafe int PVTProtocol
		{
			get
			{
				// Decimal 40 is 0x28, between PVTDataType at 0x26 and RteLnkDataType at 0x2a.
				return (int) (*((short*)(((byte*)this.m_pProtocolCapabilities) + 40)));
			}
		}
        public unsafe int RteDataType
		{
			get
			{
				// RteDataType at 0x2e comes after RteLnkDataType at 0x2a and RteProtocol at 0x2c,
				// so these three sit in memory in a different order from their declarations.
				return (int) (*((short*)(((byte*)this.m_pProtocolCapabilities) + 0x2e)));
			}
		}
        public unsafe int RteLnkDataType
		{
			get
			{
				return (int) (*((short*)(((byte*)this.m_pProtocolCapabilities) + 0x2a)));
			}
		}
        public unsafe int RteProtocol
		{
			get
			{
				return (int) (*((short*)(((byte*)this.m_pProtocolCapabilities) + 0x2c)));
			}
		}
        public unsafe int RteWptDataType
		{
			get
			{
				return (int) (*((short*)(((byte*)this.m_pProtocolCapabilities) + 0x30)));
			}
		}
        public unsafe int RunDataType
		{
			get
			{
				return (int) (*((short*)(((byte*)this.m_pProtocolCapabilities) + 0x34)));
			}
		}
        public unsafe int RunProtocol
		{
			get
			{
				// Decimal 50 is 0x32, just before RunDataType at 0x34.
				return (int) (*((short*)(((byte*)this.m_pProtocolCapabilities) + 50)));
			}
		}
        public unsafe int TrkPointDataType
		{
			get
			{
				return (int) (*((short*)(((byte*)this.m_pProtocolCapabilities) + 0x36)));
			}
		}
        public unsafe int TrkHeaderDataType
		{
			get
			{
				return (int) (*((short*)(((byte*)this.m_pProtocolCapabilities) + 0x38)));
			}
		}
        public unsafe int TrkProtocol
		{
			get
			{
				return (int) (*((short*)(((byte*)this.m_pProtocolCapabilities) + 0x3a)));
			}
		}
        public unsafe int WptProtocol
		{
			get
			{
				// Decimal 60 is 0x3c.
				return (int) (*((short*)(((byte*)this.m_pProtocolCapabilities) + 60)));
			}
		}
		public unsafe int WptDataType
		{
			get
			{
				// Reads the field that follows WptProtocol.
				return (int) (*((short*)(((byte*)this.m_pProtocolCapabilities) + 0x3e)));
			}
		}
        public unsafe int WptCategoryDataType
		{
			get
			{
				// 0x52 and 0x54 (82 and 84) are the highest offsets read, so the record must span
				// at least 86 bytes.
				return (int) (*((short*)(((byte*)this.m_pProtocolCapabilities) + 0x52)));
			}
		}
        public unsafe int WptCategoryProtocol
		{
			get
			{
				return (int) (*((short*)(((byte*)this.m_pProtocolCapabilities) + 0x54)));
			}
		}
        public unsafe int WorkoutProtocol
		{
			get
			{
				// The workout fields sit from 0x40 to 0x48: WorkoutProtocol at 0x40,
				// WorkoutDataType at 0x42, WorkoutLimitsProtocol at 0x44, WorkoutOccuranceDataType
				// at 70 (0x46) and WorkoutLimitsDataType at 0x48.
				return (int) (*((short*)(((byte*)this.m_pProtocolCapabilities) + 0x40)));
			}
		}
        public unsafe int WorkoutLimitsProtocol
		{
			get
			{
				return (int) (*((short*)(((byte*)this.m_pProtocolCapabilities) + 0x44)));
			}
		}
        public unsafe int WorkoutDataType
		{
			get
			{
				return (int) (*((short*)(((byte*)this.m_pProtocolCapabilities) + 0x42)));
			}
		}
        public unsafe int WorkoutLimitsDataType
		{
			get
			{
				return (int) (*((short*)(((byte*)this.m_pProtocolCapabilities) + 0x48)));
			}
		}
        public unsafe int WorkoutOccuranceDataType
		{
			get
			{
				return (int) (*((short*)(((byte*)this.m_pProtocolCapabilities) + 70)));
			}
		}

		/// <summary>
		/// Dispose the current object.
		///  Returns Void.</summary>
		/// <param name="Disposing">
		/// To check whether the method is called explicitly or by runtime. </param>
		protected virtual void Dispose(bool Disposing)
		{
			// With Disposing false even the empty uq call is skipped; the pointer is never cleared
			// or freed.
			if (Disposing)
			{
				this.uq();
			}
		}
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
    } // End ProtocolCapabilities
}
