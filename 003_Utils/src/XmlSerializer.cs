/*
 * Wraps the framework's XmlSerializer for type T, built once with the extra types it may meet, and
 * casts each deserialized object to T; CanDeserialize tells whether the reader stands on an
 * element it can read.
 */
using System;
using System.IO;
using System.Xml;

namespace Utils
{
    /// <summary>
    /// A typed wrapper over System.Xml.Serialization.XmlSerializer.
    /// </summary>
    public class XmlSerializer<T>
    {
        private readonly System.Xml.Serialization.XmlSerializer _xs;

        public XmlSerializer(Type[] extraTypes)
        {
            _xs = new System.Xml.Serialization.XmlSerializer(typeof(T), extraTypes);
        }

        public T Deserialize(Stream stream) => (T)_xs.Deserialize(stream);

        public T Deserialize(XmlReader reader) => (T)_xs.Deserialize(reader);

        public bool CanDeserialize(XmlReader reader) => _xs.CanDeserialize(reader);
    }
}
