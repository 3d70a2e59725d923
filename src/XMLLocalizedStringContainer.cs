/*
 * XmlSerializer maps a stringresources root element to a strings list made of string elements.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("stringresources")]
public class XMLLocalizedStringContainer
{    
    [XmlArray("strings"), XmlArrayItem("string")]
    public List<XMLLocalizedStringNode> xmlLocalizedStringNodes = new List<XMLLocalizedStringNode>();
}
