// Stand-in for the maker's library Aldario.Common (no registry serves it): only the members
// that this program calls, written from its callers.
using System.IO;
using System.Xml.Serialization;

namespace Aldario.Common.XmlUtilities
{
    public static class XmlDeSerializer
    {
        public static T XMLDeserializeFile<T>(string filePath)
        {
            using (var stream = File.OpenRead(filePath))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }

        public static void XMLSerializeToFile<T>(string filePath, T obj)
        {
            using (var stream = File.Create(filePath))
            {
                new XmlSerializer(typeof(T)).Serialize(stream, obj);
            }
        }
    }
}
