/*
 * XML-backed list of input items, which Deserialise builds from a string of XML.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace GALRALIX.SludgeEngine.Base.GlobalContent
{
    [System.Serializable]
    [XmlRoot]
    public class InputConfiguration
    {
        [XmlArray( "InputItems" )]
        [XmlArrayItem( "InputItem" )]
        public List<InputItem> Items { get; set; }
        public static InputConfiguration Deserialise( string xml )
        {
            XmlSerializer serializer = new XmlSerializer( typeof( InputConfiguration ) );
            MemoryStream stream = new MemoryStream();
            // ASCII writes one byte per character, so xml.Length equals the byte count; the
            // position is rewound so the serializer reads from the start.
            stream.Write( ASCIIEncoding.ASCII.GetBytes( xml ), 0, xml.Length );
            stream.Position = 0;
            return serializer.Deserialize( stream ) as InputConfiguration;
        }
    }
}
