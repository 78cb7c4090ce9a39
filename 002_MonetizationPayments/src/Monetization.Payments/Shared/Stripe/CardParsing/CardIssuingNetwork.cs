/*
 * Card networks the parser can report; Default means no table entry matched.
 */
namespace Monetization.Payments.Stripe.CardParsing
{
    public enum CardIssuingNetwork
    {
        Default,
        Visa,
        VisaElectron,
        AmericanExpress,
        Maestro,
        Mastercard,        
    }
}
