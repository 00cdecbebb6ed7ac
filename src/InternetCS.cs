using System;
using System.Net;

namespace MapTo
{
    /// <summary>
    /// Tells whether the map service can be reached.
    /// </summary>
    public class InternetCS
    {
        /// <summary>
        /// Any answer from the map service's host, an error status included, means a connection.
        /// </summary>
        public static bool IsConnectedToInternet()
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://karttamoottori.maanmittauslaitos.fi/");
                request.Method = "HEAD";
                request.Timeout = 5000;
                using (request.GetResponse())
                {
                }
                return true;
            }
            catch (WebException we)
            {
                return we.Response != null;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Geocache hints are ROT13 text.
    /// </summary>
    public class ROT13Encoder
    {
        /// <summary>
        /// Rotates each Latin letter 13 places, so encoding twice gives the text back.
        /// </summary>
        public string ROT13Encode(string text)
        {
            char[] chars = text.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                char c = chars[i];
                if (c >= 'a' && c <= 'z')
                    chars[i] = (char)('a' + (c - 'a' + 13) % 26);
                else if (c >= 'A' && c <= 'Z')
                    chars[i] = (char)('A' + (c - 'A' + 13) % 26);
            }
            return new string(chars);
        }
    }

    public static class HtmlRemoval
    {
        /// <summary>
        /// Removes every tag, from '<' to the next '>', and keeps the text between them.
        /// </summary>
        public static string StripTagsCharArray(string source)
        {
            char[] array = new char[source.Length];
            int arrayIndex = 0;
            bool inside = false;
            foreach (char let in source)
            {
                if (let == '<')
                {
                    inside = true;
                    continue;
                }
                if (let == '>')
                {
                    inside = false;
                    continue;
                }
                if (!inside)
                {
                    array[arrayIndex++] = let;
                }
            }
            return new string(array, 0, arrayIndex);
        }
    }
}
