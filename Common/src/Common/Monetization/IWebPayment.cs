/*
 * A payment that can produce the link where the user completes it.
 */
namespace Common.Monetization
{
    public interface IWebPayment
    {
        string GenerateLink();
    }
}
