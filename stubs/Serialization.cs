// Stand-in for the Unity engine, not the engine itself: the field copy behind Instantiate. As in
// Unity, a script's copy keeps only its serialized fields (public or [SerializeField], of a type
// Unity serializes); the rest keep the values the constructor gave them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    static class Serialization
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            bool engineType = from.GetType().Assembly == typeof(Object).Assembly;
            for (Type t = from.GetType(); t != null && t != typeof(Object); t = t.BaseType)
            {
                bool engineField = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(Fields))
                {
                    if (f.IsInitOnly || f.IsNotSerialized) continue;
                    if (!engineField && !(f.IsPublic || f.IsDefined(typeof(SerializeField))) ) continue;
                    if (!engineType && !engineField && !Serializable(f.FieldType)) continue;
                    f.SetValue(to, Copy(f.GetValue(from), map, engineField));
                }
            }
        }

        static bool Serializable(Type type)
        {
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type)) return true;
            // An array of arrays, a multidimensional array or a List of arrays passes this check
            // in this stub, unlike Unity, which does not serialize nested or multidimensional
            // arrays, so such a field is copied here but keeps its constructor value in Unity.
            if (type.IsArray) return Serializable(type.GetElementType());
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(type.GetGenericArguments()[0]);
            if (type.Assembly == typeof(Object).Assembly && type.IsValueType) return true;
            return type.IsDefined(typeof(SerializableAttribute), false) && !type.IsGenericType && type.Assembly != typeof(object).Assembly;
        }

        static object Copy(object value, Dictionary<Object, Object> map, bool shallow)
        {
            switch (value)
            {
                case null:
                    return null;
                case Object o:
                    return map.TryGetValue(o, out Object mapped) ? mapped : o;
                case string _:
                    return value;
                case Array array:
                    Array arrayCopy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++) arrayCopy.SetValue(Copy(array.GetValue(i), map, shallow), i);
                    return arrayCopy;
                case IList list when value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    IList listCopy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list) listCopy.Add(Copy(item, map, shallow));
                    return listCopy;
            }
            Type type = value.GetType();
            if (shallow || type.IsPrimitive || type.IsEnum || type.IsValueType) return value;
            object copy = Activator.CreateInstance(type, true);
            CopyFields(value, copy, map);
            return copy;
        }
    }
}
