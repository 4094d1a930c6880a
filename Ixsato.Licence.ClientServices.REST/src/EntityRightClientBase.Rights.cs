using System.Collections.Generic;
using System.Linq;
using Ixsato.Licence.Database.Enums;
using Newtonsoft.Json;

namespace Ixsato.Licence.ClientServices.REST
{
    /// <summary>
    /// The wire form of rights: a JSON object of right names and access levels, one per entity id
    /// for the "all rights" answer.
    /// </summary>
    public abstract partial class EntityRightClientBase<TRightEnum>
    {
        private IDictionary<TRightEnum, RightAccess> GetRightsDict(string content)
            => JsonConvert.DeserializeObject<Dictionary<TRightEnum, RightAccess>>(content);

        private IDictionary<int, IDictionary<TRightEnum, RightAccess>> GetRightsDictDict(string content)
            => JsonConvert.DeserializeObject<Dictionary<int, IDictionary<TRightEnum, RightAccess>>>(content);

        private IDictionary<string, RightAccess> GetRightsDict(IDictionary<TRightEnum, RightAccess> rights)
            => rights?.ToDictionary(right => right.Key.ToString(), right => right.Value);
    }
}
