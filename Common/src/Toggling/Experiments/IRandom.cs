namespace Toggling.Experiments
{
    public interface IRandom
    {
        /// <summary>A number from 0 inclusive to maxValue exclusive.</summary>
        int Next(int maxValue);
    }
}
