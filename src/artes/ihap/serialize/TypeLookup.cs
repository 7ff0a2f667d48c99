using System;
using System.Collections.Generic;
using System.Reflection;

namespace com.daltenor.artes.ihap.serialize
{
    /// <summary>
    /// Finds types by full name in the loaded assemblies and lists the properties that an
    /// object carries on the wire: its public read/write instance properties, inherited ones
    /// included, each name once.
    /// </summary>
    internal static class TypeLookup
    {
        private static readonly Dictionary<string, Type> _types = new Dictionary<string, Type>();
        private static readonly Dictionary<Type, PropertyInfo[]> _properties = new Dictionary<Type, PropertyInfo[]>();

        /// <summary>
        /// Returns null when no loaded assembly has the type. Only hits are remembered, so an
        /// assembly loaded later is still searched.
        /// </summary>
        internal static Type findType(string fullName)
        {
            lock (_types)
            {
                Type type;
                if (_types.TryGetValue(fullName, out type))
                {
                    return type;
                }
                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    type = assembly.GetType(fullName, false);
                    if (type != null)
                    {
                        _types[fullName] = type;
                        return type;
                    }
                }
                return null;
            }
        }

        internal static PropertyInfo[] getProperties(Type type)
        {
            lock (_properties)
            {
                PropertyInfo[] result;
                if (_properties.TryGetValue(type, out result))
                {
                    return result;
                }
                List<PropertyInfo> list = new List<PropertyInfo>();
                HashSet<string> names = new HashSet<string>();
                // The most derived declaration comes first, so a property hidden with 'new'
                // is carried once, as the derived class declares it.
                foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (property.GetGetMethod() != null && property.GetSetMethod() != null
                        && property.GetIndexParameters().Length == 0 && names.Add(property.Name))
                    {
                        list.Add(property);
                    }
                }
                result = list.ToArray();
                _properties[type] = result;
                return result;
            }
        }

        internal static PropertyInfo findProperty(Type type, string name)
        {
            foreach (PropertyInfo property in getProperties(type))
            {
                if (property.Name == name)
                {
                    return property;
                }
            }
            return null;
        }
    }
}
