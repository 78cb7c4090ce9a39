/*
 * Reads a price setting by key; each overload takes a fallback value of the same type.
 */
namespace Monetization.Payments
{
    public interface IPriceExtractor
    {
        int GetValue(string priceKey, int defaultValue);

        decimal GetValue(string priceKey, decimal defaultValue);

        string GetValue(string priceKey, string defaultValue);
    }
}
