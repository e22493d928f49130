// Stand-in for System.Management (WMI) on machines without a WMI service. It answers
// ManagementObject(scope, path, options).Get() and Properties[name].Value from a data file:
// WmiData.txt next to this assembly, or the file named by the WMI_STANDIN_DATA variable.
// Only the members part 001 calls are here, and ManagementClass, which rejects an instance path.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace System.Management
{
    public enum ManagementStatus
    {
        NotFound = unchecked((int)0x80041002)
    }

    public class ManagementException : SystemException
    {
        public ManagementException(ManagementStatus errorCode, string message)
            : base(message)
        {
            ErrorCode = errorCode;
        }

        public ManagementStatus ErrorCode { get; }
    }

    public class ObjectGetOptions
    {
    }

    public class PropertyData
    {
        internal PropertyData(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public object Value { get; set; }
    }

    public class PropertyDataCollection
    {
        private readonly Dictionary<string, PropertyData> properties =
            new Dictionary<string, PropertyData>(StringComparer.OrdinalIgnoreCase);

        internal void Add(PropertyData property)
        {
            properties[property.Name] = property;
        }

        public virtual PropertyData this[string propertyName]
        {
            get
            {
                PropertyData property;
                if (!properties.TryGetValue(propertyName, out property))
                    throw new ManagementException(ManagementStatus.NotFound, "Not found");
                return property;
            }
        }
    }

    public class ManagementObject : IDisposable
    {
        private readonly string scope;
        private readonly string path;
        private PropertyDataCollection properties;

        public ManagementObject(string scope, string path, ObjectGetOptions options)
        {
            this.scope = scope;
            this.path = path;
        }

        public void Dispose()
        {
        }

        public PropertyDataCollection Properties
        {
            get
            {
                if (properties == null)
                    Get();
                return properties;
            }
        }

        /// <summary>
        /// Binds to the instance named by scope and path; throws NotFound like WMI when the data
        /// file has no such instance.
        /// </summary>
        public void Get()
        {
            foreach (string line in File.ReadAllLines(DataFile()))
            {
                string[] fields = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (fields.Length < 2 || fields[0].StartsWith("#")
                    || !string.Equals(fields[0], scope, StringComparison.OrdinalIgnoreCase)
                    || !string.Equals(fields[1], path, StringComparison.OrdinalIgnoreCase))
                    continue;

                PropertyDataCollection found = new PropertyDataCollection();
                for (int i = 2; i < fields.Length; i++)
                {
                    int eq = fields[i].IndexOf('=');
                    if (eq > 0)
                        found.Add(new PropertyData(fields[i].Substring(0, eq), ParseValue(fields[i].Substring(eq + 1))));
                }
                properties = found;
                return;
            }
            throw new ManagementException(ManagementStatus.NotFound, "Not found");
        }

        private static object ParseValue(string text)
        {
            bool flag;
            if (bool.TryParse(text, out flag))
                return flag;
            uint number;
            if (uint.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out number))
                return number;
            return text;
        }

        private static string DataFile()
        {
            string file = Environment.GetEnvironmentVariable("WMI_STANDIN_DATA");
            if (string.IsNullOrEmpty(file))
                file = Path.Combine(Path.GetDirectoryName(typeof(ManagementObject).Assembly.Location), "WmiData.txt");
            return file;
        }
    }

    /// <summary>
    /// Like WMI, rejects an instance path (one with key values): a class object binds only a class.
    /// </summary>
    public class ManagementClass : ManagementObject
    {
        public ManagementClass(string scope, string path, ObjectGetOptions options)
            : base(scope, path, options)
        {
            if (path.IndexOf('=') >= 0)
                throw new ArgumentOutOfRangeException(nameof(path));
        }
    }
}
