/*
 * Serializes any type to and from XML with XmlSerializer, passing "root" as the default namespace
 * in every method. It can write to and read from a file, a string or a byte array. All three
 * readers build their XmlReader from SafeReaderSettings, so a document containing a DOCTYPE fails
 * to load.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

namespace Zenmezo.Helpers
{
    public class Settings
    {
        public static void Save<T>(string FilePath, T Settings)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T), "root");
            // File.Create overwrites any existing file; the stream is closed even if Serialize throws.
            using FileStream fileStream = File.Create(FilePath);

            xmlSerializer.Serialize(fileStream, Settings);
        }

        /// <summary>
        /// Opens an existing file only: FileMode.Open throws FileNotFoundException when the file is
        /// absent. Malformed XML or a type mismatch makes Deserialize throw
        /// InvalidOperationException.
        /// </summary>
        public static T LoadFile<T>(string FilePath)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T), "root");
            using FileStream fileStream = File.Open(FilePath, FileMode.Open);

            var result = (T)xmlSerializer.Deserialize(XmlReader.Create(fileStream, SafeReaderSettings()));

            return result;
        }

        public static string SaveToString<T>(T Settings)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T), "root");

            using (MemoryStream memoryStream = new MemoryStream())
            using (StreamWriter streamWriter = new StreamWriter(memoryStream, Encoding.UTF8))
            {
                xmlSerializer.Serialize(streamWriter, Settings);
                var contents = memoryStream.ToArray();
                
                return Encoding.UTF8.GetString(contents);
            }
        }

        public static T LoadFromString<T>(string Content)
        {
            // Null or empty content is rejected with a plain Exception carrying the message "No
            // Save" before any deserializer is built.
            if (string.IsNullOrEmpty(Content))
            {
                throw new System.Exception("No Save");
            }

            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T), "root");

            // The string is turned back into UTF-8 bytes so XmlReader can read it from a stream.
            // It must hold XML for the same T, such as SaveToString produces.
            var UTF8Bytes = Encoding.UTF8.GetBytes(Content);
            using (MemoryStream memoryStream = new MemoryStream(UTF8Bytes))
            {
                var data = xmlSerializer.Deserialize(XmlReader.Create(memoryStream, SafeReaderSettings()));

                return (T)data;
            }
        }

        public static byte[] ToByteArray<T>(T Data)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T), "root");
            using (MemoryStream memoryStream = new MemoryStream())
            {
                // Serializing straight to the stream leaves the byte encoding to XmlSerializer;
                // FromByteArray reads these bytes back.
                xmlSerializer.Serialize(memoryStream, Data);
                return memoryStream.ToArray();
            }
        }

        public static T FromByteArray<T>(byte[] Data)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T), "root");
            using(MemoryStream memoryStream = new MemoryStream(Data))
            {
                var data = xmlSerializer.Deserialize(XmlReader.Create(memoryStream, SafeReaderSettings()));
                return (T)data;
            }
        }

        /// <summary>
        /// Builds a fresh settings object on each call. With DtdProcessing.Prohibit, a DOCTYPE
        /// makes the reader throw XmlException, and the null XmlResolver leaves external references
        /// unresolved.
        /// </summary>
        private static XmlReaderSettings SafeReaderSettings()
        {
            return new XmlReaderSettings
            {
                DtdProcessing = DtdProcessing.Prohibit,
                XmlResolver = null
            };
        }

    }
}
