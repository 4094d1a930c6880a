/*
 * Lists the import window's pages as an enum with no explicit values, so they number 0 to 2 in the
 * order written.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using Autodesk.Revit.DB;

namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.ImportWindow
{
	public enum ImportWindowsPage
	{
		/// <summary>
		/// Value 0, so a default ImportWindowsPage is EditTask.
		/// </summary>
		EditTask,
		EditImportConfiguration,
		Import
	}
}
