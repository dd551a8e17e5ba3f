/*
 * Holds a list of properties and tests whether another component covers all of them. Matches
 * succeeds when each property here has some target property whose Matches returns true for it.
 * Extra target properties are ignored, and an empty list matches any target.
 */
namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
    using System;
    using System.Collections.Generic;

    internal class TComponent
    {
        #region Variables

        private List<TProperty> _lProperties = null;

        #endregion

        #region Public interfaces

        public TComponent()
        {
            _lProperties = new List<TProperty>();
        }

        /// <summary>
        /// Returns the live list rather than a copy, so callers add properties to the component
        /// through it.
        /// </summary>
        public List<TProperty> Properties
        {
            get { return _lProperties; }
        }

        /// <exception cref="System.ArgumentNullException">
        /// <para>AITarget is a Null reference (Nothing in Visual Basic).</para>
        /// </exception>
        public bool Matches(TComponent AITarget)
        {
            if (AITarget == null)
            {
                throw new ArgumentNullException("AITarget");
            }

            foreach (var laSource in _lProperties)
            {
                // Find returns null when no target property matches. The same target property may
                // satisfy several source properties, because matches are not consumed.
                var laTarget = AITarget.Properties.Find(pTarget => pTarget.Matches(laSource));
                if (laTarget == null)
                {
                    return false;
                }
            }

            return true;
        }

        #endregion
    }
}
