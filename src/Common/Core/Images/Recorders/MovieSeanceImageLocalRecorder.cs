/*
 * Builds the storage paths for a seance image from the movie id, date, room, format and time. The
 * extension is always .png. MovieSeanceImageRequest normalizes these values once so each can serve
 * as a path segment. MovieSeanceImageLocalRecorder lays them out as
 * Movies/{id}/Seances/{date}/{room}/{format}/{time}.png under the local, public or FTP root from
 * app settings.
 */
using System.Configuration;

namespace Common.Core.Images.Recorders
{
    public class MovieSeanceImageRequest
    {
        public MovieSeanceImageRequest(string movieId, System.DateTime date, string room, string format, string time)
        {
            MovieId = movieId;
            // The date is written as dd_MM_yyyy, which uses no path separators.
            Date = date.ToString("dd_MM_yyyy");
            // Spaces and apostrophes become underscores, so "Room 2" becomes "Room_2".
            Room = room.Replace(" ", "_").Replace("'", "_");
            Format = format.Replace(" ", "_");
            // Spaces and colons become underscores, so "20:30" becomes "20_30" and can serve as a
            // file name.
            Time = time.Replace(" ", "_").Replace(":", "_");
        }

        public string MovieId { get; set; }
        public string Date { get; set; }
        public string Room { get; set; }
        public string Format { get; set; }
        public string Time { get; set; }
    }

    public class MovieSeanceImageLocalRecorder : ImageLocalRecorder
    {
        private readonly MovieSeanceImageRequest _request;

        public MovieSeanceImageLocalRecorder(MovieSeanceImageRequest request)
        {
            _request = request;
        }

        protected override string GetExtension()
        {
            return ".png";
        }

        /// <summary>
        /// The .png extension is written literally here rather than taken from GetExtension.
        /// </summary>
        public override string GetLocalPathFile()
        {
            return $"{ConfigurationManager.AppSettings["images-local-location"]}/Movies/{_request.MovieId}/Seances/{_request.Date}/{_request.Room}/{_request.Format}/{_request.Time}.png";
        }

        public override string GetPublicPathFile()
        {
            return $"{ConfigurationManager.AppSettings["images-public-location"]}/Movies/{_request.MovieId}/Seances/{_request.Date}/{_request.Room}/{_request.Format}/{_request.Time}.png";
        }

        public override string GetFtpDirectoryPath()
        {
            return $"{ConfigurationManager.AppSettings["ftp-host"]}/Movies/{_request.MovieId}/Seances/{_request.Date}/{_request.Room}/{_request.Format}";
        }

        /// <summary>
        /// The file name is the normalized time, so two seances differing only in time share one
        /// folder.
        /// </summary>
        public override string GetFtpFilePath()
        {
            return $"{GetFtpDirectoryPath()}/{_request.Time}.png";
        }
    }
}
