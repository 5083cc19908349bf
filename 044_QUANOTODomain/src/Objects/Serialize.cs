/*
 * Static helpers that write objects as XML with XmlSerializer to a stream, string or file, and
 * read them back. They also make copies through a round trip, move arrays to and from
 * comma-separated files, and write properties into an open XmlWriter. DeserializeFromCSVFile
 * depends on SerializeToFile and DeserializeFromFile: it saves a template item and reloads it for
 * every row. XmlSerializer works only with public types and their public members, so other state
 * is lost along the way.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace QUANOTO.Domain.Objects
{
    public class Serialize
    {
        /// <summary>
        /// The copy has Item's runtime type and carries only what XmlSerializer writes; a null Item
        /// throws.
        /// </summary>
        public static object DeepClone(object Item)
        {
            MemoryStream strmSer;
            object result;

            strmSer = SerializeToStream(Item);
            result = DeserializeFromStream(Item.GetType(), strmSer);
            strmSer.Close();
            strmSer.Dispose();

            return result;
        }

        /// <summary>
        /// The stream is returned open and positioned at its end. DeserializeFromStream rewinds it,
        /// and the caller must dispose it.
        /// </summary>
        public static MemoryStream SerializeToStream(object Item)
        {
            MemoryStream strm = new MemoryStream();
            try
            {
                XmlSerializer ins = new XmlSerializer(Item.GetType());
                ins.Serialize(strm, Item);
            }
            catch (Exception Ex)
            {
                throw;
            }
            return strm;
        }

        public static string SerializeToString(object Item)
        {
            return SerializeToStringWriter(Item).ToString();
        }

        /// <summary>
        /// The writer is closed before it is returned, but a StringWriter's ToString still gives
        /// the written text afterwards, which SerializeToString relies on. The XML declaration
        /// names UTF-16, the writer's encoding.
        /// </summary>
        public static StringWriter SerializeToStringWriter(object Item)
        {
            StringWriter strm = new StringWriter();
            try
            {
                XmlSerializer ins = new XmlSerializer(Item.GetType());
                ins.Serialize(strm, Item);

            }
            catch (Exception Ex)
            {
                throw;
            }
            finally
            {
                strm.Close();
                strm.Dispose();
            }
            return strm;
        }

        public static void SerializeToFile(object Item, string FileNamePath)
        {
            StreamWriter strm = new StreamWriter(FileNamePath);
            try
            {
                XmlSerializer ins = new XmlSerializer(Item.GetType());
                ins.Serialize(strm, Item);
            }
            catch (Exception Ex)
            {
                throw;
            }
            finally
            {
                strm.Close();
                strm.Dispose();
            }
        }

        public static void SerializeToCSVFile(Array Item, string FileNamePath)
        {
            SerializeToCSVFile(Item, FileNamePath, false);
        }

        /// <summary>
        /// Columns are the element type's properties that can be both read and written, in
        /// GetProperties order. Every row, header included, ends with a trailing comma, and values
        /// are written as their ToString text without quoting.
        /// </summary>
        public static void SerializeToCSVFile(Array Item, string FileNamePath, Boolean Append)
        {
            // This is checked before the StreamWriter opens, because opening creates the file. The
            // header is written only for a new file or when not appending.
            bool FileNameAlreadyExists = File.Exists(FileNamePath);

            StreamWriter strm = new StreamWriter(FileNamePath, Append);
            Type itmtype = Item.GetType().GetElementType();

            // Output just the properties for the given data into a CSV type list
            if (!FileNameAlreadyExists | !Append)
            {
                foreach (PropertyInfo info in itmtype.GetProperties())
                {
                    if ((info.CanWrite & info.CanRead))
                    {
                        strm.Write(info.Name + ",");
                    }
                }
                strm.WriteLine();
            }

            object itm;
            foreach (var itm_loopVariable in Item)
            {
                itm = itm_loopVariable;
                // Only items whose runtime type is exactly the element type are written, so
                // derived-type items are skipped; a null item throws.
                if (object.Equals(itm.GetType(), itmtype))
                {
                    foreach (PropertyInfo info in itmtype.GetProperties())
                    {
                        if ((info.CanWrite & info.CanRead))
                        {
                            object[] index = null;
                            // A null property value adds only the comma, leaving an empty column.
                            strm.Write(itmtype.InvokeMember(info.Name, BindingFlags.GetProperty, null, itm, index) + ",");
                        }
                    }
                    strm.WriteLine();
                }
            }
            strm.Close();
            strm.Dispose();
        }

        public static object DeserializeFromStream(Type Item, Stream Strm)
        {
            // Rewinding lets a stream that was just written be read from its start; the stream
            // must support seeking.
            Strm.Position = 0;
            try
            {
                XmlSerializer ins = new XmlSerializer(Item);
                return ins.Deserialize(Strm);
            }
            catch (Exception Ex)
            {
                throw;
            }
        }

        public static object DeserializeFromFile(Type Item, string FileNamePath)
        {
            StreamReader strm = new StreamReader(FileNamePath);
            try
            {
                XmlSerializer ins = new XmlSerializer(Item);
                return ins.Deserialize(strm);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                strm.Close();
                strm.Dispose();
            }
        }

        /// <summary>
        /// Item is written as XML to item.ser in the roaming application data folder and read back
        /// for each row, so every row starts as a separate copy of Item. The first line holds
        /// property names, and blank lines are skipped. Example: header "A,B," and row "1,x," give
        /// an empty third header, whose column is skipped.
        /// </summary>
        public static Array DeserializeFromCSVFile(object Item, string FileNamePath)
        {
            string temppath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\item.ser";
            SerializeToFile(Item, temppath);

            List<object> objs = new List<object>();

            StreamReader strm = new StreamReader(FileNamePath);
            // An empty file makes ReadLine return null, so this line throws.
            string[] headers = strm.ReadLine().Split(',');
            while (!strm.EndOfStream)
            {
                string line = strm.ReadLine();
                if (string.IsNullOrWhiteSpace(line))
                {
                    continue;
                }
                object[] vals = line.Split(',');
                object[] columns = vals;
                object rowItem = DeserializeFromFile(Item.GetType(), temppath);

                // The loop stops at the shorter of headers and columns, so a short row leaves
                // later properties at Item's values.
                for (int i = 0; i <= headers.Length - 1 && i < columns.Length; i++)
                {
                    if (!string.IsNullOrEmpty(headers[i]))
                    {
                        System.Reflection.PropertyInfo propInfo = rowItem.GetType().GetProperty(headers[i]);
                        // A header that names no property of Item's type, or text that cannot
                        // convert in the current culture, throws and ends the whole read.
                        object convertvalue = System.Convert.ChangeType(columns[i], propInfo.PropertyType);
                        propInfo.SetValue(rowItem, convertvalue, null);
                    }
                }

                objs.Add(rowItem);
            }
            strm.Close();
            strm.Dispose();

            return objs.ToArray();
        }

        /// <summary>
        /// Writes one element per public property into an already open writer, with no enclosing
        /// element. It then adds SerVersionNumber and SerDate, the local time as current-culture
        /// text.
        /// </summary>
        public static void WriteXML(object item, XmlWriter writer, string VersionNumber = "")
        {
            foreach (PropertyInfo info in item.GetType().GetProperties())
            {
                // Primitives and strings are written as text. Decimal, DateTime, enums and classes
                // are not primitive, so they go to XmlSerializer, whose element is by default
                // named after the type rather than the property.
                if ((info.PropertyType.IsPrimitive | typeof(string) == info.PropertyType) & info.PropertyType.IsPublic)
                {
                    writer.WriteStartElement(info.Name);
                    try
                    {
                        // A null value throws on ToString, which is caught and logged, leaving the
                        // element empty.
                        writer.WriteValue(info.GetValue(item, null).ToString());
                    }
                    catch (Exception ex)
                    {
                        System.Diagnostics.Debug.WriteLine(ex.Message);
                    }
                    writer.WriteEndElement();
                }
                else
                {
                    XmlSerializer ser = new XmlSerializer(info.PropertyType);
                    try
                    {
                        ser.Serialize(writer, info.GetValue(item, null));
                    }
                    catch (Exception ex)
                    {
                        System.Diagnostics.Debug.WriteLine(ex.Message);
                        writer.WriteStartElement(info.Name);
                        writer.WriteEndElement();
                    }
                }
            }

            writer.WriteStartElement("SerVersionNumber");
            writer.WriteValue(VersionNumber);
            writer.WriteEndElement();

            writer.WriteStartElement("SerDate");
            writer.WriteValue(DateTime.Now.ToString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Lower-cases a type name and maps int16 and int32 to integer; for example "Int32" gives
        /// "integer" and "Double" gives "double".
        /// </summary>
        public static string GetXMLSchemaType(string type)
        {
            switch (type.ToLower())
            {
                case "single":
                    return "single";
                case "int16":
                case "int32":
                    return "integer";
                default:
                    return type.ToLower();
            }
        }
    }
}
