using System;
using System.Linq;

namespace Ixsato.VaultPublisherConfiguration
{
    /// <summary>
    /// Pairs a title block list name with its list number to build sheet names; ":" and anything
    /// after it are dropped from the name.
    /// </summary>
    public class DrawingSheetName
    {
        public DrawingSheetName()
        {}

        /// <summary>
        /// Stores the raw name; trimming at ":" happens later, on each read of ListName.
        /// </summary>
        public DrawingSheetName(string sourceListName, int listNumber)
        {
            SourceListName = sourceListName;
            ListNumber = listNumber;
        }

        /// <summary>
        /// The source list name from the iDrop Title Block (iProperties)
        /// </summary>
        public string? SourceListName { get; set; }

        /// <summary>
        /// Represent the list index from title block drawing respectively iProperties
        /// </summary>
        public int ListNumber { get; set; }

        /// <summary>
        /// Returns the normalized list name, where the list name can not contains anymore ":"
        /// </summary>
        public string? ListName => SourceListName?.Split(':')[0];

        /// <summary>
        /// Returns the normalized list name with list number, where the list name can not contains anymore ":"
        /// </summary>
        public string? NormalizedListNameWithListNumber => $"{ListName}_{ListNumber}";

        /// <summary>
        /// Returns the normalized list name without list number, where the list name can not contains anymore ":"
        /// </summary>
        public string? NormalizedListNameWithoutListNumber => ListName;

        /// <summary>
        /// Set from outside; this class never reads it to change the names it returns.
        /// </summary>
        public bool IsExistDuplicateSheetName { get; set; }
    }
}
