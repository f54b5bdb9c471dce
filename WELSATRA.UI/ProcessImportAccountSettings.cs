/*
 * Imports monitoring accounts as a cancellable background job, taking a folder path as the worker
 * argument and expecting a service config file and websites.xml in it. The job runs five progress
 * steps: it checks that both files exist, reads the network and SMTP elements from the config,
 * reads the website elements, and then creates one inactive account per website. Each account
 * combines its website's own attributes with the shared SMTP settings. Any failure ends the run as
 * a failed test carrying the innermost exception message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using WELSATRA.Data.Models;
using WELSATRA.Data.BusinessObjects;
using System.IO;
using WELSATRA.Common;
using WELSATRA.Service;


namespace WELSATRA.UI
{
    public class ProcessImportAccountSettings : BaseSettingsTest
    {
        public ProcessImportAccountSettings()
            : base()
        {
            // Matches the five numbered steps that OnDoWork passes to GetPercentProgress.
            this.MaximumOnDoWorkSteps = 5;
            this.TestName = "Import Account Settings";
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            this.ReportProgress(0, base.GetTestStarted());

            // A fresh result per run gives the finally block an object to stamp and return,
            // whatever path the run takes.
            this.TestResult = new TestResult();
            string basePath = (string)e.Argument;
            try
            {
                string configFile = Path.Combine(basePath, "WELSATRA.Service.exe.config");
                string websitesFile = Path.Combine(basePath, "websites.xml");

                //Validate folder and files:
                this.ReportProgress(base.GetPercentProgress(1), "Validating Folder...");
                // Cancellation is checked at the start of every step; returning inside the try
                // still runs the finally block, so the partial result is handed back.
                if (this.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // Both files are checked before any parsing, so a missing file fails at step 1
                // instead of partway through.
                if (!File.Exists(configFile))
                    throw new Exception(string.Format("File Not Found: {0}", configFile));
                    
                 if (!File.Exists(websitesFile))
                    throw new Exception(string.Format("File Not Found: {0}", websitesFile));

                this.ReportProgress(base.GetPercentProgress(1), new UserState("Passed", true));

                
                //Get network settings
                this.ReportProgress(base.GetPercentProgress(2), "Reading Network Settings...");
                if (this.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                XElement network = ProcessImportAccountSettings.GetNetworkSettings(configFile);
                if (network == null)
                    throw new Exception("Reading Network Settings Failed");
                this.ReportProgress(base.GetPercentProgress(2), new UserState("Passed", true));

                
                //Get SMTP settings
                this.ReportProgress(base.GetPercentProgress(3), "Reading SMTP Settings...");
                if (this.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                XElement smtp = ProcessImportAccountSettings.GetSmtpSettings(configFile);
                if (smtp == null)
                    throw new Exception("Reading SMTP Settings Failed");
                this.ReportProgress(base.GetPercentProgress(3), new UserState("Passed", true));

                
                //Get Website settings
                this.ReportProgress(base.GetPercentProgress(4), "Reading Website Settings...");
                if (this.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                // The returned query is deferred, so sorting and attribute reads happen only when
                // the foreach below enumerates it.
                IEnumerable<XElement> websites = ProcessImportAccountSettings.GetWebsiteSettings(websitesFile);
                if (websites == null)
                    throw new Exception("Reading Website Settings Failed");
                this.ReportProgress(base.GetPercentProgress(4), new UserState("Passed", true));
                
                
                //Import Accounts:
                this.ReportProgress(base.GetPercentProgress(5), "Creating Accounts...");
                if (this.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                using (AccountBusinessObject boAccount = new AccountBusinessObject())
                {
                    // An account is saved only when GetAccount returns null for its description,
                    // so a site name that is already found is skipped rather than added again.
                    foreach (XElement website in websites)
                    {
                        try
                        {
                            //Create New Account:
                            Account account = AccountBusinessObject.NewAccount();
                            account.Description = website.Attribute("sitename").Value;
                            account.URL = website.Attribute("url").Value;
                            account.Inactive = true;
                            // For example, "30" becomes 30; text that is not a number, or a value
                            // above 32767, throws and is caught below with the site name attached.
                            account.PurgeLogAfterDays = Convert.ToInt16(website.Attribute("purgelogsafterdays").Value);
                            account.SearchFor = website.Attribute("searchfor").Value;
                            // The same network and SMTP values are copied into every imported
                            // account.
                            account.SmtpServer = network.Attribute("host").Value;
                            account.SmtpPort = Convert.ToInt16(network.Attribute("port").Value);
                            account.SmtpUserName = network.Attribute("userName").Value;
                            account.SmtpPassword = network.Attribute("password").Value;
                            account.EmailFrom = smtp.Attribute("from").Value;
                            account.EmailTo = website.Attribute("notify").Value;
                            account.CheckEverySeconds = Convert.ToInt32(website.Attribute("checkeveryseconds").Value);
                            account.RetryAfterSeconds = Convert.ToInt32(website.Attribute("onerrorcheckeveryseconds").Value);

                            //Add Account
                            if (boAccount.GetAccount(account.Description) == null)
                                boAccount.SaveAccount(account);
                        }
                        catch (Exception ex)
                        {
                            // Walking to the innermost exception surfaces the root cause instead
                            // of a wrapper message.
                            while (ex.InnerException != null)
                                ex = ex.InnerException;
                            
                            string err = string.Format("Import Failed on Account: {0}{1}{2}", website.Attribute("sitename").Value, Environment.NewLine, ex.Message);
                            // Rethrowing stops the whole import at the first bad website; accounts
                            // saved before it stay saved.
                            throw new Exception(err);
                        }
                    }
                }
                this.ReportProgress(base.GetPercentProgress(5), new UserState("Passed", true));
                base.TestPassed();
            }
            catch (Exception ex)
            {
                while (ex.InnerException != null)
                    ex = ex.InnerException;

                // The outer catch also unwraps, so the failure message shown is the deepest cause.
                base.TestFailed(ex.Message);
            }
            finally
            {
                // Runs on success, failure and cancellation alike, so the caller always receives a
                // completion time and a result.
                this.TestResult.ProcessCompleted = DateTime.Now;
                e.Result = this.TestResult;
                // The completion message is reported only on a pass; failures rely on the message
                // given to TestFailed.
                if (this.TestResult.Status == TestStatus.Passed)
                    this.ReportProgress(100, base.GetTestCompleted());
            }
        }

        #region Helper Methods
        
        #region Get Methods
        protected static IEnumerable<XElement> GetWebsiteSettings(string websitesFileName)
        {
            // Each helper loads its file independently, so the config file is parsed twice per
            // run.
            XDocument wecConfig = XDocument.Load(websitesFileName);
            // A website element without a sitename attribute throws when this ordering is
            // evaluated.
            IEnumerable<XElement> xWebsites = from xw in wecConfig.Descendants("website")
                                              orderby xw.Attribute("sitename").Value ascending
                                              select xw;
            
            return xWebsites;
        }

        protected static XElement GetNetworkSettings(string configFileName)
        {
            XDocument wecConfig = XDocument.Load(configFileName);
            // When several network elements exist, the one whose host sorts first alphabetically
            // is used; FirstOrDefault returns null when there are none.
            IEnumerable<XElement> resNetwork = from xe in wecConfig.Descendants("network")
                                               orderby xe.Attribute("host").Value ascending
                                               select xe;

            return resNetwork.FirstOrDefault();
        }

        protected static XElement GetSmtpSettings(string configFileName)
        {
            XDocument wecConfig = XDocument.Load(configFileName);
            // Picks the smtp element whose from address sorts first, or null when the file has no
            // smtp element.
            IEnumerable<XElement> xResult = from xe in wecConfig.Descendants("smtp")
                                            orderby xe.Attribute("from").Value ascending
                                            select xe;
            return xResult.FirstOrDefault();
        }
        #endregion
        
        #endregion
    }
}
