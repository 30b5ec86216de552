/*
 * Read-only wrapper over a native position pointer given to the internal constructor; latitude and
 * longitude come from Module1 calls, and nothing here frees the pointer.
 */
using GarXface4;

namespace GarXface
{
    public class Position
    {
        internal unsafe GarXface4.Position* m_pPosition;

        internal unsafe Position(GarXface4.Position* pPosition)
        {
            this.m_pPosition = pPosition;
        }

        public unsafe double Latitude
        {
            get
            {
                return  Module1.oa(this.m_pPosition);
            }
        }

        public unsafe double Longitude
        {
            get
            {
                return Module1.ob(this.m_pPosition);
            }
        }

    } // End Position
}
