// Stand-in for Plugin.Firebase (Firestore): maps [FirestoreProperty] model properties to stored fields and back.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Plugin.Firebase.Firestore
{
    internal static class FieldMapper
    {
        internal static IEnumerable<(string, object)> ToFields(object model)
        {
            return Properties(model.GetType()).Select(p => (p.Item1, ToField(p.Item2.GetValue(model)))).ToList();
        }

        // Stored forms: whole numbers and enums as long, other numbers as double, times as UTC DateTimeOffset.
        internal static object ToField(object value)
        {
            switch (value)
            {
                case Enum e:
                    return Convert.ToInt64(e, CultureInfo.InvariantCulture);
                case sbyte or byte or short or ushort or int or uint or long or ulong:
                    return Convert.ToInt64(value, CultureInfo.InvariantCulture);
                case float or double or decimal:
                    return Convert.ToDouble(value, CultureInfo.InvariantCulture);
                case DateTimeOffset time:
                    // Firestore keeps timestamps only to the microsecond, so a real round trip
                    // drops finer ticks, while this stub keeps every tick.
                    return time.ToUniversalTime();
                case DateTime time:
                    return new DateTimeOffset(time.ToUniversalTime());
                default:
                    return value;
            }
        }

        internal static T ToModel<T>(Dictionary<string, object> fields)
        {
            if (fields == null)
            {
                return default(T);
            }
            var model = Activator.CreateInstance(typeof(T));
            foreach (var (name, property) in Properties(typeof(T)))
            {
                if (property.CanWrite && fields.TryGetValue(name, out var value))
                {
                    property.SetValue(model, FromField(value, property.PropertyType));
                }
            }
            return (T)model;
        }

        // Null when the two values are of kinds Firestore does not compare.
        internal static int? Compare(object stored, object wanted)
        {
            if (stored is long or double && wanted is long or double)
            {
                return Convert.ToDouble(stored).CompareTo(Convert.ToDouble(wanted));
            }
            if (stored is string a && wanted is string b)
            {
                // Ordinal comparison uses UTF-16 code units, while Firestore orders strings by
                // UTF-8 bytes, so the two can disagree when characters beyond the Basic
                // Multilingual Plane are compared with ones from U+E000 to U+FFFF.
                return string.CompareOrdinal(a, b);
            }
            if (stored is IComparable comparable && wanted != null && stored.GetType() == wanted.GetType())
            {
                return comparable.CompareTo(wanted);
            }
            return null;
        }

        private static object FromField(object value, Type type)
        {
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null)
            {
                return type.IsValueType && target == type ? Activator.CreateInstance(type) : null;
            }
            if (target.IsInstanceOfType(value))
            {
                return value;
            }
            if (target.IsEnum)
            {
                return value is string name ? Enum.Parse(target, name) : Enum.ToObject(target, Convert.ToInt64(value));
            }
            if (target == typeof(DateTime) && value is DateTimeOffset time)
            {
                return time.UtcDateTime;
            }
            return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }

        private static IEnumerable<(string, PropertyInfo)> Properties(Type type)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Select(p => (p.GetCustomAttribute<FirestorePropertyAttribute>()?.PropertyName, p))
                .Where(p => p.Item1 != null);
        }
    }
}
