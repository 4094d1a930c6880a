namespace EVBERA.MfgCommon.Forms
{
    // ======================================================================================
    // Field filter interpretations
    // ======================================================================================

#if REPEATED_LOOKUPFILTER_ENUMS // Repeats of the enums in LookupFilter.cs, the copy that is built; these stay out of the build.
    public enum LookupFilterTypes
    {
        Text,
        Number,
        Bool,
        Date,
        Other,
    }
#endif

    public enum LookupFilterSyntax
    {
        /// <summary>
        /// RowFilter is for an in-memory view and WhereClause for a database query.
        /// </summary>
        RowFilter,
        WhereClause
    }

#if REPEATED_LOOKUPFILTER_ENUMS // Repeats of the enums in LookupFilter.cs, the copy that is built; these stay out of the build.
    public enum LookupFilterControl
    {
        /// <summary>
        /// The explicit values make Filter2nd (0) the default for an unset field, not FilterBase;
        /// any int casts depend on these numbers.
        /// </summary>
        FilterBase = 1,  // Base form (main lookup form)
        Filter2nd = 0,   // Custom filter lookup form
    }
#endif

    // ======================================================================================
    // String matching constants
    // ======================================================================================

    public enum Wildcards
    {
        /// <summary>
        /// No adds no wildcards to the matched text.
        /// </summary>
        No,
        BeforeAndAfter,
        BeforeOnly,
        AfterOnly,
    }
}
