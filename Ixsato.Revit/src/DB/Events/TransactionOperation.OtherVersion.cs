/*
 * Names which transaction action happened; values are implicit, counting from zero in declaration
 * order.
 */
namespace Ixsato.Revit.DB.Events
{
    public enum TransactionOperation
    {
        TransactionCommitted,
        TransactionRolledBack,
        TransactionGroupRolledBack,
        TransactionUndone,
        TransactionRedone
    }
}
