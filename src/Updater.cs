/*
 * Checks for a newer release by downloading a small XML file from a fixed update address to a
 * temporary path. It reads that file's version and url elements into the public static fields and
 * compares the version with one stored in the current user's registry. checkForUpdate is the entry
 * point and returns true only when the server version is higher; callers then read downloadlink
 * and onlineVersion. TimeoutWebClient gives the download a request timeout.
 */
using System;
using System.IO;
using Microsoft.Win32;
using System.Xml;

namespace SelreVia
{
    public class Updater
    {
        /// <summary>
        /// Shared static state set by checkForUpdate; a value carries over from an earlier call
        /// when a later file lacks that element.
        /// </summary>
        public static string downloadlink = null, onlineVersion = null, pcVersion = null;
        private const string updateLink = "http://updates.example/movieconverter/win/server_version.xml";
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Returns false on any download exception, when the temp file is missing, or when either
        /// version string can't be split; otherwise it compares up to four dot-separated numeric
        /// parts from left to right.
        /// </summary>
        public static bool checkForUpdate()
        {
            logger.Trace("Starting Update Checking..");
            // GetTempFileName creates an empty .tmp file, and the download is written to the same
            // name with an .xml extension instead.
            string xmlPath = Path.ChangeExtension(Path.GetTempFileName(), "xml");

            try
            {
                using (var client = new TimeoutWebClient())
                {
                    client.UseDefaultCredentials = true;
                    client.Headers.Add("User-Agent", "Mozilla/5.0 (Windows NT 6.2; rv:28.0) Gecko/20100101 Firefox/28.0");
                    client.Headers.Add("Accept", "text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8");
                    client.Headers.Add("Accept-Language", "en-US,en;q=0.5");
                    client.Headers.Add("Accept-Encoding", "gzip, deflate");
                    client.DownloadFile(updateLink, xmlPath);
                    client.Dispose();
                }
            }
            catch (Exception ex)
            {
                logger.Error("Unable to download xml", ex);
                return false;
            }
            logger.Trace("Got xml");

            if (File.Exists(xmlPath))
            {
                using (XmlReader reader = XmlReader.Create(xmlPath))
                {
                    // Read walks every node, and only nodes named version or url are acted on;
                    // ReadString takes their text, which is trimmed before it is stored.
                    while (reader.Read())
                    {
                        switch (reader.Name)
                        {
                            case "version": //latest avaiable version in server
                                onlineVersion = reader.ReadString().Trim();
                                break;
                            case "url":
                                downloadlink = reader.ReadString().Trim();
                                break;
                        }
                    }
                }
                logger.Trace("Onine Version:{0}\t\tUpdateLink:{1}", onlineVersion, downloadlink);
                // With no value, as with no key, reg is null and the split below returns false.
                object reg = Registry.GetValue(@"HKEY_CURRENT_USER\Software\Quavilor\Movie Converter", "version", null);
                string[] localVersion = null, serverVersion = null;
                try
                {
                    localVersion = ((string)reg).Split(".".ToCharArray());
                    serverVersion = onlineVersion.Split(".".ToCharArray());
                    // A version of fewer than four parts gets null parts, which Convert.ToInt32 reads as 0.
                    Array.Resize(ref localVersion, 4);
                    Array.Resize(ref serverVersion, 4);
                }
                catch (Exception)
                {
                    return false;
                }
                logger.Trace("PC Version:{0}", reg);
                bool check = false;
                for (int i = 0; i < 4; i++)
                {
                    if (Convert.ToInt32(serverVersion[i]) != Convert.ToInt32(localVersion[i]))
                    {
                        if (Convert.ToInt32(serverVersion[i]) > Convert.ToInt32(localVersion[i]))
                        {
                            check = true;
                        }
                        else
                        {
                            check = false;
                        }
                        break;
                    }
                }
                logger.Trace("Update Available:{0}", check.ToString());
                return check;
            }
            return false;
        }

        private class TimeoutWebClient : System.Net.WebClient
        {
            protected override System.Net.WebRequest GetWebRequest(Uri uri)
            {
                System.Net.WebRequest w = base.GetWebRequest(uri);
                // WebRequest.Timeout is in milliseconds, so each request gets 20 seconds; a
                // timeout surfaces as an exception that checkForUpdate catches.
                w.Timeout = 20 * 1000;
                return w;
            }
        }
    }
}
