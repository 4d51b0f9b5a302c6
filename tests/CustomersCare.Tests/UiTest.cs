using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CustomersCare.Tests
{
	/// <summary>
	/// Each test starts on its own copy of the seed data in the program's folder, with the main
	/// window shown as FormMain.Main makes it; the helpers reach the forms' controls and handlers.
	/// </summary>
	public abstract class UiTest : IDisposable
	{
		protected static readonly string AppPath = AppDomain.CurrentDomain.BaseDirectory;
		protected readonly FormMain Main;

		protected UiTest()
		{
			foreach (string name in new[] { "Customers", "Orders", "OrderDetails", "Products" })
				File.Copy(Path.Combine(AppPath, "Seed", name + ".xml"), Path.Combine(AppPath, name + ".xml"), true);
			Main = new FormMain();
			Main.Show();
		}

		public void Dispose()
		{
			Main.Dispose();
		}

		protected static DataTable Table(string name)
		{
			DataSet ds = new DataSet();
			ds.ReadXmlSchema(Path.Combine(AppPath, name + ".xsd"));
			ds.ReadXml(Path.Combine(AppPath, name + ".xml"));
			return ds.Tables[name];
		}

		protected static T F<T>(object o, string field)
		{
			return (T)o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
		}

		protected static void Text(Form f, string textBox, string text)
		{
			F<Control>(f, textBox).Text = text;
		}

		protected static void Press(Form f, string button)
		{
			F<Button>(f, button).PerformClick();
		}

		protected static void Tool(Form f, string toolBar, int index)
		{
			ToolBar bar = F<ToolBar>(f, toolBar);
			typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(bar, new object[] { new ToolBarButtonClickEventArgs(bar.Buttons[index]) });
		}

		protected static void Menu(Form f, string menuItem)
		{
			F<MenuItem>(f, menuItem).PerformClick();
		}

		protected static void Pick(Form f, string listView, int index)
		{
			ListView list = F<ListView>(f, listView);
			list.SelectedItems.Clear();
			list.Items[index].Selected = true;
		}

		/// <summary>
		/// Runs action; each modal window that it opens, message boxes included, is handed
		/// to the next handler, which must close it. Fails if a handler failed or got no window.
		/// </summary>
		protected static void Dialogs(Action action, params Action<Form>[] handlers)
		{
			Queue<Action<Form>> queue = new Queue<Action<Form>>(handlers);
			List<Form> seen = Application.OpenForms.Cast<Form>().ToList();
			Exception failure = null;
			Timer timer = new Timer();
			timer.Interval = 20;
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
				{
					if (f.Modal && f.Visible && !seen.Contains(f) && queue.Count > 0)
					{
						seen.Add(f);
						try
						{
							queue.Dequeue()(f);
						}
						catch (Exception e)
						{
							failure = failure ?? e;
							f.DialogResult = DialogResult.Cancel;
						}
						return;
					}
				}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Dispose();
			}
			if (failure != null)
				throw new Exception("A dialog's handler failed", failure);
			Assert.Empty(queue);
		}

		protected static Action<Form> Answer(DialogResult result)
		{
			return delegate(Form box) { box.DialogResult = result; };
		}

		/// <summary>Searches by name from the main toolbar and shows the first customer found.</summary>
		protected void ShowCustomer(string name)
		{
			Dialogs(() => Tool(Main, "toolBarMain", 0), search =>
			{
				Text(search, "textBoxCustName", name);
				Press(search, "buttonSearch");
				Pick(search, "listViewNameFound", 0);
				Press(search, "buttonOK");
			});
		}
	}
}
