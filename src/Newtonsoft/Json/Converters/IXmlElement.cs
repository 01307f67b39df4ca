/*
 * Abstracts an XML element for the converter, letting it attach attributes, look up a namespace
 * prefix and test for emptiness.
 */
namespace Newtonsoft.Json.Converters
{
    
    internal interface IXmlElement : Newtonsoft.Json.Converters.IXmlNode
    {
        
        void SetAttributeNode(Newtonsoft.Json.Converters.IXmlNode attribute);
        
        string GetPrefixOfNamespace(string namespaceUri);
        
        bool IsEmpty
        {
            get;
        }
    }
}
