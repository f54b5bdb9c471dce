/*
 * Test doubles and UI drivers. Site answers every HTTP request with a fixed text from a background
 * thread. SmtpSink takes SMTP sessions and records each mail's RCPT lines and body. Ui finds tool
 * strip items and controls by walking the control tree, clicks them, and answers dialogs. Ui.When
 * polls Application.OpenForms on a Windows Forms timer, so its action runs only while a message
 * loop turns; Pump turns one with Application.DoEvents. Both listener threads end through Dispose,
 * which makes their waiting accept throw, and the catch ends the loop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace WELSATRA.Tests
{
    /// <summary>A local web site that serves one page.</summary>
    public sealed class Site : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();

        public Site(string content, int delayMilliseconds = 0)
        {
            this.Url = "http://127.0.0.1:" + FreePort() + "/";
            _listener.Prefixes.Add(this.Url);
            _listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var context = _listener.GetContext();
                        // Requests are served one at a time on this thread, so with a delay a
                        // second request waits behind the first one's sleep as well. The body is
                        // the same text whatever the path.
                        Thread.Sleep(delayMilliseconds);
                        byte[] body = Encoding.UTF8.GetBytes(content);
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        public string Url { get; }

        public static int FreePort()
        {
            // Port 0 lets the system pick a free loopback port. The listener is stopped at once so
            // the caller can bind that number.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public void Dispose() => _listener.Close();
    }

    /// <summary>A local SMTP server that keeps the recipients and text of each mail.</summary>
    public sealed class SmtpSink : IDisposable
    {
        /// <summary>
        /// Port 0 here too. Port reads the chosen number from LocalEndpoint, which is meaningful
        /// only after Start in the constructor.
        /// </summary>
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);

        public SmtpSink()
        {
            _listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        using (var client = _listener.AcceptTcpClient())
                        using (var reader = new StreamReader(client.GetStream()))
                        using (var writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" })
                        {
                            writer.WriteLine("220 ready");
                            var mail = new StringBuilder();
                            string line;
                            // Every command line gets one reply. Commands other than DATA get "250
                            // ok". DATA first gets "354", then its body is read, then it also gets
                            // "250 ok". A session ends on QUIT or when the client closes the
                            // stream.
                            while ((line = reader.ReadLine()) != null && !line.StartsWith("QUIT"))
                            {
                                if (line.StartsWith("RCPT"))
                                    mail.AppendLine(line);
                                if (line == "DATA")
                                {
                                    writer.WriteLine("354 go on");
                                    // Body lines are stored as sent until a lone "." line. The dot
                                    // itself is not stored, and a line starting with a doubled dot
                                    // keeps both dots.
                                    while ((line = reader.ReadLine()) != ".")
                                        mail.AppendLine(line);
                                    // Mails is filled on this thread but read by tests on theirs,
                                    // hence the lock. The RCPT lines seen earlier in the session
                                    // head the stored text.
                                    lock (this.Mails) this.Mails.Add(mail.ToString());
                                    mail.Clear();
                                }
                                writer.WriteLine("250 ok");
                            }
                            writer.WriteLine("221 bye");
                        }
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        public List<string> Mails { get; } = new List<string>();

        public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

        public void Dispose() => _listener.Stop();
    }

    /// <summary>Drives the forms as a user does: menu and toolbar items, dialogs and message boxes.</summary>
    public static class Ui
    {
        public static T Field<T>(object form, string name)
        {
            // GetField finds the form type's own fields and public inherited ones. For an unknown
            // name it gives null, so GetValue then throws NullReferenceException.
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        public static void Click(Control form, string itemName)
        {
            // Items are searched depth-first over the whole form. First throws
            // InvalidOperationException when no item has that name.
            Items(form).First(i => i.Name == itemName).PerformClick();
        }

        public static IEnumerable<ToolStripItem> Items(Control control)
        {
            // Each ToolStrip's items, submenu items included, come before the items of the
            // controls nested below it.
            foreach (Control child in control.Controls)
            {
                if (child is ToolStrip strip)
                    foreach (var item in Flatten(strip.Items))
                        yield return item;
                foreach (var item in Items(child))
                    yield return item;
            }
        }

        private static IEnumerable<ToolStripItem> Flatten(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                yield return item;
                if (item is ToolStripMenuItem menu)
                    foreach (var sub in Flatten(menu.DropDownItems))
                        yield return sub;
            }
        }

        /// <summary>Once a form that matches opens (a dialog or message box), runs the action on it.</summary>
        public static void When(Func<Form, bool> match, Action<Form> action)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Only visible forms count. Among several matches, the first in
                // Application.OpenForms is taken.
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (form != null)
                {
                    // The timer stops before the action. An action that opens a modal dialog runs
                    // a nested message loop in which the timer would otherwise tick again and run
                    // the action twice.
                    timer.Stop();
                    action(form);
                }
            };
            timer.Start();
        }

        /// <summary>Answers the next message box with the button of that text.</summary>
        public static void Answer(string button, List<string> texts = null)
        {
            When(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                texts?.Add(f.Text);
                // Ampersands are removed before comparing, so "&Yes" matches "Yes". First throws
                // when no button has that text. The box's title is added to texts before the
                // click.
                Controls(f).OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
            });
        }

        public static IEnumerable<Control> Controls(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (var c in Controls(child))
                    yield return c;
            }
        }

        public static void Pump(Func<bool> done, int seconds = 20)
        {
            // A timeout ends the wait without error, so the test must check its condition again
            // after Pump returns.
            var until = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < until)
            {
                // DoEvents lets pending timer ticks, such as those of When, and other window
                // messages run on this thread.
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
