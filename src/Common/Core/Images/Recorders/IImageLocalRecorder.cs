/*
 * Contract for recording one image: two getters return a local path and a public path,
 * CreateLocalPath prepares the local side, and the three save methods send the file by FTP from a
 * remote source, from raw bytes or from a base64 string. No method takes the image identity, so it
 * must come from the implementation's own state.
 */
namespace Common.Core.Images.Recorders
{
	public interface IImageLocalRecorder
	{
		string GetLocalPathFile	();
		string GetPublicPathFile(	);
		void CreateLocalPath();
		void SaveFileByFtpFromRemote(	);
		void SaveFileByFtp(byte[] filedata);
		void SaveFileByFtpFromBase64(string base64String);


	}
}
