using System;
using System.Collections.Generic;

namespace TalsaTor.Interfaces
{
  //Extra field class, containing fields as key, value pair.
  // Provides you with an easy way to add your own data.
  public interface IFieldCollection : IEnumerable<IField>
  {
    /// <summary>
    /// Typed lookups; the overload with a default value supplies a fallback.
    /// </summary>
    object Get(string name);
    T      Get<T>(string name);
    T      Get<T>(string name, T defaultValue);

    void Set(string name, object value);

    bool Remove(string name);

    IField Find(string name);

    bool Contains(string name);

    bool Contains(string name, Type type);

    bool Contains<T>(string name);

    /// <summary>
    /// Returns the collection so calls can be chained.
    /// </summary>
    IFieldCollection AddField(string name, object value);

    IFieldCollection AddField(IField field);

    void AddRange(IEnumerable<IField> collection);

    int Count { get; }
  }
}
