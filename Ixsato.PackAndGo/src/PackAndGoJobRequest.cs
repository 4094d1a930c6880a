/*
 * Holds one pack-and-go job request: a selection flag and the publisher job item chosen by
 * PackAndGoCore. Results always returns a new empty list.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Ixsato.PackAndGo.Properties;
using VPCC = Ixsato.VaultPublisherConfiguration;

namespace Ixsato.PackAndGo
{
    internal class PackAndGoJobRequest
    {
        public PackAndGoJobRequest()
        {
            // New requests start selected.
            Checked = true;
        }
        private List<VPCC.ResultItem> GetResults()
        {
            try
            {
                List<VPCC.ResultItem> retval = new List<VPCC.ResultItem>();
                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorWhileGettingListOfResults, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        internal bool Checked { get; set; }
        internal VPCC.CentralConfig.PublisherJobItem PublisherJob { get; set; }
        internal List<VPCC.ResultItem> Results
        {
            get { return GetResults(); }
        }

    }
}
