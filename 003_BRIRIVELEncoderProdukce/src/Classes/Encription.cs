/*
 * Turns text into Base64 ciphertext under a password with an AES helper from
 * EncryptionClassLibrary, and turns it back. Each call builds its own helper, so no state is
 * shared between calls.
 */
using System;
using System.Text;

namespace BRIRIVEL.Encoder.Produkce.Classes {
    public static class Encription {
        public static String Encrypt(String data, String password) {
            EncryptionClassLibrary.Encryption.Symmetric enc = new EncryptionClassLibrary.Encryption.Symmetric(EncryptionClassLibrary.Encryption.Symmetric.Provider.Aes, true);
            EncryptionClassLibrary.Encryption.Data keyData1 = new EncryptionClassLibrary.Encryption.Data(password);

            var encData = enc.Encrypt(new EncryptionClassLibrary.Encryption.Data(data), keyData1);
            // The ciphertext is returned as Base64 text, which is the form Decrypt reads back.
            var s = encData.ToBase64();
            return s;
        }
        public static String Decrypt(String data, String password) {
            // The provider and flag must match those in Encrypt for the same password to restore
            // the text.
            EncryptionClassLibrary.Encryption.Symmetric enc = new EncryptionClassLibrary.Encryption.Symmetric(EncryptionClassLibrary.Encryption.Symmetric.Provider.Aes, true);
            EncryptionClassLibrary.Encryption.Data keyData1 = new EncryptionClassLibrary.Encryption.Data(password);            

            var b64Data = new EncryptionClassLibrary.Encryption.Data();
            // The ciphertext is loaded through the Base64 property.
            b64Data.Base64 = data;
            var decData = enc.Decrypt(b64Data, keyData1);

            var s = decData.ToString();
            return s;
        }
    }
}
