/*
 * Wraps task and feature requests to a Novapoint service client. Each public method checks the
 * client connection, fills a command object from its arguments, and runs it through
 * NovapointClient.Instance.ProcessCommand. It then copies fields of command.Result back into ref,
 * out or pointer parameters and returns the result's error code. When the connection check fails,
 * every method except GetTasksByNetElementId returns -1 without sending anything. The feature
 * methods with data share an integer mode: modes 1 and 2 send the caller's attributes and
 * geometry, and mode 1 then writes back the object id (and, for most methods, type id and
 * version). Mode 0 replaces the caller's attributes and geometry with the result's, while any
 * other mode returns only the error code.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Cyvovo.Novapoint.Service;
using Cyvovo.Novapoint.Service.Geometry;
using Cyvovo.Novapoint.Service.Commands;
using Cyvovo.Novapoint.Service.Client;
using System.Runtime.CompilerServices;

namespace Cyvovo.Novapoint.NDAPI
{
    public partial class DCM_NDAPI
    {
        #region task handling 
        /// <summary>
        /// Looks up one task for an object id within the category that GetTaskTag maps taskCategory
        /// to. If the client is not connected, it returns -1 and leaves managedTaskType as the
        /// caller passed it. Otherwise both the task type and the error code come from the same
        /// result, so the caller should check the returned code before using managedTaskType.
        /// </summary>
        public int GetTaskWithObjectIdAsResult(int id, ref TaskType managedTaskType, DCM_NDAPI.TaskCategories taskCategory)
        {
            // -1 remains the return value only when the connection check fails.
            int out_errorCode = -1;
            if (EnsureClientConnected()) {
                var command = new GetTaskWithObjectIdAsResultCommand ();
                command.ObjectId = id;
                command.TAG = GetTaskTag (taskCategory);

                NovapointClient.Instance.ProcessCommand(command);
		        var result = command.Result;
                // The task type is overwritten with whatever the result holds, even when ErrorCode
                // reports a failure.
                managedTaskType = result.TaskTypeFound;
                out_errorCode = result.ErrorCode;
            }
            return out_errorCode;
        }

        /// <summary>
        /// Same lookup as GetTaskWithObjectIdAsResult, but it returns every matching task as a
        /// list. On a failed connection check it returns -1 before building a command, and
        /// managedTaskTypes is left untouched.
        /// </summary>
        public int GetTasksWithObjectIdAsResult(int id, ref List<TaskType> managedTaskTypes, DCM_NDAPI.TaskCategories taskCategory)
        {
            if (!EnsureClientConnected()) {
                return -1;
            }

            var command = new GetTasksWithObjectIdAsResultCommand ();
            command.ObjectId = id;
            command.TAG = GetTaskTag (taskCategory);

            NovapointClient.Instance.ProcessCommand(command);

			var result = command.Result;
			// The caller's list reference is replaced by the result's list rather than filled, so
			// a list passed in is not modified by this method.
			managedTaskTypes = result.TasksFound;
			return result.ErrorCode;
		}

		/// <summary>
		/// Finds tasks linked to a net element id. Unlike the other task methods, a failed
		/// connection check returns the error code produced by EnsureClientConnected(out errorCode)
		/// instead of a fixed -1.
		/// </summary>
		public int GetTasksByNetElementId(int refLinkId, ref List<TaskType> managedTaskTypes, DCM_NDAPI.TaskCategories taskCategory)
		{
			int errorCode;
			if (!EnsureClientConnected(out errorCode))
			{
				return errorCode;
			}

			var command = new GetTasksByNetElementIdCommand();
			command.NetElementId = refLinkId;
			command.TAG = GetTaskTag(taskCategory);

			NovapointClient.Instance.ProcessCommand(command);

			var result = command.Result;
			managedTaskTypes = result.TasksFound;
			return result.ErrorCode;
		}


		/// <summary>
		/// Asks whether a task has a CalcBasis. out_hasCalcBasis is set to false first so it is
		/// definitely assigned on every path, including a failed connection check, where -1 is
		/// returned.
		/// </summary>
		public int TaskHasCalcBasis(string taskGUID, out bool out_hasCalcBasis)
		{
			int out_errorCode = -1;
			out_hasCalcBasis = false;
            if (EnsureClientConnected()){
		        var command = new TaskHasCalcBasisCommand ();
		        // The string returned by SelectActiveTaskGUID is parsed here. The Guid constructor
		        // throws FormatException for text not in a GUID format and ArgumentNullException
		        // for null, and nothing in this method catches either.
		        Guid TaskGUID = new Guid (SelectActiveTaskGUID (taskGUID));
		        command.TaskGUID = TaskGUID;

		        NovapointClient.Instance.ProcessCommand (command);
                var result = command.Result;
                out_hasCalcBasis = result.HasCalcBasis;
                out_errorCode = result.ErrorCode;
            }

            return out_errorCode;
		}

        /// <summary>
        /// Lists a task's result features as pairs of a string key with a list of integer ids,
        /// using the named query; inQuery defaults to "GetEndResultFeatures". When the connection
        /// check fails, out_features is null and -1 is returned, so callers must test the code
        /// before iterating.
        /// </summary>
        public int GetTaskResultFeatureIdsAndGeometryTypes(System.Guid taskGuid, out List<KeyValuePair<string, List<int>>> out_features, string inQuery = "GetEndResultFeatures")
		{
			int result = -1;
			out_features = null;
			if (EnsureClientConnected()){
		        var command = new GetTaskResultFeatureIdsCommand ();
			    // taskGuid is used as given here, not passed through SelectActiveTaskGUID as the
			    // string-based methods do.
			    command.TaskGUID = taskGuid;
			    command.QueryName = inQuery;

		        NovapointClient.Instance.ProcessCommand (command);
                var res = command.Result;
                out_features = res.FeatureIds;
                // The error code is returned as received; out_features has already been set from
                // the result regardless of its value.
                result = res.ErrorCode;
            }
            return result;
		}
        #endregion

        #region Feature access
        /// <summary>
        /// Sends or reads a surface boundary feature for a task, steered by mode. in_out_objectID
        /// is dereferenced on every connected call, so it must point to valid memory; in_out_typeID
        /// and in_out_version are only written when mode is 1. Example: mode 0 with
        /// *in_out_objectID = 42 sends id 42 and replaces both lists with the result's, while mode
        /// 2 sends the lists and gives back only the error code.
        /// </summary>
        public unsafe int SurfaceBoundaryFeature(int mode, [In] string taskGuid64,
                              [In, Out] int* in_out_objectID,
                              [In, Out] int* in_out_typeID,
                              [In, Out] int* in_out_version,
                              [In, Out] ref List<KeyValuePair<string, string>> in_out_attributes,
                              [In, Out] ref List<SurfaceBoundary> in_out_surfaceBoundaries, int updateMode)
        {
            int out_errorCode = -1;
            if (EnsureClientConnected()){
                var command = new SurfaceBoundaryFeatureCommand ();
		        command.Mode = mode;

		        Guid TaskGUID = new Guid (SelectActiveTaskGUID (taskGuid64));
		        command.TaskGUID = TaskGUID;

		        // The int id is widened to long for the command; reading the result back casts it
		        // to int again.
		        command.ObjectId = (long)*in_out_objectID;
		        command.UpdateMode = updateMode;
                // Attributes and boundaries are attached only in modes 1 and 2; in mode 0 the
                // command carries just the id, task GUID and update mode.
                if (mode == 1 || mode == 2)
                {
                    command.Attributes = in_out_attributes;
                    command.SurfaceBoundaries = in_out_surfaceBoundaries;
                }

                NovapointClient.Instance.ProcessCommand(command);
                var result = command.Result;

                // Mode 2 matches neither branch, so every in/out parameter stays as passed and
                // only the error code reflects the call.
                if (mode == 1)
                {
                    *in_out_objectID = (int)result.ObjectId;
                    *in_out_typeID = (int)result.TypeId;
                    *in_out_version = (int)result.Version;
                }
                else if (mode == 0)
                {
                    in_out_attributes = result.Attributes;
                    in_out_surfaceBoundaries = result.SurfaceBoundaries;
                }
                out_errorCode = result.ErrorCode;
            }
            return out_errorCode;
        }//SurfaceBoundaryFeature

        /// <summary>
        /// Curve counterpart of SurfaceBoundaryFeature, with an extra DBGUID argument and a single
        /// Polyline as geometry. The mode handling and the write-back of id, type and version in
        /// mode 1 are the same.
        /// </summary>
        public unsafe int CurveFeature(int mode, [In] string taskGuid64, [In] string DBGUID,
                                    [In, Out] int* in_out_objectID,
                                    [In, Out] int* in_out_typeID,
                                    [In, Out] int* in_out_version,
                                    [In, Out] ref List<KeyValuePair<string, string>> in_out_attributes,
                                    [In, Out] ref Polyline in_out_curveGeometry, int updateMode)
        {
            int out_errorCode = -1;
            if (EnsureClientConnected()){
                var command = new CurveFeatureCommand ();
		        command.Mode = mode;

		        Guid TaskGUID = new Guid (SelectActiveTaskGUID (taskGuid64));
		        command.TaskGUID = TaskGUID;
		        Guid dbGuid;
                // A null or empty DBGUID is sent as Guid.Empty. Any other text must parse as a
                // GUID, or the constructor throws before anything is sent.
                if (String.IsNullOrEmpty(DBGUID))
                    dbGuid = System.Guid.Empty;
                else
                    dbGuid = new Guid(DBGUID);
                command.DBGUID = dbGuid;

                command.ObjectId = (long)*in_out_objectID;
		        command.UpdateMode = updateMode;
                if( mode == 1 || mode == 2){
                    command.Attributes = in_out_attributes;
                    command.Polyline = in_out_curveGeometry;
                }

                NovapointClient.Instance.ProcessCommand(command);
                var result = command.Result;

		        if (mode == 1)
		        {
                    *in_out_objectID = (int)result.ObjectId;
			        *in_out_typeID = (int)result.TypeId;
			        *in_out_version = (int)result.Version;
		        }
                else if (mode == 0)
                {
                    in_out_attributes = result.Attributes;
                    in_out_curveGeometry = result.Polyline;
                }
                out_errorCode = result.ErrorCode;
            }
            return out_errorCode;
        }//CurveFeature       

        /// <summary>
        /// Handles a TIN surface patch made of an outer boundary, a vertex list and an integer
        /// index list, plus attributes. The index list is passed on as given and returned as
        /// received.
        /// </summary>
        public unsafe int TinSurfacePatchFeature(int mode, [In] string taskGuid64,
                    [In, Out] int* in_out_objectID,
                    [In, Out] int* in_out_typeID,
                    [In, Out] int* in_out_version,
                    [In, Out] ref List<KeyValuePair<string,string>> in_out_attributes,
                    [In, Out] ref List<Point> in_out_boundary,
                    [In, Out] ref List<Point> in_out_vertexes,
                    [In, Out] ref List<int> in_out_index, int updateMode)
        {
            int out_errorCode = -1;
            if (EnsureClientConnected()){
                var command = new TinSurfacePatchFeatureCommand ();
                command.Mode = mode;

		        Guid TaskGUID = new Guid (SelectActiveTaskGUID (taskGuid64));
		        command.TaskGUID = TaskGUID;

		        command.ObjectId = (long)*in_out_objectID;
		        command.UpdateMode = updateMode;
		        // All four lists travel together in modes 1 and 2. In mode 0 all four are replaced
		        // from the same result.
		        if (mode == 1 || mode == 2) {
                    command.Attributes = in_out_attributes;
                    command.Boundary = in_out_boundary;
                    command.Vertexes = in_out_vertexes;
			        command.Index = in_out_index;
		        }

                NovapointClient.Instance.ProcessCommand(command);
                var result = command.Result;

		        if (mode == 1) {
			        *in_out_objectID = (int)result.ObjectId;
			        *in_out_typeID = (int)result.TypeId;
			        *in_out_version = (int)result.Version;
		        } else if (mode == 0) {
                    in_out_attributes = result.Attributes;
			        in_out_boundary = result.Boundary;
			        in_out_vertexes = result.Vertexes;
			        in_out_index = result.Index;
		        }
                out_errorCode = result.ErrorCode;
            }
            return out_errorCode;
        }
        /// <summary>
        /// Like TinSurfacePatchFeature, but the geometry is a list of TinSurfaceWithInnerBoundaries
        /// items sent and received as one list. Mode handling is the same, including the id, type
        /// and version write-back in mode 1.
        /// </summary>
        public unsafe int MultiSurfaceTinPatchFeature(int mode, [In] string taskGuid64,
                    [In, Out] int* in_out_objectID,
                    [In, Out] int* in_out_typeID,
                    [In, Out] int* in_out_version,
                    [In, Out] ref List<KeyValuePair<string,string>> in_out_attributes,
                    [In, Out] ref List<TinSurfaceWithInnerBoundaries> in_out_tinSurfaces, int updateMode)
        {
            int out_errorCode = -1;
            if (EnsureClientConnected()){
                var command = new MultiSurfaceTinPatchFeatureCommand ();
                command.Mode = mode;

		        Guid TaskGUID = new Guid (SelectActiveTaskGUID (taskGuid64));
		        command.TaskGUID = TaskGUID;

		        command.ObjectId = (long)*in_out_objectID;
		        command.UpdateMode = updateMode;
		        if (mode == 1 || mode == 2)
		        {
			        command.Attributes = in_out_attributes;
                    command.TinSurfacePatches = in_out_tinSurfaces;
		        }

                NovapointClient.Instance.ProcessCommand(command);
                var result = command.Result;

		        if (mode == 1) {
                    *in_out_objectID = (int)result.ObjectId;
			        *in_out_typeID = (int)result.TypeId;
			        *in_out_version = (int)result.Version;
		        } else if (mode == 0) {
                    in_out_attributes = result.Attributes;
			        in_out_tinSurfaces = result.TinSurfacePatches;
		        }
                out_errorCode = result.ErrorCode;
            }
            return out_errorCode;
        }
        /// <summary>
        /// Uses the same TinSurfacePatchFeatureCommand as TinSurfacePatchFeature and additionally
        /// carries inner boundaries as a list of point lists. It takes no type or version pointers,
        /// so mode 1 writes back only the object id.
        /// </summary>
        public unsafe int TinSurfaceFeature(int mode, [In] string taskGuid64,
                                     [In, Out] int* in_out_objectID,
                                     [In, Out] ref List<KeyValuePair<string, string>> in_out_attributes,
                                     [In, Out] ref List<Point> in_out_boundary,
                                     [In, Out] ref List<List<Point>> in_out_inner_boundaries,
                                     [In, Out] ref List<Point> in_out_vertexes,
                                     [In, Out] ref List<int> in_out_index, int updateMode)
        {
            int out_errorCode = -1;
            if (EnsureClientConnected()){
                var command = new TinSurfacePatchFeatureCommand ();
                command.Mode = mode;

		        Guid TaskGUID = new Guid (SelectActiveTaskGUID (taskGuid64));
		        command.TaskGUID = TaskGUID;

		        command.ObjectId = (long)*in_out_objectID;
		        command.UpdateMode = updateMode;
		        if (mode == 1 || mode == 2) {
			        command.Attributes = in_out_attributes;
			        command.Boundary = in_out_boundary;
			        // InnerBoundaries is the only command field this method sets beyond what
			        // TinSurfacePatchFeature sends.
			        command.InnerBoundaries = in_out_inner_boundaries;
			        command.Vertexes = in_out_vertexes;
			        command.Index = in_out_index;
		        }

                NovapointClient.Instance.ProcessCommand(command);
                var result = command.Result;

		        if (mode == 1) {
                    *in_out_objectID = (int)result.ObjectId;
		        } else if (mode == 0) {
			        in_out_attributes = result.Attributes;
			        in_out_boundary = result.Boundary;
			        in_out_inner_boundaries = result.InnerBoundaries;		
			        in_out_vertexes = result.Vertexes;
			        in_out_index = result.Index;
		        }
                out_errorCode = result.ErrorCode;
            }
            return out_errorCode;
        }
        /// <summary>
        /// Sends or reads a corridor volume as two surfaces, TopSurface and BottomSurface, each
        /// with a boundary, vertices and indexes. legacyType goes into command.LagacyType on every
        /// call, whatever the mode. Mode 1 writes back only the object id, even though type and
        /// version pointers are accepted.
        /// </summary>
        public unsafe int CorridorVolumeFeature(int mode, [In] Service.Geometry.LegacyType legacyType,
                                         [In] string taskGuid64,
                                         [In, Out] int* in_out_objectID,
                                         [In, Out] int* in_out_typeID,
                                         [In, Out] int* in_out_version,
                                         [In, Out] ref List<KeyValuePair<string,string>> in_out_attributes,
                                         [In, Out] ref List<Point> in_out_topBoundary,
                                         [In, Out] ref List<Point> in_out_bottomBoundary,
                                         [In, Out] ref List<Point> in_out_topvertexes,
                                         [In, Out] ref List<Point> in_out_topVertexes,
                                         [In, Out] ref List<int> in_out_topIndex,
                                         [In, Out] ref List<int> in_out_bottomIndex, int updateMode)
        {
            int out_errorCode = -1;
            if (EnsureClientConnected()){
                var command = new CorridorFeatureCommand ();
                command.Mode = mode;

                Guid TaskGUID = new Guid (SelectActiveTaskGUID (taskGuid64));
		        command.TaskGUID = TaskGUID;
		        command.ObjectId = (long)*in_out_objectID;
		        command.UpdateMode = updateMode;
		        command.LagacyType = legacyType;
		        if (mode == 1 || mode == 2) {
			        command.Attributes = in_out_attributes;
			        // Mapping is by position: in_out_topvertexes feeds TopSurface.Vertices and
			        // in_out_topVertexes feeds BottomSurface.Vertices. The two similarly named
			        // parameters must therefore receive top and bottom vertices in that order.
			        command.TopSurface.Boundary = in_out_topBoundary;
			        command.TopSurface.Vertices = in_out_topvertexes;
			        command.TopSurface.Indexes = in_out_topIndex;
			        command.BottomSurface.Boundary = in_out_bottomBoundary;
			        command.BottomSurface.Vertices = in_out_topVertexes;
			        command.BottomSurface.Indexes = in_out_bottomIndex;
		        }

                NovapointClient.Instance.ProcessCommand(command);
                var result = command.Result;

		        if (mode == 1) {
			        *in_out_objectID = (int)result.ObjectId;
		        } else if (mode == 0) {
			        in_out_attributes = result.Attributes;
			        // Mode 0 reads back with the same mapping, so the bottom surface's vertices
			        // land in in_out_topVertexes.
			        in_out_topBoundary = result.TopSurface.Boundary;
			        in_out_topvertexes = result.TopSurface.Vertices;
			        in_out_topIndex = result.TopSurface.Indexes;
			        in_out_bottomBoundary = result.BottomSurface.Boundary;
			        in_out_topVertexes = result.BottomSurface.Vertices;
			        in_out_bottomIndex = result.BottomSurface.Indexes;
		        }
                out_errorCode = result.ErrorCode;
            }
            return out_errorCode;
        }
        /// <summary>
        /// Runs a design-shape command for a task with only a mode and a task GUID. No feature data
        /// is sent or returned, only the error code.
        /// </summary>
        public int DesignShapeFeatures(int mode, [In] string taskGuid64){
            int out_errorCode = -1;
            if (EnsureClientConnected()){
                var command = new DesignShapeFeaturesCommand ();
                command.Mode = mode;

		        Guid TaskGUID = new Guid (SelectActiveTaskGUID (taskGuid64));
		        command.TaskGUID = TaskGUID;

                NovapointClient.Instance.ProcessCommand(command);
                out_errorCode = command.Result.ErrorCode;
            }
            return out_errorCode;
        }

        /// <summary>
        /// Sends or reads an annotation feature. Its text, font, size, placement and leader values
        /// travel in a DCM_ManagedAnnotationData passed by ref, with attributes in a separate list;
        /// DBGUID and mode are handled as in CurveFeature.
        /// </summary>
        public unsafe int AnnotationFeature(int mode, [In] string taskGuid64, [In] string DBGUID,
                                    [In, Out] int* in_out_objectID,
                                    [In, Out] int* in_out_typeID,
                                    [In, Out] int* in_out_version,
                                    [In, Out] ref List<KeyValuePair<string, string>> in_out_attributes,
                                    [In, Out] ref DCM_ManagedAnnotationData in_out_data, int updateMode)
        {
            int out_errorCode = -1;
            if (EnsureClientConnected()){
                var command = new AnnotationFeatureCommand ();
		        command.Mode = mode;

		        Guid TaskGUID = new Guid (SelectActiveTaskGUID (taskGuid64));
		        command.TaskGUID = TaskGUID;

                Guid dbGuid;
                if (String.IsNullOrEmpty(DBGUID))
                    dbGuid = System.Guid.Empty;
                else
                    dbGuid = new Guid(DBGUID);
                command.DBGUID = dbGuid;
                command.ObjectId = (long)*in_out_objectID;
		        command.UpdateMode = updateMode;
		        if (mode == 1 || mode == 2) {
			        // Each field is copied into the command one by one. ReferencePoint goes to
			        // RepresentationPoint and CurveGeometry to Polyline; these are the only pairs
			        // whose names differ between the two sides.
			        command.TextList = in_out_data.TextList;
			        command.Font = in_out_data.Font;
			        command.Height = in_out_data.Height;
			        command.Width = in_out_data.Width;
			        command.Blocking = in_out_data.Blocking;
			        command.ShiftSet = in_out_data.ShiftSet;
			        command.ReferenceScale = in_out_data.ReferenceScale;
			        command.AnnotationOn = in_out_data.AnnotationOn;
			        command.SymbolMode = in_out_data.SymbolMode;
			        command.TextRefX = in_out_data.TextRefX;
			        command.TextRefY = in_out_data.TextRefY;
                    command.RepresentationPoint = in_out_data.ReferencePoint;
                    command.InsertionPoints = in_out_data.InsertionPoints;
                    command.Polyline = in_out_data.CurveGeometry;
                    command.Leader = in_out_data.Leader;
                    command.Attributes = in_out_attributes;
		        }

                NovapointClient.Instance.ProcessCommand(command);
                var result = command.Result;

                if (mode == 1)
                {
                    *in_out_objectID = (int)result.ObjectId;
                    *in_out_typeID = (int)result.TypeId;
                    *in_out_version = (int)result.Version;
                }
                else if (mode == 0)
                {
                    // Mode 0 copies every field back with the same pairing, so a field added in
                    // one direction must also be added in the other.
                    in_out_data.TextList = result.TextList;
                    in_out_data.Font = result.Font;
                    in_out_data.Height = result.Height;
                    in_out_data.Width = result.Width;
                    in_out_data.Blocking = result.Blocking;
                    in_out_data.ShiftSet = result.ShiftSet;
                    in_out_data.ReferenceScale = result.ReferenceScale;
                    in_out_data.AnnotationOn = result.AnnotationOn;
                    in_out_data.SymbolMode = result.SymbolMode;
                    in_out_data.TextRefX = result.TextRefX;
                    in_out_data.TextRefY = result.TextRefY;
                    in_out_data.ReferencePoint = result.RepresentationPoint;
                    in_out_data.InsertionPoints = result.InsertionPoints;
                    in_out_data.CurveGeometry = result.Polyline;
                    in_out_data.Leader = result.Leader;
                    in_out_attributes = result.Attributes;
                }
                out_errorCode = result.ErrorCode;
            }
            return out_errorCode;
        }

        /// <summary>
        /// Point feature whose geometry is one Point, sent as InsertionPoint. DBGUID and mode are
        /// handled as in CurveFeature.
        /// </summary>
        public unsafe int PointFeature(int mode, [In] string taskGuid64, [In] string DBGUID,
                                     [In, Out] int* in_out_objectID,
                                     [In, Out] int* in_out_typeID,
                                     [In, Out] int* in_out_version,
                                     [In, Out] ref List<KeyValuePair<string, string>> in_out_attributes,
                                     [In, Out] ref Point in_out_representationPoint, int updateMode)
        {
            int out_errorCode = -1;
            if (EnsureClientConnected()){
                var command = new PointFeatureCommand ();
                command.Mode = mode;
    
	            Guid TaskGUID = new Guid (SelectActiveTaskGUID (taskGuid64));
		        command.TaskGUID = TaskGUID;
                Guid dbGuid;
                if (String.IsNullOrEmpty(DBGUID))
                    dbGuid = System.Guid.Empty;
                else
                    dbGuid = new Guid(DBGUID);
                command.DBGUID = dbGuid;

                command.ObjectId = (long)*in_out_objectID;
		        command.UpdateMode = updateMode;
		        if (mode == 1 || mode == 2) {
                    command.Attributes = in_out_attributes;
                    command.InsertionPoint = in_out_representationPoint;
		        }

                NovapointClient.Instance.ProcessCommand(command);
                var result = command.Result;

		        if (mode == 1) {
			        *in_out_objectID = (int)result.ObjectId;
			        *in_out_typeID = (int)result.TypeId;
			        *in_out_version = (int)result.Version;
		        } else if (mode == 0) {
			        in_out_attributes = result.Attributes;
			        // The result's InsertionPoint replaces in_out_representationPoint; the
			        // parameter and the command field are different names for the same value.
			        in_out_representationPoint = result.InsertionPoint;
		        }

                out_errorCode = result.ErrorCode;
            }
            return out_errorCode;
        }

		/// <summary>
		/// Linestring feature whose geometry is a vertex list. The vertexes parameter is sent in
		/// modes 1 and 2 and replaced from the result only in mode 0.
		/// </summary>
		public unsafe int LinestringFeature(int mode, [In] string taskGuid64, [In] string DBGUID,
                                     [In, Out] int* in_out_objectID,
                                     [In, Out] int* in_out_typeID,
                                     [In, Out] int* in_out_version,
                                     [In, Out] ref List<KeyValuePair<string, string>> in_out_attributes,
                                     [In, Out] ref List<Point> vertexes, int updateMode)
		{
            int out_errorCode = -1;
            if (EnsureClientConnected()){
                var command = new LinestringFeatureCommand ();
                command.Mode = mode;
    
	            Guid TaskGUID = new Guid (SelectActiveTaskGUID (taskGuid64));
		        command.TaskGUID = TaskGUID;
                Guid dbGuid;
                if (String.IsNullOrEmpty(DBGUID))
                    dbGuid = System.Guid.Empty;
                else
                    dbGuid = new Guid(DBGUID);
                command.DBGUID = dbGuid;

                command.ObjectId = (long)*in_out_objectID;
		        command.UpdateMode = updateMode;
		        if (mode == 1 || mode == 2) {
                    command.Attributes = in_out_attributes;
                    command.Vertexes = vertexes;
		        }
		
                NovapointClient.Instance.ProcessCommand(command);
                var result = command.Result;

		        if (mode == 1) {
                    *in_out_objectID = (int)result.ObjectId;
			        *in_out_typeID = (int)result.TypeId;
			        *in_out_version = (int)result.Version;
		        } else if (mode == 0) {
			        in_out_attributes = result.Attributes;
			        vertexes = result.Vertexes;
		        }
                out_errorCode = result.ErrorCode;
            }
            return out_errorCode;
		}// LinestringFeature
        #endregion
    }
}
