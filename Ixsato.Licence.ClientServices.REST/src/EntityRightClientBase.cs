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
    /// Base class for standard entity rights web services.
    /// </summary>
    /// <typeparam name="TRightEnum">Enumeration which contains all right actions for this entity.</typeparam>
    public abstract partial class EntityRightClientBase<TRightEnum> : ClientBase where TRightEnum : struct, IConvertible
    {
        /// <summary>
        /// Gets all entity right identifiers and their rights for a user.
        /// The direct and indirect user's group rights are included.
        /// </summary>
        /// <param name="token">Session token.</param>
        /// <param name="userId">User login name.</param>
        /// <returns>Dictionary of entity id and rights.</returns>
        public IDictionary<int, IDictionary<TRightEnum, RightAccess>> GetAllUserRights(Token token, string userId)
        {
            // Blocks the caller until the request finishes. The async call runs on a pool thread,
            // so the wait does not depend on the caller's synchronization context. A failure
            // arrives wrapped in an AggregateException, not as the original exception.
            return Task.Run(() => GetAllUserRightsAsync(token, userId)).Result;
        }

        /// <summary>
        /// Gets all entity right identifiers and their rights for a user.
        /// The direct and indirect user's group rights are included.
        /// </summary>
        /// <param name="token">Session token.</param>
        /// <param name="userId">User login name.</param>
        /// <returns>Dictionary of entity id and rights.</returns>
        public Task<IDictionary<int, IDictionary<TRightEnum, RightAccess>>> GetAllUserRightsAsync(Token token, string userId)
        {
            // The blocking HTTP call runs inside Task.Run, so this method returns before the
            // request is sent. The returned task carries any transport or parse failure.
            return Task.Run(() =>
            {
                // The user id is escaped, so a login name containing '/', '?' or '#' stays one
                // path segment.
                var response = ExecuteGet($"users/{Uri.EscapeDataString(userId)}/rights", token);
                // The outer key is the entity id and the inner dictionary holds that entity's
                // rights. Only the raw content string is passed on, so the parser sees the body
                // and nothing else of the response.
                return GetRightsDictDict(response.Content);
            });
        }

        /// <summary>
        /// Gets all users which have any right reference to the specified entity id.
        /// </summary>
        /// <param name="token">Session token.</param>
        /// <param name="id">Entity identifier.</param>
        /// <returns>Array of users.</returns>
        public User[] GetUsersWithRights(Token token, int id)
        {
            // Same blocking pattern as GetAllUserRights: waits on the async form, and faults come
            // back wrapped in an AggregateException.
            return Task.Run(() => GetUsersWithRightsAsync(token, id)).Result;
        }

        /// <summary>
        /// Gets all users which have any right reference to the specified entity id.
        /// </summary>
        /// <param name="token">Session token.</param>
        /// <param name="id">Entity identifier.</param>
        /// <returns>Array of users.</returns>
        public Task<User[]> GetUsersWithRightsAsync(Token token, int id)
        {
            return Task.Run(() =>
            {
                // Here the entity id goes in the query string, unlike the per-user and per-group
                // routes, where it is a path segment.
                var response = ExecuteGet($"users/rights/?id={id}", token);
                // The whole response object is deserialized here, whereas the rights lookups parse
                // only response.Content.
                return jsonDeserializer.Deserialize<User[]>(response);
            });
        }

        /// <summary>
        /// Gets the direct user rights for a specified entity id.
        /// </summary>
        /// <param name="token">Session token.</param>
        /// <param name="id">Entity identifier.</param>
        /// <param name="userId">User login name.</param>
        /// <returns>Dictionary of rights.</returns>
        public IDictionary<TRightEnum, RightAccess> GetUserRights(Token token, int id, string userId)
        {
            // Waits for GetUserRightsAsync, so a failed request surfaces as an AggregateException.
            return Task.Run(() => GetUserRightsAsync(token, id, userId)).Result;
        }

        /// <summary>
        /// Gets the direct user rights for a specified entity id.
        /// </summary>
        /// <param name="token">Session token.</param>
        /// <param name="id">Entity identifier.</param>
        /// <param name="userId">User login name.</param>
        /// <returns>Dictionary of rights.</returns>
        public Task<IDictionary<TRightEnum, RightAccess>> GetUserRightsAsync(Token token, int id, string userId)
        {
            return Task.Run(() =>
            {
                // Returns only the user's direct rights on this entity. Rights inherited through
                // groups come from GetAllUserRights instead.
                var response = ExecuteGet($"users/{Uri.EscapeDataString(userId)}/rights/{id}", token);
                return GetRightsDict(response.Content);
            });
        }

        /// <summary>
        /// Sets the direct user rights for a specified entity id.
        /// </summary>
        /// <param name="token">Session token.</param>
        /// <param name="id">Entity identifier.</param>
        /// <param name="userId">User login name.</param>
        /// <param name="rights">Dictionary with rights.</param>
        /// <param name="overwrite">true if existing rights are overwritten, otherwise false.</param>
        public void SetUserRights(Token token, int id, string userId, IDictionary<TRightEnum, RightAccess> rights, bool? overwrite = null)
        {
            // Wait() rethrows any failed PUT wrapped in an AggregateException. No value is
            // returned.
            Task.Run(() => SetUserRightsAsync(token, id, userId, rights, overwrite)).Wait();
        }

        /// <summary>
        /// Sets the direct user rights for a specified entity id.
        /// </summary>
        /// <param name="token">Session token.</param>
        /// <param name="id">Entity identifier.</param>
        /// <param name="userId">User login name.</param>
        /// <param name="rights">Dictionary with rights.</param>
        /// <param name="overwrite">true if existing rights are overwritten, otherwise false.</param>
        public Task SetUserRightsAsync(Token token, int id, string userId, IDictionary<TRightEnum, RightAccess> rights, bool? overwrite = null)
        {
            return Task.Run(() =>
            {
                // A null query leaves the route unchanged, because interpolating null adds
                // nothing.
                string query = null;
                // Only an explicit true adds the flag. Both null and false send no flag, so the
                // two cannot be told apart by the server. The flag has no value part; its presence
                // alone asks for existing rights to be replaced.
                if (overwrite == true) query = "?overwrite";
                // The rights are converted back to the wire form by GetRightsDict before the PUT.
                ExecutePut($"users/{Uri.EscapeDataString(userId)}/rights/{id}{query}", token, GetRightsDict(rights));
            });
        }

        /// <summary>
        /// Gets all groups which have any right reference to the specified entity id.
        /// </summary>
        /// <param name="token">Session token.</param>
        /// <param name="id">Entity identifier.</param>
        /// <returns>Array of groups.</returns>
        public Group[] GetGroupsWithRights(Token token, int id)
        {
            // Blocking wrapper; faults arrive as an AggregateException.
            return Task.Run(() => GetGroupsWithRightsAsync(token, id)).Result;
        }

        /// <summary>
        /// Gets all groups which have any right reference to the specified entity id.
        /// </summary>
        /// <param name="token">Session token.</param>
        /// <param name="id">Entity identifier.</param>
        /// <returns>Array of groups.</returns>
        public Task<Group[]> GetGroupsWithRightsAsync(Token token, int id)
        {
            return Task.Run(() =>
            {
                // The entity id is sent as a query parameter, as in GetUsersWithRightsAsync.
                var response = ExecuteGet($"groups/rights/?id={id}", token);
                return jsonDeserializer.Deserialize<Group[]>(response);
            });
        }

        /// <summary>
        /// Gets the rights for a specified group.
        /// </summary>
        /// <param name="token">Session token.</param>
        /// <param name="id">Entity identifier.</param>
        /// <param name="groupId">Group identifier.</param>
        /// <returns>Dictionary of rights.</returns>
        public IDictionary<TRightEnum, RightAccess> GetGroupRights(Token token, int id, int groupId)
        {
            // Blocking wrapper over GetGroupRightsAsync.
            return Task.Run(() => GetGroupRightsAsync(token, id, groupId)).Result;
        }

        /// <summary>
        /// Gets the rights for a specified group.
        /// </summary>
        /// <param name="token">Session token.</param>
        /// <param name="id">Entity identifier.</param>
        /// <param name="groupId">Group identifier.</param>
        /// <returns>Dictionary of rights.</returns>
        public Task<IDictionary<TRightEnum, RightAccess>> GetGroupRightsAsync(Token token, int id, int groupId)
        {
            return Task.Run(() =>
            {
                // The group id comes first in the path and the entity id last. Swapping the two
                // int arguments still compiles but addresses a different resource.
                var response = ExecuteGet($"groups/{groupId}/rights/{id}", token);
                return GetRightsDict(response.Content);
            });
        }

        /// <summary>
        /// Sets the rights for a specified group.
        /// </summary>
        /// <param name="token">Session token.</param>
        /// <param name="id">Entity identifier.</param>
        /// <param name="groupId">Group identifier.</param>
        /// <param name="rights">Dictionary with rights.</param>
        /// <param name="overwrite">true if existing rights are overwritten, otherwise false.</param>
        public void SetGroupRights(Token token, int id, int groupId, IDictionary<TRightEnum, RightAccess> rights, bool? overwrite = null)
        {
            // Blocking wrapper; a failed PUT rethrows as an AggregateException.
            Task.Run(() => SetGroupRightsAsync(token, id, groupId, rights, overwrite)).Wait();
        }

        /// <summary>
        /// Sets the rights for a specified group.
        /// </summary>
        /// <param name="token">Session token.</param>
        /// <param name="id">Entity identifier.</param>
        /// <param name="groupId">Group identifier.</param>
        /// <param name="rights">Dictionary with rights.</param>
        /// <param name="overwrite">true if existing rights are overwritten, otherwise false.</param>
        public Task SetGroupRightsAsync(Token token, int id, int groupId, IDictionary<TRightEnum, RightAccess> rights, bool? overwrite = null)
        {
            return Task.Run(() =>
            {
                string query = null;
                // Same rule as for users: only true sends "?overwrite"; null and false both leave
                // it out.
                if (overwrite == true) query = "?overwrite";
                // The query is appended after the entity id segment.
                ExecutePut($"groups/{groupId}/rights/{id}{query}", token, GetRightsDict(rights));
            });
        }
    }
}
