/*
 * Turns enum values into display text and parses arbitrary values into enums. GetEnumDescription
 * finds the member name by reflection and prefers its DescriptionAttribute text. ToEnum parses the
 * value's string form case-insensitively and falls back to a default.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace FennoNex.Framework.Common
{
    /// <summary>
    /// 枚举辅助类
    /// </summary>
    public static class EnumHelper
    {
        /// <summary>
        /// 获取枚举的Description描述信息
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public static string GetEnumDescription<T>(T val)
        {
            Type vt = typeof(T);
            string name = Enum.GetName(vt, val);
            // A value with no named member, such as an undefined number, yields an empty string
            // instead of a lookup on a missing field.
            if (string.IsNullOrEmpty(name))
                return "";

            FieldInfo fd = vt.GetField(name);
            object[] objs = fd.GetCustomAttributes(typeof(DescriptionAttribute), true);

            if (objs.Length > 0)
            {
                DescriptionAttribute descriptionAttribute = objs[0] as DescriptionAttribute;
                if (descriptionAttribute != null)
                    return descriptionAttribute.Description;
            }

            return name;
        }

        /// <summary>     
        /// 转换Content为枚举，获取失败则返回defaultValue。
        /// </summary>
        public static V ToEnum<T, V>(T source) where V : new()
        {
            Type type = typeof(V);
            V defaultValue = default(V) == null ? Activator.CreateInstance<V>() : default(V);

            if (source == null)
            {
                return defaultValue;
            }

            try
            {
                // Because ignoreCase is true, "red" matches a member Red; an unknown name or a
                // null source returns defaultValue instead of throwing.
                return (V)Enum.Parse(type, source.ToString(), true);
            }
            catch
            {
                return defaultValue;
            }
        }
    }
}
