/*
 * Captures a container's licenses when constructed and compares two such captures. Two states
 * count as equal when every license on each side has a match on the other side of the same runtime
 * type and user count that is also semantically equal; order and duplicates are ignored.
 */
using System;
using System.Linq;

namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
    internal class TLicenseContainerState
    {
        private TLicense[] _licenses;

        internal TLicenseContainerState(TLicenseContainer AIContainer)
        {
            if (AIContainer == null) { throw new ArgumentNullException("AIContainer"); }
            _licenses = AIContainer.GetLicenses().ToArray();
        }

        internal bool IsDifferentFrom(TLicenseContainerState AIOtherState)
        {
            // A missing state always counts as different.
            if (AIOtherState == null) { return true; }

            if (ContainsUnknownOrChangedLicenses(AIOtherState)) { return true; }
            // Checking both directions catches licenses that exist only in the other state, which
            // a one-sided check would miss.
            if (AIOtherState.ContainsUnknownOrChangedLicenses(this)) { return true; }

            return false;
        }

        private bool ContainsUnknownOrChangedLicenses(TLicenseContainerState AIOtherState)
        {
            foreach (TLicense This_License in this._licenses)
            {
                bool found = false;
                foreach (TLicense Other_License in AIOtherState._licenses)
                {
                    if (This_License.IsSemanticalEqualTo(Other_License) && This_License.GetType() == Other_License.GetType() && This_License.UserCount == Other_License.UserCount)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found) { return true; }
            }

            return false;
        }
    }
}
