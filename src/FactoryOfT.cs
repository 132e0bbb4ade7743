/*
 * Uses the same id-to-type registry as the non-generic Factory, but fixed to one interface. The
 * Register constraint makes every stored type implement TIface, so Find returns null only for
 * unregistered ids.
 */
using System;
using System.Collections.Generic;

namespace VellaTia.Common
{
    public class Factory<TIface> : IFactory<TIface>
        where TIface : class
    {
        Dictionary<string, Type> Cache { get; set; }
        public Factory()
        {
            Cache = new Dictionary<string, Type>(StringComparer.InvariantCultureIgnoreCase);
        }

        public void Register<TSpec>(string typeId) where TSpec : TIface, new()
        {
            // A duplicate id, compared ignoring case, makes Add throw.
            Cache.Add(typeId, typeof(TSpec));
        }

        public TIface Find(string typeId)
        {
            if (Cache.ContainsKey(typeId))
                return Activator.CreateInstance(Cache[typeId]) as TIface;

            return default(TIface);
        }
    }
}
