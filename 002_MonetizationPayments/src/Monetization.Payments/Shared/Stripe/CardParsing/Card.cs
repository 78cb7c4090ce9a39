/*
 * One row of the CardParser table: network, prefix pattern, display grouping regex and allowed
 * lengths. CardParser reads only the last length, as a maximum.
 */
using System.Text.RegularExpressions;

namespace Monetization.Payments.Stripe.CardParsing
{
    public class Card
    {
        #region Properties

        public CardIssuingNetwork Type { get; set; }

        public Regex IssuingNetworkCardNumberPattern { get; set; }

        public Regex Format { get; set; }

        public int[] Length { get; set; }

        #endregion
    }
}
