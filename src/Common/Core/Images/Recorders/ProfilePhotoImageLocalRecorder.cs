/*
 * Builds the storage paths for a person's profile photo, named by the person id under
 * Persons/{id}/Profiles on the local, public or FTP root. The two-argument constructor records a
 * remote source, whose extension applies when no base64 upload has set one. With the one-argument
 * constructor, a path getter throws until SaveFileByFtpFromBase64 has run.
 */
using System;
using System.Configuration;
using System.IO;
using Common.SharedObject.Persons;
using Evrifen.Service.Utilities;

namespace Common.Core.Images.Recorders
{
    public class ProfilePhotoImageLocalRecorder : ImageLocalRecorder
    {
        private readonly Person _person;

        public ProfilePhotoImageLocalRecorder(Person person)
        {
            _person = person;
        }

        public ProfilePhotoImageLocalRecorder(Person person, string remoteFile) : base(remoteFile)
        {
            _person = person;
        }

        public override string GetLocalPathFile()
        {
            return $"{ConfigurationManager.AppSettings["images-local-location"]}/Persons/{_person.Id}/Profiles/{_person.Id}{GetExtension()}";
        }

        public override string GetPublicPathFile()
        {
            return $"{ConfigurationManager.AppSettings["images-public-location"]}/Persons/{_person.Id}/Profiles/{_person.Id}{GetExtension()}";
        }

        /// <summary>
        /// A set Extension takes priority. With remote "…/a.jpeg" and no Extension, person 7 is
        /// stored as …/Profiles/7.jpeg.
        /// </summary>
        protected override string GetExtension()
        {
            if (!Utility.IsNullOrEmpty(Extension))
            {
                return $".{Extension}";
            }
            if (!Utility.IsNullOrEmpty(FilePath))
            {
                return Path.GetExtension(FilePath);
            }
            throw new Exception("missing file extension");
        }

        public override string GetFtpDirectoryPath()
        {
            return $"{ConfigurationManager.AppSettings["ftp-host"]}/Persons/{_person.Id}/Profiles";
        }

        public override string GetFtpFilePath()
        {
            return $"{GetFtpDirectoryPath()}/{_person.Id}{GetExtension()}";
        }
    }
}
