// Stand-in for enumerations of the Revit API (RevitAPI.dll, Autodesk.Revit.DB) that this repository names; the
// numeric values are the stand-in's own.
namespace Autodesk.Revit.DB
{
    public enum BuiltInCategory : long
    {
        INVALID = -1,
        OST_Walls = -2000011, OST_Floors = -2000032, OST_Roofs = -2000035, OST_Doors = -2000023, OST_Windows = -2000014,
        OST_GenericModel = -2000151, OST_StructuralColumns = -2001330, OST_StructuralFraming = -2001320, OST_Columns = -2000100,
        OST_Levels = -2000240, OST_Grids = -2000220, OST_Views = -2000279, OST_Sheets = -2003100, OST_Viewports = -2000510,
        OST_TitleBlocks = -2000280, OST_Rooms = -2000160, OST_RoomTags = -2000480, OST_Areas = -2003200, OST_AreaTags = -2000485,
        OST_MEPSpaces = -2003600, OST_MEPSpaceTags = -2003599, OST_Lines = -2000051, OST_RvtLinks = -2001352,
        OST_Topography = -2001340, OST_Site = -2001260, OST_Furniture = -2000080, OST_Materials = -2000700,
        OST_ProjectBasePoint = -2001271, OST_SharedBasePoint = -2001272,
    }

    public enum BuiltInParameter : long
    {
        INVALID = -1,
        ELEM_PARTITION_PARAM = -1002109, VIEWS_ON_SHEET = -1005500, VIEWS_ON_SHEET_DEPENDENT = -1005501, VIEW_DISCIPLINE = -1005112,
        VIEW_PHASE = -1012102, WALL_KEY_REF_PARAM = -1001204, ALL_MODEL_MARK = -1001203, ALL_MODEL_INSTANCE_COMMENTS = -1010106,
        ELEM_TYPE_PARAM = -1002052, LEVEL_PARAM = -1002063, VIEW_NAME = -1005000, SHEET_NUMBER = -1007401, SHEET_NAME = -1007400,
        FLOOR_HEIGHTABOVELEVEL_PARAM = -1001529, HOST_AREA_COMPUTED = -1012805, HOST_VOLUME_COMPUTED = -1012806,
    }

    public enum CategoryType { Invalid, Model, Annotation, Internal, AnalyticalModel }
    public enum ViewType { Undefined, FloorPlan, EngineeringPlan, AreaPlan, CeilingPlan, Elevation, Section, Detail, ThreeD, Schedule, DraftingView, DrawingSheet, Legend, Report, ProjectBrowser, SystemBrowser, CostReport, LoadsReport, PresureLossReport, ColumnSchedule, PanelSchedule, Walkthrough, Rendering, Internal }
    public enum ViewFamily { Invalid, ThreeDimensional, Walkthrough, ImageView, Schedule, CostReport, LoadsReport, PressureLossReport, PanelSchedule, GraphicalColumnSchedule, StructuralPlan, Elevation, Section, Detail, FloorPlan, CeilingPlan, AreaPlan, Drafting, Sheet, Legend }
    public enum ViewDetailLevel { Undefined, Coarse, Medium, Fine }
    public enum DisplayStyle { Undefined, Wireframe, HLR, Shading, ShadingWithEdges, Rendering, Realistic, FlatColors, RealisticWithEdges }
    public enum ViewDiscipline { Architectural = 1, Structural = 2, Mechanical = 4, Electrical = 8, Plumbing = 16, Coordination = 4095 }
    public enum WallLocationLine { WallCenterline, CoreCenterline, FinishFaceExterior, FinishFaceInterior, CoreExterior, CoreInterior }
    public enum CurveElementType { Invalid, ModelCurve, DetailCurve, SymbolicCurve, ReferenceLine, CurveByPoints, SketchCurve, RoomSeparation, AreaSeparation, SpaceSeparation, Insulation, RepeatingDetail, RevisionCloud }
    public enum ElementOnPhaseStatus { None, Past, Existing, Demolished, New, Future, Temporary }
    public enum PhaseStatus { None = 0, Existing = 1, Demolished = 2, New = 3, Temporary = 4 }
    public enum BrowserOrganizationType { Views, Sheets, Schedules, Sheet = Sheets, Families }
    public enum ChangePriority { Annotations, Views, Structure, FloorsRoofsStructuralWalls, GridsLevelsReferencePlanes, MEPAccessoriesFittingsSegmentsWires, MEPCalculations, MEPFixtures, MEPSystems, RoomsSpacesZones, DoorsOpeningsWindows, InteriorWalls, Rebar, Connections, FreeStandingComponents, Massing }
    /// <summary>
    /// This stub defines only six groups, all for view and sheet types; Revit's ElementTypeGroup
    /// has many more, such as the groups for wall and floor types, which do not exist here.
    /// </summary>
    public enum ElementTypeGroup { ViewTypeFloorPlan, ViewTypeCeilingPlan, ViewType3D, ViewTypeSection, ViewTypeElevation, ViewTypeSheet }
    public enum BuiltInWorkset { Architecture }
    public enum FailureSeverity { None, Warning, Error, DocumentCorruption }
    public enum FailureProcessingResult { Continue, ProceedWithCommit, ProceedWithRollBack, WaitForUserInput }
    public enum FailureResolutionType { Invalid, Default, MoveElements, DeleteElements, FixElements, DetachElements, SetValue, UnlockConstraints, SkipElements, SaveDocument, ShowElements, CreateElements, QuitEditMode, Others }
}
