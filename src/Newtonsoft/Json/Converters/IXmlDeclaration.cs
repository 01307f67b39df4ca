/*
 * Abstracts an XML declaration node for the JSON–XML converter. Version is read-only, while
 * Encoding and Standalone can be set.
 */
namespace Newtonsoft.Json.Converters
{
    
    internal interface IXmlDeclaration : Newtonsoft.Json.Converters.IXmlNode
    {
        
        string Version
        {
            get;
        }
        
        string Encoding
        {
            get;
            set;
        }
        
        string Standalone
        {
            get;
            set;
        }
    }
}
