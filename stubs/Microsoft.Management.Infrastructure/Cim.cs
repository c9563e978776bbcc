// STAND-IN for the Microsoft.Management.Infrastructure client library and for the WMI service with the
// adapter provider behind it. The real package needs the native libmi (Linux) or Windows, neither of which
// can run here. Only the members the utility calls exist. CimSession serves the instances of one XML file
// (CimData.xml beside this assembly, or the file named by ACU_CIM_DATA), answers WQL
// "SELECT * FROM Class [WHERE Prop = 'v' [AND ...]]", GetInstance by key properties, ModifyInstance into
// its in-memory store, and computes the provider methods the utility invokes from that data.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Microsoft.Management.Infrastructure.Options;

namespace Microsoft.Management.Infrastructure
{
    /// <summary>
    /// Holds in memory the WMI instances read once from an XML file and answers the few session
    /// calls used here: narrow WQL queries, lookups and updates matched on key properties, two
    /// adapter-state methods and setting validation. All of these are computed from that data.
    /// </summary>
    [Flags]
    public enum CimFlags : long
    {
        None = 0,
        Key = 0x1000,
        In = 0x2000,
        Out = 0x4000
    }

    public enum CimType
    {
        Unknown,
        Boolean,
        UInt16,
        UInt32,
        SInt64,
        String,
        Instance,
        UInt16Array,
        SInt64Array,
        StringArray,
        InstanceArray
    }

    public class CimException : Exception
    {
        public CimException(string message) : base(message) { }
    }

    /// <summary>
    /// A named value; a value assigned later is converted to the type the property was created with.
    /// </summary>
    public abstract class CimNamedValue
    {
        private object m_Value;

        internal CimNamedValue(string name, object value, CimType type, CimFlags flags)
        {
            Name = name;
            CimType = type;
            Flags = flags;
            Value = value;
        }

        public string Name { get; private set; }
        public CimType CimType { get; private set; }
        public CimFlags Flags { get; private set; }

        public object Value
        {
            get { return m_Value; }
            set { m_Value = Convert(value, CimType); }
        }

        internal static CimType TypeOf(object value)
        {
            if (value is bool) return CimType.Boolean;
            if (value is ushort) return CimType.UInt16;
            if (value is uint) return CimType.UInt32;
            // An int is typed and stored as SInt64 (a long) here, whereas the real library infers
            // SInt32 for an int.
            if (value is long || value is int) return CimType.SInt64;
            if (value is string) return CimType.String;
            if (value is CimInstance) return CimType.Instance;
            if (value is ushort[]) return CimType.UInt16Array;
            if (value is long[]) return CimType.SInt64Array;
            if (value is string[]) return CimType.StringArray;
            if (value is CimInstance[]) return CimType.InstanceArray;
            return CimType.Unknown;
        }

        internal static object Convert(object value, CimType type)
        {
            if (value == null) return null;
            switch (type)
            {
                case CimType.Boolean: return System.Convert.ToBoolean(value);
                case CimType.UInt16: return System.Convert.ToUInt16(value);
                case CimType.UInt32: return System.Convert.ToUInt32(value);
                case CimType.SInt64: return System.Convert.ToInt64(value);
                case CimType.String: return value.ToString();
                case CimType.UInt16Array: return ((IEnumerable)value).Cast<object>().Select(System.Convert.ToUInt16).ToArray();
                case CimType.SInt64Array: return ((IEnumerable)value).Cast<object>().Select(System.Convert.ToInt64).ToArray();
                case CimType.StringArray: return ((IEnumerable)value).Cast<object>().Select(x => x.ToString()).ToArray();
                case CimType.InstanceArray: return ((IEnumerable)value).Cast<CimInstance>().ToArray();
                default: return value;
            }
        }

        internal static object Copy(object value)
        {
            if (value is CimInstance) return new CimInstance((CimInstance)value);
            if (value is CimInstance[]) return ((CimInstance[])value).Select(x => new CimInstance(x)).ToArray();
            return value is Array ? ((Array)value).Clone() : value;
        }
    }

    public class CimProperty : CimNamedValue
    {
        internal CimProperty(string name, object value, CimType type, CimFlags flags) : base(name, value, type, flags) { }

        public static CimProperty Create(string name, object value, CimFlags flags)
        {
            return new CimProperty(name, value, TypeOf(value), flags);
        }
    }

    public class CimMethodParameter : CimNamedValue
    {
        private CimMethodParameter(string name, object value, CimFlags flags) : base(name, value, TypeOf(value), flags) { }

        public static CimMethodParameter Create(string name, object value, CimFlags flags)
        {
            return new CimMethodParameter(name, value, flags);
        }
    }

    /// <summary>
    /// Items by name, case-insensitive; a missing name gives null, as in the real library.
    /// </summary>
    public class CimKeyedCollection<T> : IEnumerable<T> where T : CimNamedValue
    {
        private readonly List<T> m_Items = new List<T>();

        public T this[string name]
        {
            get { return m_Items.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        public int Count { get { return m_Items.Count; } }

        public void Add(T item)
        {
            if (this[item.Name] != null) throw new CimException("AlreadyExists: " + item.Name);
            m_Items.Add(item);
        }

        public IEnumerator<T> GetEnumerator() { return m_Items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return m_Items.GetEnumerator(); }
    }

    public class CimMethodParametersCollection : CimKeyedCollection<CimMethodParameter> { }

    public class CimMethodResult
    {
        public CimMethodParametersCollection OutParameters { get; } = new CimMethodParametersCollection();
    }

    public class CimSystemProperties
    {
        public string ClassName { get; internal set; }
        public string Namespace { get; internal set; }
    }

    public class CimClass
    {
        internal string m_ClassName;
        internal CimClass m_SuperClass;

        public CimClass CimSuperClass { get { return m_SuperClass; } }
        public string CimSuperClassName { get { return m_SuperClass == null ? null : m_SuperClass.m_ClassName; } }
    }

    public class CimInstance : IDisposable
    {
        public CimKeyedCollection<CimProperty> CimInstanceProperties { get; } = new CimKeyedCollection<CimProperty>();
        public CimSystemProperties CimSystemProperties { get; } = new CimSystemProperties();
        public CimClass CimClass { get; internal set; }
        internal List<CimInstance> m_Messages = new List<CimInstance>(); // provider messages the data lists for it
        internal long m_StateBitmask; // provider's adapter state bits

        public CimInstance(string className, string namespaceName)
        {
            CimSystemProperties.ClassName = className;
            CimSystemProperties.Namespace = namespaceName;
        }

        public CimInstance(CimInstance instanceToClone) : this(instanceToClone.CimSystemProperties.ClassName, instanceToClone.CimSystemProperties.Namespace)
        {
            CimClass = instanceToClone.CimClass;
            foreach (CimProperty Property in instanceToClone.CimInstanceProperties)
            {
                CimInstanceProperties.Add(new CimProperty(Property.Name, CimNamedValue.Copy(Property.Value), Property.CimType, Property.Flags));
            }
        }

        /// <summary>
        /// Does nothing, whereas the real CimInstance releases its native instance here.
        /// </summary>
        public void Dispose() { }
    }
}

namespace Microsoft.Management.Infrastructure.Options
{
    public class CimOperationOptions : IDisposable
    {
        public TimeSpan Timeout { get; set; }
        public void Dispose() { }
    }
}

namespace Microsoft.Management.Infrastructure
{
    /// <summary>
    /// The service: one store per process, loaded from the XML data on first use.
    /// </summary>
    public class CimSession : IDisposable
    {
        private const int SETTING_UNCHANGED = 872415409;
        private static List<CimInstance> s_Store;
        private static readonly object s_Lock = new object();

        /// <summary>
        /// computerName is ignored and nothing is connected, whereas the real Create opens a
        /// session to that computer, or to the local one for null.
        /// </summary>
        public static CimSession Create(string computerName)
        {
            return new CimSession();
        }

        /// <summary>
        /// Does nothing, whereas the real session closes its connection here.
        /// </summary>
        public void Dispose() { }

        private static List<CimInstance> Store
        {
            get
            {
                if (s_Store == null)
                {
                    string strPath = Environment.GetEnvironmentVariable("ACU_CIM_DATA");
                    if (string.IsNullOrEmpty(strPath))
                    {
                        strPath = Path.Combine(Path.GetDirectoryName(typeof(CimSession).Assembly.Location), "CimData.xml");
                    }
                    s_Store = Load(XDocument.Load(strPath));
                }
                return s_Store;
            }
        }

        private static List<CimInstance> Load(XDocument Data)
        {
            var Instances = new List<CimInstance>();
            foreach (XElement Namespace in Data.Root.Elements("namespace"))
            {
                string strNamespace = (string)Namespace.Attribute("name");
                var Classes = new Dictionary<string, CimClass>(StringComparer.OrdinalIgnoreCase);
                var Keys = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
                foreach (XElement Class in Namespace.Elements("class"))
                {
                    string strName = (string)Class.Attribute("name");
                    CimClass Super = null;
                    string strSuper = (string)Class.Attribute("super");
                    if (strSuper != null) Classes.TryGetValue(strSuper, out Super);
                    Classes[strName] = new CimClass { m_ClassName = strName, m_SuperClass = Super };
                    Keys[strName] = ((string)Class.Attribute("keys") ?? (strSuper != null && Keys.ContainsKey(strSuper) ? string.Join(" ", Keys[strSuper]) : ""))
                        .Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                }
                foreach (XElement Element in Namespace.Elements("instance"))
                {
                    string strClass = (string)Element.Attribute("class");
                    var Instance = new CimInstance(strClass, strNamespace);
                    CimClass Class;
                    if (!Classes.TryGetValue(strClass, out Class)) Class = new CimClass { m_ClassName = strClass };
                    Instance.CimClass = Class;
                    Instance.m_StateBitmask = (long?)Element.Attribute("state") ?? 0;
                    string[] KeyNames = Keys.ContainsKey(strClass) ? Keys[strClass] : new string[0];
                    foreach (XElement Property in Element.Elements("p"))
                    {
                        string strName = (string)Property.Attribute("n");
                        CimType Type = ParseType((string)Property.Attribute("t"));
                        Instance.CimInstanceProperties.Add(new CimProperty(strName, ParseValue(Property, Type), Type,
                            KeyNames.Contains(strName, StringComparer.OrdinalIgnoreCase) ? CimFlags.Key : CimFlags.None));
                    }
                    foreach (XElement Message in Element.Elements("message"))
                    {
                        Instance.m_Messages.Add(CreateMessage((long)Message.Attribute("code"), (long)Message.Attribute("action"), Message.Value));
                    }
                    Instances.Add(Instance);
                }
            }
            return Instances;
        }

        private static CimType ParseType(string strType)
        {
            switch (strType)
            {
                case "boolean": return CimType.Boolean;
                case "uint16": return CimType.UInt16;
                case "uint32": return CimType.UInt32;
                case "sint64": return CimType.SInt64;
                case "uint16[]": return CimType.UInt16Array;
                case "sint64[]": return CimType.SInt64Array;
                case "string[]": return CimType.StringArray;
                default: return CimType.String;
            }
        }

        /// <summary>
        /// Arrays are listed as v elements; a scalar element with no text is a null value.
        /// </summary>
        private static object ParseValue(XElement Property, CimType Type)
        {
            if (Type == CimType.UInt16Array || Type == CimType.SInt64Array || Type == CimType.StringArray)
            {
                return CimNamedValue.Convert(Property.Elements("v").Select(x => x.Value).ToArray(), Type);
            }
            return Property.IsEmpty ? null : CimNamedValue.Convert(Property.Value, Type);
        }

        private static CimInstance CreateMessage(long lErrorCode, long lMessageAction, string strText)
        {
            var Message = new CimInstance("IANet_Message", @"root\IntelNCS2");
            Message.CimInstanceProperties.Add(CimProperty.Create("ErrorCode", (uint)lErrorCode, CimFlags.None));
            Message.CimInstanceProperties.Add(CimProperty.Create("MessageAction", (ushort)lMessageAction, CimFlags.None));
            Message.CimInstanceProperties.Add(CimProperty.Create("MessageText", strText, CimFlags.None));
            return Message;
        }

        private static bool IsOfClass(CimInstance Instance, string strClass)
        {
            if (string.Equals(Instance.CimSystemProperties.ClassName, strClass, StringComparison.OrdinalIgnoreCase)) return true;
            for (CimClass Class = Instance.CimClass; Class != null; Class = Class.CimSuperClass)
            {
                if (string.Equals(Class.m_ClassName, strClass, StringComparison.OrdinalIgnoreCase)) return true;
            }
            return false;
        }

        private static IEnumerable<CimInstance> InNamespace(string namespaceName)
        {
            return Store.Where(x => string.Equals(x.CimSystemProperties.Namespace, namespaceName, StringComparison.OrdinalIgnoreCase));
        }

        private static string Text(object value)
        {
            return value is Array ? string.Join("\n", ((Array)value).Cast<object>()) : Convert.ToString(value);
        }

        /// <summary>
        /// The stored instance of the same class (or a subclass) whose key properties equal those given.
        /// </summary>
        private static CimInstance Find(string namespaceName, CimInstance Instance)
        {
            var Keys = Instance.CimInstanceProperties.Where(x => (x.Flags & CimFlags.Key) != 0).ToList();
            CimInstance Stored = InNamespace(namespaceName).FirstOrDefault(x => IsOfClass(x, Instance.CimSystemProperties.ClassName) &&
                Keys.All(k => x.CimInstanceProperties[k.Name] != null && Text(x.CimInstanceProperties[k.Name].Value) == Text(k.Value)));
            if (Keys.Count == 0 || Stored == null) throw new CimException("NotFound: " + Instance.CimSystemProperties.ClassName);
            return Stored;
        }

        /// <summary>
        /// queryDialect and options are ignored, and only this narrow SELECT grammar is understood.
        /// The real call hands the dialect and the full query to the service. Results are also
        /// copied into a list at once here, rather than fetched as the sequence is enumerated.
        /// </summary>
        public IEnumerable<CimInstance> QueryInstances(string namespaceName, string queryDialect, string queryExpression, CimOperationOptions options)
        {
            Match Query = Regex.Match(queryExpression, @"^\s*SELECT\s+\*\s+FROM\s+(\w+)(?:\s+WHERE\s+(.+?))?\s*$", RegexOptions.IgnoreCase);
            if (!Query.Success) throw new CimException("InvalidQuery: " + queryExpression);
            var Conditions = new List<KeyValuePair<string, string>>();
            if (Query.Groups[2].Success)
            {
                foreach (string strCondition in Regex.Split(Query.Groups[2].Value, @"\s+AND\s+", RegexOptions.IgnoreCase))
                {
                    Match Condition = Regex.Match(strCondition, @"^\s*(\w+)\s*=\s*'([^']*)'\s*$");
                    if (!Condition.Success) throw new CimException("InvalidQuery: " + queryExpression);
                    Conditions.Add(new KeyValuePair<string, string>(Condition.Groups[1].Value, Condition.Groups[2].Value));
                }
            }
            lock (s_Lock)
            {
                return InNamespace(namespaceName).Where(x => IsOfClass(x, Query.Groups[1].Value) && Conditions.All(c =>
                        x.CimInstanceProperties[c.Key] != null && string.Equals(Text(x.CimInstanceProperties[c.Key].Value), c.Value, StringComparison.OrdinalIgnoreCase)))
                    .Select(x => new CimInstance(x)).ToList();
            }
        }

        public CimInstance GetInstance(string namespaceName, CimInstance instanceId)
        {
            lock (s_Lock)
            {
                return new CimInstance(Find(namespaceName, instanceId));
            }
        }

        public CimInstance ModifyInstance(string namespaceName, CimInstance instance)
        {
            lock (s_Lock)
            {
                CimInstance Stored = Find(namespaceName, instance);
                foreach (CimProperty Property in instance.CimInstanceProperties)
                {
                    if (Stored.CimInstanceProperties[Property.Name] != null)
                    {
                        Stored.CimInstanceProperties[Property.Name].Value = CimNamedValue.Copy(Property.Value);
                    }
                }
                return new CimInstance(Stored);
            }
        }

        /// <summary>
        /// options are ignored, and only GetAdapterState, GetAdapterStateBitmask and
        /// ValidateSetting are answered. Any other name throws MethodNotFound here instead of
        /// reaching a provider.
        /// </summary>
        public CimMethodResult InvokeMethod(string namespaceName, CimInstance instance, string methodName, CimMethodParametersCollection methodParameters, CimOperationOptions options)
        {
            var Result = new CimMethodResult();
            lock (s_Lock)
            {
                switch (methodName)
                {
                    case "GetAdapterState":
                    case "GetAdapterStateBitmask":
                        string strDeviceID = methodParameters["Adapter"].Value.ToString();
                        CimInstance Adapter = InNamespace(namespaceName).FirstOrDefault(x => x.CimInstanceProperties["DeviceID"] != null &&
                            string.Equals(x.CimInstanceProperties["DeviceID"].Value.ToString(), strDeviceID, StringComparison.OrdinalIgnoreCase));
                        if (Adapter == null) throw new CimException("NotFound: " + strDeviceID);
                        // The plain state reports recovery mode (bit 1 of the bitmask) as 3.
                        long lState = methodName == "GetAdapterStateBitmask" ? Adapter.m_StateBitmask : ((Adapter.m_StateBitmask & 1) != 0 ? 3 : 0);
                        Result.OutParameters.Add(CimMethodParameter.Create("State", lState, CimFlags.Out));
                        break;

                    case "ValidateSetting":
                        List<CimInstance> Messages = Validate(Find(namespaceName, instance), (CimInstance)methodParameters["Setting"].Value);
                        Result.OutParameters.Add(CimMethodParameter.Create("WarningMessages", Messages.Count == 0 ? null : Messages.ToArray(), CimFlags.Out));
                        break;

                    default:
                        throw new CimException("MethodNotFound: " + methodName);
                }
            }
            return Result;
        }

        /// <summary>
        /// Checks the setting's new RegistryValue against the stored setting: the same value is reported
        /// unchanged; a value outside PossibleValues, Min..Max by Step or MaxLength is refused with a stop
        /// message; otherwise the messages the data lists for the setting are returned.
        /// </summary>
        private static List<CimInstance> Validate(CimInstance Stored, CimInstance Setting)
        {
            var Messages = new List<CimInstance>();
            object Value = Setting.CimInstanceProperties["RegistryValue"].Value;
            string strName = Stored.CimInstanceProperties["DisplayName"].Value.ToString();
            Func<string, object> Limit = x => Stored.CimInstanceProperties[x] == null ? null : Stored.CimInstanceProperties[x].Value;
            string strRefusal = null;

            if (Text(Value) == Text(Stored.CimInstanceProperties["RegistryValue"].Value))
            {
                Messages.Add(CreateMessage(SETTING_UNCHANGED, 0, "The value of " + strName + " is unchanged."));
                return Messages;
            }
            if (Limit("PossibleValues") is long[] && !((long[])Limit("PossibleValues")).Contains(Convert.ToInt64(Value)))
            {
                strRefusal = Value + " is not one of the values " + strName + " accepts.";
            }
            else if (Limit("Min") != null && Limit("Max") != null)
            {
                long lValue = Convert.ToInt64(Value), lMin = (long)Limit("Min"), lMax = (long)Limit("Max"), lStep = (long)(Limit("Step") ?? 1L);
                if (lValue < lMin || lValue > lMax || (lValue - lMin) % lStep != 0)
                {
                    strRefusal = strName + " must be between " + lMin + " and " + lMax + " in steps of " + lStep + ".";
                }
            }
            else if (Limit("MaxLength") != null && Text(Value).Length > (long)Limit("MaxLength"))
            {
                strRefusal = strName + " can have at most " + Limit("MaxLength") + " characters.";
            }

            if (strRefusal != null)
            {
                Messages.Add(CreateMessage(0, 1, strRefusal));
            }
            else
            {
                Messages.AddRange(Stored.m_Messages.Select(x => new CimInstance(x)));
            }
            return Messages;
        }
    }
}
