/// <summary>
/// Reverses a keyed byte stream in place. Each byte is XORed with key[1], with the previous input
/// byte plus 3, and with a byte from a linear congruential generator seeded from key[0], key[2] and
/// the length.
/// </summary>
internal static class ByteCipher {
  public static byte[] Decipher(byte[] key, byte[] data) {
    byte keyByte = key[1];
    int length = data.Length;
    byte previous = (byte) ((int) ((byte) length + 11) ^ (int) keyByte + 7);
    uint state = (uint) (key[0] | (uint) key[2] << 8) + ((uint) previous << 3);
    ushort random = (ushort) 0;
    for (int index = 0; index < length; ++index) {
      if ((index & 1) == 0) {
        state = (uint) ((int) state * 214013 + 2531011);
        random = (ushort) (state >> 16);
      }
      byte randomByte = (byte) random;
      random = (ushort) (random >> 8);
      byte current = data[index];
      data[index] = (byte) ((int) current ^ (int) keyByte ^ (int) previous + 3 ^ (int) randomByte);
      previous = current;
    }
    return data;
  }
}
