/*
 * Downloads a web page as one string and times the download with the inherited ProcessBegin and
 * ProcessEnd, so callers can read LastProcessCompletedInSeconds afterwards.
 */
using System;
using System.IO;
using System.Net;

namespace WELSATRA.Service
{
    internal class ProcessWebsite : BaseProcess
    {
        public string GetContent(string url, int timeoutAfterSeconds)
        {
            Uri myUri;
            WebRequest myWebRequest;
            WebResponse myWebResponse;
            string myContent;

            ProcessBegin();

            myContent = String.Empty;

            try
            {
                myUri = new Uri(url);
                myWebRequest = WebRequest.Create(myUri);
                // WebRequest.Timeout is in milliseconds, so a 30-second setting becomes 30000.
                myWebRequest.Timeout = (timeoutAfterSeconds * 1000);

                using (myWebResponse = myWebRequest.GetResponse())
                {
                    using (StreamReader reader = new StreamReader(myWebResponse.GetResponseStream()))
                    {
                        myContent = reader.ReadToEnd();
                    }
                }
            }
            catch (Exception)
            {
                // A failure rethrows before ProcessEnd runs, so LastProcessCompletedInSeconds
                // keeps the -1 that ProcessBegin set.
                throw;
            }

            ProcessEnd();

            return myContent;
        }
    }
}
