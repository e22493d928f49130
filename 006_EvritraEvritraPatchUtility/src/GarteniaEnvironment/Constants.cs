/*
 * Fixed file names, a working-folder name and two registry subkey paths, one of them under
 * Policies, kept as constants on a struct.
 */
namespace Evritra.EvritraPatchUtility.GarteniaEnvironment
{
    struct Constants
    {
        public const string TEMPFOLDERNAME = @"ExtractFolder";
        public const string ManifestSchema = "Manifest.xsd";
        public const string ManifestSchemaForUpdate = "ManifestForUpdate.xsd";
        public const string ManifestSignatureSchema = @"ManifestSignature.xsd";
        public const string RSAPublicKeyFile = @"rsaKeyPublic.xml";
        /// <summary>
        /// Subkey paths with no hive; the code that opens them chooses the hive.
        /// </summary>
        public const string GARTENIASubkey = @"Software\Evritra\GARTENIA";
        public const string GARTENIAPolicySubKey = @"Software\Policies\Evritra\GARTENIA";
        
    }
}
