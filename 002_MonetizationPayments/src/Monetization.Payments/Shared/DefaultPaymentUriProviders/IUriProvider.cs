/*
 * Turns payment query parameters into a checkout Uri; each implementation chooses host, path and
 * query.
 */
using System;

namespace Monetization.Payments.DefaultPaymentUriProviders
{
    public interface IUriProvider
    {
        Uri ProvideUri(PaymentQueryParametersModel queryParameters);
    }
}
