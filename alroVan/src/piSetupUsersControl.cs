using System;
using System.Windows.Forms;

namespace alroVan
{
	/// <summary>
	/// Lists the users of piUser.list by name, refilled whenever the control is shown.
	/// </summary>
	public class piSetupUsersControl : UserControl
	{
		private ListBox lbUsers;

		public piSetupUsersControl()
		{
			lbUsers = new ListBox();
			lbUsers.Dock = DockStyle.Fill;
			lbUsers.Name = "lbUsers";
			Controls.Add(lbUsers);
			Name = "piSetupUsersControl";
			VisibleChanged += new EventHandler(PiSetupUsersControl_VisibleChanged);
		}

		private void PiSetupUsersControl_VisibleChanged(object sender, EventArgs e)
		{
			if (Visible)
			{
				lbUsers.Items.Clear();
				foreach (piUser user in piUser.list)
				{
					lbUsers.Items.Add(user.name);
				}
			}
		}
	}
}
