using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Ixsato.Licence.ClientServices.REST.Common;
using Ixsato.Licence.Database.Enums;
using Ixsato.Licence.Database.Models;
using Ixsato.Licence.Services.Models;

namespace Ixsato.Licence.ClientServices.REST
{
    /// <summary>
    /// Base class for special "not entity" rights web services.
    /// </summary>
    /// <typeparam name="TRightEnum">Enumeration which contains all right actions.</typeparam>
    public abstract class RightClientBase<TRightEnum> : ClientBase where TRightEnum : struct, IConvertible
    {
        #region User
        /// <summary>
        /// Gets all users which have any right reference.
        /// </summary>
        /// <param name="token">Session token.</param>
        /// <returns>Array of users.</returns>
        public User[] GetUsersWithRights(Token token)
        {
            // Blocks the caller on the async call; errors are wrapped in an AggregateException.
            return Task.Run(() => GetUsersWithRightsAsync(token)).Result;
        }

        /// <summary>
        /// Gets all users which have any right reference.
        /// </summary>
        /// <param name="token">Session token.</param>
        /// <returns>Array of users.</returns>
        public Task<User[]> GetUsersWithRightsAsync(Token token)
        {
            return Task.Run(() =>
            {
                // No entity id is sent here, because these rights are global and not tied to a
                // managed item.
                var response = ExecuteGet("users/rights", token);
                return jsonDeserializer.Deserialize<User[]>(response);
            });
        }

        /// <summary>
        /// Gets the user rights.
        /// </summary>
        /// <param name="token">Session token.</param>
        /// <param name="userId">User login name.</param>
        /// <returns>Dictionary of rights.</returns>
        public IDictionary<TRightEnum, RightAccess> GetUserRights(Token token, string userId)
        {
            // Blocking wrapper over GetUserRightsAsync.
            return Task.Run(() => GetUserRightsAsync(token, userId)).Result;
        }

        /// <summary>
        /// Gets the user rights.
        /// </summary>
        /// <param name="token">Session token.</param>
        /// <param name="userId">User login name.</param>
        /// <returns>Dictionary of rights.</returns>
        public Task<IDictionary<TRightEnum, RightAccess>> GetUserRightsAsync(Token token, string userId)
        {
            return Task.Run(() =>
            {
                // This is the same path the entity client uses for all of a user's rights, but
                // here the body is parsed as a single flat rights dictionary, not as one keyed by
                // entity id.
                var response = ExecuteGet($"users/{userId}/rights", token);
                return GetRightsDict(response.Content);
            });
        }

        /// <summary>
        /// Sets the user rights.
        /// </summary>
        /// <param name="token">Session token.</param>
        /// <param name="userId">User login name.</param>
        /// <param name="rights">Dictionary with rights.</param>
        /// <param name="overwrite">true if existing rights are overwritten, otherwise false.</param>
        public void SetUserRights(Token token, string userId, IDictionary<TRightEnum, RightAccess> rights, bool? overwrite = null)
        {
            // Wait() surfaces a failed PUT as an AggregateException.
            Task.Run(() => SetUserRightsAsync(token, userId, rights, overwrite)).Wait();
        }

        /// <summary>
        /// Sets the user rights.
        /// </summary>
        /// <param name="token">Session token.</param>
        /// <param name="userId">User login name.</param>
        /// <param name="rights">Dictionary with rights.</param>
        /// <param name="overwrite">true if existing rights are overwritten, otherwise false.</param>
        public Task SetUserRightsAsync(Token token, string userId, IDictionary<TRightEnum, RightAccess> rights, bool? overwrite = null)
        {
            return Task.Run(() =>
            {
                // A null query adds nothing to the interpolated route.
                string query = null;
                // Only an explicit true sends the flag; null and false both omit it.
                if (overwrite == true) query = "?overwrite";
                // The user id is not escaped, so reserved URL characters in it change the path.
                ExecutePut($"users/{userId}/rights{query}", token, GetRightsDict(rights));
            });
        }
        #endregion User

        #region Group
        /// <summary>
        /// Gets all groups which have any right reference.
        /// </summary>
        /// <param name="token">Session token.</param>
        /// <returns>Array of groups.</returns>
        public Group[] GetGroupsWithRights(Token token)
        {
            // Blocking wrapper; faults come back wrapped in an AggregateException.
            return Task.Run(() => GetGroupsWithRightsAsync(token)).Result;
        }

        /// <summary>
        /// Gets all groups which have any right reference.
        /// </summary>
        /// <param name="token">Session token.</param>
        /// <returns>Array of groups.</returns>
        public Task<Group[]> GetGroupsWithRightsAsync(Token token)
        {
            return Task.Run(() =>
            {
                // This lists every group holding any global right.
                var response = ExecuteGet("groups/rights", token);
                return jsonDeserializer.Deserialize<Group[]>(response);
            });
        }

        /// <summary>
        /// Gets the rights for a specified group.
        /// </summary>
        /// <param name="token">Session token.</param>
        /// <param name="groupId">Group identifier.</param>
        /// <returns>Dictionary of rights.</returns>
        public IDictionary<TRightEnum, RightAccess> GetGroupRights(Token token, int groupId)
        {
            // Blocking wrapper over GetGroupRightsAsync.
            return Task.Run(() => GetGroupRightsAsync(token, groupId)).Result;
        }

        /// <summary>
        /// Gets the rights for a specified group.
        /// </summary>
        /// <param name="token">Session token.</param>
        /// <param name="groupId">Group identifier.</param>
        /// <returns>Dictionary of rights.</returns>
        public Task<IDictionary<TRightEnum, RightAccess>> GetGroupRightsAsync(Token token, int groupId)
        {
            return Task.Run(() =>
            {
                // There is no entity segment here, so these are the group's global rights.
                var response = ExecuteGet($"groups/{groupId}/rights", token);
                return GetRightsDict(response.Content);
            });
        }

        /// <summary>
        /// Sets the rights for a specified group.
        /// </summary>
        /// <param name="token">Session token.</param>
        /// <param name="groupId">Group identifier.</param>
        /// <param name="rights">Dictionary with rights.</param>
        /// <param name="overwrite">true if existing rights are overwritten, otherwise false.</param>
        public void SetGroupRights(Token token, int groupId, IDictionary<TRightEnum, RightAccess> rights, bool? overwrite = null)
        {
            // Wait() rethrows any failure wrapped in an AggregateException.
            Task.Run(() => SetGroupRightsAsync(token, groupId, rights, overwrite)).Wait();
        }

        /// <summary>
        /// Sets the rights for a specified group.
        /// </summary>
        /// <param name="token">Session token.</param>
        /// <param name="groupId">Group identifier.</param>
        /// <param name="rights">Dictionary with rights.</param>
        /// <param name="overwrite">true if existing rights are overwritten, otherwise false.</param>
        public Task SetGroupRightsAsync(Token token, int groupId, IDictionary<TRightEnum, RightAccess> rights, bool? overwrite = null)
        {
            return Task.Run(() =>
            {
                string query = null;
                // Only true adds "?overwrite"; the default null behaves the same as false.
                if (overwrite == true) query = "?overwrite";
                ExecutePut($"groups/{groupId}/rights{query}", token, GetRightsDict(rights));
            });
        }
        #endregion Group
    }
}
