namespace Ixsato.Licence.ClientServices.REST
{
    using Ixsato.Licence.ClientServices.REST.Common;
    using Ixsato.Licence.Database.Enums;
    using Ixsato.Licence.Database.Models;
    using Ixsato.Licence.Services.Models;
    using System;
    using System.Net.Http;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;

    /// <summary>
    /// Packages client.
    /// </summary>
    [ApiVersion("2.0")]
    public class PackagesClient : EntityRightClientBase<PackageRightType>
    {
        /// <summary>
        /// Gets the packages.
        /// </summary>
        /// <param name="token">Token.</param>
        /// <param name="ids">Identifiers.</param>
        /// <param name="externalIds">External ids.</param>
        /// <param name="searchName">Search name.</param>
        /// <param name="rightTypes">Right types.</param>
        /// <param name="includeApplications">Whether to include the applications in the response.</param>
        /// <param name="includeOrders">Whether to include the orders in the response.</param>
        /// <param name="skip">Skip a number of packages.</param>
        /// <param name="take">Return only a certain number of records.</param>
        /// <returns>Packages.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Package[] Get(
            Token token,
            int[] ids = null,
            int[] externalIds = null,
            string searchName = null,
            PackageRightType[] rightTypes = null,
            bool? includeApplications = null,
            bool? includeOrders = null,
            int? skip = null,
            int? take = null)
        {
            // Result blocks until the request finishes and wraps any failure in an
            // AggregateException rather than rethrowing it directly. The include flags default to
            // null here, so their headers are left out, whereas calling GetAsync directly defaults
            // them to false and sends "N".
            return this.GetAsync(
                token,
                ids,
                externalIds,
                searchName,
                rightTypes,
                includeApplications,
                includeOrders,
                skip,
                take).Result;
        }

        /// <summary>
        /// Gets the packages asynchronously.
        /// </summary>
        /// <param name="token">Token.</param>
        /// <param name="ids">Identifiers.</param>
        /// <param name="externalIds">External ids.</param>
        /// <param name="searchName">Search name.</param>
        /// <param name="rightTypes">Right types.</param>
        /// <param name="includeApplications">Whether to include the applications in the response.</param>
        /// <param name="includeOrders">Whether to include the orders in the response.</param>
        /// <param name="skip">Skip a number of packages.</param>
        /// <param name="take">Return only a certain number of records.</param>
        /// <returns>Packages.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<Package[]> GetAsync(
            Token token,
            int[] ids = null,
            int[] externalIds = null,
            string searchName = null,
            PackageRightType[] rightTypes = null,
            bool? includeApplications = false,
            bool? includeOrders = false,
            int? skip = null,
            int? take = null)
        {
            // Every filter travels as a request header rather than in the query string, so the
            // path stays fixed whatever filters are given.
            using (var request = new HttpRequestMessage(HttpMethod.Get, "v2/Packages/"))
            {
                // The token is sent in the body even on GET, so the content must be set before the
                // request is sent.
                request.Content = this.CreateContentWithToken(token);
                // An empty array is not null, so it still adds the header with whatever list
                // string the helper builds from it.
                if (ids != null)
                {
                    request.Headers.Add(WebApiHelpers.GetIdList("id"), QueryValueHelper.GetIdListString(ids));
                }

                if (externalIds != null)
                {
                    request.Headers.Add(WebApiHelpers.GetIdList("externalId"), QueryValueHelper.GetIdListString(externalIds));
                }

                // Null and empty names both skip the header, so an empty string never searches for
                // an empty name.
                if (!string.IsNullOrEmpty(searchName))
                {
                    request.Headers.Add("search_name", searchName);
                }

                if (rightTypes != null)
                {
                    request.Headers.Add(WebApiHelpers.GetEnumList("right_type"), QueryValueHelper.GetEnumListString(rightTypes));
                }

                // Null leaves the header out so the server applies its own default; true sends "Y"
                // and false sends "N".
                if (includeApplications.HasValue)
                {
                    request.Headers.Add("include_applications", includeApplications == true ? "Y" : "N");
                }

                if (includeOrders.HasValue)
                {
                    request.Headers.Add("include_orders", includeOrders == true ? "Y" : "N");
                }

                // Skip and take are sent independently; giving only one leaves the other to the
                // server.
                if (skip.HasValue)
                {
                    request.Headers.Add("skip", skip.Value.ToString());
                }

                if (take.HasValue)
                {
                    request.Headers.Add("take", take.Value.ToString());
                }

                // The client version is applied after all filter headers are added, just before
                // sending.
                this.ApplyClientVersion(request);
                // ConfigureAwait(false) lets the continuation run without the caller's
                // synchronisation context, which the blocking wrappers rely on because they wait
                // on this task with Result or Wait.
                return await this.SendAsyncMsg<Token, Package[]>(request).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Create a package.
        /// </summary>
        /// <param name="token">Token.</param>
        /// <param name="packageInfo">Package info.</param>
        /// <returns>The created package.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Package Create(Token token, PackageInfo packageInfo)
        {
            // Blocks on the asynchronous call; failures surface wrapped in an AggregateException.
            return this.CreateAsync(token, packageInfo).Result;
        }

        /// <summary>
        /// Create a package asynchronously.
        /// </summary>
        /// <param name="token">Token.</param>
        /// <param name="packageInfo">Package info.</param>
        /// <returns>The created package.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<Package> CreateAsync(Token token, PackageInfo packageInfo)
        {
            // The token and package data are sent together as one body object.
            var tokenPackageInfo = new TokenDataObject<PackageInfo>(token, packageInfo);

            return await this.PostAsync<TokenDataObject<PackageInfo>, Package>("v2/Packages/", tokenPackageInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Update a package.
        /// </summary>
        /// <param name="token">Token.</param>
        /// <param name="id">Package id.</param>
        /// <param name="packageInfo">Package info.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update(Token token, int id, PackageInfo packageInfo)
        {
            // Wait blocks until the update finishes and wraps any failure in an
            // AggregateException.
            this.UpdateAsync(token, id, packageInfo).Wait();
        }

        /// <summary>
        /// Update a package asynchronously.
        /// </summary>
        /// <param name="token">Token.</param>
        /// <param name="id">Package id.</param>
        /// <param name="packageInfo">Package info.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task UpdateAsync(Token token, int id, PackageInfo packageInfo)
        {
            var tokenPackageInfo = new TokenDataObject<PackageInfo>(token, packageInfo);

            // The id is appended to the path, so id 5 targets "v2/Packages/5".
            await this.PutAsync("v2/Packages/" + id, tokenPackageInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Delete a package.
        /// </summary>
        /// <param name="token">Token.</param>
        /// <param name="id">Package id.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Delete(Token token, int id)
        {
            this.DeleteAsync(token, id).Wait();
        }

        /// <summary>
        /// Delete a package asynchronously.
        /// </summary>
        /// <param name="token">Token.</param>
        /// <param name="id">Package id.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task DeleteAsync(Token token, int id)
        {
            // The request is disposed only after the awaited send completes, because the await
            // sits inside the using block.
            using (var request = new HttpRequestMessage(HttpMethod.Delete, "v2/Packages/" + id))
            {
                // As with GET, the token goes in the body of the DELETE request.
                request.Content = this.CreateContentWithToken(token);
                await this.SendAsyncMsg(request).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Add an application to a package.
        /// </summary>
        /// <param name="token">Token.</param>
        /// <param name="packageId">Package id.</param>
        /// <param name="appId">Application id.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddApplication(Token token, int packageId, int appId)
        {
            this.AddApplicationAsync(token, packageId, appId).Wait();
        }

        /// <summary>
        /// Add an application to a package asynchronously.
        /// </summary>
        /// <param name="token">Token.</param>
        /// <param name="packageId">Package id.</param>
        /// <param name="appId">Application id.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task AddApplicationAsync(Token token, int packageId, int appId)
        {
            // The application id goes in the query string, and only the token is sent as the body.
            // Package 3 with application 7 gives "v2/Packages/3?application_id=7".
            await this.PutAsync("v2/Packages/" + packageId + "?application_id=" + appId, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Delete an application from a package.
        /// </summary>
        /// <param name="token">Token.</param>
        /// <param name="packageId">Package id.</param>
        /// <param name="appId">Application id.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteApplication(Token token, int packageId, int appId)
        {
            this.DeleteApplicationAsync(token, packageId, appId).Wait();
        }

        /// <summary>
        /// Delete an application from a package asynchronously.
        /// </summary>
        /// <param name="token">Token.</param>
        /// <param name="packageId">Package id.</param>
        /// <param name="appId">Application id.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task DeleteApplicationAsync(Token token, int packageId, int appId)
        {
            // This uses the same path shape as adding an application, so the HTTP method alone
            // tells removal apart from addition.
            using (var request = new HttpRequestMessage(HttpMethod.Delete, "v2/Packages/" + packageId + "?application_id=" + appId))
            {
                request.Content = this.CreateContentWithToken(token);
                await this.SendAsyncMsg(request).ConfigureAwait(false);
            }
        }
    }
}
