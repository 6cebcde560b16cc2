/*
 * Creates every directory along an FTP path, sending one MakeDirectory request per level and
 * tolerating levels that already exist.
 */
using System;
using System.Net;

namespace Evrifen.Service.Utilities
{
    public static class FtpTools
    {
        public static void MakeFtpDir(string directoryUrl, string user, string password)
        {
            var uri = new Uri(directoryUrl);
            // Starts from the scheme, host and port only. For a path /a/b, requests go first to
            // the authority plus /a, then to the authority plus /a/b.
            var path = uri.GetLeftPart(UriPartial.Authority);
            foreach (var segment in uri.AbsolutePath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                path += "/" + segment;
                var request = (FtpWebRequest)WebRequest.Create(path);
                request.Method = WebRequestMethods.Ftp.MakeDirectory;
                request.Credentials = new NetworkCredential(user, password);
                try
                {
                    request.GetResponse().Close();
                }
                catch (WebException ex)
                {
                    // A 550 reply (ActionNotTakenFileUnavailable) counts as an existing directory
                    // and its response is closed. Any other failure, or one without an FTP
                    // response, is rethrown and stops the remaining levels.
                    if ((ex.Response as FtpWebResponse)?.StatusCode != FtpStatusCode.ActionNotTakenFileUnavailable)
                    {
                        throw;
                    }

                    // the directory exists already
                    ex.Response.Close();
                }
            }
        }
    }
}
