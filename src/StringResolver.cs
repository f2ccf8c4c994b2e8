/*
 * Returns a text for a numeric id, reading it from an embedded resource stream when needed and
 * caching the result. The first call opens the stream, reads a header that selects either one
 * shared key or per-entry keys, and derives a seed from IntegrityGuard.ComputeKey; later calls
 * reuse these statics. Each entry is located by mixing the id with the seed. An entry may redirect
 * to another id, be stored as one byte per character, be compressed, or be excluded from the
 * cache. All work runs under a lock on the cache, so two threads never use the shared reader at
 * once.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

internal static class StringResolver {
  private static BinaryReader reader;
  private static byte[] sharedKey;
  private static short fixedKeyLength;
  private static int state;
  private static byte[] publicKeyToken;
  private static int seed;
  /// <summary>
  /// Initial capacity matches the count at which the stream and keys are released.
  /// </summary>
  private static readonly Dictionary<int, string> cache = new Dictionary<int, string>(457);

  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static string ResolveString(int id) {
    Dictionary < int, string > syncRoot;
    Monitor.Enter (syncRoot = StringResolver.cache);
    try {
      string value;
      int seedValue;
      int position;
      byte[] key;
      int header;
      while (true) {
        if (cache.TryGetValue(id, out value)) {
          return value;
        }
        // A null reader means either first use or that the cache filled and released it; in both
        // cases the header is read again.
        if (reader == null) {
          Assembly assembly = Assembly.GetExecutingAssembly();
          state = 1610370;
          Stream stream = assembly.GetManifestResourceStream("\u2007\u2008\u2007\u2005\u2003\u2001\u2001\u200A\u2005\u2000\u2006");
          int depth = 1;
          StackTrace trace = new StackTrace(depth, false);
          state ^= 6470 | depth;
          depth--;
          StackFrame frame = trace.GetFrame(depth);
          MethodBase method = frame == null ? null : frame.GetMethod();
          state ^= depth + 128;
          Type callerType = method == null ? null : method.DeclaringType;
          if (frame == null) {
            state ^= 219315;
          }
          bool suspicious = callerType == typeof(RuntimeMethodHandle);
          state ^= 160;
          if (!suspicious) {
            suspicious = callerType == null;
            if (suspicious) {
              state ^= 219283;
            }
          }
          if (suspicious == (trace != null)) {
            state ^= 32;
          }
          state ^= 6502 | (depth + 1);
          reader = new BinaryReader(stream);
          short headerKeyLength = (short) (reader.ReadInt16() ^ 21296);
          if (headerKeyLength == 0) {
            fixedKeyLength = (short) (reader.ReadInt16() ^ -1954);
          } else {
            sharedKey = reader.ReadBytes(headerKeyLength);
          }
          AssemblyName name;
          try {
            name = assembly.GetName();
          } catch {
            name = new AssemblyName(assembly.FullName);
          }
          publicKeyToken = name.GetPublicKeyToken();
          if (publicKeyToken != null && publicKeyToken.Length == 0) {
            publicKeyToken = null;
          }
          seedValue = 897174825;
          long guardKey = IntegrityGuard.ComputeKey();
          seedValue ^= (int) (uint) guardKey;
          seedValue ^= 2066846860;
          seed = seedValue;
          // state accumulates the outcome of the caller checks above. Later steps compare it with
          // fixed values, and a different outcome changes what is returned.
          state = (state & 268435314) ^ 6788;
        } else {
          seedValue = seed;
        }
        // The entry offset depends only on id and seed, so a given id always maps to the same
        // offset for one seed.
        position = id ^ 1781168434 ^ seedValue;
        reader.BaseStream.Position = position;
        if (sharedKey != null) {
          key = sharedKey;
        } else {
          short keyLength;
          // A fixed length of -1 means each entry stores its own key length; a length of zero
          // means the entry has no key.
          if (fixedKeyLength == -1) {
            keyLength = (short) (reader.ReadInt16() ^ 19650 ^ position);
          } else {
            keyLength = fixedKeyLength;
          }
          if (keyLength == 0) {
            key = null;
          } else {
            key = reader.ReadBytes(keyLength);
            for (int i = 0; i != key.Length; i++) {
              // Each key byte is XORed with one seed byte, cycling through the four bytes lowest
              // first: i & 3 of 0 to 3 selects shifts of 0, 8, 16 and 24.
              key[i] ^= (byte) (seed >> ((i & 3) << 3));
            }
          }
        }
        header = reader.ReadInt32() ^ position ^ 653159916 ^ seedValue;
        // A header of -2 marks a redirect: the next four bytes yield another id, and the loop
        // looks that one up instead.
        if (header != -2) {
          break;
        }
        byte[] redirect = reader.ReadBytes(4);
        id = (redirect[2] | redirect[3] << 16 | redirect[0] << 8 | redirect[1] << 24) ^ -(653159916 ^ seedValue);
      }
      // The top three bits of header are flags and the low 29 bits give the stored byte count. For
      // example, 0x40000010 means compressed, not one-byte, cached, and 16 bytes long.
      bool isAnsi = (header & int.MinValue) != 0;
      bool isCompressed = (header & 1073741824) != 0;
      bool skipCache = (header & 536870912) != 0;
      header &= 536870911;
      byte[] data = ByteCipher.Decipher(key, reader.ReadBytes(header));
      if ((publicKeyToken != null) != (state != 1607814)) {
        for (int i = 0; i < header; i++) {
          byte tokenByte = publicKeyToken[i & 7];
          tokenByte = (byte) (tokenByte << 3 | tokenByte >> 5);
          data[i] = (byte) (data[i] ^ tokenByte);
        }
      }
      int check = state - 12;
      byte[] plain;
      int plainLength;
      if (!isCompressed) {
        plain = data;
        plainLength = header;
      } else {
        // Compressed data begins with the output length, with data[1] as the highest byte, then
        // data[0], data[3] and data[2].
        plainLength = data[2] | data[0] << 16 | data[3] << 8 | data[1] << 24;
        plain = new byte[plainLength];
        Decompress(data, 4, plain);
      }
      // One byte per character is used only when the flag is set and the state check matches;
      // otherwise the bytes are read as UTF-16.
      if (isAnsi && check == 1607802) {
        char[] chars = new char[plainLength];
        for (int i = 0; i < plainLength; i++) {
          chars[i] = (char) plain[i];
        }
        value = new string(chars);
      } else {
        value = Encoding.Unicode.GetString(plain, 0, plain.Length);
      }
      check += (127 + (check & 3)) << 5;
      // If the state did not reach the expected value, the text is replaced by a hex number built
      // from id and header.
      if (check != 1611930) {
        value = ((id + header) ^ 936568 ^ (check & 1293)).ToString("X");
      }
      if (!skipCache) {
        value = string.Intern(value);
        cache.Add(id, value);
        // At 457 cached entries the stream is closed and the keys are dropped; a later cache miss
        // reopens the stream through the first-use branch.
        if (cache.Count == 457) {
          reader.Close();
          reader = null;
          publicKeyToken = null;
          sharedKey = null;
        }
      }
      return value;
    }
    finally {
      Monitor.Exit (syncRoot);
    }
  }

  /// <summary>
  /// Fills output from a stream where each flag byte governs the next eight items, lowest bit
  /// first. A clear bit copies one literal byte and a set bit copies a run from earlier output.
  /// </summary>
  private static void Decompress(byte[] source, int offset, byte[] output) {
    int index = 0;
    int flags = 0;
    int mask = 128;
    int length = output.Length;
    while (index < length) {
      if ((mask <<= 1) == 256) {
        mask = 1;
        flags = source[offset++];
      }
      if ((flags & mask) != 0) {
        // A back reference takes two bytes: the top six bits of the first give count minus 3, and
        // the low ten bits of the pair give the distance. For example, bytes 0x0C, 0x05 copy 6
        // bytes starting 5 back.
        int count = (source[offset] >> 2) + 3;
        int distance = (source[offset] << 8 | source[offset + 1]) & 1023;
        offset += 2;
        int from = index - distance;
        // A distance reaching before the start of output ends the fill early, leaving the
        // remaining bytes zero.
        if (from < 0) {
          return;
        }
        while (--count >= 0 && index < length) {
          output[index++] = output[from++];
        }
      } else {
        output[index++] = source[offset++];
      }
    }
  }
}
