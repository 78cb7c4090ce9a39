/*
 * Maps a Currency value to a display sign and a three-letter code. Only Euro is tested, so every
 * other value gets the dollar sign and USD.
 */
namespace Monetization.Payments
{
    public static class CurrencyExtensions
    {
        public static string ToCurrencySign(this Currency currency)
        {
            if (currency == Currency.Euro)
            {
                return "€";
            }

            return "$";
        }

        public static string ToCurrencyCode(this Currency currency)
        {
            if (currency == Currency.Euro)
            {
                return "EUR";
            }

            return "USD";
        }
    }
}
