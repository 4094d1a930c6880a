/*
 * Compares RevitDocument instances by their normalized full file path, for use as a shared
 * comparer in hashed collections.
 */
using System.Collections.Generic;
using System.IO;

namespace Ixsato.Revit.QuadriConnector.Core
{
    public class EqualityRevitDocument : IEqualityComparer<RevitDocument>
    {
        /// <summary>
        /// Gets the singleton instance of this class.
        /// </summary>
        public static EqualityRevitDocument Instance
        {
            get
            {
                // Created lazily on first access and reused afterwards.
                if (EqualityRevitDocument.mInstance == null)
                    EqualityRevitDocument.mInstance = new EqualityRevitDocument();
                return EqualityRevitDocument.mInstance;
            }
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="EqualityRevitDocument"/> class from being created.
        /// </summary>
        EqualityRevitDocument()
        {

        }

        bool IEqualityComparer<RevitDocument>.Equals(RevitDocument x, RevitDocument y)
        {
            if(x is not null && y is not null)
            {
                // FileInfo.FullName resolves relative segments, so C:\a\..\b.rvt and C:\b.rvt
                // match; a null on either side, even on both, gives false.
                return (new FileInfo(x.DocumentPath).FullName == new FileInfo(y.DocumentPath).FullName);
            }

            return false;
        }

        int IEqualityComparer<RevitDocument>.GetHashCode(RevitDocument obj)
        {
            // Hashes the same normalized path as Equals, so documents that compare equal land in
            // the same bucket.
            return new FileInfo(obj.DocumentPath).FullName.GetHashCode();
        }

        static EqualityRevitDocument mInstance;
    }
}
