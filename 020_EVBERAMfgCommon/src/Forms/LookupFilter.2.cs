namespace EVBERA.MfgCommon.Forms
{
    // ======================================================================================
    // Field filter interpretations
    // ======================================================================================

    public enum LookupFilterSyntax
    {
        /// <summary>
        /// RowFilter is for an in-memory view and WhereClause for a database query.
        /// </summary>
        RowFilter,
        WhereClause
    }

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
