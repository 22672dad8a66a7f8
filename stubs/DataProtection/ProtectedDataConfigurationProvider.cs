// Stand-in for the Windows DPAPI "DataProtectionConfigurationProvider": under Mono that provider
// throws at Save, so the program's .exe.config registers this one under the same name. It protects
// a configuration section with ProtectedData for the current user, which Mono supports.
using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace DataProtection
{
    /// <summary>
    /// Encrypts a section's XML into an EncryptedData element holding the base64 cipher text, and back.
    /// </summary>
    public class ProtectedDataConfigurationProvider : ProtectedConfigurationProvider
    {
        public override XmlNode Encrypt(XmlNode node)
        {
            var cipher = ProtectedData.Protect(Encoding.UTF8.GetBytes(node.OuterXml), null, DataProtectionScope.CurrentUser);
            var doc = new XmlDocument();
            doc.LoadXml("<EncryptedData><CipherData><CipherValue>" + Convert.ToBase64String(cipher) + "</CipherValue></CipherData></EncryptedData>");
            return doc.DocumentElement;
        }

        public override XmlNode Decrypt(XmlNode encryptedNode)
        {
            var cipher = Convert.FromBase64String(encryptedNode.SelectSingleNode("//CipherValue").InnerText);
            var doc = new XmlDocument { PreserveWhitespace = true };
            doc.LoadXml(Encoding.UTF8.GetString(ProtectedData.Unprotect(cipher, null, DataProtectionScope.CurrentUser)));
            return doc.DocumentElement;
        }
    }
}
