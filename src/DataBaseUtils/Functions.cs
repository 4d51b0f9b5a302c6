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
			// Folder of the executing assembly; CodeBase is a file: URI, so its local path is taken.
			return System.IO.Path.GetDirectoryName(new System.Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
		}
	}
}
