/*
 * A Dictionary that XmlSerializer can write and read as a flat list of item elements, each holding
 * a key element and a value element. TKey and TValue are themselves handled by XmlSerializer. The
 * protected SerializationInfo constructor keeps Dictionary's binary deserialization working.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Runtime.Serialization;

namespace FennoNex.Framework.Common.ORMaping
{
    /// <summary>
    /// 可序列化字典集合
    /// </summary>
    /// <typeparam name="TKey"></typeparam>
    /// <typeparam name="TValue"></typeparam>
    [Serializable]
    public class DictionarySerializable<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public DictionarySerializable() { }

        /// <summary>
        /// 构造函数
        /// </summary>
        protected DictionarySerializable(SerializationInfo info, StreamingContext context) : base(info, context) { }

        #region << IXmlSerializable members >>
        /// <summary>
        /// IXmlSerializable members
        /// </summary>
        /// <returns></returns>
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            // IXmlSerializable allows null here; no schema is provided.
            return null;
        }

        /// <summary>
        /// IXmlSerializable members
        /// </summary>
        /// <param name="reader"></param>
        public void ReadXml(XmlReader reader)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

            // This must be read before Read() moves past the wrapper element. An empty wrapper has
            // no items and no end tag, so continuing would consume the parent's content.
            bool wasEmpty = reader.IsEmptyElement;
            bool wasRead = reader.Read();
            if (wasEmpty || (wasRead == false))
            {
                return;
            }

            // The loop ends at the wrapper's end tag. Each pass expects item, key and value
            // elements in that order, and the reader throws otherwise.
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.ReadStartElement("item");

                reader.ReadStartElement("key");
                TKey tkey = (TKey)keySerializer.Deserialize(reader);
                reader.ReadEndElement();
                reader.ReadStartElement("value");
                TValue tvalue = (TValue)valueSerializer.Deserialize(reader);
                reader.ReadEndElement();

                reader.ReadEndElement();
                // Skips whitespace so the loop's NodeType check sees either the next item or the
                // end tag.
                reader.MoveToContent();
                // A key repeated in the XML makes Add throw.
                this.Add(tkey, tvalue);
            }
            reader.ReadEndElement();
        }

        /// <summary>
        /// IXmlSerializable members
        /// </summary>
        /// <param name="writer"></param>
        public void WriteXml(XmlWriter writer)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

            // Writes only the items; the caller opens and closes the wrapper element, which
            // ReadXml in turn consumes itself.
            foreach (TKey key in this.Keys)
            {
                writer.WriteStartElement("item");

                writer.WriteStartElement("key");
                keySerializer.Serialize(writer, key);
                writer.WriteEndElement();

                writer.WriteStartElement("value");
                valueSerializer.Serialize(writer, this[key]);
                writer.WriteEndElement();

                writer.WriteEndElement();
            }
        }
        #endregion
    }
}
