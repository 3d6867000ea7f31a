using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Threading.Tasks;
using System.Xml;

namespace IxmeFen.NetElm.Service
{
    /// <summary>
    /// Each Invoke sends one SwissDec SOAP 1.1 request. It builds the envelope, signs and encrypts
    /// as asked, posts it, then decrypts and verifies the response. ClientCertificate and
    /// ServerCertificate must be set before any signed or encrypted call, and UidCertificate as
    /// well for SUA.
    /// </summary>
    public abstract class TransmitterBase
    {
        /* Class members */
        private const string cARCHIVE_DIR = "archive";

        public string SvcUrl { get; init; }
        /** The client certificate used for message signature and decryption. */
        public X509Certificate2 ClientCertificate { get; set; }
        /** The certificate used for the SUA signature and its decryption. */
        public X509Certificate2 UidCertificate { get; set; }
        /** The server certificate used for message encryption and signature validation. */
        public X509Certificate2 ServerCertificate { get; set; }
        /* Default constructor */
        public TransmitterBase(string svcUrl)
        {
            SvcUrl = svcUrl;
        }

        /*! \brief Generates and decrypts SwissDec messages */
        /*!
         * Sends the message and returns the response.
         * Generation:  If the message needs to be signed or encrypted, this will happen here.
         * Transport:   The finished and processed message will be transported to the SvcUrl (SwissDec server) and the response will be returned.
         * Parsing:     In this step the returned message will be decrypted, if necessary.
         * 
         * Hint: Over-The-Wire traffic will be archived in the folder "archive"
         * 
         * \param   xmlDoc      The XmlDocument containing the message to send.
         * \param   doSign      True, if the message shall be signed.
         * \param   doEncrypt   True, if the message shall be encrypted.
         * 
         * \return              The response returned by the SvcUrl.
         */
        public async Task<SoapMessage> Invoke(XmlDocument xmlDoc, bool doSign, bool doEncrypt, bool doSua)
        {
            // The path is relative, so the archive lands under the process's current directory.
            // The file names below hard-code the same "archive/" prefix.
            if (!Directory.Exists(cARCHIVE_DIR))
            {
                Directory.CreateDirectory(cARCHIVE_DIR);
            }

            /* Create new SoapMessage */
            SoapMessage message = new SoapMessage();
            /* Wrap given XmlDocument in an XML SoapBody */
            XmlElement body = message.SoapBody;
            // SignSoapMessage builds the body reference from this attribute, matched by local name
            // "Id". Without it, the body reference gets no URI.
            XmlAttribute messageId = message.CreateAttribute("Id");
            messageId.Value = "BD-" + Guid.NewGuid().ToString();
            body.Attributes.Append(messageId);
            XmlNode import = message.ImportNode(xmlDoc.DocumentElement, true);
            body.AppendChild(import);

            /* Ready to create outbound messages */
            String outSigned = null;
            // This stays empty when signing without encryption, so the OutEncrypted archive file
            // is then written empty.
            String outEncrypted = String.Empty;
            String inDecrypted = null;

            /* Data for archiving */
            string archiveMsgId = $"MSG{Guid.NewGuid()}";

            /* Sign or encrypt? */
            if (doSign | doEncrypt)
            {
                /* Yes. Crypto ready, workable headers required. */
                DoSecurityHeader(message);
                // Order matters here. The timestamp must exist before signing, because
                // SignSoapMessage takes the first wsu:Timestamp as a signed reference. The SUA
                // signature runs after the client signature and covers the same timestamp and
                // body. Signing runs before encryption, so the signatures cover the plaintext
                // body.
                if (doSign)
                {
                    /* For signing, attach a timestamp. */
                    DoOutTimestamp(message);
                    DoOutSignature(message);
                    /* Signature for SUA Required? */
                    if (doSua)
                    {
                        DoOutSua(message);
                    }
                }
                /* Preserve signed and timestamped, but unencrypted message */
                outSigned = message.OuterXml;
                // Encryption comes last and replaces only the Body's content. The Body element and
                // its Id attribute stay, so the signature's body reference still resolves.
                if (doEncrypt)
                {
                    DoOutEncryption(message);
                    /* Preserve signed, encrypted message */
                    outEncrypted = message.OuterXml;
                }
            }
            else
            {
                /* No signature or encryption. */
                outSigned = message.OuterXml;
                outEncrypted = message.OuterXml;
            }

            /* Log outbound XML to archive directory */
            WriteToArchive("archive/OutSigned_" + archiveMsgId + ".xml", outSigned);
            WriteToArchive("archive/OutEncrypted_" + archiveMsgId + ".xml", outEncrypted);

            /* Sending message to endpoint */
            var httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, SvcUrl)
            {
                Content = new StringContent(message.OuterXml, System.Text.Encoding.UTF8, "text/xml")
            };
            httpRequestMessage.Headers.CacheControl = new System.Net.Http.Headers.CacheControlHeaderValue { NoCache = true };
            httpRequestMessage.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse("text/xml"));

            SoapMessage soapResponse = null;
            // Response
            var httpClientHandler = new HttpClientHandler();

            // A new client is made per call and disposed by the using block.
            var httpClient = new HttpClient(httpClientHandler)
            {
                BaseAddress = new Uri(SvcUrl)
            };
            using (httpClient)
            {
                // The HTTP status code is not inspected. Any response body, including a SOAP fault
                // sent with an error status, is parsed and reaches TestSoapFault.
                var httpResponse = await httpClient.SendAsync(httpRequestMessage).ConfigureAwait(false);
                string responseBody = await httpResponse.Content.ReadAsStringAsync();
                soapResponse = SoapMessage.CreateFromString(responseBody);
            }

            /* Log inbound XML to archive directory */
            WriteToArchive("archive/InEncrypted_" + archiveMsgId + ".xml", soapResponse.OuterXml);

            /* Sign or encrypt? */
            if (doSign | doEncrypt)
            {
                /* Response encrypted? */
                if (doEncrypt)
                {
                    /* Yes. We may have stacked encryptions, so first remove these recursively. */
                    do
                    {
                        // The do-while always runs at least once. DoInDecrypt returns at once when
                        // the Body holds no EncryptedData, so an unencrypted response passes
                        // through unchanged. Responses to SUA requests are decrypted with the UID
                        // certificate; all others use the client certificate.
                        DoInDecrypt(soapResponse,  doSua ?  UidCertificate : ClientCertificate);

                    } while (IsEncrypted(soapResponse));
                }
                /* Preserve decrypted message */
                inDecrypted = soapResponse.OuterXml;
                // Verification runs on the decrypted document, because the signed body reference
                // has to resolve to the plaintext Body.
                if (doSign)
                {
                    DoInSignature(soapResponse);
                    // The timestamp is checked only after the signature step, which requires every
                    // Timestamp to be a signed reference.
                    DoInTimestamp(soapResponse);
                }
            }
            /* Neither signature nor encryption required. */
            else
            {
                inDecrypted = soapResponse.OuterXml;
            }

            /* Log inbound XML to archive directory */
            WriteToArchive("archive/InSigned_" + archiveMsgId + ".xml", inDecrypted);

            /* Test for method-specific SoapFault (may be implemented by inheriting class) */
            TestSoapFault(soapResponse, GetXmlNamespaceManager(soapResponse));
            // Faults are tested last, so a fault inside an encrypted body has already been
            // decrypted.
            return soapResponse;
        }


        private bool IsEncrypted(SoapMessage msg)
        {
            /* Execute search */
            return msg.SelectSingleNode("/soap:Envelope/soap:Body/e:EncryptedData", GetXmlNamespaceManager(msg)) != null;
        }

        /* Simply write text data to archive file */
        private void WriteToArchive(string filename, string text)
        {
            // This overwrites any existing file of that name. All four files of one exchange share
            // the GUID made at the start of Invoke.
            StreamWriter sw = new StreamWriter(filename);
            sw.Write(text);
            sw.Close();
        }

        /* Create the WS-Security header (will show up in SOAP Head) */
        private void DoSecurityHeader(SoapMessage message)
        {
            /* Create the new XML node */
            XmlElement head = message.SoapHead;
            // Every later step takes the first wsse:Security in the header, so this must run
            // before timestamping, signing or encryption. Otherwise that lookup yields null.
            XmlElement securityToken = head.OwnerDocument.CreateElement("wsse:Security", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd");
            head.AppendChild(securityToken);
            /* Add mandatory attribute to it */
            XmlAttribute securityAttribute = securityToken.OwnerDocument.CreateAttribute("soap", "mustUnderstand", "http://schemas.xmlsoap.org/soap/envelope/");
            // mustUnderstand="1" obliges the receiver to process this header or reject the
            // message.
            securityAttribute.Value = "1";
            securityToken.Attributes.Append(securityAttribute);
        }

        /* Generate the Timestamp header for signing */
        private void DoOutTimestamp(SoapMessage message)
        {
            /* Get node to modify */
            XmlNode securityToken = message.SoapHead.GetElementsByTagName("Security", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd")[0];

            /* Timestamp head tag */
            XmlElement timestamp = securityToken.OwnerDocument.CreateElement("wsu:Timestamp", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd");
            // SignSoapMessage finds this attribute by its local name "Id", so the wsu prefix does
            // not matter for that lookup.
            XmlAttribute timestampAttribute = timestamp.OwnerDocument.CreateAttribute("wsu:Id", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd");
            timestampAttribute.Value = "TS-" + Guid.NewGuid().ToString();
            timestamp.Attributes.Append(timestampAttribute);

            /* Timestamp creation date */
            XmlElement timestampCreated = message.SoapHead.OwnerDocument.CreateElement(
                "wsu:Created", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd");
            DateTime currentDateTime = DateTime.Now;
            // The escaped colons stay literal whatever the culture's time separator. zzz adds the
            // local UTC offset, e.g. "T14:05:09.123+01:00".
            timestampCreated.InnerText = currentDateTime.ToString("yyyy-MM-ddTHH\\:mm\\:ss.fffzzz");
            timestamp.AppendChild(timestampCreated);

            /* Timestamp expiration date */
            XmlElement timestampExpires = message.SoapHead.OwnerDocument.CreateElement("wsu:Expires", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd");
            // Now is read again, so Expires is 15 minutes after a moment slightly later than
            // Created.
            currentDateTime = DateTime.Now;
            currentDateTime = currentDateTime.AddMinutes(15);
            timestampExpires.InnerText = currentDateTime.ToString("yyyy-MM-ddTHH\\:mm\\:ss.fffzzz");
            timestamp.AppendChild(timestampExpires);

            securityToken.AppendChild(timestamp);
        }

        private void DoOutSignature(SoapMessage msg)
        {
            SignSoapMessage(msg, ClientCertificate);
        }

        private void DoOutSua(SoapMessage msg)
        {
            SignSoapMessage(msg, UidCertificate);
        }

        /* Sign message using SHA1 hashing */
        private void SignSoapMessage(SoapMessage message, X509Certificate2 signatureKeyPair)
        {
            /* Get node to modify */
            XmlNode securityToken = message.SoapHead.GetElementsByTagName("Security", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd")[0];

            CustomIdSignedXml signedXml = new CustomIdSignedXml(message);
            signedXml.SigningKey = signatureKeyPair.GetRSAPrivateKey();
            // RSA-SHA1 signs SignedInfo under exclusive canonicalization, and the references below
            // use the same transform. GetRSAPrivateKey returns null for a certificate without a
            // private key, and ComputeSignature then fails.
            signedXml.SignedInfo.SignatureMethod = "http://www.w3.org/2000/09/xmldsig#rsa-sha1";
            signedXml.SignedInfo.CanonicalizationMethod = "http://www.w3.org/2001/10/xml-exc-c14n#";

            string binarySecurityTokenId = "BST-" + Guid.NewGuid().ToString();

            /* Binary Security Token */
            XmlElement binarySecurityToken = message.CreateElement("wsse", "BinarySecurityToken", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd");
            XmlAttribute binarySecurityValueType = message.CreateAttribute("ValueType");
            binarySecurityValueType.Value = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-x509-token-profile-1.0#X509v3";
            binarySecurityToken.Attributes.Append(binarySecurityValueType);
            XmlAttribute binarySecurityEncoding = message.CreateAttribute("EncodingType");
            binarySecurityEncoding.Value = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-soap-message-security-1.0#Base64Binary";
            binarySecurityToken.Attributes.Append(binarySecurityEncoding);
            XmlAttribute binarySecurityTokenIdAttribute = message.CreateAttribute("wsu", "Id", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd");
            binarySecurityTokenIdAttribute.Value = binarySecurityTokenId;
            binarySecurityToken.Attributes.Append(binarySecurityTokenIdAttribute);
            // Only the public certificate is exported, in DER form; the private key is not
            // included.
            XmlText binarySecurityValue = message.CreateTextNode(Convert.ToBase64String(signatureKeyPair.Export(X509ContentType.Cert)));
            binarySecurityToken.AppendChild(binarySecurityValue);
            // The token goes to the front of Security and the signature right after it, so the
            // token always precedes the signature that references it. A second, SUA signature puts
            // its own pair ahead of the first.
            securityToken.InsertBefore(binarySecurityToken, securityToken.FirstChild);

            /* KeyInfo Element */
            XmlElement securityTokenReference = message.CreateElement("wsse", "SecurityTokenReference", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd");
            XmlElement reference = message.CreateElement("wsse", "Reference", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd");
            XmlAttribute referenceUri = message.CreateAttribute("URI");
            referenceUri.Value = "#" + binarySecurityTokenId;
            reference.Attributes.Append(referenceUri);
            XmlAttribute referenceValueType = message.CreateAttribute("ValueType");
            referenceValueType.Value = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-x509-token-profile-1.0#X509v3";
            reference.Attributes.Append(referenceValueType);
            securityTokenReference.AppendChild(reference);
            KeyInfoClause keyInfoClause = new KeyInfoNode(securityTokenReference);
            signedXml.KeyInfo.AddClause(keyInfoClause);

            /* Reference 1: Timestamp */
            Reference timestampReference = new Reference();
            Transform timestampTransform = new XmlDsigExcC14NTransform();
            timestampReference.AddTransform(timestampTransform);
            /* Add URI to identify timestamp */
            XmlAttributeCollection attributes = message.GetElementsByTagName("Timestamp", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd")[0].Attributes;
            for (int i = 0; i < attributes.Count; i++)
            {
                XmlAttribute attr = attributes[i];
                if (attr.LocalName.Equals("Id"))
                {
                    timestampReference.Uri = "#" + attr.Value;
                }
            }

            /* Reference 2: SOAP Body */
            Reference bodyReference = new Reference();
            Transform bodyTransform = new XmlDsigExcC14NTransform();
            bodyReference.AddTransform(bodyTransform);
            /* Add URI to identify SOAP body */
            attributes = message.SoapBody.Attributes;
            for (int i = 0; i < attributes.Count; i++)
            {
                XmlAttribute attr = attributes[i];
                if (attr.LocalName.Equals("Id"))
                {
                    bodyReference.Uri = "#" + attr.Value;
                }
            }

            /* Add references ot signature */
            signedXml.AddReference(timestampReference);
            signedXml.AddReference(bodyReference);

            /* Compute the signature (yyeah!) */
            signedXml.ComputeSignature();

            /* Append signature to security token */
            XmlElement signature = signedXml.GetXml();
            // GetXml builds the element in a document of its own, so it must be imported before
            // insertion.
            securityToken.InsertAfter(message.ImportNode(signature, true), binarySecurityToken);
        }

        /* Generate encryption, i.e. encrypt SoapBody */
        private void DoOutEncryption(SoapMessage message)
        {
            /* Get node to modify */
            XmlNode securityToken = message.SoapHead.GetElementsByTagName("Security", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd")[0];

            /* Use AES 256 for encryption */
            string encDataId = "ED-" + Guid.NewGuid().ToString();
            XmlElement body = (XmlElement)message.DocumentElement.GetElementsByTagName("Body", "http://schemas.xmlsoap.org/soap/envelope/")[0];
            // A fresh key is made per message. KeySize is set before Key is first read, so the
            // generated key has 256 bits, matching the aes256-cbc URI below.
            var aesKey = Aes.Create();
            aesKey.KeySize = 256;
            aesKey.Mode = CipherMode.CBC;
            // Passing true to EncryptData encrypts only the children of Body, matching the
            // xmlenc#Content type.
            EncryptedXml encryptedXml = new EncryptedXml(message);
            /* Encrypt the content of the SoapBody */
            byte[] encrypted_data = encryptedXml.EncryptData(body, aesKey, true);

            /* Set necessary fields in EncryptedData structure */
            EncryptedData data = new EncryptedData
            {
                Id = encDataId,
                Type = "http://www.w3.org/2001/04/xmlenc#Content",
                EncryptionMethod = new EncryptionMethod("http://www.w3.org/2001/04/xmlenc#aes256-cbc"),
                CipherData = { CipherValue = encrypted_data,}
            };

            /* Set necessary fields in EncryptedReferences structure */
            EncryptedKey encryptedKey = new EncryptedKey();
            /* Encrypt the AES key with the public key of the server certificate */
            RSA publicOnlyKey = ServerCertificate.GetRSAPublicKey();
            // useOAEP=true must stay in step with the rsa-oaep-mgf1p URI declared next.
            byte[] encryptedAesKey = EncryptedXml.EncryptKey(aesKey.Key, publicOnlyKey, true);
            encryptedKey.CipherData = new CipherData(encryptedAesKey);
            encryptedKey.EncryptionMethod = new EncryptionMethod("http://www.w3.org/2001/04/xmlenc#rsa-oaep-mgf1p");
            encryptedKey.KeyInfo = new KeyInfo();


            /* Add reference to child */
            XmlElement tokenReference = message.CreateElement("wsse", "SecurityTokenReference", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd");
            XmlElement keyIdentifier = message.CreateElement("wsse", "KeyIdentifier", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd");
            tokenReference.AppendChild(keyIdentifier);
            XmlAttribute referenceValueType = message.CreateAttribute("ValueType");
            referenceValueType.Value =
                "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-x509-token-profile-1.0#X509SubjectKeyIdentifier";
            keyIdentifier.Attributes.Append(referenceValueType);
            XmlAttribute encodingType = message.CreateAttribute("EncodingType");
            encodingType.Value =
                "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-soap-message-security-1.0#Base64Binary";
            keyIdentifier.Attributes.Append(encodingType);
            //Skip first two bytes of key identifier (https://stackoverflow.com/a/52125140)
            var extension = (X509SubjectKeyIdentifierExtension)ServerCertificate.Extensions[SoapMessage.cSKIOID] ?? new X509SubjectKeyIdentifierExtension(ServerCertificate.PublicKey, false);
            var base64KeyIdentifier = Convert.ToBase64String(extension.RawData.Skip(2).ToArray());
            XmlText keyIdentifierValue = message.CreateTextNode(base64KeyIdentifier);
            keyIdentifier.AppendChild(keyIdentifierValue);
            KeyInfoNode signatureRefNode = new KeyInfoNode(tokenReference);
            encryptedKey.KeyInfo.AddClause(signatureRefNode);
            // The DataReference ties this key to the EncryptedData by its "ED-" id.
            DataReference dataReference = new DataReference(encDataId);
            encryptedKey.ReferenceList.Add(dataReference);
            XmlNode encryptedKeyConverted = message.ImportNode(encryptedKey.GetXml(), true);
            // Prepending makes the EncryptedKey the first child of Security, ahead of any token
            // and signature.
            securityToken.PrependChild(encryptedKeyConverted);

            /* Replace SoapBody with EncryptedData */
            EncryptedXml.ReplaceElement(body, data, true);
        }

        /* Perform decryption of inbound response */
        private void DoInDecrypt(SoapMessage msg, X509Certificate2 signatureKeyPair)
        {
            XmlNamespaceManager nsmgr = GetXmlNamespaceManager(msg);
            XmlNode bodyDecrypt = msg.SelectSingleNode("/soap:Envelope/soap:Body/e:EncryptedData", nsmgr);
            if (bodyDecrypt == null)
            {
                return;
            }

            // The response's EncryptedData must carry KeyInfo/SecurityTokenReference/Reference
            // with a URI. Its value names the EncryptedKey in the header, e.g. "#EK-1" is later
            // looked up as "EK-1".
            String tokenReference = msg.SelectSingleNode("/soap:Envelope/soap:Body/e:EncryptedData/ds:KeyInfo/wsse:SecurityTokenReference/wsse:Reference", nsmgr).Attributes.GetNamedItem("URI").InnerText;
            //Hint: On the response the Token Ref has a leading # which isn't expected in further processing
            // so we need to shorten it
            tokenReference = tokenReference.Substring(1);

            // Only an EncryptedKey that is a direct child of wsse:Security with that unqualified
            // Id is found.
            XmlNode decryptionToken = msg.SelectSingleNode("/soap:Envelope/soap:Header/wsse:Security/e:EncryptedKey[@Id='" + tokenReference + "']", nsmgr);

            if (decryptionToken == null)
            {
                throw new MessageSecurityException("Certificate key for decryption not found!");
            }

            /* Reduce the key info to the embedded X509Data */
            XmlNode certificate = decryptionToken.SelectSingleNode(".//ds:X509Data", nsmgr);
            // This moves X509Data up two levels, e.g. KeyInfo/SecurityTokenReference/X509Data
            // becomes KeyInfo/X509Data, so EncryptedKey.LoadXml reads it as an X509 key clause.
            // RemoveAll also drops the KeyInfo's attributes.
            if (certificate != null)
            {
                XmlNode parentNode = certificate.ParentNode.ParentNode;
                parentNode.RemoveAll();
                parentNode.AppendChild(certificate);
            }

            EncryptedKey encryptionKey = new EncryptedKey();
            encryptionKey.LoadXml((XmlElement)decryptionToken);

            EncryptedXmlExt encryptedXml = new EncryptedXmlExt(msg);
            /* Get key that encrypted the response */
            byte[] decKey = encryptedXml.DecryptEncryptedKey(encryptionKey);

            X509Certificate2Collection col = new X509Certificate2Collection(signatureKeyPair);
            // The supplied certificate is tried only when EncryptedXmlExt resolves no key by
            // itself.
            if (decKey == null)
            {
                decKey = encryptedXml.DecryptEncryptedKeyFromKnownCertificates(encryptionKey, col);
                if (decKey == null)
                {
                    throw new MessageSecurityException("Certificate key for decryption not found!");
                }
            }

            EncryptedData dataDecrypt = new EncryptedData();
            dataDecrypt.LoadXml((XmlElement)bodyDecrypt);

            /* Get algorithm */
            string algorithm = dataDecrypt.EncryptionMethod.KeyAlgorithm;
            SymmetricAlgorithm symAlg = null;
            // The algorithm is chosen by a substring of its URI; "...xmlenc#aes256-cbc" gives AES.
            // The key size follows from the length of the decrypted key. Any other algorithm is
            // rejected.
            if (algorithm.Contains("aes"))
            {
                symAlg = SymmetricAlgorithm.Create("AES");
            }
            else if (algorithm.Contains("tripledes"))
            {
                symAlg = SymmetricAlgorithm.Create("TripleDES");
            }
            else
            {
                throw new Exception("Illegal encryption algorithm");
            }
            symAlg.Key = decKey;
            /* Decrypt SoapBody */
            byte[] data = encryptedXml.DecryptData(dataDecrypt, symAlg);
            // ReplaceData swaps the EncryptedData element for the parsed plaintext, so IsEncrypted
            // afterwards sees only a further nested layer.
            encryptedXml.ReplaceData((XmlElement)bodyDecrypt, data);

            XmlNode security = msg.SelectSingleNode("/soap:Envelope/soap:Header/wsse:Security", nsmgr);
            //the response may contain other encrypted keys for other recipients, which
            //cannot be decrypted with the sender cert. We remove them here. If none can
            //be decrypted the action fails.
            security.RemoveChild(decryptionToken);
            // The ReferenceList is removed only when it is a direct child of Security.
            XmlNode reflist = msg.SelectSingleNode("/soap:Envelope/soap:Header/wsse:Security/e:ReferenceList", nsmgr);
            if (reflist != null)
            {
                security.RemoveChild(reflist);
            }
        }

        /* Perform verification of inbound signature */
        private void DoInSignature(SoapMessage msg)
        {
            String signatureNs = "http://www.w3.org/2000/09/xmldsig#";

            /* We need the embedded certificate to verify signature */
            XmlNodeList signatures = msg.GetElementsByTagName("Signature", signatureNs);
            XmlNodeList nBinSecTokens = msg.GetElementsByTagName("BinarySecurityToken", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd");
            CustomIdSignedXml signedXml = new CustomIdSignedXml(msg);
            /* Load node in XML document */
            if ((signatures != null) && (signatures.Count != 0))
            {
                // Only the first Signature element in the document is loaded and verified.
                signedXml.LoadXml((XmlElement)signatures[0]);
                X509Certificate2 signerCertificate = null;

                /* Find the KeyInfo implementation (should be there standard)... */
                IEnumerator enumerator = signedXml.KeyInfo.GetEnumerator();
                // The SecurityTokenReference URI is resolved to the BinarySecurityToken with the
                // matching wsu:Id, and KeyInfo is then replaced by that certificate. The break
                // leaves only the token loop.
                while (enumerator.MoveNext())
                {
                    KeyInfoNode kiNode = enumerator.Current as KeyInfoNode;
                    if (kiNode != null)
                    {
                        XmlElement kiNodeValue = kiNode.Value;
                        if ((kiNodeValue.LocalName.Equals("SecurityTokenReference")) && (kiNodeValue.NamespaceURI.Equals("http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd")))
                        {
                            /* Find reference to certificate */
                            XmlNodeList nRef = kiNodeValue.GetElementsByTagName("Reference", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd");
                            if (nRef.Count == 0)
                            {
                                throw new MessageSecurityException("No signature found!");
                            }
                            string uri = ((XmlElement)nRef[0]).GetAttribute("URI");
                            if (uri.StartsWith("#"))
                            {
                                uri = uri.Substring(1);
                            }
                            /* Fetch certificate reference */
                            IEnumerator tokenEnumerator = nBinSecTokens.GetEnumerator();
                            while (tokenEnumerator.MoveNext())
                            {
                                XmlElement node = tokenEnumerator.Current as XmlElement;
                                if (node != null)
                                {
                                    string id = node.GetAttribute("Id", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd");
                                    if (uri.Equals(id))
                                    {
                                        signerCertificate = new X509Certificate2(Convert.FromBase64String(node.InnerText));
                                        KeyInfoX509Data kiData = new KeyInfoX509Data(signerCertificate);
                                        KeyInfo keyInfo = new KeyInfo();
                                        keyInfo.AddClause(kiData);
                                        signedXml.KeyInfo = keyInfo;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                if (signerCertificate == null)
                {
                    throw new MessageSecurityException("No signature found!");
                }

                /* Validate certificate for authenticity and integrity */
                X509Chain x509Chain = new X509Chain();
                x509Chain.ChainPolicy.ExtraStore.Clear();
                // The configured server certificate is offered to the chain as an extra element.
                x509Chain.ChainPolicy.ExtraStore.Add(ServerCertificate);
                x509Chain.ChainPolicy.VerificationFlags = X509VerificationFlags.AllFlags;
                x509Chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                bool bRet = x509Chain.Build(signerCertificate);
                if (!bRet) 
                    throw new MessageSecurityException("Invalid certificate used for signature!");

                /* Check, if the certificate matches the serviceCert (for responses) */
                if ((signerCertificate.Thumbprint == null) || !signerCertificate.Thumbprint.Equals(ServerCertificate.Thumbprint))
                {
                    throw new MessageSecurityException("Invalid certificate used for signature!");
                }

                /* Verify the signature value and the digests of the signed references */
                if (!signedXml.CheckSignature(signerCertificate, true))
                {
                    throw new MessageSecurityException("Invalid message signature!");
                }

                /* Ensure the signature covers the processed body and timestamps */
                if (!IsReferenced(signedXml, msg, msg.SelectSingleNode("/soap:Envelope/soap:Body", GetXmlNamespaceManager(msg))))
                {
                    throw new MessageSecurityException("Invalid message signature!");
                }
                foreach (XmlNode timestampNode in msg.GetElementsByTagName("Timestamp", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd"))
                {
                    if (!IsReferenced(signedXml, msg, timestampNode))
                    {
                        throw new MessageSecurityException("Invalid message signature!");
                    }
                }
            } else
            {
                return;
            }
        }

        /* True, if one of the signed references resolves to the given node */
        private static bool IsReferenced(SignedXml signedXml, XmlDocument doc, XmlNode node)
        {
            // Only same-document "#id" references count. The match is by node identity, so a copy
            // of the body elsewhere in the document does not satisfy it.
            if (node == null)
            {
                return false;
            }
            foreach (Reference reference in signedXml.SignedInfo.References)
            {
                if (reference.Uri != null && reference.Uri.StartsWith("#") && signedXml.GetIdElement(doc, reference.Uri.Substring(1)) == node)
                {
                    return true;
                }
            }
            return false;
        }

        /* Execute checks, if response contains a valid Timestamp */
        private static void DoInTimestamp(SoapMessage msg)
        {
            /* Needed for checking whether the timestamp is already expired.
                * Start of timestamp validity will be set to (now - maxAgeSeconds) */
            int maxAgeSeconds = 300;

            /*Maximum time in seconds, we accept a timestamp to be in the future.*/
            int futureTimeToleranceSeconds = 60;

            /* Check for existing timestamps */
            XmlNodeList timestamps = msg.GetElementsByTagName("Timestamp", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd");
            // Every Timestamp must pass; if there are none, nothing is checked. Created must lie
            // within [now - 300 s, now + 60 s]; at 12:00:00 that is 11:55:00 to 12:01:00. Expires
            // must not be earlier than now.
            for (int i = 0; i < timestamps.Count; ++i)
            {
                XmlNode timestampNode = timestamps[i];

                /* Check for content timestamps (timeliness) */
                DateTime expirationDate = DateTime.Parse(timestampNode.SelectSingleNode("*[local-name()='Expires']").InnerText);
                // DateTime.Parse turns a value with an offset into local time, so it compares
                // directly with DateTime.Now. A missing Expires or Created child ends in an
                // exception.
                if (expirationDate.CompareTo(DateTime.Now) == -1)
                {
                    throw new MessageSecurityException("The message timestamp has expired");
                }

                DateTime creationDate = DateTime.Parse(timestampNode.SelectSingleNode("*[local-name()='Created']").InnerText);
                long valueToCheck = creationDate.Ticks;

                long minTime = (new DateTime((DateTime.Now).Ticks)).AddSeconds(maxAgeSeconds * -1).Ticks;
                long maxTime = (new DateTime((DateTime.Now).Ticks)).AddSeconds(futureTimeToleranceSeconds).Ticks;

                if ((valueToCheck < minTime) || (valueToCheck > maxTime))
                {
                    throw new MessageSecurityException("The message timestamp is out of range");
                }
            }
        }

        /* Checks for SoapFault in the response message. */
        /* Initially requires a parser to check, if the response is a Soap Fault at all. */
        protected virtual void TestSoapFault(XmlNode xmlNode, XmlNamespaceManager nsMgr)
        {
            XmlNode soapFault = xmlNode.SelectSingleNode("/soap:Envelope/soap:Body/soap:Fault", nsMgr);
            if (soapFault != null)
            {
                String innerText = soapFault.InnerXml;
                // The decision rests on a substring search over the fault's inner XML, element
                // names and text alike. Faults that name a SwissDec fault type make the base
                // method throw nothing; they are left to an override.
                bool isFault = innerText.Contains("faultcode") || innerText.Contains("faultstring");
                bool isSwissDecFault = innerText.Contains("SalaryDeclarationFault") || innerText.Contains("IncidentDeclarationFault") || innerText.Contains("OrganizationAuthenticationFault");
                if (isFault && !isSwissDecFault)
                {
                    /* Fault without SwissDec subcode */
                    String faultCode = soapFault.SelectSingleNode("faultcode").InnerXml;
                    // SOAP 1.1 faultcode and faultstring are unprefixed children of Fault, hence
                    // the plain names. Both must be present.
                    FaultReason faultReason = new FaultReason(soapFault.SelectSingleNode("faultstring").InnerXml);
                    FaultCode code = new FaultCode(faultCode);
                    throw new FaultException(faultReason, code, "");
                }
            }
        }

        /* Create XML NamespaceManager for looking up things in the response message */
        public virtual XmlNamespaceManager GetXmlNamespaceManager(XmlDocument doc)
        {
            // The XPath expressions in this class rely on the soap, wsse, ds and e prefixes, so
            // overrides must keep them. soap and soapenv both name the SOAP 1.1 namespace.
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
            /* Get standard namespaces */
            nsmgr.AddNamespace("soap", "http://schemas.xmlsoap.org/soap/envelope/");
            nsmgr.AddNamespace("wsse", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd");
            nsmgr.AddNamespace("soapenv", "http://schemas.xmlsoap.org/soap/envelope/");
            nsmgr.AddNamespace("ds", "http://www.w3.org/2000/09/xmldsig#");
            nsmgr.AddNamespace("soapenc", "http://schemas.xmlsoap.org/soap/encoding/");
            nsmgr.AddNamespace("e", "http://www.w3.org/2001/04/xmlenc#");
            return nsmgr;
        }
    }
}
