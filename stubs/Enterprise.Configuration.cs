// Stand-in for the maker's Enterprise.Configuration (not available here): a small working replacement; each subset interface is served by one property bag and kept as config/<subset type>.json in the data folder.
namespace Enterprise.Configuration
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Linq;
    using System.Text.Json;
    using Enterprise.Configuration.UpdateNotifications;

    public interface IConfigurationManager
    {
        T Load<T>() where T : class;

        void Save<T>(T subset) where T : class;

        void Modify<T>(Action<T> modify) where T : class;
    }

    public sealed class JsonFileConfigurationManager : IConfigurationManager
    {
        private readonly string _folder;
        private readonly SubsetUpdatingNotifier _notifier;

        public JsonFileConfigurationManager(SubsetUpdatingNotifier notifier)
        {
            _folder = Path.GetFullPath("config");
            _notifier = notifier;
        }

        public T Load<T>() where T : class
        {
            return (T)Load(typeof(T));
        }

        public object Load(Type subsetType)
        {
            var file = FileOf(subsetType);
            var values = File.Exists(file)
                ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file))
                : new Dictionary<string, JsonElement>();
            return SubsetProxy.Create(subsetType, values);
        }

        public void Save<T>(T subset) where T : class
        {
            var subsetType = typeof(T);
            var values = new Dictionary<string, object>();
            foreach (var property in SubsetProxy.Properties(subsetType))
            {
                values[property.Name] = property.GetValue(subset);
            }
            Directory.CreateDirectory(_folder);
            File.WriteAllText(FileOf(subsetType), JsonSerializer.Serialize(values));
            _notifier.Notify(subsetType, subset);
        }

        public void Modify<T>(Action<T> modify) where T : class
        {
            var subset = Load<T>();
            modify(subset);
            Save(subset);
        }

        private string FileOf(Type subsetType)
        {
            return Path.Combine(_folder, subsetType.Name + ".json");
        }
    }

    /// <summary>The property bag behind every subset interface.</summary>
    public class SubsetProxy : DispatchProxy
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        private Dictionary<string, JsonElement> _stored;

        public static object Create(Type subsetType, Dictionary<string, JsonElement> stored)
        {
            var proxy = DispatchProxy.Create(subsetType, typeof(SubsetProxy));
            ((SubsetProxy)proxy)._stored = stored;
            return proxy;
        }

        public static IEnumerable<PropertyInfo> Properties(Type subsetType)
        {
            var seen = new HashSet<string>();
            foreach (var type in new[] { subsetType }.Concat(subsetType.GetInterfaces()))
            {
                foreach (var property in type.GetProperties())
                {
                    if (property.GetIndexParameters().Length == 0 && seen.Add(property.Name))
                    {
                        yield return property;
                    }
                }
            }
        }

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            var name = targetMethod.Name;
            if (name.StartsWith("set_", StringComparison.Ordinal))
            {
                _values[name.Substring(4)] = args[0];
                return null;
            }
            var returnType = targetMethod.ReturnType;
            if (!name.StartsWith("get_", StringComparison.Ordinal))
            {
                return returnType == typeof(void) || !returnType.IsValueType ? null : Activator.CreateInstance(returnType);
            }
            name = name.Substring(4);
            object value;
            if (!_values.TryGetValue(name, out value))
            {
                JsonElement element;
                value = _stored.TryGetValue(name, out element)
                    ? element.Deserialize(returnType)
                    : DefaultValue(returnType);
                _values[name] = value;
            }
            return value;
        }

        private static object DefaultValue(Type type)
        {
            if (type.IsValueType) return Activator.CreateInstance(type);
            if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
            if (type != typeof(string) && !type.IsAbstract && !type.IsInterface && type.GetConstructor(Type.EmptyTypes) != null) return Activator.CreateInstance(type);
            return null;
        }
    }
}

namespace Enterprise.Configuration.UpdateNotifications
{
    using System;

    /// <summary>Raised after a subset is saved: its type and its new value.</summary>
    public sealed class SubsetUpdatingNotifier
    {
        public event Action<Type, object> SubsetUpdated;

        public void Notify(Type subsetType, object subset)
        {
            SubsetUpdated?.Invoke(subsetType, subset);
        }
    }
}
