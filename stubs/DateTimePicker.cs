// Replacement for the Compact Framework's DateTimePickerControl.DateTimePicker: it hands the
// work on to Windows Forms' own DateTimePicker, with only the Format that FormOrders sets.
namespace DateTimePickerControl
{
	public enum DateTimePickerFormat
	{
		Short = 2
	}

	public class DateTimePicker : System.Windows.Forms.DateTimePicker
	{
		public new DateTimePickerFormat Format
		{
			get { return (DateTimePickerFormat)base.Format; }
			set { base.Format = (System.Windows.Forms.DateTimePickerFormat)value; }
		}
	}
}
