/*
 * Carries an area as one outer boundary polyline plus any number of inner ones, all created empty
 * rather than left null.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using Cyvovo.Novapoint.Service;

namespace Cyvovo.Novapoint.NDAPI
{
    public class DCM_ManagedRoadmarkingData
    {
        public Polyline OuterBoundary;
        public List<Polyline> InnerBoundary;

        public DCM_ManagedRoadmarkingData()
        {
            OuterBoundary = new Polyline();
            InnerBoundary = new List<Polyline>();
        }
    }
}
