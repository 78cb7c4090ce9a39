namespace Common.Tools
{
    public enum ApplicationEnvironment
    {
        /// <summary>Production. The products name it Default, Stable or Live.</summary>
        Default = 0,
        Stable = Default,
        Live = Default,

        /// <summary>Staging.</summary>
        Beta = 1
    }
}
