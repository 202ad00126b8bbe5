/*
 * Keeps per-user settings as values under a current-user registry subkey, through the indexer on
 * the shared Ayar instance. It also encrypts and decrypts strings with AES-CBC. The key comes from
 * Anahtar, which creates it on first use and stores it in that same subkey under DPAPI. Because
 * both the stored value and its protection are per Windows user, text encrypted under one user
 * decrypts only under that user. The class also adds or removes the program's Run entry, so
 * Windows starts it at logon.
 */
using Microsoft.Win32;
using System;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace QualeNo.Services
{
    public class Ayarlar
    {
        static Ayarlar()
        {
            Ayar = new Ayarlar();
        }
        public static Ayarlar Ayar { get; set; }

        /// <summary>
        /// Get returns null when the subkey or the value is missing, and otherwise returns the
        /// stored value's ToString; set creates the subkey first if needed.
        /// </summary>
        public string this[string key]
        {
            get {
                using (RegistryKey regKey = Registry.CurrentUser.OpenSubKey(DefaultValues.RegistryKeyPath))
                {
                    if (regKey != null)
                    {
                        object regValue = regKey.GetValue(key);
                        if (regValue != null)
                        {
                            return regValue.ToString();
                        }

                    }
                }
                
                return null;
            }
            set
            {
                using (RegistryKey regKey = Registry.CurrentUser.CreateSubKey(DefaultValues.RegistryKeyPath))
                {
                    if (regKey != null)
                    {
                        regKey.SetValue(key, value);
                        
                    }
                }
            }
        }


        /// <summary>
        /// The AES key: 16 random bytes made once for the user and kept in the settings under the
        /// user's data protection (DPAPI), so no key ships in the program.
        /// </summary>
        private static byte[] Anahtar()
        {
            var kayitli = Ayar[DefaultValues.AnahtarKey];
            // Later calls decrypt the stored key; Unprotect throws a CryptographicException if the
            // blob was protected by another user or is corrupt.
            if (kayitli != null)
                return ProtectedData.Unprotect(Convert.FromBase64String(kayitli), null, DataProtectionScope.CurrentUser);
            byte[] key = new byte[16];
            using (var rng = RandomNumberGenerator.Create())
                rng.GetBytes(key);
            // The new key is saved before it is returned, so every later call reuses it.
            Ayar[DefaultValues.AnahtarKey] = Convert.ToBase64String(ProtectedData.Protect(key, null, DataProtectionScope.CurrentUser));
            return key;
        }

        public static string Encrypt(string plainText)
        {

            byte[] key = Anahtar();

            using (Aes aesAlg = Aes.Create())
            {

                aesAlg.Key = key;
                aesAlg.Mode = CipherMode.CBC;
                aesAlg.Padding = PaddingMode.PKCS7;

                // A fresh random IV on each call means encrypting the same text twice gives
                // different output.
                aesAlg.GenerateIV();
                byte[] iv = aesAlg.IV;

                using (ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, iv))
                {
                    byte[] plainBytes = Encoding.UTF8.GetBytes(plainText);
                    byte[] cipherBytes = encryptor.TransformFinalBlock(plainBytes, 0, plainBytes.Length);
                    // The output is the 16-byte IV followed by the ciphertext, Base64-encoded. For
                    // example, a 5-byte plaintext pads to one 16-byte block, giving 32 bytes and
                    // 44 Base64 characters.
                    byte[] result = new byte[iv.Length + cipherBytes.Length];
                    Buffer.BlockCopy(iv, 0, result, 0, iv.Length);
                    Buffer.BlockCopy(cipherBytes, 0, result, iv.Length, cipherBytes.Length);
                    return Convert.ToBase64String(result);
                }
            }
        }

        public static string Decrypt(string encryptedText)
        {
            byte[] fullBytes = Convert.FromBase64String(encryptedText);
            byte[] iv = new byte[16];
            // Expects the layout Encrypt produces. Input that decodes to fewer than 16 bytes makes
            // this length negative, and the allocation throws.
            byte[] cipherBytes = new byte[fullBytes.Length - iv.Length];

            Buffer.BlockCopy(fullBytes, 0, iv, 0, iv.Length);
            Buffer.BlockCopy(fullBytes, iv.Length, cipherBytes, 0, cipherBytes.Length);

            byte[] key = Anahtar();
            using (Aes aesAlg = Aes.Create())
            {
                
                aesAlg.Key = key;
                aesAlg.IV = iv;
                aesAlg.Mode = CipherMode.CBC;
                aesAlg.Padding = PaddingMode.PKCS7;

                using (ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV))
                {
                    byte[] plainBytes = decryptor.TransformFinalBlock(cipherBytes, 0, cipherBytes.Length);
                    return Encoding.UTF8.GetString(plainBytes);
                }
            }
        }

        public static void AddToStartup()
        {
            using RegistryKey regKey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run");

            // The Run value is named after the product and starts the executable with the -a
            // argument at logon.
            regKey.SetValue(Application.ProductName, Application.ExecutablePath +" -a");
        }

        public static void RemoveFromStartup()
        {
            using RegistryKey regKey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run");

            // Passing false means no exception is thrown when the value is already absent.
            regKey.DeleteValue(Application.ProductName, false);
        }
    }
}
