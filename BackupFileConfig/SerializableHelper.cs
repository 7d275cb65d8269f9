/*
 * Converts objects to and from XML files with XmlSerializer, and ConfigLoader uses it for the
 * settings file. Writing reports failures by exception, while reading turns most failures into a
 * null result.
 */
using System;
using System.IO;
using System.Xml;

namespace BackupFileConfig
{
    public class SerializableHelper
    {

        /// <summary>
        /// 序列化 XML文件
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="t"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool SerializableXML<T>(T t, string path)
        {

            bool returnBool = false;

            System.Xml.Serialization.XmlSerializer xs = null;

            FileStream fstream = null;

            try
            {

                // A null object writes nothing and returns false, leaving any existing file as it
                // was.
                if (t != null)
                {

                    xs = new System.Xml.Serialization.XmlSerializer(typeof(T));

                    // FileMode.Create replaces an existing file, so a save fully overwrites the
                    // previous settings.
                    fstream = new FileStream(path, FileMode.Create);

                    xs.Serialize(fstream, t);

                    returnBool = true;

                }

            }

            catch (Exception)
            {

                throw;

            }

            finally
            {

                if (fstream != null)
                    fstream.Close();

            }

            return returnBool;

        }


        /// <summary>
        /// 反序列化XML文件
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="path"></param>
        /// <returns></returns>
        public static T DeSerializableXML<T>(string path) where T : class,new()

        {

            T t = default(T);

            // A missing file returns default(T), which is null because T is constrained to a
            // class.
            if (File.Exists(path))
            {

                // The stream is opened outside the try, so errors such as denied access still
                // propagate to the caller.
                using (FileStream fstream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                {

                    // Any deserialization error, such as malformed XML, is swallowed and t stays
                    // null.
                    try
                    {

                        System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(typeof(T));

                        XmlReaderSettings settings = new XmlReaderSettings();
                        // Prohibiting DTDs and clearing the resolver stops the reader from
                        // processing document type declarations or fetching external resources.
                        settings.DtdProcessing = DtdProcessing.Prohibit;
                        settings.XmlResolver = null;

                        using (XmlReader reader = XmlReader.Create(fstream, settings))
                        {
                            t = xs.Deserialize(reader) as T;
                        }

                    }

                    catch { }


                    fstream.Close(); fstream.Dispose();

                }

            }

            return t;

        } 
       

    }
}
