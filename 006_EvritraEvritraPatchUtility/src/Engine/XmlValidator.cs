/*
 * Checks XML files in two ways. VerifySignature loads an RSA public key from an XML key file and
 * checks a document's single Signature element against that key, not against any key carried in
 * the signature. VerifySchema validates a document against a set of XSD files by reading it to the
 * end. Missing files, bad keys, absent or repeated signatures and schema violations are logged and
 * reported as false. Empty paths given to VerifySignature throw ArgumentException, and malformed
 * XML in the checked document escapes both methods as an exception.
 */
using System;
using System.Xml;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.IO;
using Evritra.EvritraPatchUtility.Util.Logging;
using System.Security.Permissions;
using Microsoft.Win32;
using System.Xml.Schema;

namespace Evritra.EvritraPatchUtility.Engine
{
    class XmlValidator
    {
        public static bool VerifySignature(string rsaPublicKeyFile, string fileToVerify)
        {
            if (string.IsNullOrEmpty(rsaPublicKeyFile))
            {
                throw new ArgumentException("RSA public key file path is not specified.");
            }
            if (false == File.Exists(rsaPublicKeyFile))
            {
                EventLogger.WriteError(string.Format("Failed to locate the RSA public key file: {0}.", rsaPublicKeyFile));
                return false;
            }

            if (string.IsNullOrEmpty(fileToVerify))
            {
                throw new ArgumentException("The Xml file to be validated is not specified.");
            }
            if (false == File.Exists(fileToVerify))
            {
                EventLogger.WriteError(string.Format("Failed to locate the Xml file: {0}.", fileToVerify));
                return false;
            }

            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            try
            {
                // The key file must hold the RSAKeyValue XML that FromXmlString expects; any other
                // content is reported as an invalid format.
                rsa.FromXmlString(File.ReadAllText(rsaPublicKeyFile));
            }
            catch (CryptographicException e)
            {
                EventLogger.WriteError(string.Format("The format of the public key is not valid. Error message: {0}",
                    e.Message));
                return false;
            }

            //load the Signed Xml doc
            XmlDocument xd = new XmlDocument();
            // Whitespace is kept because it is part of the signed content; dropping it would
            // change the digest and fail the check.
            xd.PreserveWhitespace = true;
            // A null resolver stops external resources from being fetched while the document
            // loads.
            xd.XmlResolver = null;
            xd.Load(fileToVerify);

            // Create a new SignedXml object and pass it the Xml document class
            SignedXml signedXml = new SignedXml(xd);

            // Find the "Signature" node and create a new XmlNodeList object
            XmlNodeList nodeList = xd.GetElementsByTagName("Signature");

            // Fail if no signature was found
            if (nodeList.Count <= 0)
            {
                // Elements are matched by qualified name across the whole document, so a signature
                // written as ds:Signature is not counted and leads here.
                EventLogger.WriteError(string.Format("No Signature was found in the document: {0}.", fileToVerify));
                return false;
            }

            // Only one signature for the entire XmlDocument is supported. Fail
            // if more than one signature was found
            if (nodeList.Count >= 2)
            {
                EventLogger.WriteError(string.Format("More that one signature was found for the document: {0}.", fileToVerify));
                return false;
            }

            // Load the first <signature> node.
            try
            {
                // A Signature element that SignedXml cannot parse raises CryptographicException
                // and ends in false.
                signedXml.LoadXml((XmlElement)nodeList[0]);
            }
            catch (CryptographicException e)
            {
                EventLogger.WriteError(string.Format("The format of the public key is not valid. Error message: {0}",
                    e.Message));
                return false;
            }

            // Check the signature and return the result.
            return signedXml.CheckSignature(rsa);
        }

        public static bool VerifySchema(string[] schemaFiles, string fileToVerify)
        {
            XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
            // Each schema is added with a null namespace, so its own targetNamespace is used, and
            // its reader is disposed once Add has read it.
            foreach (string file in schemaFiles)
            {
                using (XmlTextReader schemaReader = new XmlTextReader(file))
                {
                    xmlReaderSettings.Schemas.Add(null, schemaReader);
                }
            }

            xmlReaderSettings.ValidationType = ValidationType.Schema;
            // DTDs are allowed, but with the resolver null on both the settings and the file
            // reader, external DTDs and entities are not fetched.
            xmlReaderSettings.ProhibitDtd = false;
            xmlReaderSettings.XmlResolver = null;

            XmlTextReader fileReader = new XmlTextReader(fileToVerify);
            fileReader.XmlResolver = null;
            XmlReader validationReader = XmlReader.Create(fileReader, xmlReaderSettings);

            bool validationSucceeded = false;
            try
            {
                // Validation happens as the reader advances, so reading to the end is the whole
                // check. The first violation throws XmlSchemaValidationException, a subclass of
                // XmlSchemaException, and stops it.
                while (validationReader.Read())
                {

                };
                validationSucceeded = true;
            }
            catch (XmlSchemaException e)
            {
                EventLogger.WriteError(string.Format("Schema validation error at line {0}, column {1}. Error message: \n{2}",
                    e.LineNumber, e.LinePosition, e.Message));
            }
            finally
            {
                if (validationReader != null)
                {
                    validationReader.Close();
                }
            }

            return validationSucceeded;
        }
    }
}
