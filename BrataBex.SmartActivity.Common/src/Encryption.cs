using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace BrataBex.SmartActivity.Common
{
    /// <summary>
    /// Salted hashing of the admin password and the symmetric encryption of the secure settings.
    /// </summary>
    public static class Encryption
    {
        private const int SaltLength = 16;
        private const int MacLength = 32;

        public static string GenerateMD5Hash(string input)
        {
            using (var md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(input))).Replace("-", "").ToLowerInvariant();
            }
        }

        /// <summary>
        /// A salted PBKDF2 hash of a password: the salt and the derived bytes, in base64.
        /// </summary>
        public static string GeneratePasswordHash(string password)
        {
            var salt = NewSalt();
            return Convert.ToBase64String(salt.Concat(DerivePasswordHash(password, salt)).ToArray());
        }

        /// <summary>
        /// Also takes the unsalted MD5 hash (32 hex digits) that older settings files hold.
        /// </summary>
        public static bool VerifyPasswordHash(string password, string hash)
        {
            if (hash == null || hash.Length == 32)
            {
                return GenerateMD5Hash(password) == hash;
            }
            var all = Convert.FromBase64String(hash);
            return DerivePasswordHash(password, all.Take(SaltLength).ToArray()).SequenceEqual(all.Skip(SaltLength));
        }

        /// <summary>
        /// AES-256 (CBC) with a random salt and IV, followed by an HMAC-SHA256 over salt, IV and
        /// cipher text, so that a wrong key is told apart from a right one. Both keys are derived
        /// from the password key with PBKDF2.
        /// </summary>
        public static string Encrypt(string plainText, string passwordKey)
        {
            var salt = NewSalt();
            DeriveKeys(passwordKey, salt, out byte[] aesKey, out byte[] macKey);
            using (var aes = Aes.Create())
            using (var hmac = new HMACSHA256(macKey))
            {
                aes.Key = aesKey;
                aes.GenerateIV();
                var plain = Encoding.UTF8.GetBytes(plainText);
                var data = salt.Concat(aes.IV).Concat(aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length)).ToArray();
                return Convert.ToBase64String(data.Concat(hmac.ComputeHash(data)).ToArray());
            }
        }

        /// <exception cref="CryptographicException">Thrown when the key does not fit the cipher text.</exception>
        public static string Decrypt(string cipherText, string passwordKey)
        {
            var all = Convert.FromBase64String(cipherText);
            var data = all.Take(all.Length - MacLength).ToArray();

            DeriveKeys(passwordKey, data.Take(SaltLength).ToArray(), out byte[] aesKey, out byte[] macKey);
            using (var aes = Aes.Create())
            using (var hmac = new HMACSHA256(macKey))
            {
                if (!hmac.ComputeHash(data).SequenceEqual(all.Skip(data.Length)))
                {
                    throw new CryptographicException("The key does not fit.");
                }

                aes.Key = aesKey;
                aes.IV = data.Skip(SaltLength).Take(aes.BlockSize / 8).ToArray();
                var offset = SaltLength + aes.IV.Length;
                return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(data, offset, data.Length - offset));
            }
        }

        private static byte[] NewSalt()
        {
            var salt = new byte[SaltLength];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(salt);
            }
            return salt;
        }

        private static byte[] DerivePasswordHash(string password, byte[] salt)
        {
            using (var derive = new Rfc2898DeriveBytes(password, salt, 10000))
            {
                return derive.GetBytes(32);
            }
        }

        private static void DeriveKeys(string passwordKey, byte[] salt, out byte[] aesKey, out byte[] macKey)
        {
            using (var derive = new Rfc2898DeriveBytes(passwordKey, salt, 10000))
            {
                aesKey = derive.GetBytes(32);
                macKey = derive.GetBytes(32);
            }
        }
    }
}
