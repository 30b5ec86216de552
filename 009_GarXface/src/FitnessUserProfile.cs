/*
 * Wraps a native fitness user profile and its nested activity, heart-rate zone and speed zone
 * records in managed classes that read and write fields through Module1 calls on one stored
 * pointer per wrapper. A wrapper either builds its own native object or adopts an existing pointer
 * through its internal pointer constructor. To build one, it allocates raw memory with
 * Module1.@new and hands that block to a Module1 routine. The m_bCreatedInternal flag records
 * which path was taken, and Dispose(true) tears down and deletes only objects the wrapper built
 * itself. GetInternalPtr gives the same raw pointer back to other code in the assembly.
 */
using System;
using GarXface4;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace GarXface
{
    public partial class FitnessUserProfile : ICloneable, IDisposable
    {
        /// <summary>
        /// The numbers are fixed by hand: male is 1 and female is 0 even though male is declared
        /// first. The Gender getter casts the raw stored int straight to this enum, so any other
        /// stored number comes back as an unnamed enum value.
        /// </summary>
        public enum GenderTypes
        {
            male = 1,
            female = 0
        }
        /// <summary>
        /// Native profile this wrapper reads and writes; it is null if Module1.@new returned null,
        /// and Dispose then skips teardown.
        /// </summary>
        private unsafe GarXface4.FitnessUserProfile* m_pProfile;
        /// <summary>
        /// True when the pointer came through the internal constructor, so Dispose leaves it for
        /// its owner to free; false when this wrapper allocated it and must release it.
        /// </summary>
        private bool m_bCreatedInternal;
        /// <summary>
        /// FitnessUserProfile constructor</summary>
        public unsafe FitnessUserProfile()
        {
            // Allocates 0x28 (40) bytes of raw native memory; the Gender getter's offset 0x24 (36)
            // covers the last four bytes of this block.
            GarXface4.FitnessUserProfile* pProfile = (GarXface4.FitnessUserProfile*)Module1.@new(0x28);
            // Stays false until the try block finishes, so the finally block can tell a throw from
            // normal completion.
            bool ok = false;
            GarXface4.FitnessUserProfile* ptr;
            try
            {
                if (pProfile != null)
                {
                    // The raw block goes to Module1.iq, and the pointer iq returns is what gets
                    // stored as the wrapped profile.
                    ptr = Module1.iq(pProfile);
                }
                else
                {
                    // With a null allocation no Module1 routine runs, and the wrapper ends up
                    // holding null.
                    ptr = null;
                }
                ok = true;
            }
            finally
            {
                // Only when iq threw is the raw block deleted, so it does not leak; the exception
                // still leaves the constructor.
                if (!ok)
                {
                    Module1.delete(pProfile);
                }
            }
            // Reached only when nothing was thrown, so m_pProfile never holds a block the finally
            // deleted.
            this.m_pProfile = ptr;
            // False marks the profile as owned here, so Dispose(true) runs ir and delete on it.
            this.m_bCreatedInternal = false;
        }

        /// <summary>
        /// FitnessUserProfile constructor(internal)</summary>
        internal unsafe FitnessUserProfile(GarXface4.FitnessUserProfile* pProfile)
        {
            // Stores the given pointer as is; the wrapper does not own it and must not be used
            // after its owner frees it.
            this.m_pProfile = pProfile;
            this.m_bCreatedInternal = true;
        }

        /// <summary>
        /// Get the pointer to FitnessUserProfile Internal</summary>
        internal unsafe GarXface4.FitnessUserProfile* GetInternalPtr()
        {
            // Returns the live pointer, not a copy, so changes made through the properties show up
            // there, and it becomes invalid once an owning wrapper is disposed.
            return this.m_pProfile;
        }

        /// <summary>
        /// FitnessUserProfile deconstructor(internal)</summary>
        private unsafe void um()
        {
            // Same teardown as Dispose(true): for a profile this wrapper built, Module1.ir runs on
            // the pointer and then Module1.delete frees it, while adopted and null pointers are
            // skipped.
            GarXface4.FitnessUserProfile* pProfile;
            GarXface4.FitnessUserProfile* ptr = this.m_pProfile;
            if (ptr != null)
            {
                if (!this.m_bCreatedInternal)
                {
                    pProfile = ptr;
                    // ir is called before delete; in the reverse order ir would be handed memory
                    // that was already released.
                    Module1.ir(pProfile);
                    Module1.delete(pProfile);
                }
            }
        }

        public override string ToString()
        {
            return null;
        }

        /// <summary>
        /// Method to copy the taken profile in the current object.
        ///  Returns Void.</summary>
        /// <param name="other">
        /// Profile to copy from. </param>
        public unsafe void CopyTo(FitnessUserProfile other)
        {
            // Passes other's pointer first and this object's pointer second, the same order Clone
            // uses with the new profile first. A null other throws NullReferenceException when its
            // field is read.
            Module1.jd(other.m_pProfile, this.m_pProfile);
        }

        /// <summary>
        /// Method to clone a profile 
        ///  Returns new FitnessUserProfile.</summary>
        public virtual unsafe object Clone()
        {
            // Built with the public constructor, so the clone owns a fresh native profile and must
            // be disposed by the caller even when this object only wraps an adopted pointer.
            FitnessUserProfile profile = new FitnessUserProfile();
            // The new profile's pointer goes first and this object's second. The clone never
            // shares this object's pointer, so disposing one wrapper leaves the other's native
            // object in place.
            Module1.jd(profile.m_pProfile, this.m_pProfile);
            return profile;
        }

        /// <summary>
        /// Gets or sets the BirthDay of user.
        ///  Returns Int.</summary>
        public unsafe uint BirthDay
        {
            get
            {
                // Every getter and setter goes straight to native memory through a Module1 call on
                // m_pProfile with no managed cache. Values pass through with no range check, so a
                // day of 0 or 40 is handed on as given.
                return Module1.jc(this.m_pProfile);
            }
            set
            {
                Module1.ix(this.m_pProfile, value);
            }
        }

        /// <summary>
        /// Gets or sets the month under which user is born.
        ///  Returns Int.</summary>
        public unsafe uint BirthMonth
        {
            get
            {
                return Module1.jb(this.m_pProfile);
            }
            set
            {
                Module1.iw(this.m_pProfile, value);
            }
        }

        /// <summary>
        /// Gets or sets the year under which user is born.
        ///  Returns Int.</summary>
        public unsafe uint BirthYear
        {
            get
            {
                return Module1.ja(this.m_pProfile);
            }
            set
            {
                Module1.iv(this.m_pProfile, value);
            }
        }

        /// <summary>
        /// Gets or sets the gender of user.
        ///  Returns FitnessUserProfile.GenderTypes</summary>
        public unsafe GenderTypes Gender
        {
            get
            {
                // Unlike the other properties, the getter reads the int at byte offset 0x24
                // directly instead of calling Module1, so it depends on that layout; a stored 1
                // reads as male.
                return (GenderTypes)(*((int*)(((byte*)this.m_pProfile) + 0x24)));
            }
            set
            {
                // The setter goes through Module1.iy, casting the managed enum to the native
                // GenderTypes by number.
                Module1.iy(this.m_pProfile, (GarXface4.FitnessUserProfile.GenderTypes)value);
            }
        }

        /// <summary>
        /// Gets or sets the weight of user.
        ///  Returns Float.</summary>
        public unsafe float UsersWeight
        {
            get
            {
                // Weight is passed as a float in both directions with no unit conversion in this
                // code.
                return Module1.iz(this.m_pProfile);
            }
            set
            {
                Module1.iu(this.m_pProfile, value);
            }
        }

        /// <summary>
        /// Dispose the current object.
        ///  Returns Void.</summary>
        /// <param name="Disposing">
        /// To check whether the method is called explicitly or by runtime. </param>
        protected virtual unsafe void Dispose(bool Disposing)
        {
            // Only an explicit Dispose releases anything; with Disposing false this method does
            // nothing.
            if (Disposing)
            {
                GarXface4.FitnessUserProfile* pProfile;
                GarXface4.FitnessUserProfile* ptr = this.m_pProfile;
                if (ptr != null)
                {
                    // Adopted pointers, where m_bCreatedInternal is true, are left for their owner
                    // to free.
                    if (!this.m_bCreatedInternal)
                    {
                        pProfile = ptr;
                        Module1.ir(pProfile);
                        Module1.delete(pProfile);
                    }
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // The native profile has already been handled, so the runtime is told not to finalize
            // this object.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The activity.</summary>
        public partial class Activity : ICloneable, IDisposable
        {
            /// <summary>
            /// Running, Biking and Other are 0, 1 and 2, covering every value from 0 up to
            /// MaxActivities - 1.
            /// </summary>
            public const uint MaxActivities = 3;
            public const uint Running = 0;
            public const uint Biking = 1;
            public const uint Other = 2;
            public const uint MaxHeartRateZones = 5;
            public const uint MaxSpeedZones = 10;

            /// <summary>
            /// Native activity, owned or adopted according to m_bCreatedInternal.
            /// </summary>
            private unsafe GarXface4.FitnessUserProfile.Activity* m_pActivity;
            private bool m_bCreatedInternal;

            /// <summary>
            /// Activity constructor(for internal use).</summary>
            internal unsafe Activity(GarXface4.FitnessUserProfile.Activity* pActivity)
            {
                // Adopts an existing native activity; true keeps Dispose from freeing it.
                this.m_pActivity = pActivity;
                this.m_bCreatedInternal = true;
            }

            /// <summary>
            /// Activity constructor.</summary>
            internal unsafe Activity()
            {
                // Allocates 0x44 (68) bytes and, if that succeeds, passes the block to Module1.je
                // and keeps its returned pointer. A throw from je deletes the raw block in the
                // finally below. Being internal, this constructor is reachable only from code in
                // the same assembly.
                GarXface4.FitnessUserProfile.Activity* pPActivity = (GarXface4.FitnessUserProfile.Activity*)Module1.@new(0x44);
                bool ok = false;
                GarXface4.FitnessUserProfile.Activity* ptr;
                try
                {
                    if (pPActivity != null)
                    {
                        ptr = Module1.je(pPActivity);
                    }
                    else
                    {
                        ptr = null;
                    }
                    ok = true;
                }
                finally
                {
                    if (!ok)
                    {
                        Module1.delete(pPActivity);
                    }
                }
                // False means this wrapper owns the activity, and Dispose(true) runs jf and then
                // delete on it.
                this.m_pActivity = ptr;
                this.m_bCreatedInternal = false;
            }

            /// <summary>
            /// Method GetInternalPtr.
            ///  Returns Activity*.</summary>
            internal unsafe GarXface4.FitnessUserProfile.Activity* GetInternalPtr()
            {
                return this.m_pActivity;
            }

            /// <summary>
            /// Activity deconstructor(Private).</summary>
            private unsafe void un()
            {
                // Mirrors Dispose(true): Module1.jf and then Module1.delete, only for a non-null
                // activity this wrapper built.
                GarXface4.FitnessUserProfile.Activity* pPActivity;
                GarXface4.FitnessUserProfile.Activity* ptr = this.m_pActivity;
                if (ptr != null)
                {
                    if (!this.m_bCreatedInternal)
                    {
                        pPActivity = ptr;
                        Module1.jf(pPActivity);
                        Module1.delete(pPActivity);
                    }
                }
            }

            public override string ToString()
            {
                return null;
            }

            /// <summary>
            /// Gets or sets the max HeartRatre .</summary>
            public unsafe float MaxHeartRate
            {
                get
                {
                    // Both activity properties are float pass-throughs to Module1 calls on
                    // m_pActivity, with no managed copy of the value.
                    return Module1.jl(this.m_pActivity);
                }
                set
                {
                    Module1.jh(this.m_pActivity, value);
                }
            }

            /// <summary>
            /// Gets or sets the gear weight .</summary>
            public unsafe float GearWeight
            {
                get
                {
                    return Module1.jk(this.m_pActivity);
                }
                set
                {
                    Module1.jg(this.m_pActivity, value);
                }
            }

            /// <summary>
            /// Dispose the current object.
            ///  Returns Void.</summary>
            /// <param name="Disposing">
            /// To check whether the method is called explicitly or by runtime. </param>
            protected virtual unsafe void Dispose(bool Disposing)
            {
                if (Disposing)
                {
                    GarXface4.FitnessUserProfile.Activity* pPActivity;
                    GarXface4.FitnessUserProfile.Activity* ptr = this.m_pActivity;
                    if (ptr != null)
                    {
                        if (!this.m_bCreatedInternal)
                        {
                            pPActivity = ptr;
                            // jf runs before delete, since delete releases the memory jf is given.
                            Module1.jf(pPActivity);
                            Module1.delete(pPActivity);
                        }
                    }
                }
            }

            public void Dispose()
            {
                this.Dispose(true);
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// The HeartRateZone.</summary>
            public partial class HeartRateZone: ICloneable, IDisposable
            {
                /// <summary>
                /// Native zone, 8 bytes when this wrapper built it, otherwise adopted.
                /// </summary>
                private unsafe GarXface4.FitnessUserProfile.Activity.HeartRateZone* m_pHeartRateZone;
                private bool m_bCreatedInternal;
                /// <summary>
                /// HeartRateZone constructor(for internal use).</summary>
                internal unsafe HeartRateZone(GarXface4.FitnessUserProfile.Activity.HeartRateZone* pPHeartRateRone)
                {
                    this.m_pHeartRateZone = pPHeartRateRone;
                    this.m_bCreatedInternal = true;
                }
                /// <summary>
                /// HeartRateZone constructor.</summary>
                internal unsafe HeartRateZone()
                {
                    // Allocates 8 bytes and passes them to Module1.ju; the same ok and finally
                    // guard deletes the raw block if ju throws.
                    GarXface4.FitnessUserProfile.Activity.HeartRateZone* pPHeartRateZone = (GarXface4.FitnessUserProfile.Activity.HeartRateZone*)Module1.@new(8);
                    bool ok = false;
                    GarXface4.FitnessUserProfile.Activity.HeartRateZone* ptr;
                    try
                    {
                        if (pPHeartRateZone != null)
                        {
                            ptr = Module1.ju(pPHeartRateZone);
                        }
                        else
                        {
                            ptr = null;
                        }
                        ok = true;
                    }
                    finally
                    {
                        if (!ok)
                        {
                            Module1.delete(pPHeartRateZone);
                        }
                    }
                    this.m_pHeartRateZone = ptr;
                    this.m_bCreatedInternal = false;
                    
                }
                /// <summary>
                /// HeartRateZone deconstructor(Private).</summary>
                private unsafe void uo()
                {
                    // Unlike the other wrappers, teardown here is a single Module1.delete with no
                    // Module1 routine run first, and only for owned, non-null zones.
                    GarXface4.FitnessUserProfile.Activity.HeartRateZone* pPHeartRateZone = this.m_pHeartRateZone;
                    if (pPHeartRateZone != null)
                    {
                        if (!this.m_bCreatedInternal)
                        {
                            Module1.delete(pPHeartRateZone);
                        }
                    }
                }

                /// <summary>
                /// Method GetInternalPtr.
                ///  Returns HeartRateZone*.</summary>
                internal unsafe GarXface4.FitnessUserProfile.Activity.HeartRateZone* GetInternalPtr()
                {
                    return this.m_pHeartRateZone;
                }

                /// <summary>
                /// Gets or sets HighHeartRate.
                ///  Returns uint.</summary>
                public unsafe uint HighHeartRate
                {
                    get
                    {
                        // Each bound is stored on its own with no cross-check, so LowHeartRate 170
                        // with HighHeartRate 150 is kept as given.
                        return Module1.jy(this.m_pHeartRateZone);
                    }
                    set
                    {
                        Module1.jw(this.m_pHeartRateZone, value);
                    }
                }

                /// <summary>
                /// Gets or sets LowHeartRate.
                ///  Returns uint.</summary>
                public unsafe uint LowHeartRate
                {
                    get
                    {
                        return Module1.jx(this.m_pHeartRateZone);
                    }
                    set
                    {
                        Module1.jv(this.m_pHeartRateZone, value);
                    }
                }

                /// <summary>
                /// Dispose the current object.
                ///  Returns Void.</summary>
                /// <param name="Disposing">
                /// To check whether the method is called explicitly or by runtime. </param>
                protected virtual unsafe void Dispose(bool Disposing)
                {
                    if (Disposing)
                    {
                        GarXface4.FitnessUserProfile.Activity.HeartRateZone* pPHeartRateZone = this.m_pHeartRateZone;
                        if (pPHeartRateZone != null)
                        {
                            if (!this.m_bCreatedInternal)
                            {
                                // Only an owned, non-null zone is deleted, and only when Disposing
                                // is true.
                                Module1.delete(pPHeartRateZone);
                            }
                        }
                    }
                }

                public void Dispose()
                {
                    this.Dispose(true);
                    GC.SuppressFinalize(this);
                }
            } // End FitnessUserProfile.Activity.HeartRateZone

            /// <summary>
            /// The SpeedZone.</summary>
            public partial class SpeedZone : ICloneable, IDisposable
            {
                /// <summary>
                /// Native speed zone, 12 bytes when this wrapper built it.
                /// </summary>
                private unsafe GarXface4.FitnessUserProfile.Activity.SpeedZone* m_pSpeedZone;
                private bool m_bCreatedInternal;

                /// <summary>
                /// SpeedZone constructor(for internal use).</summary>
                internal unsafe SpeedZone(GarXface4.FitnessUserProfile.Activity.SpeedZone* pPSpeedRone)
                {
                    this.m_pSpeedZone = pPSpeedRone;
                    this.m_bCreatedInternal = true;
                }

                /// <summary>
                /// SpeedZone constructor.</summary>
                internal unsafe SpeedZone()
                {
                    // Allocates 12 bytes and hands them to Module1.jm, deleting the raw block only
                    // if jm throws.
                    GarXface4.FitnessUserProfile.Activity.SpeedZone* pPSpeedZone = (GarXface4.FitnessUserProfile.Activity.SpeedZone*)Module1.@new(12);
                    bool ok = false;
                    GarXface4.FitnessUserProfile.Activity.SpeedZone* ptr;
                    try
                    {
                        if (pPSpeedZone != null)
                        {
                            ptr = Module1.jm(pPSpeedZone);
                        }
                        else
                        {
                            ptr = null;
                        }
                        ok = true;
                    }
                    finally
                    {
                        if (!ok)
                        {
                            Module1.delete(pPSpeedZone);
                        }
                    }
                    this.m_pSpeedZone = ptr;
                    this.m_bCreatedInternal = false;
                    
                }
                /// <summary>
                /// SpeedZone deconstructor(Private).</summary>
                private unsafe void up()
                {
                    // Owned zones get Module1.jn and then Module1.delete, in that order; adopted
                    // zones are untouched.
                    GarXface4.FitnessUserProfile.Activity.SpeedZone* pPSpeedZone;
                    GarXface4.FitnessUserProfile.Activity.SpeedZone* ptr = this.m_pSpeedZone;
                    if (ptr != null)
                    {
                        if (!this.m_bCreatedInternal)
                        {
                            pPSpeedZone = ptr;
                            Module1.jn(pPSpeedZone);
                            Module1.delete(pPSpeedZone);
                        }
                    }
                }

                /// <summary>
                /// Method GetInternalPtr.
                ///  Returns SpeedZone*.</summary>
                internal unsafe GarXface4.FitnessUserProfile.Activity.SpeedZone* GetInternalPtr()
                {
                    return this.m_pSpeedZone;
                }

                /// <summary>
                /// Speeds are floats passed straight through Module1 calls, with no check that
                /// LowSpeed stays below HighSpeed.
                /// </summary>
                public unsafe float HighSpeed
                {
                    get
                    {
                        return Module1.js(this.m_pSpeedZone);
                    }
                    set
                    {
                        Module1.jp(this.m_pSpeedZone, value);
                    }
                }
                public unsafe float LowSpeed
                {
                    get
                    {
                        return Module1.jr(this.m_pSpeedZone);
                    }
                    set
                    {
                        Module1.jo(this.m_pSpeedZone, value);
                    }
                }
                public unsafe string Name
                {
                    get
                    {
                        // new string(sbyte*) copies bytes up to the first zero into a new managed
                        // string, so the result stays usable after the native zone changes.
                        sbyte* nameStr = Module1.jt(this.m_pSpeedZone);
                        return new string(nameStr);
                    }
                    set
                    {
                        // StringToHGlobalAnsi copies the value into unmanaged memory and returns
                        // IntPtr.Zero for null, so setting Name to null leaves the stored name
                        // unchanged.
                        IntPtr strPtr = Marshal.StringToHGlobalAnsi(value);
                        if (strPtr != IntPtr.Zero)
                        {
                            Module1.jq(this.m_pSpeedZone, (sbyte*)(void*)strPtr);
                            // The buffer is freed as soon as jq returns, so the pointer jq
                            // receives is valid only during that call.
                            Marshal.FreeHGlobal(strPtr);
                        }
                    }
                }

                /// <summary>
                /// Dispose the current object.
                ///  Returns Void.</summary>
                /// <param name="Disposing">
                /// To check whether the method is called explicitly or by runtime. </param>
                protected virtual unsafe void Dispose(bool Disposing)
                {
                    if (Disposing)
                    {
                        GarXface4.FitnessUserProfile.Activity.SpeedZone* pPSpeedZone;
                        GarXface4.FitnessUserProfile.Activity.SpeedZone* ptr = this.m_pSpeedZone;
                        if (ptr != null)
                        {
                            if (!this.m_bCreatedInternal)
                            {
                                pPSpeedZone = ptr;
                                // For an owned zone, jn runs before delete when disposed
                                // explicitly; adopted or null pointers are skipped.
                                Module1.jn(pPSpeedZone);
                                Module1.delete(pPSpeedZone);
                            }
                        }
                    }
                }

                public void Dispose()
                {
                    this.Dispose(true);
                    GC.SuppressFinalize(this);
                }
            } // End FitnessUserProfile.Activity.SpeedZone
        } // End FitnessUserProfile.Activity
    } // End FitnessUserProfile
}
