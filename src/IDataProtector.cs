/*
 * Stream encryption and text read/write used by the entry store.
 */
using System.IO;

public interface IDataProtector {
  string ReadText();
  void WriteText(string text);

  Stream Encrypt(Stream input);
  Stream Decrypt(Stream input);
}
