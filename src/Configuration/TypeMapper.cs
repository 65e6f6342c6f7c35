using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Welririx.Core.Messaging.Configuration
{
  /// <summary>
  /// Used to map a noun, verb, and moniker to a specific type, using a keyed lookup cache with a factory method.
  /// </summary>
  public sealed class TypeMapper<T> where T : class
  {
    private readonly Func<string, MessageVerb, string, T> _factory;
    /// <summary>
    /// The dictionary uses a custom comparer for its keys, and it is only written while holding the
    /// lock in Get.
    /// </summary>
    private readonly IDictionary<Tuple<string, MessageVerb, string>, T> _managerMap = new ConcurrentDictionary<Tuple<string, MessageVerb, string>, T>(new TupleComparer());

    /// <summary>
    /// Constructor accepting a single function delegate
    /// </summary>
    public TypeMapper(Func<string, MessageVerb, string, T> factory)
    {
      if (factory == null)
        throw new ArgumentNullException("factory");

      _factory = factory;
    }

    /// <summary>
    /// Gets the type based on the noun, verb, and moniker.
    /// </summary>
    /// <param name="noun">The noun.</param>
    /// <param name="verb">The verb.</param>
    /// <param name="moniker">The moniker.</param>
    /// <returns>T.</returns>
    public T Get(string noun, MessageVerb verb, string moniker)
    {
      T manager;
      // A null moniker is stored as empty, so null and "" map to the same cached instance.
      var key = new Tuple<string, MessageVerb, string>(noun, verb, moniker ?? string.Empty);

      // The first lookup runs without the lock and the check is repeated after locking. A
      // concurrent first call for the same key therefore builds only one instance.
      if (!_managerMap.TryGetValue(key, out manager))
      {
        lock (_managerMap)
        {
          if (!_managerMap.TryGetValue(key, out manager))
          {
            // If the factory throws, nothing is cached and the next call tries again; a null
            // result is cached as it stands.
            manager = _factory(noun, verb, moniker);
            _managerMap.Add(key, manager);
          }
            
        }
      }

      return manager;
    }

  }

  /// <summary>
  /// Compares noun, verb and moniker by value. Item2 uses MessageVerb's == operator.
  /// </summary>
  public sealed class TupleComparer : IEqualityComparer<Tuple<string, MessageVerb, string>>
  {
    public bool Equals(Tuple<string, MessageVerb, string> x, Tuple<string, MessageVerb, string> y)
    {
      return x.Item1 == y.Item1 && x.Item2 == y.Item2 && x.Item3 == y.Item3;
    }

    public int GetHashCode(Tuple<string, MessageVerb, string> obj)
    {
      // OR-combining the hashes gives equal keys equal hashes, but many different keys collide. A
      // null noun or verb, as the default field formatters use, hashes as 0.
      return (obj.Item1 == null ? 0 : obj.Item1.GetHashCode()) | (obj.Item2 == null ? 0 : obj.Item2.GetHashCode()) | obj.Item3.GetHashCode();
    }
  }

}
