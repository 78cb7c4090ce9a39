/*
 * Builds checkout URLs by joining one of three fixed base URLs with a path end supplied by the
 * caller, then appending a query string. The static factories choose the base. Only CreatePayment
 * accepts a coupon; the other two pass null through the private constructor chain. GenerateLink
 * turns the price into whole cents for a tags parameter and adds a euro total and a currency
 * parameter only when the code is exactly EUR. When a user guid is present it adds a referrer
 * built from the analytics session id. It appends the coupon only when the coupon has non-blank
 * text.
 */
using System;
using System.Text;
using Common.Tools;

namespace Monetization.Payments
{
    public class FastSpringPayment : WebPayment
    {
        private readonly string _urlEnd;
        private readonly decimal _price;
        private readonly string _userGuid;
        private readonly string _currencyCode;
        private readonly string _url;
        private readonly string _coupon;

        /// <summary>
        /// The one-step base serves CreateOneStepPayment; the two product bases differ only in the
        /// store segment, the test one serving CreateTwoStepTestStorePayment.
        /// </summary>
        private const string OneStepUrlBase = "https://sites.fastspring.com/obsania/checkout/";
        private const string TwoStepUrlBase = "https://sites.fastspring.com/obsania/product/";
        private const string TwoStepUrlTestStoreBase = "https://sites.fastspring.com/obsaniatest/product/";

        public static FastSpringPayment CreateOneStepPayment(string urlEnd,
            IWebPaymentAnalyticsSender webPaymentAnalyticsSender, decimal price, string userGuid,
            string currencyCode = "USD")
        {
            return new FastSpringPayment(OneStepUrlBase, urlEnd, webPaymentAnalyticsSender, price, userGuid,
                currencyCode);
        }

        public static FastSpringPayment CreatePayment(string urlEnd, IWebPaymentAnalyticsSender webPaymentAnalyticsSender,
            decimal price, string userGuid, string currencyCode = "USD", string coupon = null)
        {
            return new FastSpringPayment(TwoStepUrlBase, urlEnd, webPaymentAnalyticsSender, price, userGuid, currencyCode, coupon);
        }

        public static FastSpringPayment CreateTwoStepTestStorePayment(string urlEnd,
            IWebPaymentAnalyticsSender webPaymentAnalyticsSender, decimal price, string userGuid,
            string currencyCode = "USD")
        {
            return new FastSpringPayment(TwoStepUrlTestStoreBase, urlEnd, webPaymentAnalyticsSender, price, userGuid,
                currencyCode);
        }

        private FastSpringPayment(string urlBase, string urlEnd, IWebPaymentAnalyticsSender webPaymentAnalyticsSender,
            decimal price, string userGuid, string currencyCode) : this(urlBase, urlEnd, webPaymentAnalyticsSender, price, userGuid, currencyCode, null) { }

        private FastSpringPayment(string urlBase, string urlEnd, IWebPaymentAnalyticsSender webPaymentAnalyticsSender, decimal price, string userGuid,
            string currencyCode, string coupon) : base(webPaymentAnalyticsSender)
        {
            _url = urlBase;
            _urlEnd = urlEnd;
            _price = price;
            _userGuid = userGuid;
            _currencyCode = currencyCode;
            _coupon = coupon;
        }

        public override string GenerateLink()
        {
            // The price is rounded to two places and scaled to cents, e.g. 29.95 becomes 2995 and
            // 19.999 becomes 2000; Convert.ToInt32 throws OverflowException if the cents exceed
            // the int range.
            var totalPrice = Convert.ToInt32(Math.Round(_price, 2)*100);

            var link = new StringBuilder(_url + _urlEnd);
            link.Append("?");

            // tags holds comma-separated key=value pairs, which is why the euro total below is
            // joined with a comma and not an ampersand.
            link.Append(string.Format("tags=total={0}", totalPrice));

            if (_currencyCode == "EUR")
                link.Append(string.Format(",total_eur={0}", totalPrice));

            // The user guid only decides whether a referrer is added; the link carries the
            // analytics session id, not the guid itself.
            if (!string.IsNullOrEmpty(_userGuid))
            {
                var referrer = ObjectToBase64EncodedJsonSerializator.Serialize(new {SessionId = AnalyticSessionGuid.ToString()});
                link.Append(string.Format("&referrer={0}", referrer));
            }

            if (_currencyCode == "EUR")
                link.Append(string.Format("&currency={0}", _currencyCode));

            // Coupon and referrer text are appended as given, with no URL encoding applied here.
            if (!string.IsNullOrWhiteSpace(_coupon))
                link.Append(string.Format("&coupon={0}", _coupon));

            return link.ToString();
        }
    }
}
