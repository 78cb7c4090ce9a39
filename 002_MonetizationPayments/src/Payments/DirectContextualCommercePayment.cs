/*
 * Builds a payment URL from a fixed amount, product name and country by putting them into a
 * PaymentQueryParametersModel and handing it to an injected IUriProvider. GenerateLink formats the
 * amount with a dot separator and at most two decimals. It builds the referrer by Base64-encoding
 * JSON that holds the analytics session id inherited from WebPayment. The referrer is also stored
 * in a field, which each call overwrites.
 */
using System;
using System.Globalization;
using System.Text;
using Common.Tools;
using Monetization.Payments.DefaultPaymentUriProviders;
using Newtonsoft.Json;

namespace Monetization.Payments
{
    public class DirectContextualCommercePayment : WebPayment
    {
        private readonly decimal _paymentAmount;
        /// <summary>
        /// Not readonly because GenerateLink assigns it; it stays null until the first call.
        /// </summary>
        private string _referrer;
        private readonly string _productName;
        private readonly string _country;
        private readonly IUriProvider _uriProvider;

        public DirectContextualCommercePayment(IWebPaymentAnalyticsSender webPaymentAnalyticsSender, decimal paymentAmount, IUriProvider uriProvider, string productName, string country) : base(
            webPaymentAnalyticsSender)
        {
            _paymentAmount = paymentAmount;
            _uriProvider = uriProvider;
            _productName = productName;
            _country = country;
        }

        public override string GenerateLink()
        {
            decimal paymentAmount = Math.Round(_paymentAmount, 2);
            CultureInfo dollarDecimalSeparatorCulture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            dollarDecimalSeparatorCulture.NumberFormat.NumberDecimalSeparator = ".";
            // Trailing zeros are dropped, e.g. 12.50 gives "12.5" and 19.999 rounds to 20.00 and
            // prints "20"; Math.Round uses banker's rounding, so 1.005 becomes "1".
            string paymentAmountString = paymentAmount.ToString("0.##", dollarDecimalSeparatorCulture);

            // The referrer is JSON with one SessionId property, turned into UTF-8 bytes and then
            // Base64 text.
            string referrerString =
                JsonConvert.SerializeObject(new {SessionId = AnalyticSessionGuid.ToString()});
            byte[] referrerBytes = Encoding.UTF8.GetBytes(referrerString);
            _referrer = Convert.ToBase64String(referrerBytes);

            PaymentQueryParametersModel paymentQueryParametersModel = new PaymentQueryParametersModel()
            {
                Price = paymentAmountString,
                Referrer = _referrer,
                ProductName = _productName,
                Country = _country
            };

            return _uriProvider.ProvideUri(paymentQueryParametersModel).AbsoluteUri;
        }
    }
}
