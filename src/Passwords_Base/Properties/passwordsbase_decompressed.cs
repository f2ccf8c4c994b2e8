using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Security;
using System.Security.Cryptography;
using System.Media;

using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Management;
using System.ComponentModel;
using System.Threading;
using System.CodeDom.Compiler;
using System.Configuration;
using Passwords_Base.Properties;

public interface IDataProtector {
  string ReadText();
  void WriteText(string text);

  Stream Encrypt(Stream input);
  Stream Decrypt(Stream input);
}


public enum AccountField {
  ID,
  AccountID,
  Account,
  Login,
  Password,
  WebSite
}


internal interface IGridBindable {
  void Bind(DataColumnCollection columns);

  void Bind(DataGridView grid);
  
}


internal static class StringResolver {
  private static BinaryReader reader;
  private static byte[] sharedKey;
  private static short fixedKeyLength;
  private static int state;
  private static byte[] publicKeyToken;
  private static int seed;
  private static readonly Dictionary<int, string> cache = new Dictionary<int, string>(457);

  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static string ResolveString(int id) {
    Dictionary < int, string > syncRoot;
    Monitor.Enter ((object) (syncRoot = StringResolver.cache));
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
          state = (state & 268435314) ^ 6788;
        } else {
          seedValue = seed;
        }
        position = id ^ 1781168434 ^ seedValue;
        reader.BaseStream.Position = position;
        if (sharedKey != null) {
          key = sharedKey;
        } else {
          short keyLength;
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
              key[i] ^= (byte) (seed >> ((i & 3) << 3));
            }
          }
        }
        header = reader.ReadInt32() ^ position ^ 653159916 ^ seedValue;
        if (header != -2) {
          break;
        }
        byte[] redirect = reader.ReadBytes(4);
        id = (redirect[2] | redirect[3] << 16 | redirect[0] << 8 | redirect[1] << 24) ^ -(653159916 ^ seedValue);
      }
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
        plainLength = data[2] | data[0] << 16 | data[3] << 8 | data[1] << 24;
        plain = new byte[plainLength];
        Decompress(data, 4, plain);
      }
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
      if (check != 1611930) {
        value = ((id + header) ^ 936568 ^ (check & 1293)).ToString("X");
      }
      if (!skipCache) {
        value = string.Intern(value);
        cache.Add(id, value);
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
      Monitor.Exit ((object) syncRoot);
    }
  }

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
        int count = (source[offset] >> 2) + 3;
        int distance = (source[offset] << 8 | source[offset + 1]) & 1023;
        offset += 2;
        int from = index - distance;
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


public interface IToggleable {
  void SetEnabled(bool enabled);

  bool IsEnabled();

  void MarkDirty();

  void Reset();
}


public sealed class PasswordPromptForm : Form {
    private MessageForm messageForm;
    private Settings2 accountStore;
    private string enteredPassword;
    private IContainer components;
    private TextBox passwordTextBox;
    private Label promptLabel;
    private Button cancelButton;
    private Button okButton;
    private PictureBox iconPictureBox;
    private string warningMessage = StringResolver.ResolveString(1318550057);
    private string warningTitle = StringResolver.ResolveString(1318549978);

    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    public PasswordPromptForm() {
        InitializeComponent();
        messageForm = new MessageForm();
    }

    public Settings2 GetAccountStore() {
        return accountStore;
    }

    public void SetAccountStore(Settings2 value) {
        accountStore = value;
    }

    public string GetEnteredPassword() {
        return enteredPassword;
    }

    private void PasswordTextBox_KeyPress(object sender, KeyPressEventArgs e) {
        if (e.KeyChar == '\r') {
            OkButton_Click(null, null);
        }
    }

    private void OkButton_Click(object sender, EventArgs e) {
        string salt = null;
        string hash = null;
        try {
            salt = SaltedSecret.ReadFirstXmlValue(accountStore.GetDataFilePath());
            hash = SaltedSecret.ReadSecondXmlValue(accountStore.GetDataFilePath());
            if (accountStore != null) {
                accountStore.SetAccountName(passwordTextBox.Text);
            }
            enteredPassword = passwordTextBox.Text;
            SaltedSecret secret = new SaltedSecret(salt, hash);
            if (secret.Verify(enteredPassword.ToCharArray())) {
                DialogResult = DialogResult.OK;
            } else {
                messageForm.SetTitle(warningMessage);
                messageForm.SetMessage(warningTitle);
                messageForm.ShowDialog();
                passwordTextBox.Focus();
                passwordTextBox.SelectAll();
            }
        } catch (Exception ex) {
            MessageBox.Show(ex.Message);
        }
    }

    private void PasswordPromptForm_Load(object sender, EventArgs e) {
        try {
            XmlReader reader = XmlReader.Create(StringResolver.ResolveString(1318549155) + accountStore.GetLastDataFile());
            reader.ReadToFollowing(StringResolver.ResolveString(1318550000));
            warningTitle = reader.ReadString();
            reader.ReadToFollowing(StringResolver.ResolveString(1318549991));
            warningMessage = reader.ReadString();
            reader.ReadToFollowing(StringResolver.ResolveString(1318549899));
            promptLabel.Text = reader.ReadString();
            reader.ReadToFollowing(StringResolver.ResolveString(1318548405));
            cancelButton.Text = reader.ReadString();
            reader.Close();
        } catch {
        }
        WindowPositioner.PositionBottomRight(this);
    }

    private void PasswordPromptForm_Activated(object sender, EventArgs e) {
        if (messageForm != null) {
            messageForm.Activate();
        }
    }

    private void InitializeComponent() {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(PasswordPromptForm));
        passwordTextBox = new TextBox();
        promptLabel = new Label();
        iconPictureBox = new PictureBox();
        okButton = new Button();
        cancelButton = new Button();
        ((ISupportInitialize) iconPictureBox).BeginInit();
        this.SuspendLayout();
        passwordTextBox.Location = new Point(88, 42);
        passwordTextBox.Name = StringResolver.ResolveString(1318549428);
        passwordTextBox.Size = new Size(168, 20);
        passwordTextBox.TabIndex = 0;
        passwordTextBox.UseSystemPasswordChar = true;
        passwordTextBox.KeyPress += new KeyPressEventHandler(PasswordTextBox_KeyPress);
        promptLabel.AutoSize = true;
        promptLabel.Location = new Point(85, 12);
        promptLabel.Name = StringResolver.ResolveString(1318548765);
        promptLabel.Size = new Size(114, 13);
        promptLabel.TabIndex = 1;
        promptLabel.Text = StringResolver.ResolveString(1318549920);
        iconPictureBox.Image = Resources2.BitmapResource18();
        iconPictureBox.InitialImage = (Image) resources.GetObject(StringResolver.ResolveString(1318548714));
        iconPictureBox.Location = new Point(12, 12);
        iconPictureBox.Name = StringResolver.ResolveString(1318548617);
        iconPictureBox.Size = new Size(55, 50);
        iconPictureBox.TabIndex = 4;
        iconPictureBox.TabStop = false;
        okButton.Image = Resources2.BitmapResource11();
        okButton.ImageAlign = ContentAlignment.MiddleRight;
        okButton.Location = new Point(100, 75);
        okButton.Name = StringResolver.ResolveString(1318549449);
        okButton.Size = new Size(75, 23);
        okButton.TabIndex = 3;
        okButton.Text = StringResolver.ResolveString(1318549496);
        okButton.UseVisualStyleBackColor = true;
        okButton.Click += new EventHandler(OkButton_Click);
        cancelButton.DialogResult = DialogResult.Cancel;
        cancelButton.Image = Resources2.BitmapResource04();
        cancelButton.ImageAlign = ContentAlignment.TopRight;
        cancelButton.Location = new Point(181, 75);
        cancelButton.Name = StringResolver.ResolveString(1318549473);
        cancelButton.Size = new Size(75, 23);
        cancelButton.TabIndex = 2;
        cancelButton.Text = StringResolver.ResolveString(1318549396);
        cancelButton.UseVisualStyleBackColor = true;
        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        CancelButton = cancelButton;
        ClientSize = new Size(267, 110);
        this.Controls.Add(iconPictureBox);
        this.Controls.Add(okButton);
        this.Controls.Add(cancelButton);
        this.Controls.Add(promptLabel);
        this.Controls.Add(passwordTextBox);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        Icon = (Icon) resources.GetObject(StringResolver.ResolveString(1318548667));
        MaximizeBox = false;
        MinimizeBox = false;
        this.Name = StringResolver.ResolveString(1318549852);
        StartPosition = FormStartPosition.CenterScreen;
        this.Text = StringResolver.ResolveString(1318548551);
        TopMost = true;
        Load += new EventHandler(PasswordPromptForm_Load);
        Activated += new EventHandler(PasswordPromptForm_Activated);
        ((ISupportInitialize) iconPictureBox).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}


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


internal static partial class IntegrityGuard {
    private static KeyState keyState = new KeyState();

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static long ComputeKey() {
        if (Assembly.GetCallingAssembly() != typeof(IntegrityGuard).Assembly || !IsTrustedCaller()) {
            return 5038234971328056794L;
        }
        long key;
        KeyState syncRoot;
        Monitor.Enter((object) (syncRoot = keyState));
        try {
            key = keyState.pe();
            if (key == 0L) {
                Assembly assembly = Assembly.GetExecutingAssembly();
                List<byte> buffer = new List<byte>();
                AssemblyName name;
                try {
                    name = assembly.GetName();
                } catch {
                    name = new AssemblyName(assembly.FullName);
                }
                byte[] token = name.GetPublicKeyToken();
                if (token != null && token.Length == 0) {
                    token = null;
                }
                if (token != null) {
                    buffer.AddRange(token);
                }
                buffer.AddRange(Encoding.Unicode.GetBytes(name.Name));
                int ownToken = GetMetadataToken(typeof(IntegrityGuard));
                int markerToken = TokenMarkerOne.pi();
                buffer.Add((byte) (ownToken >> 24));
                buffer.Add((byte) (markerToken >> 16));
                buffer.Add((byte) (ownToken >> 8));
                buffer.Add((byte) markerToken);
                buffer.Add((byte) (ownToken >> 16));
                buffer.Add((byte) (markerToken >> 8));
                buffer.Add((byte) ownToken);
                buffer.Add((byte) (markerToken >> 24));
                int count = buffer.Count;
                ulong hash = 0ul;
                for (int i = 0; i != count; i++) {
                    hash += buffer[i];
                    hash += hash << 20;
                    hash ^= hash >> 12;
                    buffer[i] = 0;
                }
                hash += hash << 6;
                hash ^= hash >> 22;
                hash += hash << 30;
                key = (long) hash;
                key ^= 1170261934921171542L;
                keyState.pe(key);
            }
        } finally {
            Monitor.Exit((object) syncRoot);
        }
        return key;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool IsTrustedCaller() {
        if (!CheckCallerFrame()) {
            return false;
        }
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool CheckCallerFrame() {
        StackTrace trace = new StackTrace();
        StackFrame frame = trace.GetFrame(3);
        MethodBase method = frame == null ? null : frame.GetMethod();
        Type callerType = method == null ? null : method.DeclaringType;
        if (callerType == typeof(RuntimeMethodHandle)) {
            return false;
        }
        if (callerType == null) {
            return false;
        }
        if (callerType.Assembly != typeof(IntegrityGuard).Assembly) {
            return false;
        }
        return true;
    }

    private static int GetMetadataToken(Type type) {
        return type.MetadataToken;
    }

    private sealed partial class KeyState {
        private int pc;
        private int pd;

        internal KeyState() {
            pe(0L);
        }
    }

    private sealed partial class TokenMarkerOne {
        public TokenMarkerOne() {
        }
    }
}


namespace Passwords_Base.Properties {
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed class Settings : ApplicationSettingsBase {
        private static Settings defaultInstance = (Settings) ApplicationSettingsBase.Synchronized(new Settings());

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
    }
}
