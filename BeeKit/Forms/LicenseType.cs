/*
 * Two license kinds with explicit values 1 and 2; no member is zero.
 */
using System.Xml.Serialization;
using SKCLNET;

namespace Galmevan.BeeKit.Windows.Forms
{
    public enum LicenseType
    {
        NODE_LICENSE	=	1,
        FLOATING_LICENSE=	2
    }
}
