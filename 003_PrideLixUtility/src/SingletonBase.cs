namespace PrideLix.Utility
{
    /// <summary>
    /// A serializable class with one shared, replaceable instance, created on first use (and
    /// passed through OnCreated).
    /// </summary>
    public abstract class SingletonBase<T> : Serializable<T> where T : SingletonBase<T>, new()
    {
        private static T s_instance;

        public static T Instance
        {
            get => s_instance ?? (s_instance = new T().OnCreated());
            set => s_instance = value;
        }
    }
}
