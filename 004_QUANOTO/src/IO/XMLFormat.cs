using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace IO
{
   public class XMLFormat
  {
    public static string FormatXMLToString(object Item, string ChrReturn = "\n")
    {
      StringWriter stringwriter = new StringWriter();
      // Item must not be null, because its runtime type picks the serializer.
      XmlSerializer serializer = new XmlSerializer(Item.GetType());
      serializer.Serialize(stringwriter, Item);
      return FormatXMLToString(stringwriter.ToString(), ChrReturn);
      
    }

    public static string FormatXMLToString(string XMLString, string ChrReturn = "\n")
    {
      StringReader TheReader = new StringReader(XMLString);
      System.Xml.XmlDocument TheDocument = new System.Xml.XmlDocument();
      // No external resources such as DTDs are fetched while loading.
      TheDocument.XmlResolver = null;
      TheDocument.Load(TheReader);

      StringBuilder retval = new StringBuilder();
      // This covers every top-level node, so an XML declaration prints as a childless line of its
      // own.
      foreach (XmlNode LX in TheDocument)
      {
        retval.Append(FormatXMLElement(LX, ".", ChrReturn));
        retval.AppendLine("");

      }

      
      return retval.ToString().Replace("\n", ChrReturn);

    }

    /// <summary>
    /// Each level adds two dots to the spacer. For example, &lt;a&gt;&lt;b&gt;1&lt;/b&gt;&lt;/a&gt;
    /// gives ".a" and then "...b: 1".
    /// </summary>
    private static string FormatXMLElement(XmlNode XElement, string Spacer = "", string ChrReturn = "\n")
    {
      StringBuilder retval = new StringBuilder();
      string SVal = null;
      if (XElement.HasChildNodes == false)
      {
        //If we don't have any children, write a carriage return and move on it
        SVal = string.Empty;
        retval.AppendLine(Spacer + XElement.Name.ToString() + ": " + SVal);
      }
      else if (XElement.ChildNodes[0].Name.ToString().StartsWith("#"))
      {
        //If we are on an end type element, write our carriage return and move on
        SVal = XElement.ChildNodes[0].Value.ToString();
        retval.AppendLine(Spacer + XElement.Name.ToString() + ": " + SVal);
      }
      else
      {
        //We are not an end type element, loop through and process each element
        retval.AppendLine(Spacer + XElement.Name.ToString() );
        foreach (XmlNode LX in XElement)
        {
          retval.Append(FormatXMLElement(LX, Spacer + "..", ChrReturn));
        }
        retval.AppendLine("");

      }

      return retval.ToString();
      
    }




  }
}
