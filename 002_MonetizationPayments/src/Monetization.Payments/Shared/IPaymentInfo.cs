/*
 * Ties an offer to a payment session identified by a Guid.
 */
using System;

namespace Monetization.Payments
{
    public interface IPaymentInfo
    {
        Guid PaymentSessionId { get; }

        IOffer Offer { get; }
    }
}
