using System;
using System.ComponentModel;
using System.Xml.Serialization;
using PrideLix.Utility;
using TalsaTor.Core;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.UI;

namespace TalsaTor.BaseMap
{
    #region BaseMapSubLayer internal class...
    /// <summary>
    /// internally used class
    /// </summary>
    [Serializable]
    internal class BaseMapSubLayer : Layer
    {
        /// <summary>
        /// Constructor...
        /// </summary>
        public BaseMapSubLayer(string name)
            : base(Guid.NewGuid().ToString(), name)
        {
            // Sub-layers are built at run time from a parent, so they are never written out with
            // the map.
            Persist = false;
        }
        /// <summary>
        /// Constructor...
        /// </summary>
        public BaseMapSubLayer(string name, IMap map, BaseMap.Objects.TypeCode code)
            : base(Guid.NewGuid().ToString(), name)
        {
            Persist = false;
            this.Map = map;
            this.TypeCode = code;
        }
        public BaseMap.Objects.TypeCode TypeCode { get; set; }
        [ReadOnly(true)]
        public override bool? IsReadOnly
        {
            // Always read-only whatever the caller sets; the setter deliberately ignores the
            // value.
            get { return true; }
            set { /* do not alter mode */ }
        }
        public override void Initialize()
        {
            // No loading happens here; the sub-layer only flags itself ready.
            IsInitialized = true;
        }
        /// <summary>
        /// Protected constructor to handle internal serialization.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Serialization context.</param>
        protected BaseMapSubLayer(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
          }
        /// <summary>
        /// Get object data for serialization.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Serialization context.</param>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
        }
    }
    #endregion
}
