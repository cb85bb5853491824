/*
 * Stores and checks a machine's activation record under a HKEY_LOCAL_MACHINE key whose path
 * subclasses supply. Activate first writes an encrypted detection-type value. Unless detection is
 * off, it also writes the current hardware hashes. It then writes a SHA-256 over the serial key's
 * UTF-8 bytes, followed by those hashes when detection is on. IsActivationComplete reads the same
 * values back, requires the live hardware to share enough hashes with the saved set, recomputes
 * the SHA-256 from the saved hashes and compares it with the stored value. Both paths share one
 * crypto helper, random source and hash object created in the constructor.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using Microsoft.Win32;

namespace ActivationClient
{
    public abstract class AbstractProductManager : IProductManager
    {
        /// <summary>
        /// Minimum count of equal hash pairs AssureSimilarHardware needs; it is lowered when either
        /// set holds fewer entries.
        /// </summary>
        const int RequiredMatches = 2;
        /// <summary>
        /// Written after the id before encryption; reading back requires the decrypted text to end
        /// with it. WriteTestValue also writes it, briefly.
        /// </summary>
        const string PadString = "1234567890";
        /// <summary>
        /// Number of random leading characters in the encrypted detection-type text, stripped off
        /// again when reading it back.
        /// </summary>
        const int RandStringLength = 8;
        const int HashLength = 32;

        const string HardwareDetectionTypeRegValueName = "HardwareDetectionType";
        const string ActivationHardwareRegValueName = "ActivationHardware";
        const string ActivationValueRegValueName = "ActivationValue";
        const string LockProductRegValueName = "LockProduct";

        /// <summary>
        /// Created once per instance and shared by every read, write and hash call below.
        /// </summary>
        Licensing.Crypto _Crypto;
        RNGCryptoServiceProvider _Random;
        SHA256Managed _SHA;

        public AbstractProductManager()
        {
            _Crypto = new Licensing.Crypto();
            _Random = new RNGCryptoServiceProvider();
            _SHA = new SHA256Managed();
        }
        
        #region abstract methods
        protected abstract string GetAppRegPath();
        protected abstract bool IsBusinessKey();
        #endregion

        public abstract string GetSerialKey();
        public abstract int GetProductType();
        public abstract void DeleteLicense();

        #region registry read/write
        /// <summary>
        /// Encrypts a random prefix, the id and PadString, so the same id gives different stored
        /// bytes each time. For example, id 2 becomes eight random characters, then "2", then
        /// PadString.
        /// </summary>
        private void WriteHardwareDetectionTypeRegistry(int id)
        {
            byte[] temp = new byte[128];
            _Random.GetBytes(temp);
            // The random bytes decoded as UTF-8 give arbitrary characters, and only the first
            // eight are kept as the prefix.
            string rand = Encoding.UTF8.GetString(temp);
            rand = rand.Substring(0, RandStringLength);
            string val = rand + id.ToString() + PadString;
            // Crypto.EncryptString returns Base64, so it is decoded to store raw bytes as a binary
            // registry value.
            byte[] ret = Convert.FromBase64String(_Crypto.EncryptString(val));
            using (RegistryKey rs = Registry.LocalMachine.OpenSubKey(GetAppRegPath(), true)) {
                rs.DeleteValue(HardwareDetectionTypeRegValueName, false);
                rs.SetValue(HardwareDetectionTypeRegValueName, ret);
            }
        }

        /// <summary>
        /// Reverses WriteHardwareDetectionTypeRegistry by decrypting, dropping the eight-character
        /// prefix and the PadString tail, and parsing what lies between. An empty value, text
        /// shorter than 19 characters, a pad mismatch or an unparsable id all throw, which
        /// IsActivationComplete turns into false.
        /// </summary>
        private int ReadHardwareDetectionTypeRegistry()
        {
            byte[] idArray;
            using (RegistryKey rs = Registry.LocalMachine.OpenSubKey(GetAppRegPath(), false)) {
                // A missing value comes back as an empty array, which the next check rejects.
                idArray = (byte[])rs.GetValue(HardwareDetectionTypeRegValueName, new byte[] { });
            }

            if (idArray == null || idArray.Length == 0)
                throw new ApplicationException();

            // The raw bytes are re-encoded as Base64 because DecryptString takes the same form
            // that EncryptString produced.
            string decryptedId = _Crypto.DecryptString(Convert.ToBase64String(idArray));
            if (decryptedId.Length < RandStringLength + 1 + PadString.Length)
                throw new ApplicationException();

            string idStr = decryptedId.Substring(RandStringLength, decryptedId.Length - RandStringLength - PadString.Length);
            // With a one-digit id (19 characters in all), idStr is the character at index 8, and
            // padValue is the ten characters from index 9.
            string padValue = decryptedId.Substring(decryptedId.Length - RandStringLength - idStr.Length - 1);

            if (padValue != PadString )
                    throw new ApplicationException();

            int ret = int.Parse(idStr);
            return ret;
        }

        /// <summary>
        /// Creates the ActivationHardware subkey if needed and clears every existing value first,
        /// so no hashes from an earlier activation remain. It then stores one binary value per
        /// hash, named Hash00, Hash01 and so on.
        /// </summary>
        private void WriteHardwareStringRegistry(byte[][] hardwareString)
        {
            using (RegistryKey rs = Registry.LocalMachine.CreateSubKey(GetAppRegPath() + @"\" + ActivationHardwareRegValueName)) {
                string[] value_names = rs.GetValueNames();
                foreach (string val in value_names) {
                    rs.DeleteValue(val, false);
                }
            
                for(int i = 0; i < hardwareString.GetLength(0); i++)
                {
                    rs.SetValue("Hash" + i.ToString("00"), hardwareString[i]);
                }
            }
        }

        /// <summary>
        /// Loads every value of the ActivationHardware subkey in the order GetValueNames reports
        /// them, without checking names. IsActivationComplete hashes their concatenation, so this
        /// order feeds the result.
        /// </summary>
        private byte[][] ReadHardwareStringRegistry()
        {
            byte[][] ret;
            using (RegistryKey rs = Registry.LocalMachine.OpenSubKey(GetAppRegPath() + @"\" + ActivationHardwareRegValueName)) {
                ret = new byte[rs.ValueCount][];
                int cnt = 0;
                foreach (string name in rs.GetValueNames()) {
                    ret[cnt] = (byte[])rs.GetValue(name);
                    cnt++;
                }
            }
            return ret;
        }

        private void WriteActivationValueRegistry(byte[] hash)
        {
            using (RegistryKey rs = Registry.LocalMachine.OpenSubKey(GetAppRegPath(), true)) {
                rs.DeleteValue(ActivationValueRegValueName, false);
                rs.SetValue(ActivationValueRegValueName, hash);
            }
        }

        /// <summary>
        /// Returns an empty array when the value is absent, which CompareHashes reports as unequal
        /// to any SHA-256 result.
        /// </summary>
        private byte[] ReadActivationValueRegistry()
        {
            byte[] ret;
            using (RegistryKey rs = Registry.LocalMachine.OpenSubKey(GetAppRegPath())) {
                ret = (byte[])rs.GetValue(ActivationValueRegValueName, new byte[] {});
            }
            return ret;
        }
        #endregion

        #region registry helper methods
        /// <summary>
        /// Counts every (i, j) pair of equal hashes across both sets and needs RequiredMatches of
        /// them, or as many as the smaller set holds. Example: 3 live and 1 saved hash need 1
        /// match, while 3 and 3 need 2. If either set is empty, required is 0 and the check passes.
        /// Duplicates within a set can each add a match.
        /// </summary>
        private bool AssureSimilarHardware(byte[][] h1, byte[][] h2)
        {
            if (h1 == null || h2 == null)
                return false;

            int required = Math.Min(RequiredMatches, Math.Min(h1.GetLength(0), h2.GetLength(0)));

            int matches = 0;
            for (int i = 0; i < h1.GetLength(0); i++)
            {
                for (int j = 0; j < h2.GetLength(0); j++)
                {
                    if (CompareHashes(h1[i], h2[j]))
                        matches++;
                }
            }
            return (matches >= required);
        }
        
        /// <summary>
        /// Compares byte by byte; a null array or differing lengths count as unequal.
        /// </summary>
        private static bool CompareHashes(byte[] h1, byte[] h2)
        {
            if (h1 == null || h2 == null || h1.Length != h2.Length)
                return false;

            for (int i = 0; i < h1.Length; i++)
                if (h1[i] != h2[i])
                    return false;

            return true;
        }

        /// <summary>
        /// Joins the arrays in order into one new buffer, sized by the first pass. A null inner
        /// array throws.
        /// </summary>
        private byte[] ConcatByteArrays(byte[][] input)
        {
            int totalLength = 0;
            for (int i = 0; i < input.GetLength(0); i++)
                totalLength += input[i].Length;

            byte[] temp = new byte[totalLength];
            
            int offset = 0;

            for (int i = 0; i < input.GetLength(0); i++)
            {
                for (int j = 0; j < input[i].Length; j++)
                    temp[offset++] = input[i][j];
            }

            return temp;
        }
        #endregion

        #region Interface implementation
        /// <summary>
        /// Business keys return true with no stored check. Any exception, such as a missing
        /// registry key or an unreadable detection value, yields false instead of propagating.
        /// </summary>
        public bool IsActivationComplete()
        {
            try
            {
                if (IsBusinessKey())
                    return true;

                // The cast does not check the range, so any int read back becomes a
                // HardwareDetectionType.
                HardwareDetectionType detectType = (HardwareDetectionType)ReadHardwareDetectionTypeRegistry();

                byte[] serialHash = Encoding.UTF8.GetBytes(GetSerialKey());
                byte[] opHash;
                if (detectType != HardwareDetectionType.No_Detection)
                {
                    IHardwareManager hwMgr = HardwareManagerFactory.GetInstance(detectType);
                    
                    byte[][] hardwareData = hwMgr.GetHardwareString();
                    byte[][] savedHardware = ReadHardwareStringRegistry();
                    if (!AssureSimilarHardware(hardwareData, savedHardware))
                        return false;
                    
                    // The saved hashes, not the live ones, are hashed, so the value reproduces
                    // what Activate stored once the live set has passed the similarity check.
                    byte[] concatedData = ConcatByteArrays(savedHardware);
                    opHash = _SHA.ComputeHash(ConcatByteArrays(new byte[][] { serialHash, concatedData }));
                }
                else
                {
                    opHash = _SHA.ComputeHash(serialHash);
                }

                byte[] savedVal = ReadActivationValueRegistry();
                bool ret = CompareHashes(opHash, savedVal);
                return ret;
            }
            catch
            {
                return false;
            }
       }

        /// <summary>
        /// Writes the detection type, then the hardware hashes, then the activation value, in the
        /// layout IsActivationComplete reads. Exceptions propagate to the caller. With
        /// No_Detection, any existing ActivationHardware subkey is left untouched.
        /// </summary>
        public void Activate(HardwareDetectionType type)
        {
            WriteHardwareDetectionTypeRegistry((int)type);
            byte[] serialHash = Encoding.UTF8.GetBytes(GetSerialKey());
            if (type != HardwareDetectionType.No_Detection)
            {
                IHardwareManager hwMgr = HardwareManagerFactory.GetInstance(type);
                byte[][] hardwareData = hwMgr.GetHardwareString();
                WriteHardwareStringRegistry(hardwareData);
                byte[] concatedData = ConcatByteArrays(hardwareData);
                byte[] actVal = _SHA.ComputeHash(ConcatByteArrays(new byte[][] { serialHash, concatedData }));
                WriteActivationValueRegistry(actVal);
            }
            else
            {
                byte[] actVal = _SHA.ComputeHash(serialHash);
                WriteActivationValueRegistry(actVal);
            }
        }
        #endregion

        /// <summary>
        /// Probes write access by setting and then deleting the detection-type value, and throws
        /// when the key cannot be opened for writing. Because it removes any stored detection type,
        /// IsActivationComplete fails until Activate runs again.
        /// </summary>
        public void WriteTestValue()
        {
            using (RegistryKey rs = Registry.LocalMachine.OpenSubKey(GetAppRegPath(), true)) {
                rs.SetValue(HardwareDetectionTypeRegValueName, PadString);
                rs.DeleteValue(HardwareDetectionTypeRegValueName, true);
            }
        }
    }
}
