namespace AboutBox
{
    using App.Text;
    using System;
    using System.IO;
    using System.Net;
    using System.Text.RegularExpressions;

    internal class PageFetcher
    {
        private string content = StringDecoder.GetString2();
        private HttpWebRequest request;
        private WebResponse response;
        private StreamReader reader;
        private Stream responseStream;

        public PageFetcher()
        {
        }

        /// <summary>
        /// Downloads a page and, through the ref parameter, replaces url with the final response
        /// address after any redirects. That address is lowercased and normalized. The method
        /// returns the empty string when the body fails the pattern check, or null on any
        /// exception, so callers can tell "no match" from "failed".
        /// </summary>
        internal string FetchPage(ref string url)
        {
            try
            {
                this.content = StringDecoder.GetString2();
                this.request = (HttpWebRequest) WebRequest.Create(url);
                // A null proxy sends the request directly and skips proxy discovery.
                this.request.Proxy = null;
                this.request.UserAgent = StringDecoder.GetString666();
                this.response = this.request.GetResponse();
                // The caller's url is changed only when a response arrives. On an exception it
                // keeps the value passed in.
                url = this.NormalizeUrl(this.response.ResponseUri.OriginalString.ToLower());
                this.responseStream = this.response.GetResponseStream();
                this.reader = new StreamReader(this.responseStream);
                this.content = this.reader.ReadToEnd();
                // A body that does not match the pattern is returned as the empty string rather
                // than as the raw page.
                if (!Regex.IsMatch(this.content, StringDecoder.GetString667()))
                {
                    this.content = StringDecoder.GetString2();
                }
                return this.content;
            }
            catch
            {
                if (this.request != null)
                {
                    this.request.Abort();
                }
                this.content = null;
                return this.content;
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
            }
        }

        /// <summary>
        /// The option parameter is not read. The method returns the raw body or null on any
        /// exception, with no pattern filtering.
        /// </summary>
        internal string FetchContent(string url, bool option)
        {
            try
            {
                // SecurityProtocol is process-wide, so this setting also applies to every later
                // request in the application.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                this.content = StringDecoder.GetString2();
                this.request = (HttpWebRequest) WebRequest.Create(url);
                this.request.Proxy = null;
                this.request.UserAgent = StringDecoder.GetString666();
                // Redirects are not followed. A 3xx response does not throw, so its own body is
                // what gets returned.
                this.request.AllowAutoRedirect = false;
                this.response = this.request.GetResponse();
                this.responseStream = this.response.GetResponseStream();
                this.reader = new StreamReader(this.responseStream);
                this.content = this.reader.ReadToEnd();
                return this.content;
            }
            catch (Exception exception)
            {
                // An error status throws with its response attached, which holds the connection
                // until it is closed.
                if (exception is WebException webException && webException.Response != null)
                {
                    webException.Response.Close();
                }
                this.content = null;
                return this.content;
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
            }
        }

        /// <summary>
        /// If the first marker occurs, the second marker is removed. Otherwise any occurrence of
        /// the second marker is replaced with the third string. The input is already lowercased, so
        /// the markers match only in lowercase.
        /// </summary>
        private string NormalizeUrl(string url)
        {
            if (url.IndexOf(StringDecoder.GetString253()) >= 0)
            {
                url = url.Replace(StringDecoder.GetString254(), StringDecoder.GetString2());
                return url;
            }
            if (url.IndexOf(StringDecoder.GetString254()) >= 0)
            {
                url = url.Replace(StringDecoder.GetString254(), StringDecoder.GetString243());
            }
            return url;
        }
    }
}
