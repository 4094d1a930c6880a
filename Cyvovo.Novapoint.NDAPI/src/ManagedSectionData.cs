/*
 * Describes a named section as a list of items plus a min and max point. The section creates its
 * list and points up front, while each item leaves its polygon, curve and point null.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using Cyvovo.Novapoint.Service;

namespace Cyvovo.Novapoint.NDAPI
{
    public class DCM_ManagedSectionDataItem
    {
        public string FeatureId;
        public string DrawingRule;
        public List<Point> SectionPolygon;
        public Polyline SectionCurve;
        public Point SectionPoint;
        public DCM_ManagedSectionDataItem()
        {
            string s = "";
            FeatureId = s;
            DrawingRule = s;
            // These geometry fields stay null until a caller sets them, so code reading an item
            // must check each one for null before use.
            SectionPolygon = null;
            SectionCurve = null;
            SectionPoint = null;
        }
    }
    public class DCM_ManagedSectionData
    {
        public string SectionName;
        public string BaseLineID;
        public List<DCM_ManagedSectionDataItem> Items;
        public Point MinPoint;
        public Point MaxPoint;

        public DCM_ManagedSectionData()
        {
            string s = "";
            SectionName = s;
            BaseLineID = s;
            Items = new List<DCM_ManagedSectionDataItem>();
            MinPoint = new Point();
            MaxPoint = new Point();
        }
    }
}
