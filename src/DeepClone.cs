using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace MapTo
{
    public static class DeepClone
    {
        /// <summary>
        /// A deep copy made through serialization; the object's classes must be [Serializable].
        /// </summary>
        public static object DC(object obj)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(ms, obj);
                ms.Position = 0;
                return formatter.Deserialize(ms);
            }
        }
    }
}
