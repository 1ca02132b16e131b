namespace CYSAREX.RMT.Encryptor
{
    /// <summary>
    /// The decryption of an account database's stored password (dbo.DBAccount.Password). The cipher is not in
    /// the project's files and is not rebuilt: a stored password is refused.
    /// </summary>
    public static class DecryptString
    {
        public static string GetDecryptString(string text)
        {
            throw new System.NotSupportedException("The stored password's cipher is not part of this build.");
        }
    }
}
