namespace PreAgentUpgradeChecker.Api.VCModel
{
   /// <summary>
   /// How the server stores its database password: as it is, or encrypted with its certificate.
   /// </summary>
   public enum EncryptionType
   {
      PlainText,
      SSLCerts
   }

   /// <summary>
   /// How the server logs on to its database; NT is Windows authentication.
   /// </summary>
   public enum SqlSvrAuthType
   {
      NT
   }
}
