/*
 * Marks whether the storage file is usable or has failed after an I/O error.
 */
namespace Analytics.Common
{
    public enum PersistentStringStorageState
    {
        Consistent,
        Inconsistent
    }
}
