/*
 * XML-backed list of named content groups, each listing the items that GlobalContent loads and
 * unloads together.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace GALRALIX.SludgeEngine.Base.GlobalContent
{
    [System.Serializable]
    [XmlRoot]
    public class ContentConfiguration
    {
        [XmlArray( "ContentGroups" )]
        [XmlArrayItem( "ContentGroup" )]
        public List<ContentGroup> Groups { get; set; }
        public static ContentConfiguration Deserialise( string xml )
        {
            XmlSerializer serializer = new XmlSerializer( typeof( ContentConfiguration ) );
            MemoryStream stream = new MemoryStream();
            // ASCII writes one byte per character, so xml.Length equals the byte count; the
            // position is rewound so the serializer reads from the start.
            stream.Write( ASCIIEncoding.ASCII.GetBytes( xml ), 0, xml.Length );
            stream.Position = 0;
            return serializer.Deserialize( stream ) as ContentConfiguration;
        }
    }
}
