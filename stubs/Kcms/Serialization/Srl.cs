// Stands in for the maker's Kcms library, which can't be had: only the members GarnoMex calls.
namespace Kcms.Serialization
{
    using System;
    using System.IO;
    using System.Xml.Serialization;

    public static class Srl
    {
        /// <summary>
        /// Writes obj as XML into the file at path, replacing what it held.
        /// </summary>
        public static void Serialize(string path, object obj)
        {
            using (FileStream stream = new FileStream(path, FileMode.Create))
            {
                new XmlSerializer(obj.GetType()).Serialize(stream, obj);
            }
        }

        /// <summary>
        /// Reads an object of the given type back from the XML file at path; throws when the file
        /// is missing or is not such XML.
        /// </summary>
        public static object Deserialize(string path, Type type)
        {
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                return new XmlSerializer(type).Deserialize(stream);
            }
        }
    }
}
