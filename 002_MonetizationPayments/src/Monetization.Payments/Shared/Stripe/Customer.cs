/*
 * Plain data that holds a customer's email, country and an identifier, plus card number, expiry
 * month and year and security code, all as strings.
 */
namespace Monetization.Payments.Stripe
{
    public class Customer
    {
        public string Email { get; set; }

        public string ParamId { get; set; }

        public string Country { get; set; }

        public CardInfo Card { get; set; }
    }

    public class CardInfo
    {
        public string Number { get; set; }
        public string Month { get; set; }
        public string Year { get; set; }
        public string CVC { get; set; }
    }
}
