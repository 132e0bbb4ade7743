/*
 * Maps string ids, compared ignoring case, to types with parameterless constructors. It builds a
 * new instance of the registered type on every Find and casts it to whatever reference type the
 * caller names.
 */
using System;
using System.Collections.Generic;

namespace VellaTia.Common
{
    public class Factory : IFactory
    {
        Dictionary<string, Type> Cache { get; set; }
        public Factory()
        {
            Cache = new Dictionary<string, Type>(StringComparer.InvariantCultureIgnoreCase);
        }

        public void Register<TSpec>(string typeId) where TSpec : class, new()
        {
            // Add throws on an id already present, including one that differs only in letter case.
            Cache.Add(typeId, typeof(TSpec));
        }

        public TIface Find<TIface>(string typeId) where TIface : class
        {
            // A null typeId throws here. An unknown id falls through to null, and a registered
            // type that does not implement TIface also gives null through the as cast.
            if (Cache.ContainsKey(typeId))
                return Activator.CreateInstance(Cache[typeId]) as TIface;

            return default(TIface);
        }
    }
}
