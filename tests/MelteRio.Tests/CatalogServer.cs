/*
 * Lets the form tests run online against a loopback HttpListener. Serve serializes the list with
 * XmlSerializer into a byte array. On its first call it also starts the listener and one
 * background thread; later calls only replace the body. Answer counts every request and sends the
 * body for the configured path, or a 404 for any other path. Dispose closes the listener, which
 * ends the thread. The cache file is deleted both when the server is made and when it is disposed,
 * so a catalogue cached by one test never reaches the next.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Threading;
using System.Xml.Serialization;
using MelteRio.Market;

namespace MelteRio.Tests
{
    /// <summary>
    /// Serves a catalogue on loopback at the address of the MelteRioAppsUrl setting, and removes
    /// the cached catalogue when made and when disposed.
    /// </summary>
    internal sealed class CatalogServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Uri url = new Uri(ConfigurationManager.AppSettings["MelteRioAppsUrl"]);
        private byte[] body;

        public CatalogServer() {
            RemoveCache();
        }

        public static void RemoveCache() {
            if (File.Exists(MelteRioApplication.FilePath))
                File.Delete(MelteRioApplication.FilePath);
        }

        public int Requests { get; private set; }

        public void Serve(List<MelteRioApplication> apps) {
            var buffer = new MemoryStream();
            new XmlSerializer(typeof(List<MelteRioApplication>)).Serialize(buffer, apps);
            this.body = buffer.ToArray();
            // A second Serve call only swaps the body, which the running thread sends on its next
            // request.
            if (this.listener.IsListening)
                return;
            // The prefix holds only the host and port, so the listener accepts every path and
            // Answer decides by the path.
            this.listener.Prefixes.Add($"http://{this.url.Host}:{this.url.Port}/");
            this.listener.Start();
            new Thread(this.Answer) { IsBackground = true }.Start();
        }

        private void Answer() {
            while (true) {
                HttpListenerContext context;
                try {
                    // GetContext blocks until a request arrives. Once Dispose closes the listener
                    // it throws, and the return ends the thread.
                    context = this.listener.GetContext();
                }
                catch (Exception) { return; }
                // Requests counts every request, including those answered with a 404.
                this.Requests++;
                if (context.Request.Url.AbsolutePath == this.url.AbsolutePath)
                    context.Response.OutputStream.Write(this.body, 0, this.body.Length);
                else
                    context.Response.StatusCode = 404;
                context.Response.Close();
            }
        }

        public void Dispose() {
            if (this.listener.IsListening)
                this.listener.Close();
            // The cache is removed after the listener is closed, so a request still in flight at
            // that point cannot be the last thing that happens.
            RemoveCache();
        }
    }
}
