// Replacement for UnitySerializer (outside code no registry serves): which members are saved, and how values are written to and read from the save format (JSON).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;
using UnityEngine;

namespace Serialization
{
	/// <summary>A saved field or property, under the key it is stored with.</summary>
	internal sealed class SavedMember
	{
		public string key;
		public FieldInfo fieldInfo;
		public PropertyInfo propertyInfo;

		public Type type { get { return fieldInfo != null ? fieldInfo.FieldType : propertyInfo.PropertyType; } }

		public object Get(object target) { return fieldInfo != null ? fieldInfo.GetValue(target) : propertyInfo.GetValue(target); }

		public void Set(object target, object value)
		{
			if (fieldInfo != null) fieldInfo.SetValue(target, value);
			else propertyInfo.SetValue(target, value);
		}
	}

	/// <summary>
	/// The rules of what is state. Components: public fields, plus simple public
	/// read/write properties of the scripts' own types. The scripts' own classes and structs inside
	/// them: every instance field, private ones too. Never: statics, [NonSerialized],
	/// [DoNotSerialize], delegates, and references to UnityEngine.Object (scene wiring, not state).
	/// </summary>
	internal static class SaveRules
	{
		const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Assembly stubs = typeof(SaveRules).Assembly;
		static readonly Dictionary<Type, SavedMember[]> componentMembers = new Dictionary<Type, SavedMember[]>();
		static readonly Dictionary<Type, SavedMember[]> dataMembers = new Dictionary<Type, SavedMember[]>();
		static readonly Dictionary<Type, bool> storable = new Dictionary<Type, bool>();

		static bool IsFramework(Assembly assembly)
		{
			string name = assembly.GetName().Name;
			return assembly == typeof(object).Assembly || name.StartsWith("System", StringComparison.Ordinal)
				|| name.StartsWith("Microsoft", StringComparison.Ordinal) || name == "netstandard" || name == "mscorlib";
		}

		/// <summary>A class or struct of the scripts (not the framework's, not a stand-in's) that is saved field by field.</summary>
		public static bool IsOwnType(Type t)
		{
			return !t.IsPrimitive && !t.IsEnum && !t.IsArray && !t.IsInterface && !t.IsPointer && !t.IsByRef
				&& !typeof(Delegate).IsAssignableFrom(t) && !typeof(UnityEngine.Object).IsAssignableFrom(t)
				&& t.Assembly != stubs && !IsFramework(t.Assembly)
				&& !t.IsDefined(typeof(CompilerGeneratedAttribute), false)
				&& !t.IsDefined(typeof(DoNotSerializeAttribute), true);
		}

		public static bool IsUnityValue(Type t)
		{
			return t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Vector4) || t == typeof(Quaternion)
				|| t == typeof(Color) || t == typeof(Color32) || t == typeof(Rect);
		}

		public static bool IsGeneric(Type t, Type definition)
		{
			return t.IsGenericType && t.GetGenericTypeDefinition() == definition;
		}

		/// <summary>Whether a value declared with this type can be saved (abstract declarations are decided by the value).</summary>
		public static bool IsStorable(Type t)
		{
			bool result;
			if (storable.TryGetValue(t, out result)) return result;
			storable[t] = true; // a type that refers to itself through its arguments
			result = ComputeStorable(t);
			storable[t] = result;
			return result;
		}

		static bool ComputeStorable(Type t)
		{
			if (t.IsPointer || t.IsByRef || t == typeof(IntPtr) || t == typeof(UIntPtr)) return false;
			if (typeof(Delegate).IsAssignableFrom(t) || typeof(UnityEngine.Object).IsAssignableFrom(t)) return false;
			if (t.IsDefined(typeof(DoNotSerializeAttribute), true)) return false;
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime)
				|| t == typeof(TimeSpan) || t == typeof(Guid) || IsUnityValue(t)) return true;
			Type nullable = Nullable.GetUnderlyingType(t);
			if (nullable != null) return IsStorable(nullable);
			if (t.IsArray) return IsStorable(t.GetElementType());
			if (IsGeneric(t, typeof(List<>)) || IsGeneric(t, typeof(HashSet<>))) return IsStorable(t.GetGenericArguments()[0]);
			if (IsGeneric(t, typeof(Dictionary<,>)))
				return IsStorable(t.GetGenericArguments()[0]) && IsStorable(t.GetGenericArguments()[1]);
			if (IsOwnType(t)) return true;
			// object, interfaces and abstract framework classes: the value's own type decides.
			return t == typeof(object) || t.IsInterface || (t.IsAbstract && t.IsClass && t.Assembly != stubs);
		}

		/// <summary>Whether a value of exactly this type can be written.</summary>
		public static bool IsConcreteStorable(Type t)
		{
			return !t.IsAbstract && !t.IsInterface && t != typeof(object) && IsStorable(t);
		}

		static bool IsSkipped(MemberInfo member)
		{
			if (member.IsDefined(typeof(DoNotSerializeAttribute), true)) return true;
			FieldInfo field = member as FieldInfo;
			if (field == null) return false;
			if (field.IsStatic || field.IsLiteral || field.IsNotSerialized) return true;
			// An auto-property's hidden field follows the attributes of its property.
			if (field.Name.StartsWith("<", StringComparison.Ordinal))
			{
				int end = field.Name.IndexOf('>');
				PropertyInfo property = end > 1 ? field.DeclaringType.GetProperty(field.Name.Substring(1, end - 1), Declared) : null;
				if (property != null && property.IsDefined(typeof(DoNotSerializeAttribute), true)) return true;
			}
			return false;
		}

		static bool IsSimple(Type t)
		{
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || IsUnityValue(t);
		}

		static void Add(List<SavedMember> list, HashSet<string> keys, MemberInfo member, Type declaring)
		{
			string key = member.Name;
			if (keys.Contains(key)) key = declaring.Name + "." + member.Name;
			if (keys.Contains(key)) return;
			keys.Add(key);
			SavedMember saved = new SavedMember();
			saved.key = key;
			saved.fieldInfo = member as FieldInfo;
			saved.propertyInfo = member as PropertyInfo;
			list.Add(saved);
		}

		/// <summary>The members saved for a component type (engine types themselves contribute none).</summary>
		public static SavedMember[] ComponentMembers(Type type)
		{
			SavedMember[] result;
			if (componentMembers.TryGetValue(type, out result)) return result;
			List<SavedMember> list = new List<SavedMember>();
			HashSet<string> keys = new HashSet<string>();
			for (Type t = type; t != null && t != typeof(object) && t.Namespace != "UnityEngine"; t = t.BaseType)
			{
				foreach (FieldInfo field in t.GetFields(Declared))
				{
					if (!field.IsPublic) continue;
					if (field.IsInitOnly || IsSkipped(field) || !IsStorable(field.FieldType)) continue;
					Add(list, keys, field, t);
				}
				if (t.Assembly == stubs || IsFramework(t.Assembly)) continue;
				foreach (PropertyInfo property in t.GetProperties(Declared))
				{
					MethodInfo getter = property.GetGetMethod(), setter = property.GetSetMethod();
					if (getter == null || setter == null || property.GetIndexParameters().Length > 0) continue;
					if (IsSkipped(property) || !IsSimple(property.PropertyType) || keys.Contains(property.Name)) continue;
					Add(list, keys, property, t);
				}
			}
			result = list.ToArray();
			componentMembers[type] = result;
			return result;
		}

		/// <summary>The members saved for one of the scripts' own classes or structs: all instance fields.</summary>
		public static SavedMember[] DataMembers(Type type)
		{
			SavedMember[] result;
			if (dataMembers.TryGetValue(type, out result)) return result;
			List<SavedMember> list = new List<SavedMember>();
			HashSet<string> keys = new HashSet<string>();
			for (Type t = type; t != null && IsOwnType(t); t = t.BaseType)
			{
				foreach (FieldInfo field in t.GetFields(Declared))
				{
					if (IsSkipped(field) || !IsStorable(field.FieldType)) continue;
					Add(list, keys, field, t);
				}
			}
			result = list.ToArray();
			dataMembers[type] = result;
			return result;
		}

		/// <summary>A new instance through its parameterless constructor (so unsaved fields get their initial values), else a blank one.</summary>
		public static object Create(Type type)
		{
			if (type.IsValueType) return Activator.CreateInstance(type);
			ConstructorInfo constructor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (constructor != null)
			{
				try { return constructor.Invoke(null); }
				catch (TargetInvocationException) { }
			}
			return RuntimeHelpers.GetUninitializedObject(type);
		}
	}

	/// <summary>Type names in the save: full names, generic arguments in &lt;&gt;, arrays as [] / [,].</summary>
	internal static class SavedTypeNames
	{
		static readonly Dictionary<string, Type> found = new Dictionary<string, Type>();

		public static string Name(Type t)
		{
			if (t.IsArray) return Name(t.GetElementType()) + "[" + new string(',', t.GetArrayRank() - 1) + "]";
			if (t.IsGenericType)
			{
				List<string> arguments = new List<string>();
				foreach (Type argument in t.GetGenericArguments()) arguments.Add(Name(argument));
				return t.GetGenericTypeDefinition().FullName + "<" + string.Join(",", arguments) + ">";
			}
			return t.FullName;
		}

		/// <summary>The type of that name, or null when no loaded assembly has it.</summary>
		public static Type Resolve(string name)
		{
			try
			{
				int position = 0;
				Type t = Parse(name, ref position);
				return position == name.Length ? t : null;
			}
			catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is TypeLoadException || e is NullReferenceException)
			{
				return null;
			}
		}

		static Type Parse(string s, ref int position)
		{
			int start = position;
			while (position < s.Length && "<>,[]".IndexOf(s[position]) < 0) position++;
			Type t = Find(s.Substring(start, position - start));
			if (position < s.Length && s[position] == '<')
			{
				position++;
				List<Type> arguments = new List<Type>();
				while (true)
				{
					arguments.Add(Parse(s, ref position));
					char c = s[position++];
					if (c == '>') break;
					if (c != ',') return null;
				}
				t = t.MakeGenericType(arguments.ToArray());
			}
			while (position < s.Length && s[position] == '[')
			{
				int rank = 1;
				position++;
				while (s[position] == ',') { rank++; position++; }
				if (s[position++] != ']') return null;
				t = rank == 1 ? t.MakeArrayType() : t.MakeArrayType(rank);
			}
			return t;
		}

		static Type Find(string name)
		{
			Type t;
			lock (found)
			{
				if (found.TryGetValue(name, out t)) return t;
			}
			t = Type.GetType(name, false);
			if (t == null)
			{
				foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
				{
					t = assembly.GetType(name, false);
					if (t != null) break;
				}
			}
			if (t == null) throw new TypeLoadException(name);
			lock (found) found[name] = t;
			return t;
		}
	}

	/// <summary>
	/// Writes values. Reference objects (classes, arrays, lists, sets, dictionaries) carry "$id" so a
	/// shared or circular reference is written once and then as {"$ref": id}; a value whose type is
	/// not the declared one carries "$type" ({"$type", "$value"} for boxed values).
	/// </summary>
	internal sealed class SaveWriter
	{
		readonly Utf8JsonWriter json;
		readonly Dictionary<object, int> ids = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);

		public SaveWriter(Utf8JsonWriter json) { this.json = json; }

		public void WriteMembers(object target, SavedMember[] members)
		{
			foreach (SavedMember member in members)
			{
				object value;
				try { value = member.Get(target); }
				catch (TargetInvocationException) { continue; } // a property that cannot be read now holds no state
				json.WritePropertyName(member.key);
				WriteValue(value, member.type);
			}
		}

		public void WriteValue(object value, Type declared)
		{
			if (value == null) { json.WriteNullValue(); return; }
			Type type = value.GetType();
			if (!SaveRules.IsConcreteStorable(type)) { json.WriteNullValue(); return; }
			Type expected = Nullable.GetUnderlyingType(declared) ?? declared;
			if (type.IsValueType || type == typeof(string))
			{
				if (type == expected) { WritePlain(value, type); return; }
				json.WriteStartObject();
				json.WriteString("$type", SavedTypeNames.Name(type));
				json.WritePropertyName("$value");
				WritePlain(value, type);
				json.WriteEndObject();
				return;
			}
			int id;
			if (ids.TryGetValue(value, out id))
			{
				json.WriteStartObject();
				json.WriteNumber("$ref", id);
				json.WriteEndObject();
				return;
			}
			id = ids.Count + 1;
			ids[value] = id;
			json.WriteStartObject();
			json.WriteNumber("$id", id);
			if (type != expected) json.WriteString("$type", SavedTypeNames.Name(type));
			if (type.IsArray)
			{
				Array array = (Array)value;
				if (array.Rank > 1)
				{
					json.WriteStartArray("$dims");
					for (int i = 0; i < array.Rank; i++) json.WriteNumberValue(array.GetLength(i));
					json.WriteEndArray();
				}
				WriteItems(array, type.GetElementType());
			}
			else if (SaveRules.IsGeneric(type, typeof(List<>)) || SaveRules.IsGeneric(type, typeof(HashSet<>)))
			{
				WriteItems((IEnumerable)value, type.GetGenericArguments()[0]);
			}
			else if (SaveRules.IsGeneric(type, typeof(Dictionary<,>)))
			{
				Type[] arguments = type.GetGenericArguments();
				json.WriteStartArray("$items");
				IDictionaryEnumerator entry = ((IDictionary)value).GetEnumerator();
				while (entry.MoveNext())
				{
					json.WriteStartArray();
					WriteValue(entry.Key, arguments[0]);
					WriteValue(entry.Value, arguments[1]);
					json.WriteEndArray();
				}
				json.WriteEndArray();
			}
			else
			{
				WriteMembers(value, SaveRules.DataMembers(type));
			}
			json.WriteEndObject();
		}

		void WriteItems(IEnumerable items, Type elementType)
		{
			json.WriteStartArray("$items");
			foreach (object item in items) WriteValue(item, elementType);
			json.WriteEndArray();
		}

		void WriteFloat(double value, bool single)
		{
			if (double.IsNaN(value) || double.IsInfinity(value)) json.WriteStringValue(value.ToString(CultureInfo.InvariantCulture));
			else if (single) json.WriteNumberValue((float)value);
			else json.WriteNumberValue(value);
		}

		void WriteFloats(params float[] values)
		{
			json.WriteStartArray();
			foreach (float f in values) WriteFloat(f, true);
			json.WriteEndArray();
		}

		void WritePlain(object value, Type type)
		{
			if (type == typeof(string)) json.WriteStringValue((string)value);
			else if (type == typeof(bool)) json.WriteBooleanValue((bool)value);
			else if (type == typeof(float)) WriteFloat((float)value, true);
			else if (type == typeof(double)) WriteFloat((double)value, false);
			else if (type == typeof(decimal)) json.WriteNumberValue((decimal)value);
			else if (type == typeof(char)) json.WriteNumberValue((int)(char)value);
			else if (type == typeof(ulong)) json.WriteNumberValue((ulong)value);
			else if (type.IsEnum)
			{
				if (Enum.GetUnderlyingType(type) == typeof(ulong)) json.WriteNumberValue(Convert.ToUInt64(value));
				else json.WriteNumberValue(Convert.ToInt64(value));
			}
			else if (type.IsPrimitive) json.WriteNumberValue(Convert.ToInt64(value));
			else if (type == typeof(DateTime)) json.WriteNumberValue(((DateTime)value).ToBinary());
			else if (type == typeof(TimeSpan)) json.WriteNumberValue(((TimeSpan)value).Ticks);
			else if (type == typeof(Guid)) json.WriteStringValue(((Guid)value).ToString());
			else if (type == typeof(Vector2)) { Vector2 v = (Vector2)value; WriteFloats(v.x, v.y); }
			else if (type == typeof(Vector3)) { Vector3 v = (Vector3)value; WriteFloats(v.x, v.y, v.z); }
			else if (type == typeof(Vector4)) { Vector4 v = (Vector4)value; WriteFloats(v.x, v.y, v.z, v.w); }
			else if (type == typeof(Quaternion)) { Quaternion q = (Quaternion)value; WriteFloats(q.x, q.y, q.z, q.w); }
			else if (type == typeof(Color)) { Color c = (Color)value; WriteFloats(c.r, c.g, c.b, c.a); }
			else if (type == typeof(Color32)) { Color32 c = (Color32)value; WriteFloats(c.r, c.g, c.b, c.a); }
			else if (type == typeof(Rect)) { Rect r = (Rect)value; WriteFloats(r.x, r.y, r.width, r.height); }
			else
			{
				// one of the scripts' own structs
				json.WriteStartObject();
				WriteMembers(value, SaveRules.DataMembers(type));
				json.WriteEndObject();
			}
		}
	}

	/// <summary>Reads what SaveWriter wrote; anything malformed throws (a corrupt save).</summary>
	internal sealed class SaveReader
	{
		readonly Dictionary<int, object> objects = new Dictionary<int, object>();

		/// <summary>Reads a member list into (member, value) pairs; unknown keys (members since removed) are ignored.</summary>
		public List<KeyValuePair<SavedMember, object>> ReadMembers(JsonElement element, SavedMember[] members)
		{
			List<KeyValuePair<SavedMember, object>> values = new List<KeyValuePair<SavedMember, object>>();
			foreach (JsonProperty property in element.EnumerateObject())
			{
				if (property.Name.StartsWith("$", StringComparison.Ordinal)) continue;
				SavedMember member = Array.Find(members, m => m.key == property.Name);
				if (member == null) continue;
				values.Add(new KeyValuePair<SavedMember, object>(member, ReadValue(property.Value, member.type)));
			}
			return values;
		}

		void ReadMembersInto(object target, JsonElement element, Type type)
		{
			foreach (KeyValuePair<SavedMember, object> pair in ReadMembers(element, SaveRules.DataMembers(type)))
				pair.Key.Set(target, pair.Value);
		}

		public object ReadValue(JsonElement element, Type declared)
		{
			Type expected = Nullable.GetUnderlyingType(declared) ?? declared;
			if (element.ValueKind == JsonValueKind.Null)
				return declared.IsValueType && declared == expected ? Activator.CreateInstance(declared) : null;
			if (element.ValueKind != JsonValueKind.Object) return ReadPlain(element, expected);

			JsonElement part;
			if (element.TryGetProperty("$ref", out part)) return Checked(objects[part.GetInt32()], declared);
			Type type = expected;
			if (element.TryGetProperty("$type", out part))
			{
				type = SavedTypeNames.Resolve(part.GetString());
				if (type == null) throw new FormatException("unknown type " + part.GetString());
			}
			if (!expected.IsAssignableFrom(type) || !SaveRules.IsConcreteStorable(type))
				throw new FormatException(SavedTypeNames.Name(type) + " cannot be stored in " + SavedTypeNames.Name(declared));
			if (element.TryGetProperty("$value", out part)) return ReadPlain(part, type);
			if (!element.TryGetProperty("$id", out part)) return ReadPlain(element, type);

			int id = part.GetInt32();
			if (type.IsArray)
			{
				JsonElement items = element.GetProperty("$items");
				Type elementType = type.GetElementType();
				int[] lengths;
				if (element.TryGetProperty("$dims", out part))
				{
					lengths = new int[part.GetArrayLength()];
					for (int i = 0; i < lengths.Length; i++) lengths[i] = part[i].GetInt32();
				}
				else lengths = new int[] { items.GetArrayLength() };
				if (lengths.Length != type.GetArrayRank()) throw new FormatException("array rank");
				Array array = Array.CreateInstance(elementType, lengths);
				objects[id] = array;
				if (array.Length != items.GetArrayLength()) throw new FormatException("array length");
				int[] index = new int[lengths.Length];
				foreach (JsonElement item in items.EnumerateArray())
				{
					array.SetValue(ReadValue(item, elementType), index);
					for (int d = index.Length - 1; d >= 0; d--)
					{
						if (++index[d] < lengths[d]) break;
						index[d] = 0;
					}
				}
				return array;
			}
			object result = SaveRules.Create(type);
			objects[id] = result;
			if (SaveRules.IsGeneric(type, typeof(List<>)))
			{
				Type elementType = type.GetGenericArguments()[0];
				foreach (JsonElement item in element.GetProperty("$items").EnumerateArray())
					((IList)result).Add(ReadValue(item, elementType));
			}
			else if (SaveRules.IsGeneric(type, typeof(HashSet<>)))
			{
				Type elementType = type.GetGenericArguments()[0];
				MethodInfo add = type.GetMethod("Add");
				foreach (JsonElement item in element.GetProperty("$items").EnumerateArray())
					add.Invoke(result, new object[] { ReadValue(item, elementType) });
			}
			else if (SaveRules.IsGeneric(type, typeof(Dictionary<,>)))
			{
				Type[] arguments = type.GetGenericArguments();
				foreach (JsonElement item in element.GetProperty("$items").EnumerateArray())
				{
					object key = ReadValue(item[0], arguments[0]);
					if (key == null) continue;
					((IDictionary)result)[key] = ReadValue(item[1], arguments[1]);
				}
			}
			else ReadMembersInto(result, element, type);
			return result;
		}

		static object Checked(object value, Type declared)
		{
			if (value != null && !(Nullable.GetUnderlyingType(declared) ?? declared).IsInstanceOfType(value))
				throw new FormatException("reference of the wrong type");
			return value;
		}

		static double ReadNumber(JsonElement element)
		{
			if (element.ValueKind == JsonValueKind.String) return double.Parse(element.GetString(), NumberStyles.Float, CultureInfo.InvariantCulture);
			return element.GetDouble();
		}

		static float[] ReadFloats(JsonElement element, int count)
		{
			if (element.GetArrayLength() != count) throw new FormatException("expected " + count + " numbers");
			float[] values = new float[count];
			for (int i = 0; i < count; i++) values[i] = (float)ReadNumber(element[i]);
			return values;
		}

		object ReadPlain(JsonElement element, Type type)
		{
			if (type == typeof(string))
			{
				if (element.ValueKind != JsonValueKind.String) throw new FormatException("expected a string");
				return element.GetString();
			}
			if (type == typeof(bool)) return element.GetBoolean();
			if (type == typeof(float))
			{
				if (element.ValueKind == JsonValueKind.String) return float.Parse(element.GetString(), NumberStyles.Float, CultureInfo.InvariantCulture);
				return element.GetSingle();
			}
			if (type == typeof(double)) return ReadNumber(element);
			if (type == typeof(decimal)) return element.GetDecimal();
			if (type == typeof(char)) return (char)element.GetUInt16();
			if (type == typeof(ulong)) return element.GetUInt64();
			if (type.IsEnum)
			{
				if (Enum.GetUnderlyingType(type) == typeof(ulong)) return Enum.ToObject(type, element.GetUInt64());
				return Enum.ToObject(type, element.GetInt64());
			}
			if (type.IsPrimitive) return Convert.ChangeType(element.GetInt64(), type, CultureInfo.InvariantCulture);
			if (type == typeof(DateTime)) return DateTime.FromBinary(element.GetInt64());
			if (type == typeof(TimeSpan)) return new TimeSpan(element.GetInt64());
			if (type == typeof(Guid)) return Guid.Parse(element.GetString());
			if (type == typeof(Vector2)) { float[] f = ReadFloats(element, 2); return new Vector2(f[0], f[1]); }
			if (type == typeof(Vector3)) { float[] f = ReadFloats(element, 3); return new Vector3(f[0], f[1], f[2]); }
			if (type == typeof(Vector4)) { float[] f = ReadFloats(element, 4); return new Vector4(f[0], f[1], f[2], f[3]); }
			if (type == typeof(Quaternion)) { float[] f = ReadFloats(element, 4); return new Quaternion(f[0], f[1], f[2], f[3]); }
			if (type == typeof(Color)) { float[] f = ReadFloats(element, 4); return new Color(f[0], f[1], f[2], f[3]); }
			if (type == typeof(Color32)) { float[] f = ReadFloats(element, 4); return new Color32(checked((byte)f[0]), checked((byte)f[1]), checked((byte)f[2]), checked((byte)f[3])); }
			if (type == typeof(Rect)) { float[] f = ReadFloats(element, 4); return new Rect(f[0], f[1], f[2], f[3]); }
			if (type.IsValueType && SaveRules.IsOwnType(type))
			{
				if (element.ValueKind != JsonValueKind.Object) throw new FormatException("expected a struct");
				object box = SaveRules.Create(type);
				ReadMembersInto(box, element, type);
				return box;
			}
			throw new FormatException("unexpected value for " + SavedTypeNames.Name(type));
		}
	}
}
