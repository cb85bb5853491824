/*
 * Encrypts a string with Rijndael in CBC mode and returns Base64 text, and reverses that, using a
 * key derived from a passphrase and salt by PasswordDeriveBytes. EncryptString and DecryptString
 * only forward the instance's private settings to the private Encrypt and Decrypt, so the same
 * input always encrypts to the same Base64 string on any Crypto instance. Both directions must
 * agree on passphrase, salt, hash algorithm, iterations, IV and key size, or the rebuilt key or IV
 * differs and decryption fails or yields other text. Each call builds its own key, cipher and
 * streams, so calls share no state.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace Licensing
{
  /// <summary>
  /// Wraps the RijndaelManaged class for symmetric 
  /// encryption and decryption of strings
  /// </summary>
  public class Crypto
  {
    /// <summary>
    /// The hash algorithm to be used for password derivation 
    /// (required by PasswordDeriveBytes) can be either "MD5" 
    /// or "SHA1"
    /// </summary>
    private string hashAlgorithm = "SHA1";

    /// <summary>
    /// The init vector (required by RijndaelManaged) - must be 
    /// 16 ASCII characters in length
    /// </summary>
    private string initVector = "@1B2c3D4e5F6g7H8";

    /// <summary>
    /// The salt used as an additional input to the hashing process 
    /// (required by PasswordDeriveBytes) - can be any string, but 
    /// should match the salt used to encrypt the string being 
    /// decrypted in Decrypt()
    /// </summary>
    private string salt = "Kosher";

    /// <summary>
    /// The number of iterations the hash function is applied 
    /// recursively (required by PasswordDeriveBytes)
    /// </summary>
    private int iterations = 2;

    /// <summary>
    /// The passphrase used to derive the key
    /// </summary>
    private string passphrase = "0A0P12D4DVKC";

    /// <summary>
    /// Can be any one of the following:  128 (least secure), 
    /// 192, 256 (most secure) - it must match the value used 
    /// for encryption
    /// </summary>
    private int keySize = 128;

    /// <summary>
    /// Instantiates the class - the default input parameters 
    /// are used 
    /// </summary>
    public Crypto()
    {
    }

    /// <summary>
    /// Encrypts the specified input using the specified passphrase
    /// </summary>
    /// <param name="Input">
    /// The data to be encrypted
    /// </param>
    /// <param name="Passphrase">
    /// The passphrase to be used in the encryption process
    /// </param>
    /// <param name="Salt">
    /// See PasswordDeriveBytes constructor
    /// </param>
    /// <param name="HashAlgorithm">
    /// See PasswordDeriveBytes constructor
    /// </param>
    /// <param name="Iterations">
    /// See PasswordDeriveBytes constructor
    /// </param>
    /// <param name="InitialVector">
    /// See RijndaelManaged.IV property
    /// </param>
    /// <param name="KeySize">
    /// The size of the key to be used for encryption
    /// </param>
    /// <returns></returns>
    private string Encrypt(string Input, string Passphrase, string Salt, string HashAlgorithm, int Iterations, string InitialVector, int KeySize)
    {
      // Convert strings into byte arrays
      // Encoding.ASCII use only little 127 symbol ASCII table,
      //    other symbols will be lost
      // Encoding.UTF8 support all unicode characters
      byte[] initVectorBytes = Encoding.ASCII.GetBytes(InitialVector);
      // The salt and IV go through ASCII while the input uses UTF-8, so only the input keeps
      // non-ASCII characters; the IV string must give exactly 16 bytes to match the 128-bit
      // Rijndael block.
      byte[] saltBytes = Encoding.ASCII.GetBytes(Salt);
      // A null Input makes GetBytes throw ArgumentNullException; an empty string still encrypts to
      // one 16-byte padding block, which is 24 Base64 characters.
      byte[] plainTextBytes = Encoding.UTF8.GetBytes(Input);

      // Convert the passphrase into its equivalent byte array
      PasswordDeriveBytes password = new PasswordDeriveBytes(Passphrase, saltBytes, HashAlgorithm, Iterations);
      // KeySize / 8 turns bits into bytes, so the default 128 asks for 16 key bytes; a new
      // PasswordDeriveBytes is made here because a second GetBytes on the same object would
      // continue its output and give a different key than Decrypt derives.
      byte[] keyBytes = password.GetBytes(KeySize / 8);

      // Create uninitialized Rijndael encryption object
      RijndaelManaged symmetricKey = new RijndaelManaged();
      // Padding is left at its default of PKCS7, which pads to the next 16-byte boundary and
      // always adds at least one byte: a 5-byte input gives 16 ciphertext bytes, a 16-byte input
      // gives 32.
      symmetricKey.Mode = CipherMode.CBC;

      // Generate encryptor from the existing key bytes and 
      // initialization vector.  Key size is defined by the 
      // number of bytes in the key property
      ICryptoTransform encryptor = symmetricKey.CreateEncryptor(keyBytes, initVectorBytes);

      // Define memory stream which will be used to hold 
      // encrypted data
      MemoryStream memoryStream = new MemoryStream();

      // Define cryptographic stream (always use Write mode for 
      // encryption)
      CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor,
          CryptoStreamMode.Write);

      // Start encrypting
      cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
      // FlushFinalBlock pads and writes the last block into memoryStream; without it ToArray below
      // would miss the final bytes and Decrypt would fail on the truncated data.
      cryptoStream.FlushFinalBlock();

      // Convert encrypted data into a base64-encoded string 
      byte[] cipherTextBytes = memoryStream.ToArray();
      // The ciphertext is copied out before the streams are closed, so closing them cannot change
      // the returned bytes.
      memoryStream.Close();
      cryptoStream.Close();

      // Base64 uses four characters per three bytes, rounded up, so 16 bytes become 24 characters
      // and 32 become 44.
      string cipherText = Convert.ToBase64String(cipherTextBytes);

      return cipherText;
    }

    /// <summary>
    /// Decrypts the specified input using the specified passphrase
    /// </summary>
    /// <param name="Input">
    /// The data to be decrypted
    /// </param>
    /// <param name="Passphrase">
    /// The passphrase to be used in the decryption process
    /// </param>
    /// <param name="Salt">
    /// See PasswordDeriveBytes constructor
    /// </param>
    /// <param name="HashAlgorithm">
    /// See PasswordDeriveBytes constructor
    /// </param>
    /// <param name="Iterations">
    /// See PasswordDeriveBytes constructor
    /// </param>
    /// <param name="InitialVector">
    /// See RijndaelManaged.IV property
    /// </param>
    /// <param name="KeySize">
    /// The size of the key to be used for decryption
    /// </param>
    /// <returns></returns>
    private string Decrypt(string Input, string Passphrase, string Salt, string HashAlgorithm, int Iterations, string InitialVector, int KeySize)
    {
      // Convert strings defining encryption key characteristics into 
      // byte arrays
      byte[] initVectorBytes = Encoding.ASCII.GetBytes(InitialVector);
      // Salt and IV must be encoded exactly as in Encrypt so the same key and IV bytes are
      // rebuilt.
      byte[] saltBytes = Encoding.ASCII.GetBytes(Salt);

      // Convert base64-encoded input into its equivalent byte array
      byte[] cipherTextBytes = Convert.FromBase64String(Input);

      // Convert the passphrase into its equivalent byte array
      PasswordDeriveBytes password = new PasswordDeriveBytes(Passphrase, saltBytes, HashAlgorithm, Iterations);
      // A fresh PasswordDeriveBytes with the same inputs yields the same first KeySize / 8 bytes
      // that Encrypt used.
      byte[] keyBytes = password.GetBytes(KeySize / 8);

      // Create uninitialized Rijndael encryption object
      RijndaelManaged symmetricKey = new RijndaelManaged();
      // Mode and the default PKCS7 padding match Encrypt; the decryptor strips the padding, so the
      // plaintext comes out shorter than the ciphertext.
      symmetricKey.Mode = CipherMode.CBC;

      // Generate decryptor from the existing key bytes and 
      // initialization vector.  Key size is defined by the 
      // number of bytes in the key property
      ICryptoTransform decryptor = symmetricKey.CreateDecryptor(keyBytes, initVectorBytes);

      // Define memory stream which will be used to hold 
      // encrypted data
      MemoryStream memoryStream = new MemoryStream(cipherTextBytes);

      // Define cryptographic stream (always use Read mode for 
      // decryption)
      CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor,
          CryptoStreamMode.Read);

      // Since at this point we don't know what the length of 
      // the decrypted data will be, allocate the buffer that 
      // is long enougth to hold entire encrypted input 
      byte[] plainTextBytes = new byte[cipherTextBytes.Length];

      // Start decrypting - the method returns the actual length
      // of the decrypted data   
      int decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);

      // The buffer length equals the ciphertext length, which is always larger than the plaintext
      // because padding adds at least one byte; a 5-byte input yields a 16-byte ciphertext and so
      // a 16-byte buffer, of which only the bytes up to decryptedByteCount are turned into text.
      memoryStream.Close();
      cryptoStream.Close();

      // Convert decrypted data into a string
      // Let us assume that the original data is a string   
      string plainText = Encoding.UTF8.GetString(plainTextBytes,
          0, decryptedByteCount);

      // No exception is caught here, so a FormatException from Convert.FromBase64String on input
      // that is not Base64, or a CryptographicException raised while reading, reaches the caller
      // of DecryptString.
      return plainText;
    }

    /// <summary>
    /// Encrypts the specified source string into a Base64-encoded string
    /// </summary>
    /// <param name="Data">
    /// The source string to be encrypted
    /// </param>    
    /// <returns></returns>
    public string EncryptString(string Data)
    {
      // Encrypt using the following parameters:
      //   Passphrase
      //   Salt
      //   Hash algorithm
      //   Hash iterations
      //   Init vector
      //   Key size
      return Encrypt(Data, passphrase, salt, hashAlgorithm, iterations, initVector, keySize);
    }

    /// <summary>
    /// Decrypts the specified Base64-encoded string into a source string
    /// </summary>
    /// <param name="Data">
    /// The Base64-encoded string to be decrypted
    /// </param>
    /// <returns></returns>
    public string DecryptString(string Data)
    {
      // Decrypt using the following parameters:
      //   Passphrase
      //   Salt
      //   Hash algorithm
      //   Hash iterations
      //   Init vector
      //   Key size
      return Decrypt(Data, passphrase, salt, hashAlgorithm, iterations, initVector, keySize);
    }

  }
}
