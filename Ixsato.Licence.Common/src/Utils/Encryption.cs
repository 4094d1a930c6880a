using System.IO;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;

namespace Ixsato.Licence.Common.Utils;

/// <summary>
/// Encryption of streams with <see cref="Aes"/>.
/// </summary>
public class Encryption
{
    /// <summary>
    /// Encrypt a stream.
    /// </summary>
    /// <param name="decipherstream"></param>
    /// <param name="cipherstream"></param>
    /// <param name="key"></param>
    /// <param name="iv"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EncryptStream(Stream decipherstream, Stream cipherstream, byte[] key, byte[] iv)
    {
        // Key and IV must have lengths Aes accepts (16, 24 or 32 bytes for the key, 16 for the
        // IV), or the setters throw.
        using (Aes aesAlgorithm = Aes.Create())
        {
            aesAlgorithm.Key = key;
            // Decrypting needs the same key and IV that encrypted the data.
            aesAlgorithm.IV = iv;

            // Create a CryptoStream object to perform encryption on the stream
            using (CryptoStream csEncrypt = new CryptoStream(cipherstream, aesAlgorithm.CreateEncryptor(), CryptoStreamMode.Write))
            {
                //Write all data to the stream.
                decipherstream.CopyTo(csEncrypt);
            }
        }
    }

    /// <summary>
    /// Decrypt a stream.
    /// </summary>
    /// <param name="cipherstream"></param>
    /// <param name="decipherstream"></param>
    /// <param name="key"></param>
    /// <param name="iv"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecryptStream(Stream cipherstream, Stream decipherstream, byte[] key, byte[] iv)
    {
        // Decryption writes through the CryptoStream into the plain-text target, so padding is
        // checked and removed when the using block disposes it.
        using (Aes aesAlgorithm = Aes.Create())
        {
            aesAlgorithm.Key = key;
            // A wrong key or IV usually surfaces as a CryptographicException on dispose, after
            // part of the output may already be written.
            aesAlgorithm.IV = iv;

            // Create a CryptoStream object to perform decryption on the stream
            using (CryptoStream csDecrypt = new CryptoStream(decipherstream, aesAlgorithm.CreateDecryptor(), CryptoStreamMode.Write))
            {
                //Write all data to the stream.
                cipherstream.CopyTo(csDecrypt);
            }
        }
    }
}
