// Stand-in for the patch server's manifest signing. The vendor's key is not available, so the
// stand-in server has its own RSA key pair (rsaKeyPrivate.xml, and rsaKeyPublic.xml, which the
// patch utility reads from its install folder). A manifest gets an enveloped XML signature over the
// whole document, appended as the last child of the root, as the utility's XmlValidator expects.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;

public static class ManifestSigner
{
    public static int Main(string[] args)
    {
        if (args.Length == 3 && args[0] == "-newkey")
        {
            NewKey(args[1], args[2]);
            return 0;
        }
        if (args.Length == 2 || args.Length == 3)
        {
            Sign(args[0], args[1], args.Length == 3 ? args[2] : args[1]);
            return 0;
        }
        Console.Error.WriteLine("usage: ManifestSigner <rsaKeyPrivate.xml> <manifest.xml> [<signed.xml>]");
        Console.Error.WriteLine("       ManifestSigner -newkey <rsaKeyPrivate.xml> <rsaKeyPublic.xml>");
        return 1;
    }

    public static void NewKey(string privateKeyFile, string publicKeyFile)
    {
        using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(2048))
        {
            File.WriteAllText(privateKeyFile, rsa.ToXmlString(true));
            File.WriteAllText(publicKeyFile, rsa.ToXmlString(false));
        }
    }

    public static void Sign(string privateKeyFile, string manifestFile, string signedFile)
    {
        XmlDocument doc = new XmlDocument();
        doc.PreserveWhitespace = true;
        doc.Load(manifestFile);
        using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
        {
            rsa.FromXmlString(File.ReadAllText(privateKeyFile));
            SignedXml signedXml = new SignedXml(doc);
            signedXml.SigningKey = rsa;
            Reference reference = new Reference("");
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            signedXml.AddReference(reference);
            signedXml.ComputeSignature();
            doc.DocumentElement.AppendChild(doc.ImportNode(signedXml.GetXml(), true));
        }
        doc.Save(signedFile);
    }
}
