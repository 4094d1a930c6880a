/*
 * Wraps a group number, feature code, geometry type id and point list behind properties. Only the
 * point list has any logic, because the stored list may be null.
 */
using System.Collections.Generic;
using Cyvovo.Novapoint.Service;

namespace Cyvovo.Novapoint.NDAPI
{
    public class ObjectInfo
    {
        private int m_groupNo;
        private List<Point> m_pointList;
        private int m_featureCode;
        private int m_geometryTypeId;

        /// <summary>
        /// Creates a new instance of ObjectInfo
        /// </summary>
        public ObjectInfo()
        {
            m_pointList = null;
        }

        public int GroupNo
        {
            get
            {
                return m_groupNo;
            }
            set
            {
                m_groupNo = value;
            }
        }
        public List<Point> Points
        {
            get
            {
                // When no list has been set, or null was set, each call returns a new empty list
                // that is not stored, so points added to it are lost. Once a list is set, the
                // stored list itself is returned and changes to it persist.
                List<Point> points;
                if (m_pointList != null)
                {
                    points = m_pointList;
                }
                else
                {
                    points = new List<Point>();
                }
                return points;
            }
            set
            {
                m_pointList = value;
            }
        }
        public int FeatureCode
        {
            get
            {
                return m_featureCode;
            }
            set
            {
                m_featureCode = value;
            }
        }
        public int GeometryTypeID
        {
            get
            {
                return m_geometryTypeId;
            }
            set
            {
                m_geometryTypeId = value;
            }
        }
    }
}
