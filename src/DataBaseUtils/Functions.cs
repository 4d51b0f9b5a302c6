namespace DataBaseUtils
{
	/// <summary>
	/// Summary description for Functions.
	/// </summary>
	public class Functions
	{
		public Functions()
		{
		}
		public static string GetAppPath()
		{
			string AppPath;
			// Folder of the executing assembly; CodeBase is a file: URI, so its local path is taken.
			AppPath = System.IO.Path.GetDirectoryName(new System.Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
			return AppPath;
		}
	}
}
