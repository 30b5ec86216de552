namespace GarXface
{
    public partial class FitnessUserProfile
    {
        public partial class Activity
        {
            /// <summary>
            /// Method to clone an activity.
            ///  Returns new Activity with its own native allocation.</summary>
            public virtual object Clone()
            {
                return new Activity { MaxHeartRate = this.MaxHeartRate, GearWeight = this.GearWeight };
            }

            public partial class HeartRateZone
            {
                /// <summary>
                /// Method to clone a zone.
                ///  Returns new HeartRateZone with its own native allocation.</summary>
                public virtual object Clone()
                {
                    return new HeartRateZone { LowHeartRate = this.LowHeartRate, HighHeartRate = this.HighHeartRate };
                }
            }

            public partial class SpeedZone
            {
                /// <summary>
                /// Method to clone a zone.
                ///  Returns new SpeedZone with its own native allocation.</summary>
                public virtual object Clone()
                {
                    return new SpeedZone { LowSpeed = this.LowSpeed, HighSpeed = this.HighSpeed, Name = this.Name };
                }
            }
        }
    }
}
