/*
 * Holds the settings and geometry of one annotation as public fields. The constructor gives each
 * list, point and polyline a new object, so none of them starts out null, and callers then set or
 * append to the fields directly.
 */
using System.Collections.Generic;
using Cyvovo.Novapoint.Service;
using Cyvovo.Novapoint.Service.Commands;

namespace Cyvovo.Novapoint.NDAPI
{
    public class DCM_ManagedAnnotationData
    {
        public List<string> TextList;
        public string Font;
        public double Height;
        public double Width;
        public int Blocking;
        public double Shift;
        public int ReferenceScale;
        public bool AnnotationOn;
        public bool SymbolMode;
        public HorizontalAlignment TextRefX;
        public VerticalAlignment TextRefY;
        public List<double> ShiftSet;
        public Point ReferencePoint;
        public List<Point> InsertionPoints;
        public Polyline CurveGeometry;
        public Polyline Leader;

        public DCM_ManagedAnnotationData()
        {
            TextList = new List<string>();
            Font = "";
            Height = 1.0;
            Width = 1.0;
            Blocking = 1;
            // Shift is not assigned and so stays at the double default of 0, while Height, Width,
            // Blocking and ReferenceScale all start at 1.
            ReferenceScale = 1;
            AnnotationOn = true;
            SymbolMode = true;
            TextRefX = HorizontalAlignment.HsAlignLeft;
            TextRefY = VerticalAlignment.VsAlignBottomLineTop;
            ShiftSet = new List<double>();
            ReferencePoint = new Point();
            InsertionPoints = new List<Point>();
            CurveGeometry = new Polyline();
            Leader = new Polyline();
        }
    }
}
