/*
 * Exercises the image recorders against a local folder and an FTP server, both taken from app
 * settings. Each test stores the fixed Png bytes through a recorder and reads them back for a
 * byte-for-byte comparison. A profile photo recorder built with a source URI saves locally and
 * then uploads. One built without a source takes base64 data URIs, and their MIME subtype sets the
 * file extension. The seance recorder builds its folder path from the request's date, room,
 * version and time.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using Common.Core.Images.Recorders;
using Xunit;

namespace Common.Tests.Others
{
    public class ImageRecordersTests
    {
        /// <summary>
        /// Fixed payload compared byte for byte after each round trip; nothing reads or decodes its
        /// content.
        /// </summary>
        private static readonly byte[] Png = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 1, 2, 3 };

        private static byte[] DownloadFromFtp(string url)
        {
            // Credentials come from the ftp-user and ftp-password settings, so reads hit the same
            // server the recorders write to.
            using (var client = new WebClient { Credentials = new NetworkCredential(ConfigurationManager.AppSettings["ftp-user"], ConfigurationManager.AppSettings["ftp-password"]) })
            {
                return client.DownloadData(url);
            }
        }

        private static string NewRemoteFile()
        {
            // A unique key keeps runs from sharing one source file, and the file URI lets the
            // recorder fetch it like any remote URL.
            var path = Path.Combine(Path.GetTempPath(), $"evrifen-source-{TestData.Key()}.png");
            File.WriteAllBytes(path, Png);
            return new Uri(path).AbsoluteUri;
        }

        [Fact]
        public void ProfilePhotoIsRecordedFromAnUrlLocallyAndOnFtp()
        {
            var person = TestData.NewPerson();
            var recorder = new ProfilePhotoImageLocalRecorder(person, NewRemoteFile());

            recorder.SaveFileToLocal();
            var local = Path.Combine(ConfigurationManager.AppSettings["images-local-location"], "Persons", person.Id, "Profiles", person.Id + ".png");
            Assert.Equal(Png, File.ReadAllBytes(local));
            Assert.Equal($"http://images.example/Persons/{person.Id}/Profiles/{person.Id}.png", recorder.GetPublicPathFile());

            // The upload reads from the same source URI, and the remote path mirrors the local
            // folder layout under the ftp-host setting.
            recorder.SaveFileByFtpFromRemote();
            Assert.Equal(Png, DownloadFromFtp($"{ConfigurationManager.AppSettings["ftp-host"]}/Persons/{person.Id}/Profiles/{person.Id}.png"));
        }

        [Fact]
        public void ImagesAreRecordedOnFtpFromBase64AndBytes()
        {
            var person = TestData.NewPerson();
            var recorder = new ProfilePhotoImageLocalRecorder(person);
            recorder.SaveFileByFtpFromBase64("data:image/jpeg;base64," + Convert.ToBase64String(Png));
            Assert.EndsWith($"/Profiles/{person.Id}.jpeg", recorder.GetFtpFilePath());
            Assert.Equal(Png, DownloadFromFtp(recorder.GetFtpFilePath()));

            // A data URI of type svg+xml is refused with InvalidOperationException, and text with
            // no data URI prefix gives ArgumentNullException.
            Assert.Throws<InvalidOperationException>(() => recorder.SaveFileByFtpFromBase64("data:image/svg+xml;base64," + Convert.ToBase64String(Png)));
            Assert.Throws<ArgumentNullException>(() => recorder.SaveFileByFtpFromBase64("not an image"));

            var seance = new MovieSeanceImageLocalRecorder(new MovieSeanceImageRequest(TestData.Key(), new DateTime(2024, 5, 1), "Salle 1", "VO 3D", "20:30"));
            seance.SaveFileByFtp(Png);
            // Spaces, colons and date separators all become underscores in the path, and the date
            // is written day first.
            Assert.EndsWith("/Seances/01_05_2024/Salle_1/VO_3D/20_30.png", seance.GetFtpFilePath());
            Assert.Equal(Png, DownloadFromFtp(seance.GetFtpFilePath()));
        }
    }
}
