/*
 * Connects native callers to the Novapoint service. Each public method checks the client
 * connection with EnsureClientConnected, fills in a command object, sends it through
 * NovapointClient.Instance.ProcessCommand, and turns the command's result into an integer status
 * or out values. Alignment data from native code is staged in two instance lists. m_Data holds
 * horizontal records of seven doubles and m_VerData holds vertical records of three.
 * ProcessHorizontalElements and ProcessVerticalElements fill, load and read back these lists with
 * cursor fields, and saveAllProfileElements packs both lists into one save command. The other
 * methods wrap single task, surface and drawing commands, and their success codes differ from
 * method to method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Cyvovo.Novapoint.Service;
using Cyvovo.Novapoint.Service.Commands;
using Cyvovo.Novapoint.Service.Commands.WMS;
using Cyvovo.Novapoint.Service.Client;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;

namespace Cyvovo.Novapoint.NDAPI
{
    public partial class DCM_NDAPI
    {

        #region Variables
        //---------------------------------------------
        //                 VARIABLES
        //---------------------------------------------
        protected bool m_useNDAPI = false;
        /// <summary>
        /// GetUseNDAPI reports the API as usable only when both this flag and m_useNDAPI are true.
        /// </summary>
        protected bool m_NDAPIActivated = false;

        /// <summary>
        /// Variable that holds whether to check client and server version equal
        /// </summary>
        protected bool m_checkVersions = false;

        /// <summary>
        /// Variable that holds result from a version check
        /// </summary>
        protected bool m_versionOK = true;

        /// <summary>
        /// Variable that holds the current port
        /// </summary>
        protected ushort m_Port = 0;

        /// <summary>
        /// Set and read only through SetActiveTask and GetActiveTask here; it is null until
        /// SetActiveTask is called.
        /// </summary>
        protected string m_activeTaskGUID = null;

        /// <summary>
        /// The current object name
        /// </summary>
        protected unsafe char* m_ObjectName;

         /// <summary>
        /// The current index, used by fetch
        /// </summary>
        protected int m_FetchIndex = 0;

        /// <summary>
        /// The current index for vertical alignment, used by fetch
        /// </summary>
        protected int m_FetchVerIndex = 0;

        protected int m_Latest_qhghorCode = 0;

        /// <summary>
        /// The horizontal data holder
        /// </summary>
        protected readonly List<double> m_Data = new List<double>();

        /// <summary>
        /// The vertical data holder
        /// </summary>
        protected readonly List<double> m_VerData = new List<double>();



        protected unsafe NetLoader* m_netLoader = null;


        protected double m_compareLengthThreshold = 0.001;
        protected double m_compareCoordinateThreshold = 0.001;
        protected double m_compareHeightThreshold = 0.0001;
        protected double m_compareDefaultLength = 50000.0;

        #endregion


        /// <summary>
        /// Gets the class instance
        /// </summary>
        public static DCM_NDAPI Instance
        {
            get
            {
                // The instance is created on the first read, and every later read returns that
                // same object, so the staged alignment lists and fetch cursors are shared by all
                // callers.
                if (null == m_instance)
                {
                    m_instance = new DCM_NDAPI();
                }
                return m_instance;
            }
        }



        /// <summary>
        /// While this is false, GetUseNDAPI returns 0 whatever the connection state.
        /// </summary>
        public void SetUseNDAPI(bool useNDAPI)
        {
            m_useNDAPI = useNDAPI;
        }

        /// <summary>
        /// Returns 0 when the API is switched off or not activated, and 1 when the client is
        /// already connected. Otherwise it tries to reconnect and returns 1 on success or -1 on
        /// failure.
        /// </summary>
        public int GetUseNDAPI()
        {
            if (false == m_useNDAPI) return 0;
            if (false == m_NDAPIActivated) return 0;

            // check connection status
            if (NovapointClient.Instance.IsConnected) return 1;

            // Starts from the connected value and flips its sign only when the reconnect attempt
            // fails, giving -1.
            int resValue = 1;

            if (false == this.EnsureClientConnected())
            {
                resValue = -resValue;
            }
            return resValue;

        }


        /// <summary>
        /// Stores the string as given, with no format check.
        /// </summary>
        public void SetActiveTask(string taskGUID)
        {
            m_activeTaskGUID = taskGUID;
        }

        public string GetActiveTask()
        {
            return m_activeTaskGUID;
        }





        /// <summary>
        /// Handles one step of a horizontal alignment exchange, chosen by *mode, and reports the
        /// outcome in *istat: 0 for success, -1 for failure or end of data, and -2 when there is no
        /// connection. Building runs mode 2 (new) once, then mode 3 (add) per element, then mode 9
        /// (save). Reading runs mode 4 (load), then mode 5 (first), then mode 6 (next) until *istat
        /// is -1. Modes 2 and 3 leave *istat untouched, as do mode values outside the handled set.
        /// </summary>
        public unsafe void ProcessHorizontalElements(int* mode, char* taskGUID, int* tema, int* gruppe,
                                  double* xx8, double* yy8, int* elnr, double* profil,
                                  double* begr, double* slutr, double* klot, int* istat)
        {
            if (!EnsureClientConnected())
            {
                *istat = -2;
                return;
            }

            var i = *mode;
            switch (i)
            {
                // detect
                case 1:
                    // The result of SetObjectName is not checked here. m_ObjectName is read back
                    // as a null-terminated UTF-16 string for the service call.
                    SetObjectName(taskGUID);
                    *istat = HorizontalCurvature.HasElements(Marshal.PtrToStringUni((IntPtr)m_ObjectName)) ? 0 : -1;
                    break;

                // new
                case 2:
                    SetObjectName(taskGUID);
                    m_Data.Clear();
                    // Falls into the add case so that the call which starts a new buffer also
                    // stores its own element as the first record.
                    goto case 3;
                // add
                case 3:
                    // Each record takes seven slots in this order: x, y, profil, begr, slutr,
                    // klot, elnr. The element number is widened to double and cast back to int
                    // when fetched.
                    m_Data.Add(*xx8);
                    m_Data.Add(*yy8);
                    m_Data.Add(*profil);
                    m_Data.Add(*begr);
                    m_Data.Add(*slutr);
                    m_Data.Add(*klot);
                    m_Data.Add(*elnr);
                    break;

                // load
                case 4:
                    *istat = -1;
                    // *istat stays -1 when SetObjectName returns false, and then no load is
                    // attempted.
                    if (SetObjectName(taskGUID))
                    {
                        string loadGuid = Marshal.PtrToStringUni((IntPtr)m_ObjectName);
                        *istat = HorizontalCurvature.GetElements(loadGuid, m_Data, tema) ? 0 : -1;
                    }
                    break;

                // get first
                case 5:
                    // On a false SetObjectName the method leaves *istat and the cursor as they
                    // were.
                    if (!SetObjectName(taskGUID)) break;
                    m_FetchIndex = 0;
                    goto case 6;
                // get next
                case 6:
                    // CHECK NUMBER OF VALUES AVAILABLE 
                    int iNumOfValue = m_Data.Count - 1;

                    // Fetching ends once the cursor reaches the last slot. With 14 values, the
                    // first fetch reads slots 0 to 6 and moves the cursor to 7, the second reads 7
                    // to 13 and moves it to 14, and the third sees 14 >= 13 and returns -1.
                    if (m_FetchIndex >= iNumOfValue)
                    {
                        *istat = -1;
                        break;
                    }


                    // GET THE VALUES
                    *xx8 = m_Data[m_FetchIndex];
                    *yy8 = m_Data[m_FetchIndex + 1];
                    *profil = m_Data[m_FetchIndex + 2];
                    *begr = m_Data[m_FetchIndex + 3];
                    *slutr = m_Data[m_FetchIndex + 4];
                    *klot = m_Data[m_FetchIndex + 5];
                    *elnr = (int)m_Data[m_FetchIndex + 6];
                    // Moves the cursor to the start of the next seven-value record.
                    m_FetchIndex += 7;

                    *istat = 0;
                    break;

                // delete
                case 7:
                    SetObjectName(taskGUID);
                    string deleteGuid = Marshal.PtrToStringUni((IntPtr)m_ObjectName);
                    *istat = HorizontalCurvature.Delete(deleteGuid) ? 0 : -1;
                    break;

                // save
                case 9:
                    // Save passes the value of *tema, while load passes the pointer itself.
                    if (SetObjectName(taskGUID))
                    {
                        string saveGuid = Marshal.PtrToStringUni((IntPtr)m_ObjectName);
                        *istat = HorizontalCurvature.SaveElements(saveGuid, m_Data, *tema) ? 0 : -1;
                    }
                    break;
            }
        }

        /// <summary>
        /// The vertical counterpart of ProcessHorizontalElements. It uses the same mode codes and
        /// *istat values, and it stages three-value records (station, height, radius) in m_VerData
        /// with m_FetchVerIndex as the read cursor. Modes 2 and 3 leave *istat unchanged. Modes not
        /// listed, including 8, fall to the default case and also leave *istat unchanged.
        /// </summary>
        public unsafe void ProcessVerticalElements(int* mode, char* taskGUID, int* tema, int* gruppe,
                          double* profil, double* hoyde, double* radius, int* istat)
        {
            if (!EnsureClientConnected())
            {
                *istat = -2;
                return;
            }

            var i = *mode;
            switch (i)
            {
                // detect
                case 1:
                    SetObjectName(taskGUID);
                    *istat = VerticalCurvature.HasElements(Marshal.PtrToStringUni((IntPtr)m_ObjectName)) ? 0 : -1;
                    break;

                // new
                case 2:
                    SetObjectName(taskGUID);
                    m_VerData.Clear();
                    // Falls into add so that starting a new buffer also stores the first record.
                    goto case 3;
                // add
                case 3:
                    m_VerData.Add(*profil);
                    m_VerData.Add(*hoyde);
                    m_VerData.Add(*radius);
                    break;

                // load
                case 4:
                    *istat = -1;
                    SetObjectName(taskGUID);
                    string loadGuid = Marshal.PtrToStringUni((IntPtr)m_ObjectName);
                    *istat = VerticalCurvature.GetElements(loadGuid, m_VerData, tema) ? 0 : -1;
                    break;

                // get first
                case 5:
                    SetObjectName(taskGUID);
                    m_FetchVerIndex = 0;
                    goto case 6;
                // get next
                case 6:
                    // CHECK NUMBER OF VALUES AVAILABLE 
                    int iNumOfValue = m_VerData.Count - 1;

                    // With 6 values, fetches read slots 0 to 2 and then 3 to 5. The third fetch
                    // has the cursor at 6, sees 6 >= 5 and returns -1.
                    if (m_FetchVerIndex >= iNumOfValue)
                    {
                        *istat = -1;
                        break;
                    }


                    // GET THE VALUES
                    *profil = m_VerData[m_FetchVerIndex];
                    *hoyde = m_VerData[m_FetchVerIndex + 1];
                    *radius = m_VerData[m_FetchVerIndex + 2];
                    // Moves the cursor to the next three-value record.
                    m_FetchVerIndex += 3;
                    *istat = 0;

                    break;

                // delete
                case 7:
                    SetObjectName(taskGUID);
                    string deleteGuid = Marshal.PtrToStringUni((IntPtr)m_ObjectName);
                    *istat = VerticalCurvature.Delete(deleteGuid) ? 0 : -1;
                    break;

                // save
                case 9:
                    SetObjectName(taskGUID);
                    string saveGuid = Marshal.PtrToStringUni((IntPtr)m_ObjectName);
                    *istat = VerticalCurvature.SaveElements(saveGuid, m_VerData, *tema) ? 0 : -1;
                    break;
                default:
                    break;
            }
        }

        
        /// <summary>
        /// Packs whatever ProcessHorizontalElements and ProcessVerticalElements have staged into
        /// one SaveAlignmentCommand for the task and sends it. *istat becomes 1 when the service
        /// returns error code 1, 0 for any other code, and -1 when there is no connection, which
        /// differs from the -2 the Process methods use.
        /// </summary>
        public unsafe void saveAllProfileElements(char* taskGUID, int* istat, int iAlignmentType)
        {
            
            if (false == EnsureClientConnected())
            {
                *istat = -1;
                return;
            }


            var saveAlignmentCommand = new Cyvovo.Novapoint.Service.Commands.SaveAlignmentCommand();
            var inst = DCM_NDAPI.Instance;

            // --------------------------------------------------------------------------------------------------------------
            // Set TASKGUID
            string t11 = System.Runtime.InteropServices.Marshal.PtrToStringUni((IntPtr)taskGUID);
            // The task id arrives base64-encoded. DecodeBase64GUID turns it into GUID text, and
            // the Guid constructor throws a FormatException if that text is not a valid GUID.
            var t12 = DecodeBase64GUID(t11);
            var task = new Guid(t12);
            saveAlignmentCommand.AlignmentTaskGUID = task;


            // --------------------------------------------------------------------------------------------------------------
            // Set horisontal alignment
            saveAlignmentCommand.AlignmentType = iAlignmentType;
            // Nothing is added unless more than one record (over 7 values) is staged, because each
            // horizontal element needs two records.
            if (m_Data.Count > 7)
            {
                // Each element spans two neighbouring records. The start values come from the
                // record at t-1, and the end values and parameters come from the next record. With
                // 21 values (three records), t=1 pairs records 0 and 1 and t=8 pairs records 1 and
                // 2, then t=15 stops because 21 < 21 is false.
                for (int t = 1; t + 6 < m_Data.Count; t += 7)
                {
                    var he = new Cyvovo.Novapoint.Service.HorizontalAlignmentElement();
                    // The value stored from xx8 becomes StartY and the one from yy8 becomes
                    // StartX. The same swap applies to the end point.
                    he.StartY = m_Data[t - 1];
                    he.StartX = m_Data[t];
                    he.FromStation = m_Data[t + 1];
                    // Slots t+6 to t+12 are the x, y, profil, begr, slutr, klot and elnr of the
                    // following record.
                    he.EndY = m_Data[t + 6];
                    he.EndX = m_Data[t + 7];
                    he.ToStation = m_Data[t + 8];
                    he.FromRadius = m_Data[t + 9];
                    he.ToRadius = m_Data[t + 10];
                    he.Param = m_Data[t + 11];
                    he.ElementNo = (int)m_Data[t + 12];
                    saveAlignmentCommand.HorizontalElements.Add(he);
                }
            }

            // --------------------------------------------------------------------------------------------------------------
            // Set Vertical alignment
            // data layout
            // STATION, HEIGHT, RADIUS
            if (m_VerData.Count >= 3)
            {
                // Each vertical record maps to one element. With 6 values, t=1 reads slots 0 to 2,
                // t=4 reads 3 to 5, and t=7 stops because 9 <= 6 is false.
                for (int t = 1; t + 2 <= m_VerData.Count; t += 3)
                {
                    var ve = new Cyvovo.Novapoint.Service.VerticalAlignmentPIElement();
                    ve.Station = m_VerData[t - 1];
                    ve.Height = m_VerData[t];
                    ve.Radius = m_VerData[t + 1];
                    saveAlignmentCommand.VerticalElements.Add(ve);
                }
            }
            
            // --------------------------------------------------------------------------------------------------------------
            NovapointClient.Instance.ProcessCommand(saveAlignmentCommand);
            // The result is cast to SaveAlignmentCommandResult, so any other result type would
            // throw here.
            var resSaveAlignment = ((SaveAlignmentCommandResult)saveAlignmentCommand.Result).ErrorCode;
            *istat = resSaveAlignment == 1 ? 1 : 0;
            return;
        }


        /// <summary>
        /// Sends a PresentAsDwgCommand with sub-command 0, carrying all of the drawing options. It
        /// returns the command's error code, or -1 without sending anything when there is no
        /// connection.
        /// </summary>
        public int PresentAsDwg(
            string taskGUID, 
            string fileName, 
            bool drawIn3D, 
            bool useGlobalColor, 
            int globalColor, 
            bool useByLayerColor, 
            bool useGroupTypeNameAsPrefix, 
            bool useTypeNameAsPrefix, 
            bool useGeoTypeAsSuffix, 
            string nameSchame,
            bool useFieldCodeAsLayer,
            uint numSeg,
            double step,
            uint tessellation,
            int unit)
        {
            
            
            
            if (false == EnsureClientConnected()) 
                return -1;


            var presentAsDwgCommand = new Cyvovo.Novapoint.Service.Commands.PresentAsDwgCommand();
			presentAsDwgCommand.SubCommandId = 0;
            // The task string goes through SelectActiveTaskGUID, and the Guid constructor throws
            // if the returned text is not a valid GUID.
            var taskGuid = new Guid(SelectActiveTaskGUID(taskGUID));
            presentAsDwgCommand.TaskGUID = taskGuid;
            presentAsDwgCommand.FileName = fileName;
			presentAsDwgCommand.DrawIn3D = drawIn3D;
			presentAsDwgCommand.UseGlobalColor = useGlobalColor;
			// globalColor is read as a packed 32-bit ARGB value, so the alpha is taken from the
			// top byte. For example, 0x00FF0000 gives red with alpha 0.
			var cl = Color.FromArgb(globalColor);
			presentAsDwgCommand.GlobalColor = cl;
			presentAsDwgCommand.UseByLayerColor = useByLayerColor;
			presentAsDwgCommand.UseGeometryTypeAsSuffix = useGeoTypeAsSuffix;

       	    // The two prefix flags combine into a bit mask: group type name gives 1, type name
       	    // gives 2, and both give 3.
       	    var prefixOption = 0;
           	prefixOption |= useGroupTypeNameAsPrefix ? 1 : 0;
           	prefixOption |= useTypeNameAsPrefix ? 2 : 0;
           	presentAsDwgCommand.PrefixOption = prefixOption;

			presentAsDwgCommand.NameSchame = nameSchame;
            presentAsDwgCommand.UseFieldCodeAsLayer = useFieldCodeAsLayer;
            presentAsDwgCommand.Step = step;
            presentAsDwgCommand.NumSeg = numSeg;
            presentAsDwgCommand.Tessellation = tessellation;
            presentAsDwgCommand.Unit = unit;


            NovapointClient.Instance.ProcessCommand(presentAsDwgCommand);
			return ((PresentAsDwgCommandResult)presentAsDwgCommand.Result).ErrorCode;
        }

        /// <summary>
        /// Forwards every argument and fills in the fixed unit value 6.
        /// </summary>
        public int PresentAsDwg(
           string taskGUID,
           string fileName,
           bool drawIn3D,
           bool useGlobalColor,
           int globalColor,
           bool useByLayerColor,
           bool useGroupTypeNameAsPrefix,
           bool useTypeNameAsPrefix,
           bool useGeoTypeAsSuffix,
           string nameSchame,
           bool useFieldCodeAsLayer,
           uint numSeg,
           double step,
           uint tessellation)
        {
            // Uses the default unit.
            return PresentAsDwg(taskGUID, fileName, drawIn3D, useGlobalColor, globalColor, useByLayerColor, useGroupTypeNameAsPrefix, useTypeNameAsPrefix, useGeoTypeAsSuffix, nameSchame, useFieldCodeAsLayer, numSeg, step, tessellation, 6);
        }

        /// <summary>
        /// Sub-command 1 sends only the task and file name, and returns the service error code or
        /// -1 when not connected.
        /// </summary>
        public int PresentAsDwgGetDrawingInfo(string taskGUID, string fileName)
        {
            
            
            if (false == EnsureClientConnected()) return -1;

            var presentAsDwgCommand = new Cyvovo.Novapoint.Service.Commands.PresentAsDwgCommand();
            presentAsDwgCommand.SubCommandId = 1;
            var taskGuid = new Guid(SelectActiveTaskGUID(taskGUID));
            presentAsDwgCommand.TaskGUID = taskGuid;
            presentAsDwgCommand.FileName = fileName;
            NovapointClient.Instance.ProcessCommand(presentAsDwgCommand);

            return ((PresentAsDwgCommandResult)presentAsDwgCommand.Result).ErrorCode;
        }

        /// <summary>
        /// Sub-command 2 takes the same inputs as the get call and differs only in SubCommandId.
        /// </summary>
        public int PresentAsDwgSetDrawingInfo(string taskGUID, string fileName)
        {
            
            
            if (false == EnsureClientConnected()) return -1;

            var presentAsDwgCommand = new Cyvovo.Novapoint.Service.Commands.PresentAsDwgCommand();
            presentAsDwgCommand.SubCommandId = 2;
            var taskGuid = new Guid(SelectActiveTaskGUID(taskGUID));
            presentAsDwgCommand.TaskGUID = taskGuid;
            presentAsDwgCommand.FileName = fileName;      
            NovapointClient.Instance.ProcessCommand(presentAsDwgCommand);

            return ((PresentAsDwgCommandResult)presentAsDwgCommand.Result).ErrorCode;
        }


        /// <summary>
        /// Sub-command 3 sends no task id. The spreadsheet path goes in LayerTableFileName and
        /// fileName goes in FileName.
        /// </summary>
        public int PresentAsDwgExtractXlsxLayerTable(string xlsxFile, string fileName)
        {
            if (false == EnsureClientConnected()) return -1;

            var presentAsDwgCommand = new Cyvovo.Novapoint.Service.Commands.PresentAsDwgCommand();
            presentAsDwgCommand.SubCommandId = 3;
            presentAsDwgCommand.LayerTableFileName = xlsxFile;
            presentAsDwgCommand.FileName = fileName;
            NovapointClient.Instance.ProcessCommand(presentAsDwgCommand);

            return ((PresentAsDwgCommandResult)presentAsDwgCommand.Result).ErrorCode;
        }


        /// <summary>
        /// Sub-command 4 maps its arguments to the same fields as sub-command 3, but takes them in
        /// the opposite parameter order.
        /// </summary>
        public int PresentAsDwgExportLayerTable2Xlsx(string fileName, string xlsxFile)
        {
            if (false == EnsureClientConnected()) return -1;

            var presentAsDwgCommand = new Cyvovo.Novapoint.Service.Commands.PresentAsDwgCommand();
            presentAsDwgCommand.SubCommandId = 4;
            presentAsDwgCommand.LayerTableFileName = xlsxFile;
            presentAsDwgCommand.FileName = fileName;
            NovapointClient.Instance.ProcessCommand(presentAsDwgCommand);

            return ((PresentAsDwgCommandResult)presentAsDwgCommand.Result).ErrorCode;
        }











        /// <summary>
        /// Returns -1 when not connected, otherwise the error code from the map tile command. The
        /// task name or path is passed through without change.
        /// </summary>
        public int CreateMapTile(string taskNameAndPath, BuildPyramidImageOptions options)
        {
            var resValue = -1;
            if (EnsureClientConnected())
            {
                var createMapTileCommand = new CreateMapTileCommand();
                createMapTileCommand.PyramidImageOptions = options;
                createMapTileCommand.TaskName = taskNameAndPath;
                NovapointClient.Instance.ProcessCommand(createMapTileCommand);
                resValue = ((CreateMapTileCommandResult)createMapTileCommand.Result).ErrorCode;
            }
            return resValue;
        }

 




        /// <summary>
        /// Sends the boundary, vertices and triangle index lists for a TIN surface feature, and
        /// returns the service error code or -1 when not connected. The vertexes reference is only
        /// read here and is never reassigned.
        /// </summary>
        public int SaveSurfaceFeature(
            string taskGUID,
            int layer,
            double vipsSurfaceNo,
            List<Cyvovo.Novapoint.Service.Point> boundary,
            ref List<Cyvovo.Novapoint.Service.Point> vertexes,
            List<int> index,
            int mode)
        {
            
            
            if (false == EnsureClientConnected()) return -1;

            var _saveSurfaceFeatureCommand = new SaveTinSurfaceFeatureCommand();

            var _taskGUID = new Guid(SelectActiveTaskGUID(taskGUID));
            _saveSurfaceFeatureCommand.TaskGUID = _taskGUID;
            _saveSurfaceFeatureCommand.Layer = layer;
            _saveSurfaceFeatureCommand.VIPSSurfaceNo = vipsSurfaceNo;
            _saveSurfaceFeatureCommand.Boundary = boundary;
            _saveSurfaceFeatureCommand.Vertexes = vertexes;
            _saveSurfaceFeatureCommand.Index = index;
            // Modes 0 to 3 select Overwrite, AddPoints, UpdateHeights and IncreaseHeights. Any
            // other value leaves SavingMode at the command's own default.
            switch (mode)
            {
                case 0:
                    _saveSurfaceFeatureCommand.SavingMode = SaveTinSurfaceFeatureCommand.SurfaceSavingMode.Overwrite;
                    break;
                case 1:
                    _saveSurfaceFeatureCommand.SavingMode = SaveTinSurfaceFeatureCommand.SurfaceSavingMode.AddPoints;
                    break;
                case 2:
                    _saveSurfaceFeatureCommand.SavingMode = SaveTinSurfaceFeatureCommand.SurfaceSavingMode.UpdateHeights;
                    break;
                case 3:
                    _saveSurfaceFeatureCommand.SavingMode = SaveTinSurfaceFeatureCommand.SurfaceSavingMode.IncreaseHeights;
                    break;
                default:
                    break;
            }
            NovapointClient.Instance.ProcessCommand(_saveSurfaceFeatureCommand);


            return ((SaveTinSurfaceFeatureCommandResult)_saveSurfaceFeatureCommand.Result).ErrorCode;

        }



        /// <summary>
        /// Returns 1 with the task type in out_taskType when the service reports error code 1.
        /// Otherwise it returns -1 and out_taskType stays null.
        /// </summary>
        public int GetTasks(
            TaskCategories taskCategory,
            string externalSystemTag,
            out Cyvovo.Novapoint.Service.TaskType out_taskType,
            bool onlyReserved)
        {
            var returnValue = -1;

            out_taskType = null;

            if (false == EnsureClientConnected())
            {
                return returnValue;
            }

            // General design tasks are queried with GeneralDesignTaskCommand together with the
            // external system tag. Every other category uses GetTaskTypesCommand with the tag from
            // GetTaskTag, and in that branch externalSystemTag is not sent.
            if (TaskCategories.TASKCATEGORY_GENERAL_DESIGN == taskCategory)
            {
                
                var generalDesignTask = new GeneralDesignTaskCommand();
                generalDesignTask.OnlyReserved = onlyReserved;
                generalDesignTask.ExternalSystemTag = externalSystemTag;
                NovapointClient.Instance.ProcessCommand(generalDesignTask);

                var result = generalDesignTask.Result;
                if (1 == result.ErrorCode)
                {
                    out_taskType = result.ResultTaskType;
                    returnValue = 1;
                }
            }
            else
            {
                var taskCommand = new GetTaskTypesCommand();
                var tag = Instance.GetTaskTag(taskCategory);
                taskCommand.ToolType = tag;
                taskCommand.OnlyReserved = onlyReserved;
                NovapointClient.Instance.ProcessCommand(taskCommand);

                var getTaskTypesResult = taskCommand.Result;
                if (getTaskTypesResult.ErrorCode == 1)
                {
                    out_taskType = getTaskTypesResult.ResultTaskType;
                    returnValue = 1;
                }
            }

            return returnValue;
        }


        /// <summary>
        /// Calls the full overload with an empty external system tag.
        /// </summary>
        public int GetTasks(
            TaskCategories taskCategory,
            out Cyvovo.Novapoint.Service.TaskType out_taskType,
            bool onlyReserved)
        {
            return GetTasks(taskCategory, "", out out_taskType, onlyReserved);
        }

        /// <summary>
        /// The out values are filled from the result whenever a connection exists, even if the
        /// returned error code signals failure. The method returns that raw error code, or -1 when
        /// not connected, with an empty name and a null category.
        /// </summary>
        public int GetTaskNameByID(string taskGUID, out string out_taskName, out Enum out_taskCategory)
        {
            
            
            var resValue = -1;

            out_taskName = "";
            out_taskCategory = null;

            if (EnsureClientConnected())
            {
                var taskNameCommand = new GetTaskDefinitionNameByIdCommand();
                var taskGuid = new Guid(SelectActiveTaskGUID(taskGUID));
                taskNameCommand.TaskGUID = taskGuid;
                NovapointClient.Instance.ProcessCommand(taskNameCommand);
                var taskResult = taskNameCommand.Result;

                out_taskCategory = GetTaskCategoryFromTag(taskResult.TAG);
                out_taskName = taskResult.TaskDefinitionName;
                resValue = taskResult.ErrorCode;
            }

            return resValue;
        }

        /// <summary>
        /// Uses its own status codes: 0 when the service returns error code 1, -2 for any other
        /// code, and -1 when not connected. out_surfaceBoundary is set only on success.
        /// </summary>
        public int GetTaskNearestSurfaceBoundary(string taskGUID, Cyvovo.Novapoint.Service.Point point, out SurfaceBoundary out_surfaceBoundary)
        {
            
            
            var resValue = -1;
            out_surfaceBoundary = null;

            if (EnsureClientConnected())
            {
                var nearestSurfaceCommand = new GetNearestSurfaceBoundaryCommand();
                var taskGuid = new Guid(SelectActiveTaskGUID(taskGUID));
                nearestSurfaceCommand.TaskGUID = taskGuid;
                nearestSurfaceCommand.Pos = point;
                NovapointClient.Instance.ProcessCommand(nearestSurfaceCommand);
                var nearestSurfaceResult = nearestSurfaceCommand.Result;
                if (1 == nearestSurfaceResult.ErrorCode)
                {
                    out_surfaceBoundary = nearestSurfaceResult.SurfaceBoundary;
                    resValue = 0;
                }
                else
                {
                    resValue = -2;
                }

            }
            return resValue;
        }

        /// <summary>
        /// Returns 1 with the three lists on service error code 1, 2 on any other code, and -1 when
        /// not connected. The out lists stay null unless it succeeds.
        /// </summary>
        public int GetTaskSurfaceFeature(
            string taskGUID,
            out List<Cyvovo.Novapoint.Service.Point> out_boundary,
            out List<Cyvovo.Novapoint.Service.Point> out_vertexes,
            out List<int> out_index)
        {

            var resValue = -1;

            out_boundary = null;
            out_vertexes = null;
            out_index = null;

            if (EnsureClientConnected())
            {
                var getSurfaceFeature = new GetSurfaceFeatureCommand();
                var taskGuid = new Guid(SelectActiveTaskGUID(taskGUID));
                getSurfaceFeature.TaskGUID = taskGuid;
                NovapointClient.Instance.ProcessCommand(getSurfaceFeature);
                var result = getSurfaceFeature.Result;
                if (1 == result.ErrorCode)
                {
                    out_boundary = result.Boundary;
                    out_vertexes = result.Vertexes;
                    out_index = result.Index;
                    resValue = 1;
                }
                else
                {
                    resValue = 2;
                }
            }
            return resValue;
        }


        /// <summary>
        /// Creates a task definition with the category's tag. Here success is error code 0, not 1.
        /// Only on 0 is out_taskGUID filled; otherwise it stays empty, and it is also empty on the
        /// -1 returned when not connected.
        /// </summary>
        public int CreateTask(
            TaskCategories taskCategory,
            string taskName,
            out string out_taskGUID,
            string taskParentGUID,
            bool createCompositeTask)
        {
            out_taskGUID = "";

            if (false == EnsureClientConnected()) return -1;

            var _createTaskCommand = new CreateTaskDefinitionCommand();

            _createTaskCommand.TaskDefinitionName = taskName;
            _createTaskCommand.TAG = GetTaskTag(taskCategory);
            _createTaskCommand.CreateCompositeTask = createCompositeTask;


            // The parent is taken as a GUID when SelectActiveTaskGUID yields a non-empty one.
            // Otherwise the raw argument is tried as an integer id, and if neither applies no
            // parent is set.
            var parentGUIDStr = SelectActiveTaskGUID(taskParentGUID);
            Guid parentGUID = new Guid(parentGUIDStr);
            if (Guid.Empty != parentGUID)
            {
                _createTaskCommand.TaskDefinitionParent = parentGUID.ToString();
            }
            else
            {
                int taskDefParent;
                if (Int32.TryParse(taskParentGUID, out taskDefParent))
                {
                    _createTaskCommand.TaskDefinitionParent = taskDefParent.ToString();
                }
            }
            NovapointClient.Instance.ProcessCommand(_createTaskCommand);



            var createTaskResult = _createTaskCommand.Result;
            var resValue = createTaskResult.ErrorCode;

            if (0 == resValue)
            {
                var taskGUID = createTaskResult.TaskGUID;
                // Guid.ToString gives lower-case hyphenated text. It is upper-cased before
                // EncodeBase64GUID, so callers receive the same base64 form that
                // saveAllProfileElements decodes.
                out_taskGUID = EncodeBase64GUID(taskGUID.ToString().ToUpper());
            }

            return resValue;
        }



        /// <summary>
        /// Calls the full overload with createCompositeTask set to false.
        /// </summary>
        public int CreateTask(
            TaskCategories taskCategory,
            string taskName,
            out string out_taskGUID,
            string taskParentGUID)
        {
            return CreateTask(taskCategory, taskName, out out_taskGUID, taskParentGUID, false);
        }


        /// <summary>
        /// Creates a general design task from a template under the same parent rules as CreateTask.
        /// It returns 1 with the resulting task type on service error code 1, and -1 otherwise.
        /// </summary>
        public int CreateGeneralDesignTask(
           string taskName,
           string templateName,
           out Cyvovo.Novapoint.Service.TaskType out_taskGUID,
           string taskParentGUID)
        {
            var resValue = -1;
            out_taskGUID = null;

            if (false == EnsureClientConnected())
            {
                return resValue;
            }


            var generalDesignTask = new GeneralDesignTaskCommand();
            generalDesignTask.Mode = GeneralDesignTaskCommand.CommandMode.CreateGeneralDesign;


            var parentGUIDStr = SelectActiveTaskGUID(taskParentGUID);
            Guid parentGUID = new Guid(parentGUIDStr);
            if (Guid.Empty != parentGUID)
            {
                generalDesignTask.TaskDefinitionParent = parentGUID.ToString();
            }
            else
            {
                int taskDefParent;
                if (Int32.TryParse(taskParentGUID, out taskDefParent))
                {
                    generalDesignTask.TaskDefinitionParent = taskDefParent.ToString();
                }
            }


            generalDesignTask.TaskName = taskName;
            generalDesignTask.TemplateName = templateName;
            generalDesignTask.ExternalSystemTag = string.Empty;
            NovapointClient.Instance.ProcessCommand(generalDesignTask);

            // The result is read with an "as" cast, so a result of any other type becomes null and
            // the next line would throw.
            var result = generalDesignTask.Result as GeneralDesignTaskCommandResult;
            if (result.ErrorCode == 1)
            {
                out_taskGUID = result.ResultTaskType;
                resValue = 1;
            }


            return resValue;

        }



        /// <summary>
        /// Delete a task
        /// </summary>
        /// <param name="deleteMode">1=TaskOnly 2=TaskData 3=TaskDataSub 4=TaskDataSubParent, any other value returns -1</param>
        public int DeleteTask(
            string taskGUID,
            int deleteMode,
            bool erasing)
        {
            
            var resValue = -1;

            if (EnsureClientConnected())
            {
                var deleteTaskCommand = new DeleteTaskCommand();
                var task = new Guid(SelectActiveTaskGUID(taskGUID));
                deleteTaskCommand.TaskGUID = task;
                deleteTaskCommand.Erasing = erasing;
                // An unknown mode returns before ProcessCommand runs, so no command reaches the
                // service.
                switch (deleteMode)
                {
                    case 1:
                        deleteTaskCommand.Mode = DeleteTaskCommand.DeleteMode.TaskOnly;
                        break;
                    case 2:
                        deleteTaskCommand.Mode = DeleteTaskCommand.DeleteMode.TaskAndData;
                        break;
                    case 3:
                        deleteTaskCommand.Mode = DeleteTaskCommand.DeleteMode.TaskAndDataSub;
                        break;
                    case 4:
                        deleteTaskCommand.Mode = DeleteTaskCommand.DeleteMode.TaskAndDataSubParent;
                        break;
                    default:
                        return -1;
                }
                NovapointClient.Instance.ProcessCommand(deleteTaskCommand);
                resValue = ((DeleteTaskCommandResult)deleteTaskCommand.Result).ErrorCode;
            }

            return resValue;
        }


        /// <summary>
        /// Returns the service error code for the rename, or -1 when not connected.
        /// </summary>
        public int SetTaskName(string taskGUID, string taskName)
        {
            
            
            var resValue = -1;

            if (EnsureClientConnected())
            {
                var setTaskNameCommand = new SetTaskDefinitionNameCommand();
                var task = new Guid(SelectActiveTaskGUID(taskGUID));
                setTaskNameCommand.TaskDefinition = task;
                setTaskNameCommand.TaskDefinitionName = taskName;
                NovapointClient.Instance.ProcessCommand(setTaskNameCommand);
                resValue = ((SetTaskDefinitionNameCommandResult)setTaskNameCommand.Result).ErrorCode;
            }

            return resValue;
        }



        /// <summary>
        /// Returns the service error code, or -1 when not connected.
        /// </summary>
        public int MarkTaskAsUpdated(string taskGUID)
        {
            
            
            var resValue = -1;
            if (EnsureClientConnected())
            {
                var markTaskAsUpdateCommand = new MarkTaskAsUpdateCommand();
                var task = new Guid(SelectActiveTaskGUID(taskGUID));
                markTaskAsUpdateCommand.TaskGUID = task;
                NovapointClient.Instance.ProcessCommand(markTaskAsUpdateCommand);
                resValue = ((MarkTaskAsUpdateCommandResult)markTaskAsUpdateCommand.Result).ErrorCode;
            }
            return resValue;
        }





    }//end of class
}// end of namespace
