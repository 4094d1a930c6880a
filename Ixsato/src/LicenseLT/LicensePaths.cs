/*
 * Groups the file-system locations the licence code uses: source and log directories and the token
 * file, plus log-file and licence-file paths that depend on an application id.
 */
namespace Ixsato.LicenseLT
{
    public class LicensePaths
    {
        private string _sourceDirectoryPath;
        private string _tokenFilePath;
        private string _licenceFilePath;
        private string _logDirectoryPath;

        public string SourceDirectoryPath
        {
            get
            {
                return null;
            }
        }
        public string LogDirectoryPath
        {
            get
            {
                return null;
            }
        }
        public string TokenFilePath
        {
            get
            {
                return null;
            }
        }
        /// <summary>
        /// The application id is passed as a string here, while LicenseManagerBase.AppId is an int,
        /// so callers convert it first.
        /// </summary>
        public string LogFile(string appId)
        {
            return null;
        }
        public string LicenceFilePath(string appId)
        {
            return null;
        }
    }
}
