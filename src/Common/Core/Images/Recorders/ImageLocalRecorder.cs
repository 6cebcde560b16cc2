/*
 * Base for recorders that copy one image to a local folder or an FTP server. Subclasses supply the
 * local, public and FTP paths and the extension, while the base performs the transfer.
 * SaveFileToLocal and SaveFileByFtpFromRemote use the remote source fixed at construction.
 * SaveFileByFtp takes raw bytes, and SaveFileByFtpFromBase64 takes a data URI. Each FTP route
 * first creates the target directory using the ftp-user and ftp-password app settings, then
 * uploads to the subclass file path. The base64 route also stores the decoded image type in
 * Extension before any path is built, so subclass path getters can use it.
 */
using System;
using System.IO;
using System.Net;
using System.Configuration;
using System.Linq;
using System.Text.RegularExpressions;
using Evrifen.Service.Utilities;
using Evrifen.Teamcity.Loggers;
using NLog;

namespace Common.Core.Images.Recorders
{
    public abstract class ImageLocalRecorder : IImageLocalRecorder
    {
        protected static readonly IProviderLogger Logger = new TeamcityLogger(LogManager.GetCurrentClassLogger());

        /// <summary>
        /// Remote source address; it stays null when the parameterless constructor is used.
        /// </summary>
        protected readonly string FilePath;
        /// <summary>
        /// Written only by SaveFileByFtpFromBase64, and held without a leading dot.
        /// </summary>
        protected string Extension;
        protected abstract string GetExtension();
        public abstract string GetLocalPathFile();
        public abstract string GetPublicPathFile();
        public abstract string GetFtpDirectoryPath();
        public abstract string GetFtpFilePath();

        protected ImageLocalRecorder(string remoteFile)
        {
            FilePath = remoteFile;
        }

        protected ImageLocalRecorder()
        {
        }

        public void CreateLocalPath()
        {
            var directory = Path.GetDirectoryName(GetLocalPathFile());
            // Path.GetDirectoryName returns null for a root path. In that case the method logs and
            // returns without creating anything.
            if (directory == null)
            {
                Logger.Error("directory cannot be null");
                return;
            }
            var directoryInfo =  new DirectoryInfo(directory);
            if (!directoryInfo.Exists)
            {
                directoryInfo.Create();
            }
        }

        public void SaveFileToLocal()
        {
            // The folder must exist before DownloadFile writes the file into it.
            CreateLocalPath();
            using (var webClient = new WebClient())
            {
                webClient.DownloadFile(FilePath, GetLocalPathFile());
            }
        }

        public void SaveFileByFtpFromRemote()
        {
            // The remote directory is created before the upload, because the upload writes into
            // it.
            FtpTools.MakeFtpDir(GetFtpDirectoryPath(), ConfigurationManager.AppSettings["ftp-user"], ConfigurationManager.AppSettings["ftp-password"]);
            using (var webClient = new WebClient
            {
                Credentials = new NetworkCredential(ConfigurationManager.AppSettings["ftp-user"], ConfigurationManager.AppSettings["ftp-password"])
            })
            {
                var fileData = webClient.DownloadData(FilePath);
                webClient.UploadData(GetFtpFilePath(), fileData);
            }
        }

        public void SaveFileByFtp(byte[] filedata)
        {
            FtpTools.MakeFtpDir(GetFtpDirectoryPath(), ConfigurationManager.AppSettings["ftp-user"], ConfigurationManager.AppSettings["ftp-password"]);
            using (var webClient = new WebClient
            {
                Credentials = new NetworkCredential(ConfigurationManager.AppSettings["ftp-user"], ConfigurationManager.AppSettings["ftp-password"])
            })
            {
                webClient.UploadData(GetFtpFilePath(), filedata);
            }
        }

        public void SaveFileByFtpFromBase64(string base64String)
        {
            // For "data:image/png;base64,abc" the type group captures "png;base64" and the data
            // group captures "abc". A string that does not match leaves both groups empty, and the
            // checks below reject that.
            var match = Regex.Match(base64String, $"data:image/(?<type>.+?),(?<data>.+)");
            var base64Data = match.Groups["data"].Value;
            var extension = match.Groups["type"].Value.Replace(";base64", string.Empty);
            if (Utility.IsNullOrEmpty(base64Data))
            {
                throw new ArgumentNullException(nameof(base64Data));
            }
            if (Utility.IsNullOrEmpty(extension))
            {
                throw new ArgumentNullException(nameof(extension));
            }
            var validExtensions = new System.Collections.Generic.List<string> {"jpg", "jpeg", "bmp", "gif", "png"};
            // The comparison is exact and case-sensitive, so "PNG" or "svg+xml" raises
            // InvalidOperationException.
            if (validExtensions.All(a => a != extension))
            {
                throw new InvalidOperationException(nameof(extension));
            }
            // This must run before GetFtpDirectoryPath and GetFtpFilePath, because subclass
            // extension lookups read Extension.
            SetExtension(extension);
            var filedata = Convert.FromBase64String(base64Data);
            MakeFtpDir();
            using (var client = GetClient())
            {
                client.UploadData(GetFtpFilePath(), filedata);
            }
        }

        private void SetExtension(string extension)
        {
            Extension = extension;
        }

        protected void MakeFtpDir()
        {
            FtpTools.MakeFtpDir(GetFtpDirectoryPath(), ConfigurationManager.AppSettings["ftp-user"], ConfigurationManager.AppSettings["ftp-password"]);
        }

        protected WebClient GetClient()
        {
            return new WebClient
            {
                Credentials = new NetworkCredential(ConfigurationManager.AppSettings["ftp-user"], ConfigurationManager.AppSettings["ftp-password"])
            };
        }


    }
}
