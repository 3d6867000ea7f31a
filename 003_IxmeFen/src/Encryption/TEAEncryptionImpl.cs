/*
 * Packs bytes into 32-bit little-endian words, mixes the whole block in rounds with a four-word
 * key, and unpacks the words again. Encrypt appends the plaintext length as an extra word and
 * emits every word, so 5 bytes become 3 words, which is 12 bytes. Decrypt turns those 12 bytes
 * back into 3 words and keeps the 5 bytes that the last word names. Keys shorter than 16 bytes are
 * zero-filled.
 */
using System;

namespace IxmeFen.Encryption {
   /// <summary>
   /// XXTEA (corrected block TEA) over 32-bit little-endian words; the encrypted data carries the
   /// plaintext length in its last word.
   /// </summary>
   public class TEAEncryptionImpl {
      /// <summary>
      /// Null or empty data is returned unchanged.
      /// </summary>
      public static byte[] Encrypt(byte[] data, byte[] key) {
         if(data == null || data.Length == 0) { return data; }
         return ToByteArray(DoEncrypt(ToUInt32Array(data, true), ToUInt32Array(key, false)), false);
      }

      public static byte[] Decrypt(byte[] data, byte[] key) {
         if(data == null || data.Length == 0) { return data; }
         return ToByteArray(DoDecrypt(ToUInt32Array(data, false), ToUInt32Array(key, false)), true);
      }

      private static uint[] DoEncrypt(uint[] v, uint[] k) {
         // n is the last index; arrays of fewer than two words are returned unmixed.
         int n = (v.Length - 1);
         if(n < 1) { return v; }
         k = PadKey(k);

         uint z = v[n];
         uint y = v[0];
         const uint delta = 0x9E3779B9;
         uint sum = 0;
         // The round count falls as the block grows: 3 words give 6 + 52 / 3 = 23 rounds.
         int q = 6 + 52 / (n + 1);

         while(q-- > 0) {
            sum += delta;
            uint e = (sum >> 2) & 3;
            int p;
            for(p = 0; p < n; p++) {
               y = v[p + 1];
               // Each word gains a mix of its updated left neighbour z, its not-yet-updated right
               // neighbour y, sum, and a key word chosen by p and e.
               z = v[p] += (((z >> 5) ^ (y << 2)) + ((y >> 3) ^ (z << 4))) ^ ((sum ^ y) + (k[(p & 3) ^ e] ^ z));
            }

            y = v[0];
            // The last word wraps around to v[0]; p equals n here after the loop.
            z = v[n] += (((z >> 5) ^ (y << 2)) + ((y >> 3) ^ (z << 4))) ^ ((sum ^ y) + (k[(p & 3) ^ e] ^ z));
         }
         return v;
      }

      private static uint[] PadKey(uint[] k) {
         if(k.Length < 4) {
            uint[] key = new uint[4];
            k.CopyTo(key, 0);
            k = key;
         }
         return k;
      }

      private static uint[] DoDecrypt(uint[] v, uint[] k) {
         int n = (v.Length - 1);
         if(n < 1) { return v; }

         k = PadKey(k);

         uint z = v[n];
         uint y = v[0];
         const uint delta = 0x9E3779B9;
         // Starts at the final encryption sum, wrapping in uint, and takes delta off each round
         // until it reaches zero, so the same number of rounds runs in reverse.
         uint sum = (uint)((6 + 52 / (n + 1)) * delta);

         while(sum != 0) {
            uint e = (sum >> 2) & 3;
            int p;
            for(p = n; p > 0; p--) {
               z = v[p - 1];
               y = v[p] -= (((z >> 5) ^ (y << 2)) + ((y >> 3) ^ (z << 4))) ^ ((sum ^ y) + (k[(p & 3) ^ e] ^ z));
            }

            z = v[n];
            y = v[0] -= (((z >> 5) ^ (y << 2)) + ((y >> 3) ^ (z << 4))) ^ ((sum ^ y) + (k[(p & 3) ^ e] ^ z));
            sum -= delta;
         }
         return v;
      }

      private static uint[] ToUInt32Array(byte[] data, bool includeLength) {
         int n = (((data.Length & 3) == 0) ? (data.Length >> 2) : ((data.Length >> 2) + 1));
         uint[] result;

         if(includeLength) {
            result = new uint[n + 1];
            result[n] = (uint)data.Length;
         } else {
            result = new uint[n];
         }

         n = data.Length;
         for(int i = 0; i < n; ++i) {
            // Byte i goes to word i / 4 at bit 8 * (i % 4); unused high bytes of the last word
            // stay zero.
            result[i >> 2] |= (uint)data[i] << ((i & 3) << 3);
         }
         return result;
      }

      private static byte[] ToByteArray(uint[] data, bool includeLength) {
         int n;
         if(includeLength) {
            // The output length comes from the decrypted last word.
            n = (int)data[data.Length - 1];
         } else {
            n = data.Length << 2;
         }

         var result = new byte[n];
         for(int i = 0; i < n; ++i) {
            result[i] = (byte)((data[i >> 2] >> ((i & 3) << 3)) & 0xff);
         }
         return result;
      }
   }
}
