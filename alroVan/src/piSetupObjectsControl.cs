using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace alroVan
{
	/// <summary>
	/// Provides a user-control for setting up the available object types.
	/// </summary>
	public class piSetupObjectsControl : UserControl
	{
		/// <summary>
		/// Private container instance.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Main toolstrip.
		/// </summary>
		private ToolStrip toolStrip1;

		/// <summary>
		/// 'Add Item' toolstrip button.
		/// </summary>
		private ToolStripButton tsbAddItem;

		/// <summary>
		/// 'Remove Item' toolstrip button.
		/// </summary>
		private ToolStripButton tsbRemoveItem;

		/// <summary>
		/// Groupbox that hosts the item list.
		/// </summary>
		private GroupBox grpItems;

		/// <summary>
		/// The item list.
		/// </summary>
		private ListBox lbItems;

		/// <summary>
		/// The object type list.
		/// </summary>
		private ListBox lbObjectTypes;

		/// <summary>
		/// Separator.
		/// </summary>
		private ToolStripSeparator toolStripSeparator1;

		/// <summary>
		/// A tool strip button.
		/// </summary>
		private ToolStripButton tsbItemUp;

		/// <summary>
		/// A tool strip button.
		/// </summary>
		private ToolStripButton tsbItemDown;

		/// <summary>
		/// Class constructor.
		/// </summary>
		public piSetupObjectsControl()
		{
			InitializeComponent();

			// Fills the type list from piObjectType.list; this runs after InitializeComponent so
			// the selection handler is already wired.
			foreach (piObjectType ot in piObjectType.list)
			{
				lbObjectTypes.Items.Add(ot.name);
			}

			if (lbObjectTypes.Items.Count > 0)
			{
				// Setting SelectedIndex raises SelectedIndexChanged, which loads the item list for
				// the first type.
				lbObjectTypes.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Called when the items group enter event fires.
		/// </summary>
		/// <param name="sender">Event source.</param>
		/// <param name="e">Event arguments.</param>
		private void GrpItems_Enter(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Called when the object types item is being drawn.
		/// </summary>
		/// <param name="sender">Event source.</param>
		/// <param name="e">Event arguments.</param>
		private void LbObjectTypes_DrawItem(object sender, DrawItemEventArgs e)
		{
			// Drawing is skipped while the list is empty.
			if (lbObjectTypes.Items.Count == 0)
			{
				return;
			}

			Graphics g = e.Graphics;
			int hh = lbObjectTypes.ItemHeight;

			string name = lbObjectTypes.Items[e.Index].ToString();
			piObjectType ot = (piObjectType)piObjectType.list.fromName(name);

			Image img = piObjectType.imageFromName(name);

			e.DrawBackground();
			g.DrawImage(img, e.Bounds.X, e.Bounds.Y);

			// Text starts 50 pixels right of the item's left edge, leaving room for the image
			// drawn at the top-left corner.
			Rectangle sr = new Rectangle(e.Bounds.X + 50, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);

			StringFormat sf = new StringFormat();
			sf.LineAlignment = StringAlignment.Center;

			Brush b = Brushes.Black;

			// DrawBackground paints the highlight for the selected item, so its text uses the
			// matching highlight colour.
			if (e.Index == lbObjectTypes.SelectedIndex)
			{
				b = SystemBrushes.HighlightText;
			}

			g.DrawString(name, e.Font, b, sr, sf);
			sf.Dispose();

			e.DrawFocusRectangle();
		}

		/// <summary>
		/// Called when the object type list selection index changes.
		/// </summary>
		/// <param name="sender">Event source.</param>
		/// <param name="e">Event arguments.</param>
		private void LbObjectTypes_SelectedIndexChanged(object sender, EventArgs e)
		{
			lbItems.Items.Clear();

			string name = lbObjectTypes.Items[lbObjectTypes.SelectedIndex].ToString();
			piObjectType ot = (piObjectType)piObjectType.list.fromName(name);

			if (ot != null)
			{
				// Item names are listed in the same order as the ids in ot.items.
				foreach (int id in ot.items)
				{
					string itemname = piItem.list.nameFromID(id);
					lbItems.Items.Add(itemname);
				}

				if (ot.items.Count > 0)
				{
					lbItems.SelectedIndex = 0;
				}
			}
		}

		/// <summary>
		/// Property to access the current object type.
		/// </summary>
		private piObjectType current
		{
			get
			{
				// With no object type selected there is no current one.
				if (lbObjectTypes.SelectedItem == null) return null;
				return (piObjectType)piObjectType.list.fromName(lbObjectTypes.SelectedItem.ToString());
			}
		}

		/// <summary>
		/// Called when the add item tool strip button is being clicked.
		/// </summary>
		/// <param name="sender">Event source.</param>
		/// <param name="e">Event arguments.</param>
		private void TsbAddItem_Click(object sender, EventArgs e)
		{
			frmGetItem fgi = new frmGetItem();

			foreach (piItem item in piItem.list)
			{
				fgi.list.Items.Add(item.name);
			}

			fgi.title = "Select item";
			// Each selection change in the dialog adds the chosen item and saves straight away, so
			// several picks in one dialog add several items.
			fgi.list.SelectedIndexChanged += new EventHandler(GetItem_SelectedIndexChanged);

			fgi.ShowDialog();
			fgi.Dispose();
		}

		/// <summary>
		/// Called when the 'get item' form list selection index changes.
		/// </summary>
		/// <param name="sender">Event source.</param>
		/// <param name="e">Event arguments.</param>
		private void GetItem_SelectedIndexChanged(object sender, EventArgs e)
		{
			string itemname = ((ListBox)sender).SelectedItem.ToString();
			int key = piItem.list.idFromName(itemname);

			// A key of -1 means the name has no matching item, and nothing is added.
			if (key != -1)
			{
				if (current != null)
				{
					current.items.Add(key);
					int ix = lbItems.Items.Add(itemname);
					lbItems.SelectedIndex = ix;

					piObjectType.list.save();
				}
			}
		}

		/// <summary>
		/// Called when the 'remove item' button is clicked.
		/// </summary>
		/// <param name="sender">Event source.</param>
		/// <param name="e">Event arguments.</param>
		private void TsbRemoveItem_Click(object sender, EventArgs e)
		{
			if (lbItems.SelectedItem != null)
			{
				frmConfirm cfrm = new frmConfirm();

				cfrm.title = "Confirm";
				cfrm.caption = "Remove selected item?";
				cfrm.setButtons(frmConfirm.BUTTONS.YES_NO);
				DialogResult dr = cfrm.ShowDialog();
				cfrm.Dispose();

				if (dr == DialogResult.Yes)
				{
					string itemname = lbItems.SelectedItem.ToString();
					lbItems.Items.RemoveAt(lbItems.SelectedIndex);

					// Removing the selected entry can leave nothing selected, so the first
					// remaining entry is reselected.
					if (lbItems.SelectedItem == null && lbItems.Items.Count > 0)
					{
						lbItems.SelectedIndex = 0;
					}

					if (current != null)
					{
						int key = piItem.list.idFromName(itemname);

						// The list is saved only when the id was actually removed from the model.
						if (current.items.Remove(key))
						{
							piObjectType.list.save();
						}
					}
				}
			}
		}

		/// <summary>
		/// Called when the item up button is clicked.
		/// </summary>
		/// <param name="sender">Event source.</param>
		/// <param name="e">Event arguments.</param>
		private void TsbItemUp_Click(object sender, EventArgs e)
		{
			if (current != null)
			{
				int ix = lbItems.SelectedIndex;

				// An index of 0 or below covers the first item and the no-selection case, so
				// neither moves.
				if (ix > 0)
				{
					string itemname = lbItems.SelectedItem.ToString();

					lbItems.Items.RemoveAt(ix);
					ix--;
					lbItems.Items.Insert(ix, itemname);
					lbItems.SelectedIndex = ix;

					// The model is rebuilt from the list's new order by mapping each name back to
					// its id. For example, moving C up in [A, B, C] stores the ids of A, C, B.
					current.items.Clear();

					foreach (string s in lbItems.Items)
					{
						int key = piItem.list.idFromName(s);
						current.items.Add(key);
					}

					piObjectType.list.save();
				}
			}
		}

		/// <summary>
		/// Called when the item down button is clicked.
		/// </summary>
		/// <param name="sender">Event source.</param>
		/// <param name="e">Event arguments.</param>
		private void TsbItemDown_Click(object sender, EventArgs e)
		{
			if (current != null)
			{
				int ix = lbItems.SelectedIndex;

				// The last item cannot move down, and no selection (-1) is ignored.
				if (ix >= 0 && ix < (lbItems.Items.Count - 1))
				{
					string itemname = lbItems.SelectedItem.ToString();

					lbItems.Items.RemoveAt(ix);
					ix++;
					lbItems.Items.Insert(ix, itemname);
					lbItems.SelectedIndex = ix;

					current.items.Clear();

					foreach (string s in lbItems.Items)
					{
						int key = piItem.list.idFromName(s);
						current.items.Add(key);
					}

					piObjectType.list.save();
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer generated code.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(piSetupObjectsControl));
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.tsbAddItem = new System.Windows.Forms.ToolStripButton();
			this.tsbRemoveItem = new System.Windows.Forms.ToolStripButton();
			this.grpItems = new System.Windows.Forms.GroupBox();
			this.lbItems = new System.Windows.Forms.ListBox();
			this.lbObjectTypes = new System.Windows.Forms.ListBox();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbItemUp = new System.Windows.Forms.ToolStripButton();
			this.tsbItemDown = new System.Windows.Forms.ToolStripButton();
			this.toolStrip1.SuspendLayout();
			this.grpItems.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.AutoSize = false;
			this.toolStrip1.BackColor = System.Drawing.SystemColors.Window;
			this.toolStrip1.Font = new System.Drawing.Font("Segoe UI", 11F);
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAddItem,
            this.tsbRemoveItem,
            this.toolStripSeparator1,
            this.tsbItemUp,
            this.tsbItemDown});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.toolStrip1.Size = new System.Drawing.Size(588, 50);
			this.toolStrip1.TabIndex = 0;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// tsbAddItem
			// 
			this.tsbAddItem.AutoSize = false;
			this.tsbAddItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbAddItem.Image = ((System.Drawing.Image)(resources.GetObject("tsbAddItem.Image")));
			this.tsbAddItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsbAddItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbAddItem.Margin = new System.Windows.Forms.Padding(0);
			this.tsbAddItem.Name = "tsbAddItem";
			this.tsbAddItem.Size = new System.Drawing.Size(50, 48);
			this.tsbAddItem.Text = "toolStripButton1";
			this.tsbAddItem.ToolTipText = "Add item";
			this.tsbAddItem.Click += new System.EventHandler(this.TsbAddItem_Click);
			// 
			// tsbRemoveItem
			// 
			this.tsbRemoveItem.AutoSize = false;
			this.tsbRemoveItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbRemoveItem.Image = ((System.Drawing.Image)(resources.GetObject("tsbRemoveItem.Image")));
			this.tsbRemoveItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsbRemoveItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbRemoveItem.Name = "tsbRemoveItem";
			this.tsbRemoveItem.Size = new System.Drawing.Size(48, 48);
			this.tsbRemoveItem.Text = "toolStripButton1";
			this.tsbRemoveItem.ToolTipText = "Remove item";
			this.tsbRemoveItem.Click += new System.EventHandler(this.TsbRemoveItem_Click);
			// 
			// grpItems
			// 
			this.grpItems.Controls.Add(this.lbItems);
			this.grpItems.Font = new System.Drawing.Font("Segoe UI", 11F);
			this.grpItems.Location = new System.Drawing.Point(256, 50);
			this.grpItems.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.grpItems.Name = "grpItems";
			this.grpItems.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.grpItems.Size = new System.Drawing.Size(320, 173);
			this.grpItems.TabIndex = 6;
			this.grpItems.TabStop = false;
			this.grpItems.Text = "Items";
			this.grpItems.Enter += new System.EventHandler(this.GrpItems_Enter);
			// 
			// lbItems
			// 
			this.lbItems.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbItems.FormattingEnabled = true;
			this.lbItems.ItemHeight = 20;
			this.lbItems.Location = new System.Drawing.Point(14, 20);
			this.lbItems.Name = "lbItems";
			this.lbItems.Size = new System.Drawing.Size(293, 142);
			this.lbItems.TabIndex = 2;
			// 
			// lbObjectTypes
			// 
			this.lbObjectTypes.Dock = System.Windows.Forms.DockStyle.Left;
			this.lbObjectTypes.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.lbObjectTypes.Font = new System.Drawing.Font("Segoe UI", 11F);
			this.lbObjectTypes.FormattingEnabled = true;
			this.lbObjectTypes.ItemHeight = 48;
			this.lbObjectTypes.Location = new System.Drawing.Point(0, 50);
			this.lbObjectTypes.Name = "lbObjectTypes";
			this.lbObjectTypes.Size = new System.Drawing.Size(250, 359);
			this.lbObjectTypes.TabIndex = 10;
			this.lbObjectTypes.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.LbObjectTypes_DrawItem);
			this.lbObjectTypes.SelectedIndexChanged += new System.EventHandler(this.LbObjectTypes_SelectedIndexChanged);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 50);
			// 
			// tsbItemUp
			// 
			this.tsbItemUp.AutoSize = false;
			this.tsbItemUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbItemUp.Image = ((System.Drawing.Image)(resources.GetObject("tsbItemUp.Image")));
			this.tsbItemUp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsbItemUp.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbItemUp.Name = "tsbItemUp";
			this.tsbItemUp.Size = new System.Drawing.Size(48, 48);
			this.tsbItemUp.Text = "toolStripButton1";
			this.tsbItemUp.ToolTipText = "Item up";
			this.tsbItemUp.Click += new System.EventHandler(this.TsbItemUp_Click);
			// 
			// tsbItemDown
			// 
			this.tsbItemDown.AutoSize = false;
			this.tsbItemDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbItemDown.Image = ((System.Drawing.Image)(resources.GetObject("tsbItemDown.Image")));
			this.tsbItemDown.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsbItemDown.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbItemDown.Name = "tsbItemDown";
			this.tsbItemDown.Size = new System.Drawing.Size(48, 48);
			this.tsbItemDown.Text = "toolStripButton1";
			this.tsbItemDown.ToolTipText = "Item down";
			this.tsbItemDown.Click += new System.EventHandler(this.TsbItemDown_Click);
			// 
			// piSetupObjectsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.Controls.Add(this.lbObjectTypes);
			this.Controls.Add(this.grpItems);
			this.Controls.Add(this.toolStrip1);
			this.Name = "piSetupObjectsControl";
			this.Size = new System.Drawing.Size(588, 409);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.grpItems.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
