/*
 * Lists the export window's pages as an enum with no explicit values, so they number 0 to 3 in the
 * order written.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.ExportWindow
{
	public enum ExportWindowsPage
	{
		/// <summary>
		/// Value 0, so a default ExportWindowsPage is SelectTask.
		/// </summary>
		SelectTask,
		EditExport,
		EditConfiguration,
		/// <summary>
		/// Value 3, the highest member.
		/// </summary>
		Export
	}
}
