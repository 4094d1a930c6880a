/*
 * User record with roles, licences, trial licences, orders and links to client and manager users;
 * Equals and GetHashCode use Id and Email together, while UserComparer matches on Id alone.
 */
using Ixsato.Licence.Database.Enums;
using System.Collections.Generic;

namespace Ixsato.Licence.Database.Models
{
    public class User : IServiceModel
    {
        public string? Id { get; set; }

        public string? NormalizedEmail { get; set; }

        public string? Email { get; set; }

        public string? NormalizedUserName { get; set; }

        public string? UserName { get; set; }

        public Language Language { get; set; }

        /// <summary>
        /// Only Roles starts as an empty list; the other collections stay null until assigned.
        /// </summary>
        public IList<RoleType> Roles { get; set; } = new List<RoleType>();
        
        public IList<User> ClientUsers { get; set; }

        public IList<User> ManagerUsers { get; set; }

        public IList<Licence> Licences { get; set; }

        public IList<TrialLicence> TrialLicences { get; set; }

        public IList<Order> Orders { get; set; }

        /// <summary>
        /// Both Id and Email must match; an equal Id with a different Email gives false.
        /// </summary>
        public override bool Equals(object? obj)
        {
            User? item = obj as User;
            return (this.Id == item?.Id
                && this.Email == item?.Email);
        }

        /// <summary>
        /// A null Id or Email counts as 0, so the product is then 0.
        /// </summary>
        public override int GetHashCode()
        {
            return (this.Id?.GetHashCode()).GetValueOrDefault() * (this.Email?.GetHashCode()).GetValueOrDefault();
        }
    }

    /// <summary>
    /// Use this comparer when users with the same Id but differing Email should be treated as one,
    /// e.g. in Distinct.
    /// </summary>
    public class UserComparer : IEqualityComparer<User>
    {
        /// <summary>
        /// Two null users compare equal, since both sides lift to null.
        /// </summary>
        public bool Equals(User? x, User? y)
        {
            return x?.Id == y?.Id;
        }

        /// <summary>
        /// A null user or null Id hashes to 0.
        /// </summary>
        public int GetHashCode(User obj)
        {
            return (obj?.Id?.GetHashCode()).GetValueOrDefault();
        }
    }
}
