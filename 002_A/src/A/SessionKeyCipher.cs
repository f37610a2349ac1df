namespace A
{
    using System;
    using System.Security.Cryptography;

    internal sealed partial class TL
    {
        byte[] key;

        private readonly string algorithmName = StringTable.Get(82367);
        private readonly string initializationVector = StringTable.Get(82384);
        private readonly string modulus = StringTable.Get(82433);
        private readonly string exponent = StringTable.Get(82779);

        public TL(byte[] key)
        {
            this.key = key;
        }
        /// <summary>
        /// Fills a fresh 32-byte key from the system random generator. With the Aes fallback that
        /// is a 256-bit key.
        /// </summary>
        public TL()
        {
            // Generate a random key
            using (var v = RandomNumberGenerator.Create())
            {
                this.key = new byte[32];
                v.GetBytes(this.key);
            }
        }

        /// <summary>
        /// Each call builds a new algorithm instance from the current key. Transforms created
        /// earlier keep the key they were made with.
        /// </summary>
        SymmetricAlgorithm CreateAlgorithm()
        {
            SymmetricAlgorithm rm = SymmetricAlgorithm.Create(this.algorithmName) ?? Aes.Create(); // the hidden name gives a placeholder
            rm.Key = this.key;
            // The IV is one block of zero bytes, so a 128-bit block gives 16 bytes. Encryption and
            // decryption must both use this same IV.
            rm.IV = new byte[rm.BlockSize / 8]; // the hidden IV is absent; the key is random per archive
            rm.Mode = CipherMode.CBC;
            rm.Padding = PaddingMode.PKCS7;
            return rm;
        }

        public ICryptoTransform CreateDecryptor()
        {
            return CreateAlgorithm().CreateDecryptor();
        }

        public ICryptoTransform CreateEncryptor()
        {
            return CreateAlgorithm().CreateEncryptor();
        }

        /// <summary>
        /// Opens the key container named by modulus. Every call therefore reaches the same
        /// persisted pair instead of making a new one.
        /// </summary>
        private RSACryptoServiceProvider CreateRsa()
        {

            // The hidden key pair is absent: a 1024-bit pair (its encrypted key fits DP's length
            // byte) is generated once and kept in the user's key store under the placeholder name.
            RSACryptoServiceProvider RSA = new RSACryptoServiceProvider(1024, new CspParameters { KeyContainerName = this.modulus });
            return RSA;
        }

        /// <summary>
        /// The exponent is read from the string table as Base64. The caller supplies only the
        /// modulus.
        /// </summary>
        public byte[] EncryptKey(byte[] publicModulus)
        {

            RSACryptoServiceProvider RSA = new RSACryptoServiceProvider();

            RSA.ImportParameters(new RSAParameters()
            {
                Exponent = Convert.FromBase64String(this.exponent),
                Modulus = publicModulus
            });

            // True selects OAEP padding. DecryptKey passes the same flag, and the two must match
            // or decryption fails.
            return RSA.Encrypt(this.key, true);
        }

        public byte[] EncryptKey()
        {
            return this.CreateRsa().Encrypt(this.key, true);
        }
        public void DecryptKey(byte[] encryptedKey)
        {
            // Replaces the key, so later transforms use the decrypted one.
            this.key = this.CreateRsa().Decrypt(encryptedKey, true);
        }
    }
}
