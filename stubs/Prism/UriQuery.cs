// Stands in for Prism 4's UriQuery: the parameters of a navigation target, read by name.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.Prism
{
    public class UriQuery
    {
        private readonly Dictionary<string, string> entries = new Dictionary<string, string>();

        /// <summary>
        /// Prism's UriQuery also has a parameterless constructor, Add and ToString; this one only
        /// parses.
        /// </summary>
        public UriQuery(string query)
        {
            foreach (var pair in (query ?? "").TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int i = pair.IndexOf('=');
                entries[Uri.UnescapeDataString(i < 0 ? pair : pair.Substring(0, i))] = i < 0 ? "" : Uri.UnescapeDataString(pair.Substring(i + 1));
            }
        }

        public string this[string key]
        {
            get { string value; return entries.TryGetValue(key, out value) ? value : null; }
        }
    }
}
