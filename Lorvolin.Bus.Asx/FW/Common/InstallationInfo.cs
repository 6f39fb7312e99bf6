/*
 * A value type for installation data: three strings and one integer code.
 */
namespace Lorvolin.Bus.Asx.FW.Common
{
    public struct InstallationInfo
    {
        public string EncryptedVersion;
        public string ProductCategory;
        public string ModelCode;
        public int DestinationsCode;
    }
}
