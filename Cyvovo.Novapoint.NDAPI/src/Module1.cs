/*
 * Bridges native-side calls into managed code, mostly by forwarding them to the DCM_NDAPI.Instance
 * singleton and copying results back through raw pointers. The TMG registration deletes make sure
 * the NovapointClient.Instance connection is up, send a command and write its ErrorCode to the
 * caller's err pointer. BuildResultList and BuildResultListWithoutSubLevels sort a Section's
 * object sections into buckets by type and append them to the caller's list in a fixed order.
 * Texture handles are 8-byte native blocks, each holding a GCHandle pointer to a managed Texture,
 * with create, copy, move and release steps that must be paired so each handle is freed once. An
 * AssemblyResolve handler loads missing assemblies from the folder of the executing assembly.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using Cyvovo.Novapoint.NDAPI;
using Cyvovo.Novapoint.Service.Client;
using Cyvovo.Novapoint.Service.Commands;

internal partial class Module1
{
	/// <summary>
	/// Returns the pointer kept in the first slot of i, which CreateTextureHandle,
	/// CopyTextureHandle, SetTextureHandle and MoveTextureHandle write. After i has been the source
	/// of MoveTextureHandle, this is null.
	/// </summary>
	internal static unsafe void* ReadTextureHandle(DCMGeometry.Texture* i)
	{
		return *(void**)i;
	}

	internal static unsafe DCM_Tmg* PassThroughTmg(DCM_Tmg* i, DCM_Tmg* A_0)
	{
		return i;
	}

	internal static unsafe DCM_Tmod03* PassThroughTmod03(DCM_Tmod03* i, DCM_Tmod03* A_0)
	{
		return i;
	}

	internal static unsafe DCM_Tmod04* PassThroughTmod04(DCM_Tmod04* i, DCM_Tmod04* A_0)
	{
		return i;
	}

	/// <summary>
	/// The polyline is reinterpreted with the NativeBlob24Slot17 layout before ako receives it, so
	/// that layout must match the polyline's memory.
	/// </summary>
	internal static unsafe void DestroyPolyline(DCM_Polyline* i)
	{
		ako((NativeLayouts.NativeBlob24Slot17*)i);
	}

	internal static void DCM_SetUseNDAPI([MarshalAs(UnmanagedType.U1)] bool useNDAPI)
	{
		DCM_NDAPI.Instance.SetUseNDAPI(useNDAPI);
	}

	internal static int DCM_GetUseNDAPI()
	{
		return DCM_NDAPI.Instance.GetUseNDAPI();
	}

	internal static unsafe void DCM_saveAllProfileElements(char* taskGUID, int* istat, int iAlignmentType)
	{
		DCM_NDAPI.Instance.saveAllProfileElements(taskGUID, istat, iAlignmentType);
	}

	internal static unsafe void DCM_readAllProfileElements(char* taskGUID, int* istat, int* iAlignmentType)
	{
		DCM_NDAPI.Instance.readAllProfileElements(taskGUID, istat, iAlignmentType);
	}

	/// <summary>
	/// The native category enum is converted by GetManagedTaskCategory before the call, and aqv
	/// runs on out_tasks before GetRecentlyUsedTasks fills it.
	/// </summary>
	internal static unsafe int DCM_GetRecentlyUsedTasks(DCM_TaskCategories taskCategory, int recentlyUsedTasksMaxNumber, NativeLayouts.NativeBlob24Slot25* out_tasks, [MarshalAs(UnmanagedType.U1)] bool onlyReserved)
	{
		aqv(out_tasks);
		int num = DCM_NDAPI.Instance.GetRecentlyUsedTasks(DCM_NDAPI.GetManagedTaskCategory(taskCategory), recentlyUsedTasksMaxNumber, out_tasks, onlyReserved);
		// The status is translated: a 1 from the managed call becomes 0, and any other value is
		// returned as is. For example 1 gives 0, 0 gives 0 and -1 gives -1.
		if (1 != num)
		{
			return num;
		}

		return 0;
	}

	/// <summary>
	/// Uses the same NativeBlob24Slot29 cast and akk call as DestroyLineString, so polygons and
	/// line strings are released by one routine.
	/// </summary>
	internal static unsafe void DestroyPolygon(DCM_Polygon* i)
	{
		akk((NativeLayouts.NativeBlob24Slot29*)i);
	}

	/// <summary>
	/// Only forwards to the singleton. Nothing here pairs it with DCM_EndBatchUpdate, so the Begin
	/// and End order is the caller's responsibility.
	/// </summary>
	internal static void DCM_BeginBatchUpdate()
	{
		DCM_NDAPI.Instance.BeginBatchUpdate();
	}

	internal static void DCM_EndBatchUpdate()
	{
		DCM_NDAPI.Instance.EndBatchUpdate();
	}

	internal static unsafe int DCM_ValidateProject(int* out_invalidFeatures)
	{
		return DCM_NDAPI.Instance.ValidateProject(out_invalidFeatures);
	}

	internal static unsafe void DCM_GetCompareThresholdValues(double* out_lengthThreshold, double* out_coordinateThreshold, double* out_heightThreshold, double* out_defaultLength)
	{
		DCM_NDAPI.Instance.GetCompareThresholdValues(out_lengthThreshold, out_coordinateThreshold, out_heightThreshold, out_defaultLength);
	}

	internal static int DCM_Save([MarshalAs(UnmanagedType.U1)] bool bSaveAndBackup)
	{
		return DCM_NDAPI.Instance.Save(bSaveAndBackup);
	}

	internal static void DCM_ResetNDAPI([MarshalAs(UnmanagedType.U1)] bool onlyResetPort)
	{
		DCM_NDAPI.Instance.Reset(onlyResetPort);
	}

	internal static int DCM_UseModuleLoginMode()
	{
		return DCM_NDAPI.Instance.UseModuleLoginMode();
	}

	internal static unsafe void DestroyLineString(DCM_LineString* i)
	{
		akk((NativeLayouts.NativeBlob24Slot29*)i);
	}

	/// <summary>
	/// Both Version objects must come back non-null from VersionNumber, since all eight fields are
	/// read from them before result is returned. A Version built from only major and minor reports
	/// -1 for Build and Revision, and that -1 is copied out unchanged.
	/// </summary>
	internal static unsafe int DCM_VersionNumber(int* majorQuadri, int* minorQuadri, int* buildQuadri, int* revisionQuadri, int* majorAPI, int* minorAPI, int* buildAPI, int* revisionAPI)
	{
		Version iquadri = null;
		Version iapi = null;
		int result = DCM_NDAPI.Instance.VersionNumber(out iquadri, out iapi);
		*majorQuadri = iquadri.Major;
		*minorQuadri = iquadri.Minor;
		*buildQuadri = iquadri.Build;
		*revisionQuadri = iquadri.Revision;
		*majorAPI = iapi.Major;
		*minorAPI = iapi.Minor;
		*buildAPI = iapi.Build;
		*revisionAPI = iapi.Revision;
		return result;
	}

	/// <summary>
	/// Uses the same copy-out steps as DCM_VersionNumber, but the two versions come from
	/// VersionNumberQuadriDll.
	/// </summary>
	internal static unsafe int DCM_VersionNumberQuadriDll(int* majorQuadri, int* minorQuadri, int* buildQuadri, int* revisionQuadri, int* majorAPI, int* minorAPI, int* buildAPI, int* revisionAPI)
	{
		Version iquadri = null;
		Version iapi = null;
		int result = DCM_NDAPI.Instance.VersionNumberQuadriDll(out iquadri, out iapi);
		*majorQuadri = iquadri.Major;
		*minorQuadri = iquadri.Minor;
		*buildQuadri = iquadri.Build;
		*revisionQuadri = iquadri.Revision;
		*majorAPI = iapi.Major;
		*minorAPI = iapi.Minor;
		*buildAPI = iapi.Build;
		*revisionAPI = iapi.Revision;
		return result;
	}

	internal static void DCM_VersionNumberCheckFlag([MarshalAs(UnmanagedType.U1)] bool checkVersions)
	{
		DCM_NDAPI.Instance.VersionNumberCheckFlag(checkVersions);
	}

	internal static unsafe void UpdateTmgFeature(DCM_Tmg* i, int featureTypeID, char* taskGUID, int typecode)
	{
	}

	/// <summary>
	/// err is set on every path: -1 when no connection can be made, otherwise the ErrorCode of the
	/// command result.
	/// </summary>
	internal static unsafe void DeleteTmgRegistration6(DCM_Tmg* i, char* taskGUID, char* streamID, int* err)
	{
		// The connection attempt happens before any string is read, so a failed connect returns -1
		// without touching streamID or taskGUID.
		if (!DCM_NDAPI.Instance.EnsureClientConnected())
		{
			*err = -1;
			return;
		}

		// Proceed with acutal command
		NovapointClient novapointClient = NovapointClient.Instance;
		// IsConnected is checked again after EnsureClientConnected. When it is false, the else
		// branch also reports -1.
		if (novapointClient.IsConnected)
		{
			DeleteTMGReg6Command deleteTMGReg6Command = new DeleteTMGReg6Command();
			DCM_NDAPI dcm_NDAPI = DCM_NDAPI.Instance;
			// Both pointers are read as null-terminated UTF-16 strings.
			string text = Marshal.PtrToStringUni(new IntPtr(streamID));
			string text2 = Marshal.PtrToStringUni(new IntPtr(taskGUID));
			// The key joins the decoded task GUID and the stream ID with '@'. A decoded GUID text
			// g and stream "S1" give "g@S1".
			deleteTMGReg6Command.Key = string.Format("{0}@{1}", DCM_NDAPI.DecodeBase64GUID(text2), text);
			novapointClient.ProcessCommand(deleteTMGReg6Command);
			// The cast expects ProcessCommand to have set Result to a DeleteTMGReg6CommandResult.
			// Any other type throws InvalidCastException.
			DeleteTMGReg6CommandResult deleteTMGReg6CommandResult = (DeleteTMGReg6CommandResult)deleteTMGReg6Command.Result;
			*err = deleteTMGReg6CommandResult.ErrorCode;
		}
		else
		{
			// Shouldn't happen. First available server means let's connect somehow
			Debug.WriteLine("DCM_Tmg::TmgReg6Del server doesn't connect");
			*err = -1;
		}
	}

	internal static unsafe void DeleteAllTmgRegistrations6(DCM_Tmg* i, char* taskGUID, int* err)
	{
		if (!DCM_NDAPI.Instance.EnsureClientConnected())
		{
			*err = -1;
			return;
		}

		// Proceed with acutal command
		NovapointClient novapointClient = NovapointClient.Instance;
		if (novapointClient.IsConnected)
		{
			DeleteAllTMGReg6Command deleteAllTMGReg6Command = new DeleteAllTMGReg6Command();
			DCM_NDAPI dcm_NDAPI = DCM_NDAPI.Instance;
			string text = Marshal.PtrToStringUni(new IntPtr(taskGUID));
			// new Guid parses the decoded text and throws FormatException when that text is not in
			// a GUID format.
			deleteAllTMGReg6Command.TaskGUID = new Guid(DCM_NDAPI.DecodeBase64GUID(text));
			novapointClient.ProcessCommand(deleteAllTMGReg6Command);
			DeleteAllTMGReg6CommandResult deleteAllTMGReg6CommandResult = (DeleteAllTMGReg6CommandResult)deleteAllTMGReg6Command.Result;
			*err = deleteAllTMGReg6CommandResult.ErrorCode;
		}
		else
		{
			// Shouldn't happen. First available server means let's connect somehow
			Debug.WriteLine("DCM_Tmg::DCM_TmgReg6DelAll server doesn't connect");
			*err = -1;
		}
	}

	/// <summary>
	/// Appends the sections to result by type in this order: Structure, Pipe, Feature material
	/// groups, FillArea, Text and RoadObject, then Line and LineString. Features whose MaterialType
	/// is outside 1..25, and any other object types, are not added.
	/// </summary>
	internal static void BuildResultList(Cyvovo.Novapoint.Service.Section sectionItem, List<Cyvovo.Novapoint.Service.ObjectSection> result)
	{
		List<Cyvovo.Novapoint.Service.ObjectSection> list = new List<Cyvovo.Novapoint.Service.ObjectSection>();
		MaterialTypeList materialTypeList = new MaterialTypeList();
		MaterialTypeList materialTypeList2 = new MaterialTypeList();
		MaterialTypeList materialTypeList3 = new MaterialTypeList();
		MaterialTypeList materialTypeList4 = new MaterialTypeList();
		MaterialTypeList materialTypeList5 = new MaterialTypeList();
		List<Cyvovo.Novapoint.Service.ObjectSection> list2 = new List<Cyvovo.Novapoint.Service.ObjectSection>();
		List<Cyvovo.Novapoint.Service.ObjectSection> list3 = new List<Cyvovo.Novapoint.Service.ObjectSection>();
		List<Cyvovo.Novapoint.Service.ObjectSection> list4 = new List<Cyvovo.Novapoint.Service.ObjectSection>();
		List<Cyvovo.Novapoint.Service.ObjectSection> list5 = new List<Cyvovo.Novapoint.Service.ObjectSection>();
		// The values are read in the dictionary's enumeration order, so within a bucket the order
		// follows that enumeration and not the long keys.
		Dictionary<long, Cyvovo.Novapoint.Service.ObjectSection>.ValueCollection.Enumerator enumerator = sectionItem.ObjectSections.Values.GetEnumerator();
		if (enumerator.MoveNext())
		{
			Cyvovo.Novapoint.Service.ObjectSection current;
			do
			{
				current = enumerator.Current;
				switch (current.ObjectType)
				{
					case Cyvovo.Novapoint.Service.ObjectSection.ObjectTypeType.FillArea:
					{
						list3.Add(current);
						break;
					}

					case Cyvovo.Novapoint.Service.ObjectSection.ObjectTypeType.Structure:
					{
						list.Add(current);
						break;
					}

					case Cyvovo.Novapoint.Service.ObjectSection.ObjectTypeType.Line:
					{
						// Insert(0) puts each Line ahead of everything already in the bucket. As a
						// result, Lines end up in reverse order and before every LineString: L1,
						// S1, L2 gives L2, L1, S1.
						list2.Insert(0, current);
						break;
					}

					case Cyvovo.Novapoint.Service.ObjectSection.ObjectTypeType.LineString:
					{
						list2.Add(current);
						break;
					}

					case Cyvovo.Novapoint.Service.ObjectSection.ObjectTypeType.Pipe:
					{
						list4.Add(current);
						break;
					}

					case Cyvovo.Novapoint.Service.ObjectSection.ObjectTypeType.Feature:
					{
						// Subtracting 1 maps MaterialType 1..25 onto cases 0..24. Each run of five
						// goes to its own list with an index of 0..4. For example, MaterialType 13
						// reaches case 12 and is added to materialTypeList3 with index 13-11=2.
						switch (current.MaterialType - 1)
						{
							case 0:
							case 1:
							case 2:
							case 3:
							case 4:
							{
								materialTypeList.Add(current, current.MaterialType - 1);
								break;
							}

							case 5:
							case 6:
							case 7:
							case 8:
							case 9:
							{
								materialTypeList2.Add(current, current.MaterialType - 6);
								break;
							}

							case 10:
							case 11:
							case 12:
							case 13:
							case 14:
							{
								materialTypeList3.Add(current, current.MaterialType - 11);
								break;
							}

							case 15:
							case 16:
							case 17:
							case 18:
							case 19:
							{
								materialTypeList4.Add(current, current.MaterialType - 16);
								break;
							}

							case 20:
							case 21:
							case 22:
							case 23:
							case 24:
							{
								materialTypeList5.Add(current, current.MaterialType - 21);
								break;
							}
						}

						break;
					}

					case Cyvovo.Novapoint.Service.ObjectSection.ObjectTypeType.Text:
					case Cyvovo.Novapoint.Service.ObjectSection.ObjectTypeType.RoadObject:
					{
						list5.Add(current);
						break;
					}
				}
			}
			while (enumerator.MoveNext());
		}

		result.AddRange(list);
		result.AddRange(list4);
		// The material groups are appended as 21–25, 16–20, 11–15, 1–5 and then 6–10, so 1–5 comes
		// before 6–10 even though the other groups run from high to low.
		materialTypeList5.AddMaterialsToResult(result);
		materialTypeList4.AddMaterialsToResult(result);
		materialTypeList3.AddMaterialsToResult(result);
		materialTypeList.AddMaterialsToResult(result);
		materialTypeList2.AddMaterialsToResult(result);
		result.AddRange(list3);
		result.AddRange(list5);
		result.AddRange(list2);
	}

	/// <summary>
	/// Uses the same bucketing as BuildResultList, but Feature sections are dropped. The output
	/// order is Structure, Pipe, Text and RoadObject, Line and LineString, then FillArea, so fill
	/// areas come last here instead of before the text bucket.
	/// </summary>
	internal static void BuildResultListWithoutSubLevels(Cyvovo.Novapoint.Service.Section sectionItem, List<Cyvovo.Novapoint.Service.ObjectSection> result)
	{
		List<Cyvovo.Novapoint.Service.ObjectSection> list = new List<Cyvovo.Novapoint.Service.ObjectSection>();
		List<Cyvovo.Novapoint.Service.ObjectSection> list2 = new List<Cyvovo.Novapoint.Service.ObjectSection>();
		List<Cyvovo.Novapoint.Service.ObjectSection> list3 = new List<Cyvovo.Novapoint.Service.ObjectSection>();
		List<Cyvovo.Novapoint.Service.ObjectSection> list4 = new List<Cyvovo.Novapoint.Service.ObjectSection>();
		List<Cyvovo.Novapoint.Service.ObjectSection> list5 = new List<Cyvovo.Novapoint.Service.ObjectSection>();
		Dictionary<long, Cyvovo.Novapoint.Service.ObjectSection>.ValueCollection.Enumerator enumerator = sectionItem.ObjectSections.Values.GetEnumerator();
		if (enumerator.MoveNext())
		{
			Cyvovo.Novapoint.Service.ObjectSection current;
			do
			{
				current = enumerator.Current;
				switch (current.ObjectType)
				{
					case Cyvovo.Novapoint.Service.ObjectSection.ObjectTypeType.FillArea:
					{
						list3.Add(current);
						break;
					}

					case Cyvovo.Novapoint.Service.ObjectSection.ObjectTypeType.Structure:
					{
						list2.Add(current);
						break;
					}

					case Cyvovo.Novapoint.Service.ObjectSection.ObjectTypeType.Line:
					{
						// As in BuildResultList, each Line goes to the front, so Lines come out
						// reversed and ahead of all LineStrings.
						list.Insert(0, current);
						break;
					}

					case Cyvovo.Novapoint.Service.ObjectSection.ObjectTypeType.LineString:
					{
						list.Add(current);
						break;
					}

					case Cyvovo.Novapoint.Service.ObjectSection.ObjectTypeType.Pipe:
					{
						list5.Add(current);
						break;
					}

					case Cyvovo.Novapoint.Service.ObjectSection.ObjectTypeType.Feature:
					{
						break;
					}

					case Cyvovo.Novapoint.Service.ObjectSection.ObjectTypeType.Text:
					case Cyvovo.Novapoint.Service.ObjectSection.ObjectTypeType.RoadObject:
					{
						list4.Add(current);
						break;
					}
				}
			}
			while (enumerator.MoveNext());
		}

		result.AddRange(list2);
		result.AddRange(list5);
		result.AddRange(list4);
		result.AddRange(list);
		result.AddRange(list3);
	}

	/// <summary>
	/// The order matters: WeedSections works on the resultSections, foundRoadEdges and
	/// indexNextProfile values that AddSectionToResult has just written. Note that indexNextProfile
	/// is the last argument of AddSectionToResult but the fourth argument of WeedSections.
	/// </summary>
	internal static unsafe void AddWeededSectionToResult(GetSectionCommandResult getSectionCommandResult, DCM_Tmod03* tmod03, NativeLayouts.NativeBlob24Slot52* resultSections, NativeLayouts.NativeBlob24Slot37* npkt, int* indexNextProfile, NativeLayouts.NativeBlob32Slot02* checkRoadEdges, NativeLayouts.NativeBlob32Slot02* foundRoadEdges)
	{
		AddSectionToResult(getSectionCommandResult, tmod03, resultSections, npkt, checkRoadEdges, foundRoadEdges, indexNextProfile);
		WeedSections(resultSections, npkt, foundRoadEdges, indexNextProfile);
	}

	/// <summary>
	/// Mode 1 selects Upper, 2 selects ClosedBottom and 3 selects OpenBottom. Any other mode leaves
	/// ComposedSectionFlags as it was.
	/// </summary>
	internal static void SetComposedSectionFlags(int mode, GetSectionCommand getSectionCommand)
	{
		switch (mode)
		{
			case 1:
			{
				getSectionCommand.ComposedSectionFlags = GetSectionCommand.ComposedSection.Upper;
				return;
			}

			case 2:
			{
				getSectionCommand.ComposedSectionFlags = GetSectionCommand.ComposedSection.ClosedBottom;
				return;
			}

			case 3:
			{
				getSectionCommand.ComposedSectionFlags = GetSectionCommand.ComposedSection.OpenBottom;
				return;
			}
		}
	}

	internal static unsafe void SetTmod03GroupData(DCM_Tmod03* i, double prof, int gruppeniva, char* gruppekode, int antall, int grunnkode, NativeLayouts.NativeWideString* grunnkodenavn, NativeLayouts.NativeWideString* objectId, NativeLayouts.NativeWideString* taskGUID)
	{
	}

	internal static unsafe void SetTmod03Distance(DCM_Tmod03* i, double avstand, double hoyde, int temakode, int gruppenr, char* featureObjectID, double prof10T)
	{
	}

	internal static unsafe void SetTmod03ProfileGroup(DCM_Tmod03* i, int profid, int gruppeniva, char* gruppekode, int antall, int grunnkode, NativeLayouts.NativeWideString* grunnkodenavn, NativeLayouts.NativeWideString* objectId, NativeLayouts.NativeWideString* taskGUID)
	{
	}

	internal static unsafe void SetTmod03Offset(DCM_Tmod03* i, double avstand, double hoyde, int temakode, int gruppenr, char* featureObjectID, double prof10T)
	{
	}

	internal static unsafe void SetTmod04Level(DCM_Tmod04* i, double z, int level)
	{
	}

	internal static unsafe DCMGeometry.Texture* CreateTextureHandle(DCMGeometry.Texture* i)
	{
		NativeTextureRoot* ptr = (NativeTextureRoot*)@new(8uL);
		bool constructed = false;
		NativeTextureRoot* result;
		try
		{
			if (ptr != null)
			{
				IntPtr handle = (IntPtr)GCHandle.Alloc(new Cyvovo.Novapoint.Service.Geometry.Texture());
				*(void**)ptr = handle.ToPointer();
				result = ptr;
				constructed = true;
			}
			else
			{
				result = null;
				constructed = true;
			}
		}
		finally
		{
			// constructed is false only when an exception escaped the try block, for example from
			// the Texture constructor or GCHandle.Alloc. In that case the block is deleted so it
			// does not leak while the exception propagates.
			if (!constructed)
			{
				delete((void*)ptr, 8uL);
			}
		}

		*(NativeTextureRoot**)i = result;
		return i;
	}

	/// <summary>
	/// Stores the raw pointer without allocating or freeing anything, so whatever i held before is
	/// not released here.
	/// </summary>
	internal static unsafe DCMGeometry.Texture* SetTextureHandle(DCMGeometry.Texture* i, void* texture)
	{
		*(void**)i = texture;
		return i;
	}

	/// <summary>
	/// Builds a new block holding a second GCHandle to the same managed Texture object as texture.
	/// Each of the two blocks must later go through ReleaseTextureHandle on its own.
	/// </summary>
	internal static unsafe DCMGeometry.Texture* CopyTextureHandle(DCMGeometry.Texture* i, DCMGeometry.Texture* texture)
	{
		NativeTextureRoot* ptr = (NativeTextureRoot*)@new(8uL);
		bool constructed = false;
		NativeTextureRoot* result;
		try
		{
			if (ptr != null)
			{
				result = CopyHandleFrom(ptr, *(NativeTextureRoot**)texture);
				constructed = true;
			}
			else
			{
				result = null;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)ptr, 8uL);
			}
		}

		*(NativeTextureRoot**)i = result;
		return i;
	}

	/// <summary>
	/// Moves ownership: the source slot is nulled, so a later ReleaseTextureHandle on texture finds
	/// null and does nothing, and the block is freed only once, through i.
	/// </summary>
	internal static unsafe DCMGeometry.Texture* MoveTextureHandle(DCMGeometry.Texture* i, DCMGeometry.Texture* texture)
	{
		*(void**)i = *(void**)texture;
		*(void**)texture = null;
		return i;
	}

	/// <summary>
	/// Releases in this order: dispose the referenced Texture if it implements IDisposable, free
	/// its GCHandle (which also zeroes the slot), then delete the 8-byte block. A null block makes
	/// the call a no-op.
	/// </summary>
	internal static unsafe void ReleaseTextureHandle(DCMGeometry.Texture* i)
	{
		NativeTextureRoot* ptr = *(NativeTextureRoot**)i;
		if (ptr != null)
		{
			IDisposable disposable = ResolveTextureCopy(ptr) as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}

			FreeTextureHandle(ptr);
			delete((void*)ptr, 8uL);
		}
	}

	internal static double UnsetCoordinateValue()
	{
		return -999999.0;
	}

	/// <summary>
	/// Turns the stored pointer back into a GCHandle and returns its Target. The slot must hold a
	/// value obtained from GCHandle.Alloc; a zero pointer makes the conversion throw
	/// InvalidOperationException.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe Cyvovo.Novapoint.Service.Geometry.Geometry ResolveGeometry(NativeGeometryRoot* i)
	{
		IntPtr target = new IntPtr(*(void**)i);
		GCHandle gCHandle = (GCHandle)target;
		return (Cyvovo.Novapoint.Service.Geometry.Geometry)gCHandle.Target;
	}

	/// <summary>
	/// Same body as ResolveGeometry: it returns the object the handle targets, and nothing is
	/// copied.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe Cyvovo.Novapoint.Service.Geometry.Geometry ResolveGeometryCopy(NativeGeometryRoot* i)
	{
		IntPtr target = new IntPtr(*(void**)i);
		GCHandle gCHandle = (GCHandle)target;
		return (Cyvovo.Novapoint.Service.Geometry.Geometry)gCHandle.Target;
	}

	[SecuritySafeCritical]
	internal static unsafe Cyvovo.Novapoint.Service.Geometry.Texture ResolveTexture(NativeTextureRoot* i)
	{
		IntPtr target = new IntPtr(*(void**)i);
		GCHandle gCHandle = (GCHandle)target;
		return (Cyvovo.Novapoint.Service.Geometry.Texture)gCHandle.Target;
	}

	/// <summary>
	/// Same body as ResolveTexture. The returned object is the one shared by every handle that
	/// refers to it.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe Cyvovo.Novapoint.Service.Geometry.Texture ResolveTextureCopy(NativeTextureRoot* i)
	{
		IntPtr target = new IntPtr(*(void**)i);
		GCHandle gCHandle = (GCHandle)target;
		return (Cyvovo.Novapoint.Service.Geometry.Texture)gCHandle.Target;
	}

	/// <summary>
	/// Zeroing the slot after Free means a second call fails at the IntPtr-to-GCHandle conversion
	/// instead of freeing a stale handle.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeTextureHandle(NativeTextureRoot* i)
	{
		IntPtr target = new IntPtr(*(void**)i);
		GCHandle gCHandle = (GCHandle)target;
		gCHandle.Free();
		*(void**)i = null;
	}

	/// <summary>
	/// Allocates a new, independent GCHandle to the object r targets and writes it into i. The two
	/// handles must each be freed on their own.
	/// </summary>
	internal static unsafe NativeTextureRoot* CopyHandleFrom(NativeTextureRoot* i, NativeTextureRoot* r)
	{
		IntPtr target = new IntPtr(*(void**)r);
		IntPtr value = (IntPtr)GCHandle.Alloc(((GCHandle)target).Target);
		*(void**)i = value.ToPointer();
		return i;
	}

	/// <summary>
	/// Each call adds another subscription to AssemblyResolve, so calling it twice makes the
	/// handler run twice per failed load.
	/// </summary>
	internal static unsafe NetLoader* RegisterAssemblyResolver(NetLoader* i)
	{
		AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(ResolveAssemblyFromDirectory);
		return i;
	}

	/// <summary>
	/// Takes the simple name before the first comma of the requested name and looks for that name
	/// plus ".dll" next to the executing assembly. For example, "Foo.Bar, Culture=neutral" is
	/// looked up as "&lt;dir&gt;\Foo.Bar.dll".
	/// </summary>
	internal static Assembly ResolveAssemblyFromDirectory(object sender, ResolveEventArgs args)
	{
		string text = Assembly.GetExecutingAssembly().Location;
		FileInfo fileInfo = new FileInfo(text);
		DirectoryInfo directory = fileInfo.Directory;
		string folderPath = directory.FullName + "\\";
		string assemblyName = args.Name;
		int num = assemblyName.IndexOf(",");
		// When the name has no comma, the whole name is used.
		if (num < 0)
		{
			num = assemblyName.Length;
		}

		string assemblyPath = folderPath + assemblyName.Substring(0, num) + ".dll";
		Assembly result = null;
		// When no matching file exists, null is returned, so the load fails as it would have
		// without this handler.
		if (File.Exists(assemblyPath))
		{
			result = Assembly.LoadFrom(assemblyPath);
		}

		return result;
	}
}
