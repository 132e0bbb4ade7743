/*
 * Maps URI schemes to factory delegates and builds a result for a URI by calling the delegate
 * registered for its scheme.
 */
using System;
using System.Collections.Generic;

namespace VellaTia.Common
{
    /// <summary>
    /// Inside this namespace, Func refers to this delegate rather than System.Func, so the
    /// interface and class below take this type; lambdas convert to it directly.
    /// </summary>
    public delegate TResult Func<in T1, out TResult>(T1 uri);

    public interface IProductInstanceDispatcher<T>
    {
        void Register(string scheme, Func<Uri, T> factory);
        T Resolve(Uri uri);
    }

    public class ProductInstanceDispatcher<T> : IProductInstanceDispatcher<T>
    {
        private Dictionary<string, Func<Uri, T>> SchemeRegistry { get; set; }

        public ProductInstanceDispatcher()
        {
            SchemeRegistry = new Dictionary<string, Func<Uri, T>>();
        }

        /// <summary>
        /// Registering a scheme again replaces its earlier factory.
        /// </summary>
        public void Register(string scheme, Func<Uri, T> factory)
        {
            SchemeRegistry[scheme] = factory;
        }

        public T Resolve(Uri uri)
        {
            // Keys compare case-sensitively while Uri.Scheme is lower case, so schemes should be
            // registered in lower case. An unregistered scheme yields default(T), and a null uri
            // throws.
            if (!SchemeRegistry.TryGetValue(uri.Scheme, out var factory)) return default(T);
            return factory(uri);
        }
    }
}
