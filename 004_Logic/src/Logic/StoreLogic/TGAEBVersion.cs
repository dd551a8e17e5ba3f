using System;

namespace BELNORO.MasterData.Logic
{
    /// <summary>
    /// GAEB-DA-XML-Version ("3.0", "3.1", ...), numerisch vergleichbar.
    /// </summary>
    public class TGAEBVersion
    {
        public static readonly TGAEBVersion v_3_0 = new TGAEBVersion("3.0");
        public static readonly TGAEBVersion v_3_1 = new TGAEBVersion("3.1");

        private readonly Version _Version;

        public TGAEBVersion(string aVersion)
        {
            if (!Version.TryParse(aVersion, out _Version))
                throw new ArgumentException("Unbekannte GAEB-Version '" + aVersion + "'.");
        }

        public static bool operator ==(TGAEBVersion a, TGAEBVersion b)
        {
            return Compare(a, b) == 0;
        }

        public static bool operator !=(TGAEBVersion a, TGAEBVersion b)
        {
            return Compare(a, b) != 0;
        }

        public static bool operator >=(TGAEBVersion a, TGAEBVersion b)
        {
            return Compare(a, b) >= 0;
        }

        public static bool operator <=(TGAEBVersion a, TGAEBVersion b)
        {
            return Compare(a, b) <= 0;
        }

        private static int Compare(TGAEBVersion a, TGAEBVersion b)
        {
            Version va = ReferenceEquals(a, null) ? null : a._Version;
            Version vb = ReferenceEquals(b, null) ? null : b._Version;
            return va == null ? (vb == null ? 0 : -1) : va.CompareTo(vb);
        }

        public override bool Equals(object obj)
        {
            return obj is TGAEBVersion && this == (TGAEBVersion)obj;
        }

        public override int GetHashCode()
        {
            return _Version.GetHashCode();
        }
    }
}
