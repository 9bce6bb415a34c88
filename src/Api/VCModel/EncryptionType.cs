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

   public enum SqlSvrAuthType
   {
      SQL,
      NT
   }
}
