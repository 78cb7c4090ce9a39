/*
 * Recognizes a card network from a typed number and regroups its digits for display. Parse strips
 * every non-digit and picks the first table entry whose prefix pattern matches and whose largest
 * allowed length is not exceeded. It then splits the digits with that entry's grouping regex. With
 * no match, the network is Default and the digits fall into groups of four.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Monetization.Payments.Stripe.CardParsing
{
    public class CardParser
    {
        #region Fields

        private static readonly Regex DefaultFormat = new Regex(@"(\d{1,4})");
        /// <summary>
        /// Order matters because FirstOrDefault takes the first match. Visa Electron is listed
        /// before Visa, whose ^4 also matches every Visa Electron prefix, so 4026 comes out as
        /// VisaElectron.
        /// </summary>
        private readonly List<Card> _cards = new List<Card>
                {
                    new Card
                    {
                        Type = CardIssuingNetwork.VisaElectron,
                        IssuingNetworkCardNumberPattern = new Regex(@"^4(026|17500|405|508|844|91[37])"),
                        Format = DefaultFormat,
                        Length = new[] { 16 },
                    },
                    new Card
                    {
                        Type = CardIssuingNetwork.Visa,
                        IssuingNetworkCardNumberPattern = new Regex(@"^4"),
                        Format = DefaultFormat,
                        Length = new[] { 13, 16, 19 },
                    },
                    new Card
                    {
                        Type = CardIssuingNetwork.Maestro,
                        IssuingNetworkCardNumberPattern = new Regex(@"^(5018|5020|5038|6304|6703|6708|6759|676[1-3])"),
                        Format = DefaultFormat,
                        Length = new[] { 12, 13, 14, 15, 16, 17, 18, 19 },
                    },
                    new Card
                    {
                        Type = CardIssuingNetwork.Mastercard,
                        IssuingNetworkCardNumberPattern = new Regex(@"^(5[1-5]|677189)|^(222[1-9]|22[3-9]\d|2[3-6]\d{2}|27[0-1]\d|2720)"),
                        Format = DefaultFormat,
                        Length = new[] { 16 },
                    },                    
                    new Card
                    {
                        Type = CardIssuingNetwork.AmericanExpress,
                        IssuingNetworkCardNumberPattern = new Regex(@"^3[47]"),
                        Format = new Regex(@"(\d{1,4})(\d{1,6})?(\d{1,5})?"),
                        Length = new[] { 15 }
                    }
                };

        #endregion

        #region Methods

        private Card CardFromNumber(string cardNumber)
        {
            // Only the maximum length is checked, so partial numbers still match while typing: 4
            // gives Visa. A 17-digit number starting 5105 passes no entry and gives Default.
            return _cards.FirstOrDefault(x => x.IssuingNetworkCardNumberPattern.IsMatch(cardNumber) &&
                                              cardNumber.Length <= x.Length.Last());
        }

        public CardParsingResult Parse(string cardNumber)
        {
            // cardNumber must not be null, because Regex.Replace throws on null. An empty result
            // matches no entry and formats to an empty string.
            cardNumber = new Regex(@"\D").Replace(cardNumber, string.Empty);
            Card card = CardFromNumber(cardNumber);

            return new CardParsingResult
                    {
                        IssuingNetwork = card?.Type ?? CardIssuingNetwork.Default,
                        MaskedCardNumber = FormatCardNumber(cardNumber, card != null ? card.Format : DefaultFormat)
                    };
        }

        private string FormatCardNumber(string cardNumber, Regex cardFormat)
        {
            MatchCollection matches = cardFormat.Matches(cardNumber);
            var groups = new List<string>();

            // A single match means one regex run covered the number with capture groups, as the
            // Amex pattern does: 378282246310005 gives 3782 822463 10005. Optional groups that did
            // not match are skipped, so 3782 gives 3782. The default regex also lands here for up
            // to four digits, with the same result.
            if (matches.Count == 1)
            {
                foreach (Match match in matches)
                {
                    for (int i = 1; i < match.Groups.Count; i++)
                    {
                        if (match.Groups[i].Success)
                        {
                            groups.Add(match.Groups[i].Value);
                        }
                    }
                }
            }
            else
            {
                // Several matches come from repeating the four-digit regex: 4111111111111111 gives
                // 4111 1111 1111 1111. No matches leave the list empty.
                foreach (Match match in matches)
                {
                    groups.Add(match.Value);
                }
            }

            return string.Join(" ", groups);
        }

        #endregion
    }
}
