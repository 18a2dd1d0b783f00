using System.Xml;
using System.Xml.Serialization;

public static class XmlExtensions {
    /// <summary>
    /// Reads the whole document as a T; XML that does not fit T throws.
    /// </summary>
    public static T Deserialize<T>(this XmlDocument doc) {
        var serializer = new XmlSerializer(typeof(T));
        using (var reader = new XmlNodeReader(doc)) {
            return (T)serializer.Deserialize(reader);
        }
    }
}
