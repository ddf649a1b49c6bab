/*
 * Two Permissions are equal when their user Id and TemplatePermission both match, and the hash
 * XORs those same two values.
 */
namespace Lormevik.DocGen.Office { 
    using System.Collections.Generic;
	using Lormevik.DocGen.Contracts;

    public class DistinctItemComparer : IEqualityComparer<Lormevik.DocGen.Contracts.Permissions> {

        public bool Equals(Permissions x, Permissions y) {
            return x.User.Id == y.User.Id &&  x.TemplatePermission == y.TemplatePermission;
        }

        public int GetHashCode(Permissions obj) {
            return obj.User.Id.GetHashCode() ^ obj.TemplatePermission.GetHashCode();
        }
    }
}
