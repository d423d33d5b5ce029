/*
 * Lists alternations from Program.AlternationList as SingleAlternation rows in a scrolling panel,
 * highest phase id first, then latest game time. When a row raises EditingAction, the list and
 * title are swapped for the embedded editor. Closing the editor brings them back and rebuilds
 * every row through Setup. Game time changes refresh the existing rows in place, and resizing
 * reapplies the row width rule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BRIRIVEL.Encoder.Produkce.Classes.Action;
using BRIRIVEL.Encoder.Produkce.Classes.GameTime;
using BRIRIVEL.Encoder.Produkce.Controls.Component.Action;

namespace BRIRIVEL.Encoder.Produkce.Controls.CenterColumn
{
	public partial class AlternationList : UserControl
	{
		public AlternationList()
		{
			InitializeComponent();
			editAlternation1.ClosingEditAction += EditAlternation1_ClosingEditAction;
			Program.GameTime.GameTimeChange += GameTime_GameTimeChange;
		}

		private void GameTime_GameTimeChange(object sender, GameTimeChangeEventArgs e)
		{
			// Only Setup adds children to FlpActions, and all of them are SingleAlternation, so
			// the cast in this loop holds.
			if (Program.GameSettings.HasAlternationList)
				foreach (SingleAlternation item in FlpActions.Controls)
					item.Setup();
		}

		private void EditAlternation1_ClosingEditAction(object sender, System.EventArgs e)
		{
			editAlternation1.Hide();
			FlpActions.Show();
			LabelTitle.Show();
			Setup();
		}
		
		public void Setup()
		{
			FlpActions.Visible = false;

			List<Alternation> data = Program.AlternationList.GetData().OrderByDescending(p => p.Phase.Id).ThenByDescending(p => p.GameTime).ToList();

			// Disposing a control also removes it from its parent, so index 0 holds the next row
			// until the panel is empty.
			while (FlpActions.Controls.Count > 0)
				FlpActions.Controls[0].Dispose();

			foreach (Alternation action in data)
			{
				SingleAlternation actionUc = new SingleAlternation();
				actionUc.EditingAction += Control_EditingAction;
				actionUc.Setup(action);
				FlpActions.Controls.Add(actionUc);
			}
			foreach (Control control in FlpActions.Controls)
			{
				// Rows fill the client width; with the vertical scroll bar shown, a client width
				// of 433 gives a 432-wide row plus a right margin of 1.
				control.Width = FlpActions.ClientRectangle.Width - (FlpActions.VerticalScroll.Visible ? 1 : 0);
				control.Margin = new Padding(0, 0, FlpActions.VerticalScroll.Visible ? 1 : 0, 0);
			}
			FlpActions.VerticalScroll.Visible = false;

			FlpActions.Visible = true;

		}

		private void Control_EditingAction(object sender, EditActionEventArgs<Alternation> e)
		{
			FlpActions.Hide();
			LabelTitle.Hide();
			editAlternation1.Show();
			editAlternation1.Setup(e.Action);
		}

		private void ButtonEdableEdit_Click(object sender, System.EventArgs e)
		{
			foreach (SingleAlternation item in FlpActions.Controls)
				item.Editable = true;
		}

		private void AlternationList_SizeChanged(object sender, System.EventArgs e)
		{
			// Remembers whether the list was showing, so a list hidden behind the editor stays
			// hidden after the resize.
			bool visible = FlpActions.Visible;
			FlpActions.Hide();

			foreach (Control control in FlpActions.Controls)
			{
				control.Width = FlpActions.ClientRectangle.Width - (FlpActions.VerticalScroll.Visible ? 1 : 0);
				control.Margin = new Padding(0, 0, FlpActions.VerticalScroll.Visible ? 1 : 0, 0);
			}
			FlpActions.VerticalScroll.Visible = false;

			if (visible) FlpActions.Show();
		}
	}
}
