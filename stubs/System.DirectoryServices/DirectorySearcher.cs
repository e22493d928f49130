// Stand-in for the directory search of System.DirectoryServices, the members 003_BTWLyncIntf
// calls, over the accounts in directory.txt beside this assembly: entries of "attribute: value"
// lines separated by blank lines. A filter "attribute=value" (parentheses optional) finds the
// entries whose attribute has that value, ignoring case. Each search prints as
// "directory> FindOne(filter)" on standard output.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.DirectoryServices
{
    /// <summary>
    /// In this stub Filter is null until set, and FindOne then throws; the real class defaults to
    /// (objectClass=*).
    /// </summary>
    public class DirectorySearcher
    {
        public string Filter { get; set; }

        public SearchResult FindOne()
        {
            Console.Out.WriteLine("directory> FindOne(" + Filter + ")");
            Console.Out.Flush();
            // Only one attribute=value test is understood, matched whole and ignoring case; unlike
            // a real LDAP filter, '*' is no wildcard and &, | or ! groups are not parsed.
            string[] condition = Filter.Trim('(', ')', ' ').Split(new char[] { '=' }, 2);
            foreach (Dictionary<string, List<object>> entry in Entries())
            {
                List<object> values;
                if (entry.TryGetValue(condition[0].Trim(), out values) && values.Any(v => string.Equals((string)v, condition[1].Trim(), StringComparison.OrdinalIgnoreCase)))
                    return new SearchResult(entry);
            }
            return null;
        }

        static IEnumerable<Dictionary<string, List<object>>> Entries()
        {
            Dictionary<string, List<object>> entry = null;
            foreach (string line in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "directory.txt")).Concat(new[] { "" }))
            {
                string text = line.Trim();
                if (text.StartsWith("#"))
                    continue;
                if (text.Length == 0)
                {
                    if (entry != null)
                        yield return entry;
                    entry = null;
                    continue;
                }
                string[] pair = text.Split(new char[] { ':' }, 2);
                if (entry == null)
                    entry = new Dictionary<string, List<object>>(StringComparer.OrdinalIgnoreCase);
                if (!entry.ContainsKey(pair[0].Trim()))
                    entry[pair[0].Trim()] = new List<object>();
                entry[pair[0].Trim()].Add(pair[1].Trim());
            }
        }
    }

    public class SearchResult
    {
        internal SearchResult(Dictionary<string, List<object>> entry) { Properties = new ResultPropertyCollection(entry); }
        public ResultPropertyCollection Properties { get; private set; }
    }

    public class ResultPropertyCollection
    {
        readonly Dictionary<string, List<object>> entry;
        internal ResultPropertyCollection(Dictionary<string, List<object>> entry) { this.entry = entry; }

        public ResultPropertyValueCollection this[string name]
        {
            get
            {
                List<object> values;
                return new ResultPropertyValueCollection(entry.TryGetValue(name, out values) ? values : new List<object>());
            }
        }
    }

    public class ResultPropertyValueCollection
    {
        readonly List<object> values;
        internal ResultPropertyValueCollection(List<object> values) { this.values = values; }
        public object this[int index] { get { return values[index]; } }
    }
}
