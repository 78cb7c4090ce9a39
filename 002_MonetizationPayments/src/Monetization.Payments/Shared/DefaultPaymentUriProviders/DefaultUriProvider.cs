/*
 * A Uri provider that ignores every query parameter and returns the Uri given to its constructor
 * on each call, unchanged, even when that Uri is null.
 */
using System;

namespace Monetization.Payments.DefaultPaymentUriProviders
{
    public class DefaultUriProvider : IUriProvider
    {
        private readonly Uri _defaultLink;

        public DefaultUriProvider(Uri defaultLink)
        {
            _defaultLink = defaultLink;
        }

        public Uri ProvideUri(PaymentQueryParametersModel queryParameters)
        {
            return _defaultLink;
        }
    }
}
