using System;
using System.Globalization;

namespace Galmevan.BeeKit.CodeBaseAdaptation
{
    /// <summary>
    /// The version of a code base, e.g. "1.0" or "2.1.3": numbers separated by dots, compared
    /// number by number. Missing trailing numbers count as zero, so "1.0" equals "1".
    /// </summary>
    public sealed class GalmevanVersion
        : IComparable<GalmevanVersion>
    {
        /// <summary>
        /// The text the version was built from.
        /// </summary>
        private readonly string _versionString;

        /// <summary>
        /// The numbers of the version, without trailing zeros.
        /// </summary>
        private readonly int[] _parts;

        /// <summary>
        /// Creates a <see cref="GalmevanVersion"/> instance from its text.
        /// </summary>
        /// <param name="versionString">The version text, e.g. "1.0".</param>
        /// <exception cref="FormatException">The text is not a dotted list of numbers.</exception>
        public GalmevanVersion(string versionString)
        {
            if (versionString == null)
            {
                throw new ArgumentNullException("versionString");
            }

            _versionString = versionString.Trim();
            string[] texts = _versionString.Split('.');
            int length = texts.Length;
            int[] parts = new int[length];
            for (int i = 0; i < length; i++)
            {
                parts[i] = int.Parse(texts[i], NumberStyles.None, CultureInfo.InvariantCulture);
            }

            // Trailing zeros are dropped so that equal versions compare and hash alike.
            while (length > 0 && parts[length - 1] == 0)
            {
                length--;
            }
            _parts = new int[length];
            Array.Copy(parts, _parts, length);
        }

        /// <summary>
        /// Gets the text of the version.
        /// </summary>
        public string VersionString
        {
            get
            {
                return _versionString;
            }
        }

        /// <summary>
        /// Compares this version with another one; null sorts first.
        /// </summary>
        /// <param name="other">The version to compare with.</param>
        /// <returns>Less than zero, zero or greater than zero.</returns>
        public int CompareTo(GalmevanVersion other)
        {
            if (ReferenceEquals(other, null))
            {
                return 1;
            }

            int length = Math.Max(_parts.Length, other._parts.Length);
            for (int i = 0; i < length; i++)
            {
                int result = Part(i).CompareTo(other.Part(i));
                if (result != 0)
                {
                    return result;
                }
            }
            return 0;
        }

        /// <summary>
        /// Gets one number of the version, zero past its end.
        /// </summary>
        private int Part(int index)
        {
            return index < _parts.Length ? _parts[index] : 0;
        }

        public override bool Equals(object obj)
        {
            GalmevanVersion other = obj as GalmevanVersion;
            return !ReferenceEquals(other, null) && CompareTo(other) == 0;
        }

        public override int GetHashCode()
        {
            int hash = 17;
            foreach (int part in _parts)
            {
                hash = hash * 31 + part;
            }
            return hash;
        }

        public static bool operator ==(GalmevanVersion left, GalmevanVersion right)
        {
            return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
        }

        public static bool operator !=(GalmevanVersion left, GalmevanVersion right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Returns the <see cref="VersionString"/>.
        /// </summary>
        public override string ToString()
        {
            return VersionString;
        }
    }
}
