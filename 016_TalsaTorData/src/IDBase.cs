/*
 * Gives data items a Guid ID and a name; every property set raises PropertyChanged. The
 * constructors never leave ID empty, though the public setter can. Any receives XML elements that
 * match no other member during XML deserialization. Equality is delegated to
 * MetaDataHelper.CompareIDBase, while hashing uses only ID.
 */
namespace TalsaTor.Data
{
    #region Using Directives

    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Xml;
    using System.Xml.Serialization;

    using TalsaTor.Interfaces;

    #endregion

    [Serializable]
    [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("ID: {Name} ({ID})")]
    public class IDBase : IIDBase, IEquatable<IDBase>, INotifyPropertyChanged
    {
        #region Fields

        private Guid m_id;
        private string m_name;

        /// <summary>
        /// Excluded from binary serialization; XML still reaches it through the Any property.
        /// </summary>
        [NonSerialized] private XmlElement m_any;

        #endregion

        #region Constructors and Destructors

        public IDBase()
        {
            ID = Guid.NewGuid();
        }

        public IDBase(string name) : this()
        {
            Name = name;
        }

        /// <summary>
        /// this(name) has already assigned a fresh Guid; it is replaced by id unless id is
        /// Guid.Empty, which instead gets another new Guid.
        /// </summary>
        public IDBase(Guid id, string name) : this(name)
        {
            ID = id == Guid.Empty ? Guid.NewGuid() : id;
        }

        /// <summary>
        /// Does not chain to this(), so ID is set only here. A malformed string such as "abc" makes
        /// new Guid throw, and the catch falls back to a fresh Guid.
        /// </summary>
        public IDBase(string id, string name)
        {
            try
            {
                ID = string.IsNullOrEmpty(id) ? Guid.NewGuid() : new Guid(id);
            }
            catch
            {
                ID = Guid.NewGuid();
            }
            Name = name;
        }

        #endregion

        #region Public Properties

        [Category("Data"), Description("Unique ID for this item"), ReadOnly(true)]
        public Guid ID
        {
            get => this.m_id;

            set
            {
                this.m_id = value;
                this.OnPropertyChanged("ID");
            }
        }

        [Category("Data"), Description("Item name")]
        public virtual string Name
        {
            get => this.m_name;

            set
            {
                this.m_name = value;
                this.OnPropertyChanged("Name");
            }
        }
        
        [Browsable(false), XmlAnyElement]
        public virtual XmlElement Any
        {
            get => this.m_any;

            set
            {
                this.m_any = value;
                this.OnPropertyChanged("Any");
            }
        }

        #endregion

        #region INotifyPropertyChanged Implementation

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the caller's name when none is passed. Exceptions thrown by
        /// handlers are traced and swallowed, so a failing subscriber does not abort the setter.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string name = "")
        {
            try
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            }
            catch (Exception ex)
            {
                Trace.TraceError("IDBase.OnPropertyChanged:\r\n{0}", ex);
            }
        }

        #endregion INotifyPropertyChanged Implementation

        #region IEquatable Implementation

        public bool Equals(IIDBase other) { return MetaDataHelper.CompareIDBase(this, other); }
        public bool Equals(IDBase other) { return MetaDataHelper.CompareIDBase(this, other); }
        public static bool operator ==(IDBase a, IDBase b)
        {
            if (ReferenceEquals(a, b)) return true;
            // The casts to object keep these null checks from recursing into this operator.
            if ((object)a == null || (object)b == null) return false;

            return a.Equals(b);
        }

        public static bool operator !=(IDBase a, IDBase b)
        {
            return !(a == b);
        }
        
        #endregion IEquatable Implementation

        public override bool Equals(object obj)
        {
            // Any object that is not an IDBase becomes null through the as cast.
            return Equals(obj as IDBase);
        }

        /// <summary>
        /// The hash depends only on ID, so changing ID while the item is a hash set member or
        /// dictionary key makes it unfindable.
        /// </summary>
        public override int GetHashCode() { return ID.GetHashCode(); }
        /// <summary>
        /// Falls back to the ID text when Name is null or empty.
        /// </summary>
        public override string ToString() { return string.IsNullOrEmpty(Name) ? ID.ToString() : Name; }
    }
}
