/*
 * Converts objects into BinaryFormatter byte streams and back, either as raw bytes or as Base64
 * text. Each pair is inverse: SerializeData output feeds DeserializeData, and SerializeDataBinary
 * output feeds DeserializeDataBinary. Values must be serializable types, as BaseEntity and
 * DictionarySerializable are.
 */
using System;
using System.Linq;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace FennoNex.Framework.Common
{
    /// <summary>
    /// 序列化辅助类
    /// </summary>
    public static class SerializeHelper
    {
        /// <summary>
        /// 序列化
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string SerializeData(object value)
        {
            MemoryStream ms = new MemoryStream();

            BinaryFormatter bf = new BinaryFormatter();

            bf.Serialize(ms, value);

            // ToArray copies only the written bytes, unlike GetBuffer, so no trailing padding ends
            // up in the Base64 text.
            string str = Convert.ToBase64String(ms.ToArray());

            ms.Close();

            return str;
        }

        public static byte[] SerializeDataBinary(object value)
        {
            MemoryStream ms = new MemoryStream();

            BinaryFormatter bf = new BinaryFormatter();

            bf.Serialize(ms, value);

            byte[] binary = ms.ToArray();

            ms.Close();

            return binary;
        }

        /// <summary>
        /// 反序列化
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static object DeserializeData(string str)
        {
            // Text that is not valid Base64 throws FormatException before any deserializing
            // starts.
            MemoryStream ms = new MemoryStream(Convert.FromBase64String(str));

            BinaryFormatter bf = new BinaryFormatter();

            object value = bf.Deserialize(ms);

            ms.Close();

            return value;
        }

        public static object DeserializeDataBinary(byte[] binary)
        {
            MemoryStream ms = new MemoryStream(binary);

            BinaryFormatter bf = new BinaryFormatter();

            object value = bf.Deserialize(ms);

            ms.Close();

            return value;
        }
    }
}
