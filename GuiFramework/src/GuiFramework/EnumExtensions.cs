using System;
using System.ComponentModel;
using System.Reflection;

namespace GuiFramework
{
    public static class EnumExtensions
    {
        /// <summary>
        /// The text of the member's [Description], or the member's name where it has none.
        /// </summary>
        public static string GetDescription<T>(this T value) where T : struct, Enum
        {
            string name = value.ToString();
            FieldInfo field = typeof(T).GetField(name);
            if (field == null)
                return name;
            DescriptionAttribute attribute = (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return (attribute != null) ? attribute.Description : name;
        }
    }
}
