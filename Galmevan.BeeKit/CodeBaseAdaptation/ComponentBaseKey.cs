using System;

namespace Galmevan.BeeKit.CodeBaseAdaptation
{
    /// <summary>
    /// Identifies one variation of a component in a code base: its id and its variation name.
    /// Two keys with the same id and variation are equal.
    /// </summary>
    public sealed class ComponentBaseKey
    {
        /// <summary>
        /// The id of the component.
        /// </summary>
        private readonly string _id;

        /// <summary>
        /// The variation of the component.
        /// </summary>
        private readonly string _variation;

        /// <summary>
        /// Creates a <see cref="ComponentBaseKey"/> instance.
        /// </summary>
        /// <param name="id"><see cref="Id"/></param>
        /// <param name="variation"><see cref="Variation"/></param>
        public ComponentBaseKey(string id, string variation)
        {
            _id = id ?? String.Empty;
            _variation = variation ?? String.Empty;
        }

        /// <summary>
        /// Gets the id of the component.
        /// </summary>
        public string Id
        {
            get
            {
                return _id;
            }
        }

        /// <summary>
        /// Gets the variation of the component.
        /// </summary>
        public string Variation
        {
            get
            {
                return _variation;
            }
        }

        public override bool Equals(object obj)
        {
            ComponentBaseKey other = obj as ComponentBaseKey;
            return other != null && other._id == _id && other._variation == _variation;
        }

        public override int GetHashCode()
        {
            return _id.GetHashCode() ^ (_variation.GetHashCode() * 31);
        }

        /// <summary>
        /// Returns the key as "id (variation)".
        /// </summary>
        public override string ToString()
        {
            return String.Format("{0} ({1})", _id, _variation);
        }
    }
}
