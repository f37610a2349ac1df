using System;
using System.IO;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Text;

namespace A
{
    /// <summary>
    /// A license request that is written to disk in encrypted form.
    /// </summary>
    [XmlRoot("LicenseRequest")]
    public sealed class LicenseRequest
    {
        // Personal Information
        /// <summary>
        /// The student's name.
        /// </summary>
        public string Student;
        /// <summary>
        /// Student's email.
        /// </summary>
        public string Email;
        /// <summary>
        /// The university the student attends.
        /// </summary>
        public string University;
        /// <summary>
        /// The name of the machine.
        /// </summary>
        public string Machine;
        /// <summary>
        /// The version of the program.
        /// </summary>
        public string VivaldiVersion;
        /// <summary>
        /// Whether the license may have been tampered with.
        /// </summary>
        public bool PossibleTamper;
        /// <summary>
        /// The date the request was generated.
        /// </summary>
        public DateTime Date = DateTime.Now;

        /// <summary>
        /// Hash algorithm used for digital signature.
        /// </summary>
        private static SHA1 hashAlgorithm = null;
        /// <summary>
        /// The RSA public key is stored Base64-encoded; its decoded text is passed to
        /// FromXmlString.
        /// </summary>
        private static readonly string publicKey = CA.P(110782);
        /// <summary>
        /// RSA encryption with a 1024-bit key yields 128 bytes of ciphertext, so each encrypted key
        /// and IV block is written at this fixed length.
        /// </summary>
        private static readonly int KEYSIZE_BYTES = 128; /* 128 bytes = 1024 bits */
        /// <summary>
        /// The IV is RSA-encrypted too, so its block is 128 bytes like the key's, not the 16-byte
        /// Rijndael IV length.
        /// </summary>
        private static readonly int IVSIZE_BYTES = 128;

        /// <summary>
        /// Creates a static implementation of the chosen hash.
        /// </summary>
        public static SHA1 HashAlgorithm
        {
            get
            {
                // Lazily creates one shared SHA1 instance; this lazy check is not synchronised
                // across threads.
                if (hashAlgorithm == null)
                {
                    hashAlgorithm = new SHA1CryptoServiceProvider();
                }
                return hashAlgorithm;
            }
        }

        /// <summary>
        /// Computes a signature for the object using SHA1.
        /// </summary>
        public string Signature
        {
            get
            {
                // Only these four fields feed the signature; Date, version and tamper flag do not
                // change it.
                string toHash = Student + Email + University + Machine;
                StringBuilder strBuilder = new StringBuilder();
                byte[] digest = HashAlgorithm.ComputeHash(Encoding.UTF8.GetBytes(toHash));
                foreach (byte t in digest)
                {
                    // Each byte becomes two upper-case hex digits, so a 20-byte SHA1 digest yields
                    // a 40-character string.
                    strBuilder.Append(t.ToString("X2"));
                }
                return strBuilder.ToString();
            }
        }
        
        /// <summary>
        /// Encrypts the data with Rijndael, protects key and IV with RSA and saves it on the hard drive.
        /// </summary>
        /// <param name="filename">Path to key file where it will be saved.</param>
        public void SaveAsFile(string filename)
        {
            XmlSerializer s = new XmlSerializer(typeof(LicenseRequest));
            RijndaelManaged rmCrypto = new RijndaelManaged();
            byte[] rgbKey, rgbIV, encrypted;

            using (RSACryptoServiceProvider cryptoServiceProvider = new RSACryptoServiceProvider())
            {
                cryptoServiceProvider.FromXmlString(Encoding.ASCII.GetString(Convert.FromBase64String(publicKey)));
                // PKCS#1 v1.5 padding is used because the second argument is false.
                rgbKey = cryptoServiceProvider.Encrypt(rmCrypto.Key, false);
                rgbIV = cryptoServiceProvider.Encrypt(rmCrypto.IV, false);
            }
            
            /* Serialize data in RijndaelManaged stream into memory */
            using (MemoryStream ms = new MemoryStream())
            {
                // The CryptoStream must be disposed before ms.ToArray so the final padded block is
                // flushed into the buffer.
                using (CryptoStream cs = new CryptoStream(ms, rmCrypto.CreateEncryptor(), CryptoStreamMode.Write))
                    s.Serialize(cs, this);
                encrypted = ms.ToArray();
            }

            /* Write serialized data to file */
            using (Stream f = File.Open(filename, FileMode.Create, FileAccess.Write))
            {
                // The file starts with a 3-byte ASCII header, then the 128-byte encrypted key, the
                // 128-byte encrypted IV and the ciphertext; a reader must follow this order.
                f.Write(Encoding.ASCII.GetBytes(CA.P(110775)), 0, 3);
                f.Write(rgbKey, 0, KEYSIZE_BYTES);
                f.Write(rgbIV, 0, IVSIZE_BYTES);
                f.Write(encrypted, 0, encrypted.Length);
            }
        }
        
    }
}
