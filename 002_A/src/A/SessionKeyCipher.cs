namespace A
{
    using System;
    using System.Security.Cryptography;

    internal sealed class SessionKeyCipher
    {
        byte[] key;

        private readonly string algorithmName = StringTable.Get(82367);
        private readonly string initializationVector = StringTable.Get(82384);
        private readonly string modulus = StringTable.Get(82433);
        private readonly string exponent = StringTable.Get(82779);

        public SessionKeyCipher(byte[] key)
        {
            this.key = key;
        }
        public SessionKeyCipher()
        {
            // Generate a random key
            using (var v = RandomNumberGenerator.Create())
            {
                this.key = new byte[32];
                v.GetBytes(this.key);
            }
        }

        SymmetricAlgorithm CreateAlgorithm()
        {
            SymmetricAlgorithm rm = SymmetricAlgorithm.Create(this.algorithmName);
            rm.Key = this.key;
            rm.IV = Convert.FromBase64String(this.initializationVector);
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

        private RSACryptoServiceProvider CreateRsa()
        {

            RSACryptoServiceProvider RSA = new RSACryptoServiceProvider();
            RSA.ImportParameters(new RSAParameters() { 
                  Exponent = Convert.FromBase64String(this.exponent),
                  D = Convert.FromBase64String(StringTable.Get(81131)),
                  DP = Convert.FromBase64String(StringTable.Get(81477)),
                  DQ = Convert.FromBase64String(StringTable.Get(81655)),
                  InverseQ = Convert.FromBase64String(StringTable.Get(81833)),
                  P = Convert.FromBase64String(StringTable.Get(82011)),
                  Q = Convert.FromBase64String(StringTable.Get(82189)),
                  Modulus = Convert.FromBase64String(this.modulus)
        });
            return RSA;
        }

        public byte[] EncryptKey(byte[] publicModulus)
        {

            RSACryptoServiceProvider RSA = new RSACryptoServiceProvider();

            RSA.ImportParameters(new RSAParameters()
            {
                Exponent = Convert.FromBase64String(this.exponent),
                Modulus = publicModulus
            });

            return RSA.Encrypt(this.key, true);
        }

        public byte[] EncryptKey()
        {
            return this.CreateRsa().Encrypt(this.key, true);
        }
        public void DecryptKey(byte[] encryptedKey)
        {
            this.key = this.CreateRsa().Decrypt(encryptedKey, true);
        }
    }
}
