/*
 * One localized string entry: the id comes from an XML attribute, and each language field from a
 * child element.
 */
using System.Xml.Serialization;

public class XMLLocalizedStringNode
{
    [XmlAttribute("id")]
    public string id;
    public string en;
    public string sk;
    public string es;
    public string pt;
    public string it;
    public string de;
    public string fr;
    public string ru;
    public string chn;
    public string chns;
}
