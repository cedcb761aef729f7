// Part of the plain stand-in for the Unity engine, written from the game's callers:
// JsonUtility, handed on to Newtonsoft.Json with Unity's rules of what is serialized.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    /// <summary>
    /// Serializes public fields and [SerializeField] non-public fields (no properties, statics,
    /// readonly or [NonSerialized] fields). A field of a class or struct type is kept only when
    /// that type is [Serializable]; arrays and List&lt;T&gt; of serializable types work. As in
    /// Unity, null strings, arrays, lists and objects are written as "", [] and new objects.
    /// </summary>
    public static class JsonUtility
    {
        private static readonly JsonSerializer _serializer = JsonSerializer.Create(new JsonSerializerSettings
        {
            ContractResolver = new UnityContractResolver(),
            ObjectCreationHandling = ObjectCreationHandling.Replace
        });

        public static string ToJson(object obj)
        {
            if (obj is null)
            {
                return "";
            }

            var writer = new StringWriter();
            _serializer.Serialize(writer, obj);
            return writer.ToString();
        }

        /// <summary>
        /// Null (default) for an empty or null string.
        /// </summary>
        public static T FromJson<T>(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                return default;
            }

            using var reader = new JsonTextReader(new StringReader(json));
            return _serializer.Deserialize<T>(reader);
        }

        internal static object CreateInstance(Type type)
        {
            if (type.IsValueType)
            {
                return Activator.CreateInstance(type);
            }

            var constructor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, Type.EmptyTypes, null);
            return constructor != null ? constructor.Invoke(null) : RuntimeHelpers.GetUninitializedObject(type);
        }

        private sealed class UnityContractResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                var types = new List<Type>();
                for (var type = objectType; type != null && type != typeof(object) && type != typeof(ValueType);
                     type = type.BaseType)
                {
                    types.Insert(0, type);
                }

                var members = new List<MemberInfo>();
                foreach (var type in types)
                {
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public |
                                                         BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (IsSerialized(field))
                        {
                            members.Add(field);
                        }
                    }
                }

                return members;
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var property = base.CreateProperty(member, memberSerialization);
                property.Readable = true;
                property.Writable = true;
                property.Ignored = false;
                property.ValueProvider = new UnityValueProvider(property.ValueProvider, ((FieldInfo)member).FieldType);
                return property;
            }

            protected override JsonObjectContract CreateObjectContract(Type objectType)
            {
                var contract = base.CreateObjectContract(objectType);
                contract.DefaultCreator = () => CreateInstance(objectType);
                contract.DefaultCreatorNonPublic = false;
                return contract;
            }

            private static bool IsSerialized(FieldInfo field)
            {
                if (field.IsStatic || field.IsInitOnly || field.IsLiteral ||
                    field.IsDefined(typeof(NonSerializedAttribute), false))
                {
                    return false;
                }

                return (field.IsPublic || field.IsDefined(typeof(SerializeField), false)) &&
                       IsSerializableType(field.FieldType, true);
            }

            private static bool IsSerializableType(Type type, bool collectionAllowed)
            {
                if (type.IsPrimitive || type.IsEnum || type == typeof(string))
                {
                    return true;
                }

                if (type.IsArray)
                {
                    return collectionAllowed && type.GetArrayRank() == 1 &&
                           IsSerializableType(type.GetElementType(), false);
                }

                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                {
                    return collectionAllowed && IsSerializableType(type.GetGenericArguments()[0], false);
                }

                if (type.Assembly == typeof(object).Assembly || typeof(Object).IsAssignableFrom(type) ||
                    typeof(Delegate).IsAssignableFrom(type))
                {
                    return false;
                }

                return (type.IsValueType || (type.IsClass && !type.IsAbstract)) &&
                       type.IsDefined(typeof(SerializableAttribute), false);
            }
        }

        /// <summary>
        /// Writes "", [] or a new object for a null field, as Unity does.
        /// </summary>
        private sealed class UnityValueProvider : IValueProvider
        {
            private readonly IValueProvider _inner;
            private readonly Type _type;

            public UnityValueProvider(IValueProvider inner, Type type)
            {
                _inner = inner;
                _type = type;
            }

            public object GetValue(object target)
            {
                var value = _inner.GetValue(target);
                if (value != null)
                {
                    return value;
                }

                if (_type == typeof(string))
                {
                    return "";
                }

                // A null field of a class type gets a new instance on every write, and such
                // nesting has no depth limit here, whereas Unity's serializer stops nesting at a
                // depth of 10.
                return _type.IsArray ? Array.CreateInstance(_type.GetElementType(), 0) : CreateInstance(_type);
            }

            public void SetValue(object target, object value)
            {
                _inner.SetValue(target, value);
            }
        }
    }
}
