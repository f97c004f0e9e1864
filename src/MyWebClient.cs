using System;
using System.Net;

namespace Ralmetra
{
    /// <summary>
    /// WebClient with a request timeout in seconds. Callers raise Timeout after a timed-out
    /// attempt and call ResetTimeout at the start of each request.
    /// </summary>
    public class MyWebClient : WebClient
    {
        const int DefaultTimeout = 10;

        public int Timeout { get; set; } = DefaultTimeout;

        public void ResetTimeout()
        {
            Timeout = DefaultTimeout;
        }

        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest request = base.GetWebRequest(address);
            request.Timeout = Timeout * 1000;
            return request;
        }
    }
}
