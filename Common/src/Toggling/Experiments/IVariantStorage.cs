/*
 * A string key-value store in which experiment variants are kept.
 */
namespace Toggling.Experiments
{
    public interface IVariantStorage
    {
        bool ValueExists(string key);
        string Load(string key);
        void Save(string key, string value);
    }
}
