/*
 * Forwards feature requests from a caller that holds raw pointers and ref lists to the shared
 * NovapointClient command client, and maps task categories between two enum types. Each request
 * method first checks the client connection, then fills a new command with the task id and, for
 * features, the database and object ids. Caller data is copied into the command only in modes 1
 * and 2. After ProcessCommand returns, command.Result is read and the caller's arguments are
 * updated according to the mode. Mode 1 writes object, type and version back through the pointers,
 * mode 0 replaces the caller's lists and geometry with the result's, and any other mode changes
 * only the returned error code. The category mappers and Guid helpers are static and share no
 * state with the request methods.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Cyvovo.Novapoint.NDAPI.DTMMerger;
using Cyvovo.Novapoint.NDAPI.NDDesktopService;
using Cyvovo.Novapoint.Novapoint.NDDesktop;
using Cyvovo.Novapoint.Novapoint.NDServer;
using Cyvovo.Novapoint.NovaproAPI;
using Cyvovo.Novapoint.Service;
using Cyvovo.Novapoint.Service.Client;
using Cyvovo.Novapoint.Service.Commands;
using static Cyvovo.Novapoint.NDAPI.DCM_NDAPI;

namespace Cyvovo.Novapoint.NDAPI
{
    public partial class DCM_NDAPI
    {
        /// <summary>
        /// Executes the extrusion solid feature.
        /// </summary>
        /// <param name="mode">Point mode.</param>
        /// <param name="taskGuid64">Task guid in 64base string.</param>.
        /// <param name="DBGUID">Database guid.</param>.
        /// <param name="in_objectID">Task object ID.</param>.
        /// <param name="in_typeID">Task type ID.</param>.
        /// <param name="in_version">Task version.</param>.
        /// <param name="in_attributes">List of attributes.</param> 
        /// <param name="in_innerSectionExtrusion">List of points.</param>
        /// <param name="in_outerSectionExtrusion">List of points.</param>
        /// <returns>A NovapointError.</returns>
        public unsafe int ExtrusionSolidFeature(int mode,
                                         [In] string taskGuid64,
                                         [In] string DBGUID,
                                         [In][Out] int* in_out_objectID,
                                         [In][Out] int* in_out_typeID,
                                         [In][Out] int* in_out_version,
                                         [In][Out] ref List<KeyValuePair<string, string>> in_out_attributes,
                                         [In][Out] ref ExtrusionInfo in_out_innerSectionExtrusion,
                                         [In][Out] ref ExtrusionInfo in_out_outerSectionExtrusion,
                                         int updateMode)
        {
            // -1 is what the caller gets when the connection check fails; in that case no command
            // is built or sent, and none of the pointers or ref arguments are read or written.
            int return_error = -1;
            if (EnsureClientConnected())
            {
                var command = new ExtrusionSolidFeatureCommand();
                command.Mode = mode;
                // The incoming task id is passed through SelectActiveTaskGUID before it is parsed.
                // Whatever string comes back must be in a form the Guid constructor accepts,
                // otherwise the constructor throws and the caller gets an exception instead of an
                // error code.
                command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGuid64));

                Guid databaseId;
                // A null or empty DBGUID becomes Guid.Empty without a parse attempt. Any other
                // value must be a valid Guid string, or the constructor throws before the command
                // is sent.
                databaseId = string.IsNullOrEmpty(DBGUID) ? Guid.Empty : new Guid(DBGUID);
                command.DBGUID = databaseId;

                // The object id is read through the pointer in every mode, including mode 0 and
                // modes outside 0 to 2 that never write it back. The pointer must therefore point
                // to readable memory on every call, not only when identifiers are expected back.
                command.ObjectId = *in_out_objectID;
                command.UpdateMode = updateMode;

                // Attributes and the inner and outer section extrusions are sent only in modes 1
                // and 2. In any other mode these command properties keep whatever the new command
                // starts with. The caller's list and extrusion objects are assigned by reference
                // here, not copied element by element.
                if (1 == mode || 2 == mode)
                {
                    command.Attributes = in_out_attributes;

                    command.InnerShellExtrusion = in_out_innerSectionExtrusion;
                    command.OuterShellExtrusion = in_out_outerSectionExtrusion;
                }

                // command.Result is read straight after this call, so the method relies on
                // ProcessCommand having filled in the result by the time it returns.
                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;

                // Mode 1 is the only mode that writes through the three pointers. The type and
                // version pointers are never read, only written, so their incoming values do not
                // matter. Each value goes through an explicit (int) cast from the result.
                if (1 == mode)
                {
                    *in_out_objectID = (int)result.ObjectId;
                    *in_out_typeID = (int)result.TypeId;
                    *in_out_version = (int)result.Version;
                }
                // Mode 0 replaces the caller's attribute list and both extrusions with the objects
                // on the result, so whatever the caller passed in is discarded. Mode 2 sends data
                // like mode 1 but gets back only the error code.
                if (0 == mode)
                {
                    in_out_attributes = result.Attributes;

                    in_out_innerSectionExtrusion = result.InnerShellExtrusion;
                    in_out_outerSectionExtrusion = result.OuterShellExtrusion;
                }

                // Once the client is connected, the return value is always the result's error
                // code, including in modes where nothing else is written back.
                return_error = result.ErrorCode;

            }
            return return_error;
        }

        /// <summary>
        /// Sweep solid feature.
        /// </summary>
        /// <param name="mode">Point mode.</param>
        /// <param name="taskGuid64">Task guid in 64base string.</param>.
        /// <param name="DBGUID">Database guid.</param>.
        /// <param name="in_objectID">Task object ID.</param>.
        /// <param name="in_typeID">Task type ID.</param>.
        /// <param name="in_version">Task version.</param>.
        /// <param name="in_attributes">List of attributes.</param> 
        /// <param name="in_referenceline">List of points.</param>
        /// <param name="in_out_shape">List of points.</param>
        /// <returns>A NovapointError.</returns>
        public unsafe int SweepSolidFeature(int mode,
                                     [In] string taskGuid64,
                                     [In] string DBGUID,
                                     [In][Out] int* in_out_objectID,
                                     [In][Out] int* in_out_typeID,
                                     [In][Out] int* in_out_version,
                                     [In][Out] ref List<KeyValuePair<string, string>> in_out_attributes,
                                     [In][Out] ref List<Point> in_out_referenceline,
                                     [In][Out] ref SweepInfo in_out_shape,
                                     int updateMode)
        {
            // Follows the same connect, build, process and write-back flow as
            // ExtrusionSolidFeature. Here the geometry is a point list for the reference line and
            // a SweepInfo shape.
            int return_error = -1;
            if (EnsureClientConnected())
            {
                var command = new SweepSolidFeatureCommand();
                command.Mode = mode;
                // The parsing rules match ExtrusionSolidFeature: a task id string that
                // SelectActiveTaskGUID returns in a malformed form throws, and a null or empty
                // DBGUID becomes Guid.Empty.
                command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGuid64));

                Guid databaseId;
                databaseId = string.IsNullOrEmpty(DBGUID) ? Guid.Empty : new Guid(DBGUID);
                command.DBGUID = databaseId;

                // The object id pointer is dereferenced before the mode is checked, so it must be
                // valid in every mode.
                command.ObjectId = *in_out_objectID;
                command.UpdateMode = updateMode;

                // Only modes 1 and 2 send the attributes, the reference line points and the sweep
                // shape. Each is assigned by reference.
                if (1 == mode || 2 == mode)
                {
                    command.Attributes = in_out_attributes;

                    command.ReferenceLine = in_out_referenceline;
                    command.Shape = in_out_shape;
                }

                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;

                // New object, type and version ids are written back in mode 1 only. The type and
                // version pointers are output-only.
                if (1 == mode)
                {
                    *in_out_objectID = (int)result.ObjectId;
                    *in_out_typeID = (int)result.TypeId;
                    *in_out_version = (int)result.Version;
                }
                // In mode 0 the attributes, reference line and shape come from the result.
                if (0 == mode)
                {
                    in_out_attributes = result.Attributes;

                    in_out_referenceline = result.ReferenceLine;
                    in_out_shape = result.Shape;
                }

                // Reached in every mode once connected, so a mode 2 call sees only this error
                // code.
                return_error = result.ErrorCode;

            }
            return return_error;
        }

        /// <summary>
        /// Executes the road marking feature.
        /// </summary>
        /// <param name="mode">Point mode.</param>
        /// <param name="taskGuid64">Task guid in 64base string.</param>.
        /// <param name="DBGUID">Database guid.</param>.
        /// <param name="in_objectID">Task object ID.</param>.
        /// <param name="in_typeID">Task type ID.</param>.
        /// <param name="in_version">Task version.</param>.
        /// <param name="in_attributes">List of attributes.</param> 
        /// <param name="in_referenceline">List of points.</param>.
        /// <param name="in_polygons">List of polygons, consisting of outer and inner boundaries.</param>
        /// <returns>A NovapointError.</returns>
        public unsafe int RoadMarkingFeature(int mode,
                                      [In] string taskGuid64,
                                      [In] string DBGUID,
                                      [In][Out] int* in_out_objectID,
                                      [In][Out] int* in_out_typeID,
                                      [In][Out] int* in_out_version,
                                      [In][Out] ref List<KeyValuePair<string, string>> in_out_attributes,
                                      [In][Out] ref Polyline in_out_referenceline,
                                      [In][Out] ref List<DCM_ManagedRoadmarkingData> in_out_polygons,
                                      int updateMode)
        {
            // Follows the same flow as the solid feature methods. The difference is that polygons
            // are converted between DCM_ManagedRoadmarkingData and RoadmarkingData in both
            // directions rather than passed by reference.
            int return_error = -1;
            if (EnsureClientConnected())
            {
                var command = new RoadMarkingFeatureCommand();
                command.Mode = mode;
                // As in the other feature methods, a task id or DBGUID string that cannot be
                // parsed as a Guid throws here, before any request is sent.
                command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGuid64));

                Guid databaseId;
                databaseId = string.IsNullOrEmpty(DBGUID) ? Guid.Empty : new Guid(DBGUID);
                command.DBGUID = databaseId;

                // The object id pointer is read unconditionally, so it must be valid even for mode
                // 0.
                command.ObjectId = *in_out_objectID;
                command.UpdateMode = updateMode;

                if (1 == mode || 2 == mode)
                {
                    command.Attributes = in_out_attributes;
                    // The reference polyline is assigned by reference, while the polygons below
                    // are rebuilt one by one into the command's own element type.
                    command.ReferenceLine = in_out_referenceline;

                    // Each caller polygon becomes a new RoadmarkingData with the same outer and
                    // inner boundary, appended to command.Polygons, which must already be a
                    // non-null list on a new command. A null in_out_polygons throws in modes 1 and
                    // 2, and an empty one sends no polygons. For example, three input polygons
                    // give three RoadmarkingData entries in the same order.
                    foreach (var polygon in in_out_polygons)
                    {
                        RoadmarkingData managedPolygon = new RoadmarkingData();
                        managedPolygon.OuterBoundary = polygon.OuterBoundary;
                        managedPolygon.InnerBoundary = polygon.InnerBoundary;
                        command.Polygons.Add(managedPolygon);
                    }
                }

                // command.Result is used immediately afterwards, so the client must have filled it
                // in when this returns.
                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;

                // In mode 1, object, type and version ids are written back through the pointers.
                // The type and version pointers are never read.
                if (1 == mode)
                {
                    *in_out_objectID = (int)result.ObjectId;
                    *in_out_typeID = (int)result.TypeId;
                    *in_out_version = (int)result.Version;
                }
                if (0 == mode)
                {
                    // Attributes and the reference line are replaced outright in mode 0,
                    // discarding what the caller passed in.
                    in_out_attributes = result.Attributes;

                    in_out_referenceline = result.ReferenceLine;

                    // Polygons, unlike attributes and the reference line, are appended to the
                    // caller's existing list rather than replacing it. In mode 0 in_out_polygons
                    // must therefore be non-null, and any entries it already holds stay ahead of
                    // the returned ones. For example, a list with one entry and a result with
                    // three polygons ends with four.
                    foreach (var polygon in result.Polygons)
                    {
                        var managedPolygon = new Cyvovo.Novapoint.NDAPI.DCM_ManagedRoadmarkingData();
                        managedPolygon.OuterBoundary = polygon.OuterBoundary;
                        managedPolygon.InnerBoundary = polygon.InnerBoundary;
                        in_out_polygons.Add(managedPolygon);
                    }
                }

                // Once connected, this is the return value in every mode.
                return_error = result.ErrorCode;
            }
            return return_error;
        }

        /// <summary>
        /// Composite solid feature.
        /// </summary>
        /// <param name="mode">Point mode.</param>
        /// <param name="taskGuid64">Task guid in 64base string.</param>.
        /// <param name="in_objectID">Task object ID.</param>.
        /// <param name="in_typeID">Task type ID.</param>.
        /// <param name="in_version">Task version.</param>.
        /// <param name="in_attributes">List of attributes.</param> 
        /// <param name="in_out_solidIds">List of strings.</param>
        /// <returns>A NovapointError.</returns>
        public unsafe int CompositeSolidFeature(int mode,
                                                string taskGuid64,
                                                [In][Out] int* in_out_objectID,
                                                [In][Out] int* in_out_typeID,
                                                [In][Out] int* in_out_version,
                                                [In][Out] ref List<KeyValuePair<string,string>> in_out_attributes,
                                                [In][Out] ref List<string> in_out_solidIds,
                                                int updateMode)
        {
            int return_error = -1;
            if (EnsureClientConnected())
            {
                // Unlike the other solid features, this one takes no database id. The command
                // carries only the task id, the object id and the update mode.
                var command = new CompositeSolidFeatureCommand();

                command.Mode = mode;

                // The task id must come back from SelectActiveTaskGUID in a parseable form, or the
                // Guid constructor throws before the request is sent.
                command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGuid64));

                // The object id pointer is read in every mode, so it must be valid even when
                // nothing is written back.
                command.ObjectId = *in_out_objectID;
                command.UpdateMode = updateMode;

                // Modes 1 and 2 send the attributes and the list of solid id strings, both by
                // reference. Other modes send neither.
                if (1 == mode || 2 == mode)
                {
                    command.Attributes = in_out_attributes;

                    command.SolidIDs = in_out_solidIds;
                }

                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;

                // Only mode 1 writes object, type and version through the pointers.
                if (1 == mode)
                {
                    *in_out_objectID = (int)result.ObjectId;
                    *in_out_typeID = (int)result.TypeId;
                    *in_out_version = (int)result.Version;
                }
                if (0 == mode)
                {
                    // Mode 0 replaces both the caller's attribute list and solid id list with the
                    // lists on the result.
                    in_out_attributes = result.Attributes;

                    in_out_solidIds = result.SolidIDs;
                }

                return_error = result.ErrorCode;
            }
            return return_error;
        }

        /// <summary>
        /// Delete feature.
        /// </summary>
        /// <param name="in_objectID">Feature object ID.</param>.
        /// <returns>A NovapointError.</returns>
        public int DeleteFeature([In] int in_objectID, int updateMode)
        {
            // -1 is returned when the connection check fails, and no delete command is sent in
            // that case.
            int returnError = -1;
            if (EnsureClientConnected())
            {
                // This method has no mode and no task id. The object id arrives by value, and only
                // it and the update mode go into the command.
                DeleteFeatureCommand command = new DeleteFeatureCommand();
                command.ObjectId = in_objectID;
                command.UpdateMode = updateMode;

                NovapointClient.Instance.ProcessCommand(command);
                // The result is cast with as, which yields null if Result is not a
                // DeleteFeatureCommandResult. Reading ErrorCode on null would then throw
                // NullReferenceException, so the method relies on the command producing that
                // result type.
                returnError = (command.Result as DeleteFeatureCommandResult).ErrorCode;
            }

            return returnError;
        }

        /// <summary>
        /// Executes and sets task execution properties.
        /// </summary>
        /// <param name="mode">Point mode.</param>
        /// <param name="taskGuid64">Task guid in 64base string.</param>.
        /// <param name="in_out_properties">List of properties.</param> 
        /// <returns>A NovapointError.</returns>
        public int TaskExecutionProperties(int mode,
                                           string taskGuid64,
                                           [In][Out] ref List<KeyValuePair<string, string>> in_out_properties,
                                           int updateMode)
        {
            // -1 is what the caller gets when no client connection is available.
            int return_error = -1;
            if (EnsureClientConnected())
            {
                var command = new TaskExecutionPropertiesCommand();

                command.Mode = mode;

                // Only the task is identified. There is no object or database id, and no mode
                // writes identifiers back, unlike the feature methods.
                command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGuid64));

                command.UpdateMode = updateMode;

                // Properties are sent only in modes 1 and 2, by reference.
                if (1 == mode || 2 == mode)
                {
                    command.Properties = in_out_properties;
                }

                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;

                if (0 == mode)
                {
                    // In mode 0 the caller's property list is replaced with the result's. Modes 1
                    // and 2 return only the error code.
                    in_out_properties = result.Properties;
                }

                return_error = result.ErrorCode;
            }
            return return_error;
        }

        /// <summary>
        /// Gets managed task category.
        /// </summary>
        /// <param name="category">Native category.</param>
        /// <returns>Category.</returns>
        public static TaskCategories GetManagedTaskCategory(DCM_TaskCategories category)
        {
            // Maps each native category to the managed value of matching name, one case per native
            // value. Any value without a case, such as DCM_TaskCategories.Undefined or an
            // out-of-range number cast to DCM_TaskCategories, falls through to
            // TASKCATEGORY_UNDEFINED. For example, DCM_TaskCategories.Trench gives
            // TASKCATEGORY_TRENCH.
            switch (category)
            {
                case DCM_TaskCategories.Alignment:
                    return TaskCategories.TASKCATEGORY_ALIGNMENT;
                case DCM_TaskCategories.Road:
                    return TaskCategories.TASKCATEGORY_ROAD;
                case DCM_TaskCategories.WaterSewer:
                    return TaskCategories.TASKCATEGORY_WATERSEWER;
                case DCM_TaskCategories.AreaPlan:
                    return TaskCategories.TASKCATEGORY_AREAPLAN;
                case DCM_TaskCategories.SlopeSurface:
                    return TaskCategories.TASKCATEGORY_SLOPESURFACE;
                case DCM_TaskCategories.GeometryCleanup:
                    return TaskCategories.TASKCATEGORY_GEOMETRYCLEANUP;
                case DCM_TaskCategories.PolygonOverlay:
                    return TaskCategories.TASKCATEGORY_POLYGONOVERLAY;
                case DCM_TaskCategories.BridgeDesign:
                    return TaskCategories.TASKCATEGORY_BRIDGEDESIGN;
                case DCM_TaskCategories.CountourLineDesign:
                    return TaskCategories.TASKCATEGORY_COUNTOURLINEDESIGN;
                case DCM_TaskCategories.CrossSectionReportDesign:
                    return TaskCategories.TASKCATEGORY_CROSSSECTIONREPORTDESIGN;
                case DCM_TaskCategories.GridSurfacePatchDesign:
                    return TaskCategories.TASKCATEGORY_GRIDSURFACEPATCHDESIGN;
                case DCM_TaskCategories.GridSurfaceDesign:
                    return TaskCategories.TASKCATEGORY_GRIDSURFACEDESIGN;
                case DCM_TaskCategories.HouseDesign:
                    return TaskCategories.TASKCATEGORY_HOUSEDESIGN;
                case DCM_TaskCategories.ImporterDesign:
                    return TaskCategories.TASKCATEGORY_IMPORTERDESIGN;
                case DCM_TaskCategories.TerrainDesign:
                    return TaskCategories.TASKCATEGORY_TERRAINDESIGN;
                case DCM_TaskCategories.LongitudalProfileReportDesign:
                    return TaskCategories.TASKCATEGORY_LONGITUDALPROFILREPORTDESIGN;
                case DCM_TaskCategories.PlanPresenterDesign:
                    return TaskCategories.TASKCATEGORY_PLANPRESENTERDESIGN;
                case DCM_TaskCategories.QualityAnalysisDesign:
                    return TaskCategories.TASKCATEGORY_QUALITYANALYSISDESIGN;
                case DCM_TaskCategories.QueryDesign:
                    return TaskCategories.TASKCATEGORY_QUERYDESIGN;
                case DCM_TaskCategories.RailwayDesign:
                    return TaskCategories.TASKCATEGORY_RAILWAYDESIGN;
                case DCM_TaskCategories.SectionPresenterDesign:
                    return TaskCategories.TASKCATEGORY_SECTIONPRESENTERDESIGN;
                case DCM_TaskCategories.ServerConnectorDesign:
                    return TaskCategories.TASKCATEGORY_SERVERCONNECTORDESIGN;
                case DCM_TaskCategories.SurfaceMergerDesign:
                    return TaskCategories.TASKCATEGORY_SURFACEMERGERDESIGN;
                case DCM_TaskCategories._3DPresenterDesign:
                    return TaskCategories.TASKCATEGORY_3DPRESENTERDESIGN;
                case DCM_TaskCategories.TunnelDesign:
                    return TaskCategories.TASKCATEGORY_TUNNELDESIGN;
                case DCM_TaskCategories.VolumeAnalysisDesign:
                    return TaskCategories.TASKCATEGORY_VOLUMEANALYSISDESIGN;
                case DCM_TaskCategories.WatershedDesign:
                    return TaskCategories.TASKCATEGORY_WATERSHEDDESIGN;
                case DCM_TaskCategories.Trench:
                    return TaskCategories.TASKCATEGORY_TRENCH;
                case DCM_TaskCategories.LandUsePlanning:
                    return TaskCategories.TASKCATEGORY_LANDUSEPLANNING;
                case DCM_TaskCategories.LongSection:
                    return TaskCategories.TASKCATEGORY_LONGSECTION;
                case DCM_TaskCategories.CrossSection:
                    return TaskCategories.TASKCATEGORY_CROSSSECTION;
                case DCM_TaskCategories.Landscape:
                    return TaskCategories.TASKCATEGORY_LANDSCAPE;
                case DCM_TaskCategories.GroundSurface:
                    return TaskCategories.TASKCATEGORY_GROUNDSURFACE;
                case DCM_TaskCategories.SubsurfaceLayers:
                    return TaskCategories.TASKCATEGORY_SUBSURFACELAYERS;
                case DCM_TaskCategories.RoadMarking:
                    return TaskCategories.TASKCATEGORY_ROADMARKING;
                case DCM_TaskCategories.Tunnel_ScannerDataset:
                    return TaskCategories.TASKCATEGORY_TUNNEL_SCANNERDATASET;
                case DCM_TaskCategories.Tunnel_GeologyAndRockSupport:
                    return TaskCategories.TASKCATEGORY_TUNNEL_GEOLOGYANDROCKSUPPORT;
                case DCM_TaskCategories.Tunnel_Logbook:
                    return TaskCategories.TASKCATEGORY_TUNNEL_LOGBOOK;
                case DCM_TaskCategories.DistrictHeatingDesign:
                    return TaskCategories.TASKCATEGORY_DISTRICTHEATINGDESIGN;
                case DCM_TaskCategories.Civil3D_Connector:
                    return TaskCategories.TASKCATEGORY_CIVIL3D_CONNECTOR;
                case DCM_TaskCategories.GeoSuite_InterpretedPoint:
                    return TaskCategories.TASKCATEGORY_GEOSUITE_INTERPRETEDPOINT;
                case DCM_TaskCategories.AirportMarking:
                    return TaskCategories.TASKCATEGORY_AIRPORTMARKING;
                // This native value maps to its managed counterpart, but GetNativeTaskCategory
                // turns that managed value into Undefined. A round trip therefore does not return
                // GeoSuiteFeatureContainer.
                case DCM_TaskCategories.GeoSuiteFeatureContainer:
                    return TaskCategories.TASKCATEGORY_GEOSUITEFEATURECONTAINER;
                case DCM_TaskCategories.InfraTOP:
                    return TaskCategories.TASKCATEGORY_INFRATOP;
                case DCM_TaskCategories.Noise_Calculation:
                    return TaskCategories.TASKCATEGORY_NOISE_CALCULATION;
                case DCM_TaskCategories.Terrain_Shaping:
                    return TaskCategories.TASKCATEGORY_TERRAIN_SHAPING;
                case DCM_TaskCategories.GeoSuite_GOM:
                    return TaskCategories.TASKCATEGORY_GEOSUITE_GOM;
                case DCM_TaskCategories.GeoSuite_MaterialParameter:
                    return TaskCategories.TASKCATEGORY_GEOSUITE_MATERIALPARAMETER;
                case DCM_TaskCategories.HeatmapPresentation:
                    return TaskCategories.TASKCATEGORY_HEATMAP_PRESENTATION;
                case DCM_TaskCategories.Schematics:
                    return TaskCategories.TASKCATEGORY_SCHEMATICS;
                case DCM_TaskCategories.GeoSuite_LimeCement:
                    return TaskCategories.TASKCATEGORY_GEOSUITE_LIMECEMENT;
                case DCM_TaskCategories.GeoSuite_LimeCementGrid:
                    return TaskCategories.TASKCATEGORY_GEOSUITE_LIMECEMENTGRID;
                case DCM_TaskCategories.Waterway:
                    return TaskCategories.TASKCATEGORY_WATERWAY;
                case DCM_TaskCategories.GeoSuite_AssumedBedrock:
                    return TaskCategories.TASKCATEGORY_GEOSUITE_ASSUMEDBEDROCK;
                case DCM_TaskCategories.GeoSuite_PresentationView:
                    return TaskCategories.TASKCATEGORY_GEOSUITE_PRESENTATIONVIEW;
                case DCM_TaskCategories.IntersectionDesign:
                    return TaskCategories.TASKCATEGORY_INTERSECTIONDESIGN;
                case DCM_TaskCategories.GeoSuiteSoilProfile:
                    return TaskCategories.TASKCATEGORY_GEOSUITESOILPROFILE;
                case DCM_TaskCategories.RoadSign:
                    return TaskCategories.TASKCATEGORY_ROADSIGN;
                case DCM_TaskCategories.GeneralDesign:
                    return TaskCategories.TASKCATEGORY_GENERAL_DESIGN;
                // Collection behaves the same way as GeoSuiteFeatureContainer: the managed value
                // comes back from GetNativeTaskCategory as Undefined, not as Collection.
                case DCM_TaskCategories.Collection:
                    return TaskCategories.TASKCATEGORY_COLLECTION;
                case DCM_TaskCategories.Classification:
                    return TaskCategories.TASKCATEGORY_CLASSIFICATION;
                case DCM_TaskCategories.ClassificationSet:
                    return TaskCategories.TASKCATEGORY_CLASSIFICATION_SET;
                // Unlisted or unknown native values map to TASKCATEGORY_UNDEFINED rather than
                // throwing.
                default:
                    return TaskCategories.TASKCATEGORY_UNDEFINED;
            }
        }

        /// <summary>
        /// Gets native task category.
        /// </summary>
        /// <param name="category">Managed category.</param>
        /// <returns>Category.</returns>
        public static DCM_TaskCategories GetNativeTaskCategory(System.Enum category)
        {
            // The argument is unboxed to TaskCategories before the switch, so passing null throws
            // NullReferenceException. The cases mirror GetManagedTaskCategory except for two
            // managed values that map to Undefined.
            switch ((TaskCategories)category)
            {
                case TaskCategories.TASKCATEGORY_ALIGNMENT:
                    return DCM_TaskCategories.Alignment;
                case TaskCategories.TASKCATEGORY_ROAD:
                    return DCM_TaskCategories.Road;
                case TaskCategories.TASKCATEGORY_WATERSEWER:
                    return DCM_TaskCategories.WaterSewer;
                case TaskCategories.TASKCATEGORY_AREAPLAN:
                    return DCM_TaskCategories.AreaPlan;
                case TaskCategories.TASKCATEGORY_SLOPESURFACE:
                    return DCM_TaskCategories.SlopeSurface;
                case TaskCategories.TASKCATEGORY_GEOMETRYCLEANUP:
                    return DCM_TaskCategories.GeometryCleanup;
                case TaskCategories.TASKCATEGORY_POLYGONOVERLAY:
                    return DCM_TaskCategories.PolygonOverlay;
                case TaskCategories.TASKCATEGORY_BRIDGEDESIGN:
                    return DCM_TaskCategories.BridgeDesign;
                case TaskCategories.TASKCATEGORY_COUNTOURLINEDESIGN:
                    return DCM_TaskCategories.CountourLineDesign;
                case TaskCategories.TASKCATEGORY_CROSSSECTIONREPORTDESIGN:
                    return DCM_TaskCategories.CrossSectionReportDesign;
                case TaskCategories.TASKCATEGORY_GRIDSURFACEPATCHDESIGN:
                    return DCM_TaskCategories.GridSurfacePatchDesign;
                case TaskCategories.TASKCATEGORY_GRIDSURFACEDESIGN:
                    return DCM_TaskCategories.GridSurfaceDesign;
                case TaskCategories.TASKCATEGORY_HOUSEDESIGN:
                    return DCM_TaskCategories.HouseDesign;
                case TaskCategories.TASKCATEGORY_IMPORTERDESIGN:
                    return DCM_TaskCategories.ImporterDesign;
                case TaskCategories.TASKCATEGORY_TERRAINDESIGN:
                    return DCM_TaskCategories.TerrainDesign;
                case TaskCategories.TASKCATEGORY_LONGITUDALPROFILREPORTDESIGN:
                    return DCM_TaskCategories.LongitudalProfileReportDesign;
                case TaskCategories.TASKCATEGORY_PLANPRESENTERDESIGN:
                    return DCM_TaskCategories.PlanPresenterDesign;
                case TaskCategories.TASKCATEGORY_QUALITYANALYSISDESIGN:
                    return DCM_TaskCategories.QualityAnalysisDesign;
                case TaskCategories.TASKCATEGORY_QUERYDESIGN:
                    return DCM_TaskCategories.QueryDesign;
                case TaskCategories.TASKCATEGORY_RAILWAYDESIGN:
                    return DCM_TaskCategories.RailwayDesign;
                case TaskCategories.TASKCATEGORY_SECTIONPRESENTERDESIGN:
                    return DCM_TaskCategories.SectionPresenterDesign;
                case TaskCategories.TASKCATEGORY_SERVERCONNECTORDESIGN:
                    return DCM_TaskCategories.ServerConnectorDesign;
                case TaskCategories.TASKCATEGORY_SURFACEMERGERDESIGN:
                    return DCM_TaskCategories.SurfaceMergerDesign;
                case TaskCategories.TASKCATEGORY_3DPRESENTERDESIGN:
                    return DCM_TaskCategories._3DPresenterDesign;
                case TaskCategories.TASKCATEGORY_TUNNELDESIGN:
                    return DCM_TaskCategories.TunnelDesign;
                case TaskCategories.TASKCATEGORY_VOLUMEANALYSISDESIGN:
                    return DCM_TaskCategories.VolumeAnalysisDesign;
                case TaskCategories.TASKCATEGORY_WATERSHEDDESIGN:
                    return DCM_TaskCategories.WatershedDesign;
                case TaskCategories.TASKCATEGORY_TRENCH:
                    return DCM_TaskCategories.Trench;
                case TaskCategories.TASKCATEGORY_LANDUSEPLANNING:
                    return DCM_TaskCategories.LandUsePlanning;
                case TaskCategories.TASKCATEGORY_LONGSECTION:
                    return DCM_TaskCategories.LongSection;
                case TaskCategories.TASKCATEGORY_CROSSSECTION:
                    return DCM_TaskCategories.CrossSection;
                case TaskCategories.TASKCATEGORY_LANDSCAPE:
                    return DCM_TaskCategories.Landscape;
                case TaskCategories.TASKCATEGORY_GROUNDSURFACE:
                    return DCM_TaskCategories.GroundSurface;
                case TaskCategories.TASKCATEGORY_SUBSURFACELAYERS:
                    return DCM_TaskCategories.SubsurfaceLayers;
                case TaskCategories.TASKCATEGORY_ROADMARKING:
                    return DCM_TaskCategories.RoadMarking;
                case TaskCategories.TASKCATEGORY_TUNNEL_SCANNERDATASET:
                    return DCM_TaskCategories.Tunnel_ScannerDataset;
                case TaskCategories.TASKCATEGORY_TUNNEL_GEOLOGYANDROCKSUPPORT:
                    return DCM_TaskCategories.Tunnel_GeologyAndRockSupport;
                case TaskCategories.TASKCATEGORY_TUNNEL_LOGBOOK:
                    return DCM_TaskCategories.Tunnel_Logbook;
                case TaskCategories.TASKCATEGORY_DISTRICTHEATINGDESIGN:
                    return DCM_TaskCategories.DistrictHeatingDesign;
                case TaskCategories.TASKCATEGORY_CIVIL3D_CONNECTOR:
                    return DCM_TaskCategories.Civil3D_Connector;
                case TaskCategories.TASKCATEGORY_GEOSUITE_INTERPRETEDPOINT:
                    return DCM_TaskCategories.GeoSuite_InterpretedPoint;
                case TaskCategories.TASKCATEGORY_AIRPORTMARKING:
                    return DCM_TaskCategories.AirportMarking;
                // Maps to Undefined even though GetManagedTaskCategory produces this managed value
                // from DCM_TaskCategories.GeoSuiteFeatureContainer. For example,
                // GeoSuiteFeatureContainer converted to managed and back ends as Undefined.
                case TaskCategories.TASKCATEGORY_GEOSUITEFEATURECONTAINER:
                    return DCM_TaskCategories.Undefined;
                case TaskCategories.TASKCATEGORY_INFRATOP:
                    return DCM_TaskCategories.InfraTOP;
                case TaskCategories.TASKCATEGORY_NOISE_CALCULATION:
                    return DCM_TaskCategories.Noise_Calculation;
                case TaskCategories.TASKCATEGORY_TERRAIN_SHAPING:
                    return DCM_TaskCategories.Terrain_Shaping;
                case TaskCategories.TASKCATEGORY_GEOSUITE_GOM:
                    return DCM_TaskCategories.GeoSuite_GOM;
                case TaskCategories.TASKCATEGORY_GEOSUITE_MATERIALPARAMETER:
                    return DCM_TaskCategories.GeoSuite_MaterialParameter;
                case TaskCategories.TASKCATEGORY_HEATMAP_PRESENTATION:
                    return DCM_TaskCategories.HeatmapPresentation;
                case TaskCategories.TASKCATEGORY_SCHEMATICS:
                    return DCM_TaskCategories.Schematics;
                case TaskCategories.TASKCATEGORY_GEOSUITE_LIMECEMENT:
                    return DCM_TaskCategories.GeoSuite_LimeCement;
                case TaskCategories.TASKCATEGORY_GEOSUITE_LIMECEMENTGRID:
                    return DCM_TaskCategories.GeoSuite_LimeCementGrid;
                case TaskCategories.TASKCATEGORY_WATERWAY:
                    return DCM_TaskCategories.Waterway;
                case TaskCategories.TASKCATEGORY_GEOSUITE_ASSUMEDBEDROCK:
                    return DCM_TaskCategories.GeoSuite_AssumedBedrock;
                case TaskCategories.TASKCATEGORY_GEOSUITE_PRESENTATIONVIEW:
                    return DCM_TaskCategories.GeoSuite_PresentationView;
                case TaskCategories.TASKCATEGORY_INTERSECTIONDESIGN:
                    return DCM_TaskCategories.IntersectionDesign;
                case TaskCategories.TASKCATEGORY_GEOSUITESOILPROFILE:
                    return DCM_TaskCategories.GeoSuiteSoilProfile;
                case TaskCategories.TASKCATEGORY_ROADSIGN:
                    return DCM_TaskCategories.RoadSign;
                case TaskCategories.TASKCATEGORY_GENERAL_DESIGN:
                    return DCM_TaskCategories.GeneralDesign;
                // TASKCATEGORY_COLLECTION maps to Undefined here as well, although
                // DCM_TaskCategories.Collection maps to it in the other direction.
                case TaskCategories.TASKCATEGORY_COLLECTION:
                    return DCM_TaskCategories.Undefined;
                case TaskCategories.TASKCATEGORY_CLASSIFICATION:
                    return DCM_TaskCategories.Classification;
                case TaskCategories.TASKCATEGORY_CLASSIFICATION_SET:
                    return DCM_TaskCategories.ClassificationSet;
                // Any managed value without a case, including TASKCATEGORY_UNDEFINED, maps to
                // DCM_TaskCategories.Undefined.
                default:
                    return DCM_TaskCategories.Undefined;
            }
        }

        /// <summary>
        /// Converts guid to novapoint guid.
        /// </summary>
        /// <param name="guid">Guid string.</param>
        /// <returns>Converted Guid.</returns>
        public static string ConvertGuidToNovapointId(String guid)
        {
            // The string is handed to EncodeBase64GUID unchanged, with no parsing or format check
            // in this method.
            return EncodeBase64GUID(guid);
        }

        /// <summary>
        /// Converts guid to novapoint guid.
        /// </summary>
        /// <param name="guid">Guid string.</param>
        /// <returns>Converted Guid.</returns>
        public static string ConvertGuidToNovapointId(Guid guid)
        {
            // Guid.ToString() with no format argument gives the hyphenated 8-4-4-4-12 hexadecimal
            // form. The string overload produces the same output when it is passed that same text.
            return EncodeBase64GUID(guid.ToString());
        }
    }
}
