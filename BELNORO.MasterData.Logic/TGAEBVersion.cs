/*
 * Wraps a System.Version parsed from the GAEB version string, so versions compare by number rather
 * than by text. The ==, !=, >= and <= operators share one Compare, and Equals and GetHashCode both
 * follow the inner Version.
 */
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

        /// <summary>
        /// The string needs at least a major and a minor part, so "3" throws, and so does
        /// non-numeric text.
        /// </summary>
        public TGAEBVersion(string aVersion)
        {
            _Version = new Version(aVersion);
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

        /// <summary>
        /// Null sorts before any version: null against null gives 0 and null against x gives -1. x
        /// against null is positive through Version.CompareTo(null). For example, "3.1" against
        /// v_3_0 is positive, so v_3_1 &gt;= v_3_0 is true.
        /// </summary>
        private static int Compare(TGAEBVersion a, TGAEBVersion b)
        {
            if (ReferenceEquals(a, null))
                return ReferenceEquals(b, null) ? 0 : -1;
            return a._Version.CompareTo(ReferenceEquals(b, null) ? null : b._Version);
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
