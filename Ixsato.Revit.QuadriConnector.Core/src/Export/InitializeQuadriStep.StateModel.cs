/*
 * Prepares Quadri for an export. A model entry path is derived from the source file path after its
 * first "BEN\" segment and re-anchored on a folder of the remote environment's local path. One
 * trailing backslash is then trimmed from the encrypted remote root. Finally, the step's
 * integration is built either from the function environment alone or with a file URI for the
 * remote root and a credentialed decryption URI.
 */
using System.Linq;
using System.Threading;
using Ixsato.Core.Progress;
using Ixsato.Core.Step;
using Ixsato.Quadri.REBen.Utils;
using Ixsato.Quadri.TaskConnector;
using Novapoint.Service.TaskConnector;
using Novapoint.Service.TaskConnector.Models;
using Revit.QuadriConnector.Resources.Localization;

namespace Ixsato.Revit.QuadriConnector.Core.Export;

/// <summary>
/// Step where Quadri is initialized for publish.
/// </summary>
public partial class InitializeQuadriStep : Step<ExportStateStep>
{
	protected override void _execute(ExportStateStep state, Progression Progression, CancellationToken token)
	{
		var taskParameters = new TaskParameters();

		// Look for the source BEN file
		if (state.SourceFilePath?.Contains("BEN\\") == true)
		{
			// Adding 4 skips the "BEN\" text itself, so "C:\P\BEN\A\m.ifc" yields "A\m.ifc".
			int index = state.SourceFilePath.IndexOf("BEN\\") + 4;
			string sourceFilePathWithoutBEN = state.SourceFilePath.Substring(index);
			string benFilePath = sourceFilePathWithoutBEN;

			if (state.RemoteQuadriEnv != null && state.RemoteQuadriEnv.LocalPath.Length < 10)
			{
				// With a local path such as "Q:\X", the result is "root\X\A\m.ifc".
				benFilePath = "root\\" + state.RemoteQuadriEnv.LocalPath.Split('\\').Last() + "\\" + sourceFilePathWithoutBEN;
			}

			if (state.RemoteQuadriEnv != null && state.RemoteQuadriEnv.LocalPath.Length >= 10)
			{
				// Trimming first keeps a trailing separator from making the last segment empty.
				string[] directories = state.RemoteQuadriEnv.LocalPath.TrimEnd('\\').Split('\\');
				int length = directories.Length - 1;
				string dirMatch = directories[length];
				bool isMatch = false;

				if (sourceFilePathWithoutBEN.Contains(dirMatch))
				{
					int lastIndex = sourceFilePathWithoutBEN.LastIndexOf(dirMatch);
					// The +1 skips the separator after the folder name: for local path
					// "D:\Data\Proj" and "Proj\A\m.ifc", this gives "A\m.ifc" and then
					// "Proj\A\m.ifc".
					string resultString = sourceFilePathWithoutBEN.Substring(lastIndex + 1 + dirMatch.Length).TrimStart('\\');

					benFilePath = dirMatch + "\\" + resultString;
					isMatch = true;
				}
				else
				{
					while (!isMatch)
					{
						// Folders are tried from deepest upward, stopping before index 0; with no
						// match, the plain stripped path is kept.
						if (--length <= 0)
						{
							break;
						}

						dirMatch = directories[length];

						if (sourceFilePathWithoutBEN.Contains(dirMatch))
						{
							int lastIndex = sourceFilePathWithoutBEN.LastIndexOf(dirMatch);
							string resultString = sourceFilePathWithoutBEN.Substring(lastIndex + 1 + dirMatch.Length).TrimStart('\\');

							benFilePath = dirMatch + "\\" + resultString;
							isMatch = true;
						}
					}
				}
			}

			taskParameters["model_entry"] = benFilePath;
		}

		//qntask mounts 'refpath' to filepath aftwards. It cannot have two separators.
		//There is no need to remove other double separators in the file path as long as we don't change the extension
		if (state.QuadriEnv.EncRemoteRootPath?.EndsWith("\\") == true)
		{
			// Only one trailing backslash is removed per call.
			state.QuadriEnv.EncRemoteRootPath = state.QuadriEnv.EncRemoteRootPath.Remove(state.QuadriEnv.EncRemoteRootPath.Length - 1);
		}

		if (state.Organization.LegacyDecryption)
		{
			_integration = new QuadriIntegration(state.FunctionEnv);
		}
		else
		{
			var remotePath = state.QuadriEnv.EncRemoteRootPath ?? "";
			var remoteUri = remotePath.StartsWith("file://", System.StringComparison.OrdinalIgnoreCase)
				? new System.Uri(remotePath)
				: new System.Uri($"file://{remotePath}");
			// User name and password are percent-escaped into the user info, and only the
			// decryption URL's authority is kept.
			var decryptionUri = new System.Uri($"https://{System.Uri.EscapeDataString(state.QuadriDsUiSettings.QuadriUsername ?? "")}:{System.Uri.EscapeDataString(state.QuadriDsUiSettings.QuadriPassword ?? "")}@{new System.Uri(state.QuadriDsUiSettings.DecryptionUrl).Authority}");
			_integration = new QuadriIntegration(state.FunctionEnv, remoteUri, decryptionUri);
		}
	}
}
