/*
 * Contract for appending strings with a snapshot that can be committed or rolled back.
 */
namespace Analytics.Common
{
    public interface IPersistentStringStorage
    {
        void StateSafeAppend(string value);
        void StateSafeCommit();
        void StateSafeRollback();    
    }
}
