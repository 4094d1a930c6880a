/*
 * Transaction outcomes numbered 0 to 4: commit, rollback, group rollback, undo, redo.
 */
namespace Ixsato.Revit.DB.Events
{
    public enum TransactionOperation
    {
        TransactionCommitted = 0,
        TransactionRolledBack = 1,
        TransactionGroupRolledBack = 2,
        TransactionUndone = 3,
        TransactionRedone = 4
    }
}
