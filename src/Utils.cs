using System;
using System.ComponentModel;
using System.Reflection;

namespace ralmeVio.Data.Entities
{
    /// <summary>Small helpers the entities share.</summary>
    public static class Utils
    {
        /// <summary>The text of the value's [Description] attribute, else its name.</summary>
        public static string GetDescription(this Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            DescriptionAttribute description = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return description != null ? description.Description : value.ToString();
        }

        /// <summary>The value of a public property or field of item, read by name; null when it has none.</summary>
        public static object GetValue(object item, string name)
        {
            PropertyInfo property = item.GetType().GetProperty(name);
            if (property != null)
            {
                return property.GetValue(item, null);
            }
            FieldInfo field = item.GetType().GetField(name);
            return field != null ? field.GetValue(item) : null;
        }

        /// <summary>The image address of a stored media value; empty when there is none.</summary>
        public static string GetMediaImage(string media)
        {
            return media ?? string.Empty;
        }
    }
}
