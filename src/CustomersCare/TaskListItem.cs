/*
 * A plain data holder for one task entry. The constructor copies its eight arguments into
 * properties, each of which reads and writes a private field with no checks. Any value is kept
 * exactly as given, including null strings, a null bitmap, or negative priority and progress.
 */
using System;
using System.Drawing;

namespace CustomersCare
{
	/// <summary>
	/// Summary description for TaskListItem.
	/// </summary>
	public class TaskListItem
	{
		/// <summary>
		/// Arguments map one-to-one onto the properties; note that valueText comes before
		/// iconBitmap in this order.
		/// </summary>
		public TaskListItem(int taskID, int priority, string assignedTo, string summary, string status, int progress, string valueText, Bitmap iconBitmap)
		{
			TaskID = taskID;
			Priority = priority;
			AssignedTo = assignedTo;
			Summary = summary;
			Status = status;
			Progress = progress;
			ValueText = valueText;
			IconBitmap = iconBitmap;
		}

		private int m_taskID;
		private int m_priority;
		private string m_assignedTo;
		private string m_summary;
		private string m_status;
		private int m_progress;
		/// <summary>
		/// Holds a reference to the caller's bitmap, and this class never disposes it.
		/// </summary>
		private Bitmap m_bitmap;
		private string m_valuetext;

		public int TaskID { get{return m_taskID;} set{m_taskID = value;} }
		public int Priority { get{return m_priority;} set{m_priority = value;} }
		public string AssignedTo { get{return m_assignedTo;} set{m_assignedTo = value;} }
		public string Summary { get{return m_summary;} set{m_summary = value;} }
		public string Status { get{return m_status;} set{m_status = value;} }
		public int Progress { get{return m_progress;} set{m_progress = value;} }
		public string ValueText { get{return m_valuetext;} set{m_valuetext = value;} }
		public Bitmap IconBitmap { get{return m_bitmap;} set{m_bitmap = value;} }
	}
}
