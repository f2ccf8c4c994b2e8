internal static partial class IntegrityGuard {
    private sealed partial class KeyState {
        internal long pe() {
            // The uint cast keeps pc's sign bit out of the high half, which holds pd.
            return (long) (uint) pc | (long) pd << 32;
        }

        internal void pe(long key) {
            pc = (int) key;
            pd = (int) (key >> 32);
        }
    }

    private sealed partial class TokenMarkerOne {
        internal static int pi() {
            return GetMetadataToken(typeof(TokenMarkerOne));
        }
    }
}
