/*
 * Exposes a read-only XmlDocument for types that carry XML content.
 */
using System.Xml;

namespace Galmevan.BeeKit.Business.Interfaces
{
    public interface IHasXmlDocument
    {
        XmlDocument Document { get; }
    }
}
