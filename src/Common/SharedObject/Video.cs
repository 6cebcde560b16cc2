/*
 * VideoFactory builds Video records with a newly generated MongoDB ObjectId string and the
 * creation time. Video carries title, link, date, type, image, duration and view count as data
 * members. IsComplete accepts a video only when title, link and image are non-empty and the image
 * matches Utility.UrlPattern, and ToString summarizes those three fields.
 */
using System;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using Evrifen.Service.Utilities;
using MongoDB.Bson;

namespace Common.SharedObject
{
	public class VideoFactory : IVideoFactory
	{
		public Video CreateVideo()
		{
			// DateTime.Now gives local time, not UTC.
			return new Video()
			{
				Id = ObjectId.GenerateNewId().ToString(),
				CreateDate = DateTime.Now
			};
		}
	}

	[DataContract]
	[Serializable]
	public class Video
	{
		[DataMember]
		public string Id { get; set; }
		[DataMember]
		public DateTime CreateDate { get; set; }
		[DataMember]
		public string Title { get; set; }
		[DataMember]
		public string Link { get; set; }
		[DataMember]
		public DateTime Date { get; set; }
		[DataMember]
		public VideoType Type { get; set; }
		[DataMember]
		public string Image { get; set; }
		[DataMember]
		public TimeSpan Time { get; set; }
		[DataMember]
		public int ViewNumber { get; set; }

		/// <summary>
		/// Test if video is complete
		/// </summary>
		/// <returns></returns>
		public bool IsComplete()
		{
			return !Title.IsNullOrEmpty()
				&& !Link.IsNullOrEmpty()
				&& !Image.IsNullOrEmpty()
				&& Regex.IsMatch(Image, Utility.UrlPattern);
		}

		public override string ToString()
		{
			return $"Title : {Title} - Link : {Link} - Image : {Image}";
		}
	}
}
