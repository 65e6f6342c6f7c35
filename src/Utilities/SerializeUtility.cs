/*
 * Converts objects to and from XML strings with XmlSerializer, passing through UTF-8 byte buffers
 * held in memory.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Welririx.Core.Messaging.Processing.Components.MappingConfiguration;

namespace Welririx.Core.Messaging.Utilities
{
  #region Using Directives



  #endregion

  public static class SerializeUtility
  {
    #region Private Methods

    private static string ConvertFromUTF8(byte[] bytes)
    {
      UTF8Encoding encoder = new UTF8Encoding();
      String xmlString = encoder.GetString(bytes);

      return xmlString;
    }

    private static byte[] ConvertToUTF8(string xml)
    {
      UTF8Encoding encoder = new UTF8Encoding();
      Byte[] bytes = encoder.GetBytes(xml);
      return bytes;
    }

    #endregion

    #region Public Methods

    public static String Serialize<T>(T t)
    {
      // The cast to object means the runtime type, not T, picks the serializer.
      return Serialize(t as object);
    }

    public static String Serialize(Object item)
    {
      String result = "";

      MemoryStream ms = new System.IO.MemoryStream();

      // A null item throws NullReferenceException here.
      XmlSerializer xs = new XmlSerializer(item.GetType());
      // UTF8Encoding(false) writes no byte order mark, so the decoded string begins directly with
      // the XML declaration.
      XmlTextWriter xtw = new XmlTextWriter(ms, new UTF8Encoding(false));

      
      xs.Serialize(xtw, item);
      ms = (MemoryStream)xtw.BaseStream;

      // Need to change the encoding to UTF8
      result = ConvertFromUTF8(ms.ToArray());

      return result;
    }

    public static T Deserialize<T>(string xml)
    {
      XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));

      // The string is encoded as UTF-8 bytes, and the serializer then reads the XML from that byte
      // stream.
      var bytes = ConvertToUTF8(xml);
      MemoryStream ms = new MemoryStream(bytes);

      // Need to change the encoding to UTF8
      XmlTextWriter xtw = new XmlTextWriter(ms, Encoding.UTF8);

      return (T)xmlSerializer.Deserialize(ms);
    }

    #endregion
  }
}
