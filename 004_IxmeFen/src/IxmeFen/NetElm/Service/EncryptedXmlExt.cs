using System;
using System.Xml;
using System.Resources;
using System.Collections;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Security.Cryptography.X509Certificates;

namespace IxmeFen.NetElm.Service {

#region EncryptedXmlExt

    /// <summary>
    /// XML encryption helper class supplementing Microsoft implementation for .Net Framework.
    /// </summary>
    public class EncryptedXmlExt : EncryptedXml
    {
        /// <summary>
        /// Algorithm URI for RSA-OAEP key transport; any other key algorithm is decrypted with
        /// PKCS#1 v1.5 padding.
        /// </summary>
        private const string cKeyURL = "http://www.w3.org/2001/04/xmlenc#rsa-oaep-mgf1p";
        /// <summary>
        /// Upper bound on nested RetrievalMethod lookups, so a chain of key references cannot
        /// recurse without end.
        /// </summary>
        private const int XML_DSIG_SEARCH_DEPTH = 20;

        private int xmlDsigSearchDepthCounter;
        /// <summary>
        /// Maps key names to a SymmetricAlgorithm or an RSA key; nothing in this class adds
        /// entries, so it starts empty.
        /// </summary>
        private readonly Hashtable keyNameMapping = new Hashtable(4);
        private readonly XmlDocument document;

        /// <summary>
        /// Initialize instance with resources and loaded document.
        /// </summary>
        /// <param name="doc">A loaded document.</param>
        public EncryptedXmlExt(XmlDocument doc) : base(doc) => document = doc;

        /// <summary>
        /// Decrypt an encrypted EncryptedKey, using RSA-OAEP asymmetric algorithm.
        /// </summary>
        /// <param name="encKey">Encrypted key data.</param>
        /// <param name="knownCerts">A collection of key pairs.</param>
        /// <returns>A decrypted byte[].</returns>
        public byte[]? DecryptEncryptedKeyFromKnownCertificates(EncryptedKey encKey,
                                X509Certificate2Collection knownCerts) {

            // Only the first KeyInfo clause that this loop recognises is used; the method returns
            // or stops there.
            if (encKey == null) {
                throw new ArgumentNullException(nameof(encKey));
            }
            if (encKey.KeyInfo == null) {
                return null;
            }
            IEnumerator enumerator = encKey.KeyInfo.GetEnumerator();
            while (enumerator.MoveNext()) {
                bool oaep;
                KeyInfoName? keyInfoName = enumerator.Current as KeyInfoName;

                /// Find names known keys and try decrypt them.
                /// The KeyInfoName class only holds a key name. 
                /// It is left to the application to map this name to a 
                /// particular key known to the application or available
                /// from the application's key repository or the user's certificate
                /// store.
                if (keyInfoName != null) {
                    string keyName = keyInfoName.Value;
                    object keyNameObject = keyNameMapping[keyName];
                    // An unknown key name stops the whole search and the method returns null; the
                    // later clauses are not tried.
                    if (keyNameObject == null) break;

                    SymmetricAlgorithm keyNameSymmetricAlgorithm = keyNameObject as SymmetricAlgorithm;
                    if (keyNameSymmetricAlgorithm != null) {
                        return DecryptKey(encKey.CipherData.CipherValue, keyNameSymmetricAlgorithm);
                    }

                    oaep = encKey?.EncryptionMethod.KeyAlgorithm == cKeyURL;
                    // A mapped entry that is not symmetric is cast to RSA, so any other type
                    // throws InvalidCastException.
                    return DecryptKey(encKey.CipherData.CipherValue, (RSA)keyNameObject, oaep);
                }

                /// https://www.w3.org/TR/xmldsig-core2/#sec-X509Data
                if (enumerator.Current is KeyInfoX509Data) {
                    // Uses the first known certificate that has an RSA private key, without
                    // comparing it with the X509Data in the key.
                    foreach (X509Certificate2 cert in knownCerts) {
                        RSA privKey = cert.GetRSAPrivateKey();
                        if (privKey != null) {
                            oaep = encKey.EncryptionMethod?.KeyAlgorithm == cKeyURL;
                            return DecryptKey(encKey?.CipherData.CipherValue, privKey, oaep);
                        }
                    }
                    break;
                }
                /// https://www.w3.org/TR/xmldsig-core1/#sec-KeyValue
                if (enumerator.Current is KeyInfoNode) {
                    foreach (X509Certificate2 cert in knownCerts) {
                        RSA privKey = cert.GetRSAPrivateKey();
                        if (privKey != null) {
                            oaep = encKey.EncryptionMethod?.KeyAlgorithm == cKeyURL;
                            return DecryptKey(encKey.CipherData.CipherValue, privKey, oaep);
                        }
                    }
                    break;
                }
                KeyInfoRetrievalMethod keyInfoRetrievalMethod
                                    = enumerator.Current as KeyInfoRetrievalMethod;
                if (keyInfoRetrievalMethod != null) {
                    string? idElem
                        = ExtractIdFromLocalUri(keyInfoRetrievalMethod.Uri);
                    // The referenced EncryptedKey replaces encKey, and the base class decrypts it.
                    encKey = new EncryptedKey();
                    encKey.LoadXml(GetIdElement(document, idElem));
                    try {
                        // The counter goes up before the check and down in finally, so its value
                        // stays right even when decryption throws.
                        xmlDsigSearchDepthCounter++;
                        if (IsOverXmlDsigRecursionLimit()) {
                            throw new XmlException();
                        }
                        return DecryptEncryptedKey(encKey);
                    }
                    finally {
                        xmlDsigSearchDepthCounter--;
                    }
                }
                KeyInfoEncryptedKey? keyInfoEncryptedKey =
                    enumerator.Current as KeyInfoEncryptedKey;
                if (keyInfoEncryptedKey != null) {
                    EncryptedKey innerKey = keyInfoEncryptedKey.EncryptedKey;
                    // A nested EncryptedKey unwraps a symmetric key, which then decrypts this
                    // key's cipher value.
                    byte[]? symmetricKey = DecryptEncryptedKey(innerKey);
                    if (symmetricKey != null) {
                        // The symmetric algorithm is created from this key's KeyAlgorithm URI, so
                        // the URI must name a symmetric algorithm.
                        SymmetricAlgorithm sa = (SymmetricAlgorithm?)
                            CryptoConfig.CreateFromName(encKey.EncryptionMethod.KeyAlgorithm);
                        sa.Key = symmetricKey;
                        return DecryptKey(encKey.CipherData.CipherValue, sa);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Whether we have been called recursively too many times.
        /// </summary>
        private bool IsOverXmlDsigRecursionLimit() => xmlDsigSearchDepthCounter
                                                    > XML_DSIG_SEARCH_DEPTH;

        /// <summary>
        /// Extract the ID component from a uri.
        /// </summary>
        /// <param name="uri">The uri containing the id</param>
        /// <returns>The id that has been extracted</returns>
        /// <exception cref="CryptographicException"/>
        private string? ExtractIdFromLocalUri(string uri) {
            // The uri must start with "#"; the first character is dropped without checking it.
            // Example: "#xpointer(id('K1'))" gives "K1".
            string idref = uri.Substring(1);
            if (!idref.StartsWith("xpointer(id(", StringComparison.Ordinal)) {
                return idref;
            }
            int start = idref.IndexOf("id(", StringComparison.Ordinal);
            int end = idref.IndexOf(")", StringComparison.Ordinal);
            // A missing ")" or one before "id(" ends means the reference is malformed.
            if ((end < 0) || (end < start + 3)) {
                throw new CryptographicException(GetResourceString("Cryptography_Xml_InvalidReference"));
            }
            return idref.Substring(start + 3, end - start - 3)
                        .Replace("'", "")
                        .Replace("\"", "");
        }

        private static volatile ResourceManager? _resMgr;

        /// <summary>
        /// Helper method to get resource strings via the resource manager.
        /// </summary>
        /// <param name="key">The key to look up in the resource.</param>
        private static string GetResourceString(string key) {
            // Created lazily; two threads may each build a manager, and either one can be kept.
            if (_resMgr == null) {
                _resMgr = new ResourceManager("system.security", 
                                                typeof(EncryptedXmlExt).Assembly);
            }
            return _resMgr.GetString(key, null);
        }
    }
#endregion
}
