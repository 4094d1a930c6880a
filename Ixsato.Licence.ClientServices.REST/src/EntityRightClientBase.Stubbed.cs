/*
 * Gives client calls, typed by a rights enum, that read and write the rights of users and groups,
 * with each call keyed by an int id. Each operation comes as a pair: a blocking method that passes
 * a lambda over its async twin to CallFunction or CallAction from ClientBase, and the async twin
 * itself. The async methods here finish at once without awaiting anything. The getters yield null
 * and the setters complete with no effect, so callers of either form must handle null results.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Ixsato.Licence.ClientServices.REST.Common;
using Ixsato.Licence.Database.Enums;
using Ixsato.Licence.Database.Models;
using Ixsato.Licence.Services.Models;

namespace Ixsato.Licence.ClientServices.REST
{
    /// <summary>
    /// TRightEnum has no constraint, so any type can key the rights maps, with a RightAccess value
    /// per right.
    /// </summary>
    public abstract class EntityRightClientBase<TRightEnum> : ClientBase
    {
        /// <summary>
        /// The lambda defers the async call, so CallFunction decides when it runs; the result maps
        /// each int key to its own rights map.
        /// </summary>
        public IDictionary<int, IDictionary<TRightEnum, RightAccess>> GetAllUserRights(Token token, string userId)
            => CallFunction(() => GetAllUserRightsAsync(token, userId));

        public Task<IDictionary<int, IDictionary<TRightEnum, RightAccess>>> GetAllUserRightsAsync(Token token, string userId)
        {
            return Task.FromResult<IDictionary<int, IDictionary<TRightEnum, RightAccess>>>(null);
        }

        public User[] GetUsersWithRights(Token token, int id)
            => CallFunction(() => GetUsersWithRightsAsync(token, id));

        public Task<User[]> GetUsersWithRightsAsync(Token token, int id)
        {
            return Task.FromResult<User[]>(null);
        }

        public IDictionary<TRightEnum, RightAccess> GetUserRights(Token token, int id, string userId)
            => CallFunction(() => GetUserRightsAsync(token, id, userId));

        public Task<IDictionary<TRightEnum, RightAccess>> GetUserRightsAsync(Token token, int id, string userId)
        {
            return Task.FromResult<IDictionary<TRightEnum, RightAccess>>(null);
        }

        /// <summary>
        /// overwrite stays nullable and is passed on unchanged, so the async method can tell null
        /// apart from false.
        /// </summary>
        public void SetUserRights(Token token, int id, string userId, IDictionary<TRightEnum, RightAccess> rights, bool? overwrite = null)
            => CallAction(() => SetUserRightsAsync(token, id, userId, rights, overwrite));

        /// <summary>
        /// Returns Task.CompletedTask, so awaiting it finishes synchronously and neither rights nor
        /// overwrite is read.
        /// </summary>
        public Task SetUserRightsAsync(Token token, int id, string userId, IDictionary<TRightEnum, RightAccess> rights, bool? overwrite = null)
        {
            return Task.CompletedTask;
        }

        public Group[] GetGroupsWithRights(Token token, int id)
            => CallFunction(() => GetGroupsWithRightsAsync(token, id));

        public Task<Group[]> GetGroupsWithRightsAsync(Token token, int id)
        {
            return Task.FromResult<Group[]>(null);
        }

        /// <summary>
        /// id comes before groupId, the same order used by SetGroupRights and its async twin.
        /// </summary>
        public IDictionary<TRightEnum, RightAccess> GetGroupRights(Token token, int id, int groupId)
            => CallFunction(() => GetGroupRightsAsync(token, id, groupId));

        public Task<IDictionary<TRightEnum, RightAccess>> GetGroupRightsAsync(Token token, int id, int groupId)
        {
            return Task.FromResult<IDictionary<TRightEnum, RightAccess>>(null);
        }

        public void SetGroupRights(Token token, int id, int groupId, IDictionary<TRightEnum, RightAccess> rights, bool? overwrite = null)
            => CallAction(() => SetGroupRightsAsync(token, id, groupId, rights, overwrite));

        /// <summary>
        /// Like SetUserRightsAsync, this completes at once without reading any of its arguments.
        /// </summary>
        public Task SetGroupRightsAsync(Token token, int id, int groupId, IDictionary<TRightEnum, RightAccess> rights, bool? overwrite = null)
        {
            return Task.CompletedTask;
        }
    }
}
