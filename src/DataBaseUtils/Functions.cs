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
			// Directory of the executing assembly's CodeBase; the data files are looked up there.
			AppPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase);
			return AppPath;
		}
	}
}
