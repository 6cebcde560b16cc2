/*
 * Builds the storage paths for a person's photo in one movie role. The layout is
 * Persons/{person}/Movies/{movie}/Roles/{role}{ext} under the local, public or FTP root from app
 * settings. The constructor uses the parameterless base constructor, so FilePath stays null. The
 * extension therefore comes from Extension, which SaveFileByFtpFromBase64 sets. A path getter that
 * needs the extension throws until that has run.
 */
using System;
using System.Configuration;
using System.IO;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Persons;
using Common.SharedObject.PersonBases;
using Evrifen.Service.Utilities;

namespace Common.Core.Images.Recorders
{
    public class PersonRolePhotoLocalRecorder : ImageLocalRecorder
    {
        private readonly Cinema _movie;
        private readonly Person _person;
        private readonly RoleEntity _roleEntity;

        public PersonRolePhotoLocalRecorder(Person person, Cinema movie, RoleEntity roleEntity)
        {
            _person = person;
            _movie = movie;
            _roleEntity = roleEntity;
        }

        public override string GetLocalPathFile()
        {
            return $"{ConfigurationManager.AppSettings["images-local-location"]}/Persons/{_person.Id}/Movies/{_movie.Id}/Roles/{_roleEntity.Id}{GetExtension()}";
        }

        public override string GetPublicPathFile()
        {
            return $"{ConfigurationManager.AppSettings["images-public-location"]}/Persons/{_person.Id}/Movies/{_movie.Id}/Roles/{_roleEntity.Id}{GetExtension()}";
        }

        /// <summary>
        /// Extension gets a dot prefix, so "jpg" gives ".jpg". Path.GetExtension already returns
        /// the dot.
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
            // The directory path stops at Roles, and the role id alone names the file.
            return $"{ConfigurationManager.AppSettings["ftp-host"]}/Persons/{_person.Id}/Movies/{_movie.Id}/Roles";
        }

        public override string GetFtpFilePath()
        {
            return $"{GetFtpDirectoryPath()}/{_roleEntity.Id}{GetExtension()}";
        }
    }
}
