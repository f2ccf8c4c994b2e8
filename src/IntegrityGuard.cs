/*
 * Produces a 64-bit key from the running assembly's identity, but only for calls from inside this
 * assembly; other callers get a fixed constant. The first accepted call hashes the public key
 * token, the assembly name and two type metadata tokens. It XORs the result with a constant and
 * caches it in KeyState under a lock; later calls return the cached value.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

internal static class IntegrityGuard {
    private static KeyState keyState = new KeyState();

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static long ComputeKey() {
        if (Assembly.GetCallingAssembly() != typeof(IntegrityGuard).Assembly || !IsTrustedCaller()) {
            return 5038234971328056794L;
        }
        long key;
        KeyState syncRoot;
        // The lock serializes callers, so concurrent first calls compute and store the key once
        // and the rest read it.
        Monitor.Enter(syncRoot = keyState);
        try {
            key = keyState.GetKey();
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
                // An empty token is treated like no token, so an assembly without one adds nothing
                // here.
                if (token != null && token.Length == 0) {
                    token = null;
                }
                if (token != null) {
                    buffer.AddRange(token);
                }
                buffer.AddRange(Encoding.Unicode.GetBytes(name.Name));
                int ownToken = GetMetadataToken(typeof(IntegrityGuard));
                int markerToken = TokenMarkerOne.GetToken();
                // The two tokens' bytes are interleaved. For example, own 0x02000010 and marker
                // 0x02000011 append 02, 00, 00, 11, 00, 00, 10, 02.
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
                    // Each buffer byte is zeroed once it has been mixed in.
                    buffer[i] = 0;
                }
                // Final mixing steps after the per-byte add, shift and XOR loop.
                hash += hash << 6;
                hash ^= hash >> 22;
                hash += hash << 30;
                key = (long) hash;
                key ^= 1170261934921171542L;
                keyState.SetKey(key);
            }
        } finally {
            Monitor.Exit(syncRoot);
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
        // NoInlining on these methods keeps the stack fixed: frame 0 is this method, 1 is
        // IsTrustedCaller, 2 is ComputeKey, and 3 is whoever called ComputeKey.
        StackFrame frame = trace.GetFrame(3);
        MethodBase method = frame == null ? null : frame.GetMethod();
        Type callerType = method == null ? null : method.DeclaringType;
        // A RuntimeMethodHandle frame means ComputeKey was reached through a reflection call. A
        // null type covers a missing frame or a method without a declaring type.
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

    private sealed class KeyState {
        private int low;
        private int high;

        internal KeyState() {
            SetKey(0L);
        }

        internal long GetKey() {
            // low is widened through uint so its sign bit does not spill into the high half. For
            // example, low -1 and high 0 give 0x00000000FFFFFFFF.
            return (long) (uint) low | (long) high << 32;
        }

        internal void SetKey(long key) {
            low = (int) key;
            high = (int) (key >> 32);
        }
    }

    private sealed class TokenMarkerOne {
        public TokenMarkerOne() {
        }

        internal static int GetToken() {
            return GetMetadataToken(typeof(TokenMarkerOne));
        }
    }
}
