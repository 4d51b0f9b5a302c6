// Stand-in for Microsoft.WindowsCE.Forms.InputPanel, the Pocket PC soft keyboard (a device).
// The desktop has no soft keyboard: Enabled only records the state and raises EnabledChanged,
// the visible desktop is the screen's working area and the keyboard covers nothing.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WindowsCE.Forms
{
	public class InputPanel
	{
		private bool m_enabled;

		public event EventHandler EnabledChanged;

		public bool Enabled
		{
			get { return m_enabled; }
			set
			{
				if (m_enabled == value)
					return;
				m_enabled = value;
				if (EnabledChanged != null)
					EnabledChanged(this, EventArgs.Empty);
			}
		}

		public Rectangle VisibleDesktop
		{
			get { return Screen.PrimaryScreen.WorkingArea; }
		}

		public Rectangle Bounds
		{
			get { return Rectangle.Empty; }
		}
	}
}
