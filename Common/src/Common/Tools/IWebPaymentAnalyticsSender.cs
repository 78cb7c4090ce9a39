/*
 * Reports analytics for a web payment identified by its payment session id.
 */
using System;

namespace Common.Tools
{
    public interface IWebPaymentAnalyticsSender
    {
        void Send(Guid paymentSessionId);
    }
}
