namespace AboutBox
{
    using App.Text;
    using System;
    using System.IO;
    using System.Net;
    using System.Net.Security;
    using System.Security.Cryptography.X509Certificates;
    using System.Text.RegularExpressions;

    internal class WebSession
    {
        internal string Content = StringDecoder.GetString2();
        internal string Url = StringDecoder.GetString2();
        internal int Attempts;
        private HttpWebRequest request;
        private HttpWebResponse response;
        private StreamReader reader;
        private Stream responseStream;

        /// <summary>
        /// Returns true only for a 200 response. Any other status that throws, and any exception,
        /// yields false.
        /// </summary>
        private bool IsReachable(string url)
        {
            try
            {
                HttpWebRequest headRequest = WebRequest.Create(url) as HttpWebRequest;
                headRequest.Method = StringDecoder.GetString668();
                return (headRequest.GetResponse() as HttpWebResponse).StatusCode == HttpStatusCode.OK;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Content is always left as a string and never null. It is empty on a non-200 status, on a
        /// body that fails the pattern, or on any exception.
        /// </summary>
        public void LoadContent()
        {
            try
            {
                this.Content = StringDecoder.GetString2();
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                this.request = (HttpWebRequest) WebRequest.Create(this.Url);
                // The request and its proxy use the current Windows user's credentials, for sites
                // or proxies that require integrated authentication.
                this.request.UseDefaultCredentials = true;
                this.request.Proxy.Credentials = CredentialCache.DefaultCredentials;
                this.request.UserAgent = StringDecoder.GetString669();
                // This callback is global to the process. It accepts a certificate only when there
                // are no policy errors, and that rule applies to every HTTPS request made
                // afterwards.
                ServicePointManager.ServerCertificateValidationCallback = delegate (object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors ssl) {
                    return ssl == SslPolicyErrors.None;
                };
                // A fresh container per call means cookies set by one page are not sent with later
                // loads.
                this.request.CookieContainer = new CookieContainer();
                this.response = (HttpWebResponse) this.request.GetResponse();
                if (this.response.StatusCode == HttpStatusCode.OK)
                {
                    this.responseStream = this.response.GetResponseStream();
                    this.reader = new StreamReader(this.responseStream);
                    this.Content = this.reader.ReadToEnd();
                }
                else
                {
                    this.Content = StringDecoder.GetString2();
                }
                // This uses the same pattern check as PageFetcher.FetchPage, so both fetch paths
                // discard pages that do not match.
                if (!Regex.IsMatch(this.Content, StringDecoder.GetString667()))
                {
                    this.Content = StringDecoder.GetString2();
                }
            }
            catch (Exception)
            {
                this.Content = StringDecoder.GetString2();
                if (this.request != null)
                {
                    this.request.Abort();
                }
            }
            finally
            {
                if (this.reader != null)
                {
                    this.reader.Close();
                }
                if (this.responseStream != null)
                {
                    this.responseStream.Close();
                }
                if (this.response != null)
                {
                    this.response.Close();
                }
            }
        }
    }
}
