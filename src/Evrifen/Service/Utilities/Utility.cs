/*
 * Shared helpers: a string emptiness extension, enum listing, Mongo ObjectId checks and
 * reflection-based property copying.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MongoDB.Bson;

namespace Evrifen.Service.Utilities
{
    public static class Utility
    {
        public const string UrlPattern = @"^(https?|ftp)://[^\s/$.?#].[^\s]*$";

        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static List<T> GetEnumList<T>()
        {
            return Enum.GetValues(typeof(T)).Cast<T>().ToList();
        }

        /// <summary>
        /// TryParse reports whether the text is a valid ObjectId without throwing, and the parsed
        /// value is discarded.
        /// </summary>
        public static bool IsObjectId(string value)
        {
            return ObjectId.TryParse(value, out _);
        }

        public static void TransfertProperties(this object source, object target)
        {
            // Copies each readable source property into the target property of the same name when
            // that property is writable and its type accepts the source type; other properties are
            // skipped silently. Values are assigned as they are, so reference-type properties end
            // up shared between the two objects.
            foreach (var property in source.GetType().GetProperties().Where(a => a.CanRead))
            {
                var targetProperty = target.GetType().GetProperty(property.Name);
                if (targetProperty != null && targetProperty.CanWrite && targetProperty.PropertyType.IsAssignableFrom(property.PropertyType))
                {
                    targetProperty.SetValue(target, property.GetValue(source));
                }
            }
        }
    }
}
