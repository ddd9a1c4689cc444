/*
 * Holds the path of one file to unregister, set at construction.
 */
namespace ALMUninstaller.Handlers
{
	public class RegisteredFile
	{
		public RegisteredFile(string filePath)
		{
			FilePath = filePath;
		}

		public string FilePath { get; private set; }
	}
}
