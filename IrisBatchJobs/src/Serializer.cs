/*
 * Converts any XML-serializable object to and from an XML string using XmlSerializer.
 */
using System.IO;
using System.Xml.Serialization;

namespace Iris.BatchJobs
{
    public static class Serializer
    {
        public static T Deserialize<T>(this string toDeserialize)
        {
            // A new serializer is built for each call, so T must be a public type XmlSerializer
            // can handle.
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
            using (StringReader textReader = new StringReader(toDeserialize))
            {
                // Malformed XML or a root element that doesn't match T throws
                // InvalidOperationException.
                return (T)xmlSerializer.Deserialize(textReader);
            }
        }

        public static string Serialize<T>(this T toSerialize)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
            using (StringWriter textWriter = new StringWriter())
            {
                // StringWriter reports UTF-16, so the XML declaration in the result names utf-16
                // as its encoding.
                xmlSerializer.Serialize(textWriter, toSerialize);
                return textWriter.ToString();
            }
        }
    }
}
