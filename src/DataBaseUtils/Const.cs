/*
 * Shared settings: base names of the data files without extension, to which FormProducts appends
 * .xml and .xsd, plus a buffer size. All are static and not readonly.
 */
namespace DataBaseUtils
{
	/// <summary>
	/// Summary description for Constants.
	/// </summary>
	public class Const
	{
		public Const()
		{
		}
		#region Constants
		public static string CustomersFileName = "Customers";
		public static string OrdersFileName = "Orders";
		public static string OrderDetailsFileName = "OrderDetails";
		public static string ProductsFileName = "Products";
		public static int BufferSpace = 8;
		#endregion
	}
}
