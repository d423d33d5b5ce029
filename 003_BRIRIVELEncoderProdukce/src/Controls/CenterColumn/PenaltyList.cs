/*
 * Lists penalties from Program.PenaltyList as editable SinglePenalty rows in a scrolling panel and
 * swaps that list for the embedded penalty editor when a row raises EditingAction. Setup rebuilds
 * the rows entirely. List updates, and game time changes when the penalty list is enabled, refresh
 * the existing rows in place. Closing the editor raises a list update when power play and the
 * penalty list are both enabled, then shows and rebuilds the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BRIRIVEL.Encoder.Produkce.Classes.Action;
using BRIRIVEL.Encoder.Produkce.Classes.GameTime;
using BRIRIVEL.Encoder.Produkce.Controls.Component.Action;

namespace BRIRIVEL.Encoder.Produkce.Controls.CenterColumn
{
	public partial class PenaltyList : UserControl
	{
		public PenaltyList()
		{
			InitializeComponent();
			Program.GameTime.GameTimeChange += GameTime_TimeChange;
			editPenalty1.ClosingEditAction += EditPenalty1_ClosingEditAction;
			Program.PenaltyList.ListUpdated += PenaltyList_ListUpdated;
		}

		/// <summary>
		/// Runs on any list update, without the HasPenaltyList check applied to game time changes.
		/// </summary>
		private void PenaltyList_ListUpdated(object sender, System.EventArgs e)
		{
			foreach (SinglePenalty item in FlpActions.Controls)
				item.Setup();
		}

		private void EditPenalty1_ClosingEditAction(object sender, System.EventArgs e)
		{
			editPenalty1.Hide();
			if(Program.GameSettings.HasPowerPlay && Program.GameSettings.HasPenaltyList) Program.PenaltyList.RaiseListUpdate();
			FlpActions.Show();
			LabelTitle.Show();
			Setup();
		}

		private void GameTime_TimeChange(object sender, GameTimeChangeEventArgs e)
		{
			if (Program.GameSettings.HasPenaltyList)
				foreach (SinglePenalty item in FlpActions.Controls)
					item.Setup();
		}

		public void Setup()
		{
			FlpActions.Visible = false;

			// Id is the last tie-break, so penalties with the same phase and game time keep a
			// fixed order, highest id first.
			List<Penalty> data = Program.PenaltyList.GetData().OrderByDescending(p => p.Phase.Id).ThenByDescending(p => p.GameTime).ThenByDescending(p => p.Id).ToList();
			
			while (FlpActions.Controls.Count > 0)
				FlpActions.Controls[0].Dispose();

			foreach (Penalty action in data)
			{
				SinglePenalty actionUc = new SinglePenalty();
				actionUc.Editable = true;
				actionUc.EditingAction += Control_EditingAction;
				actionUc.Setup(action);
				FlpActions.Controls.Add(actionUc);
			}
			foreach (Control control in FlpActions.Controls)
			{
				// Same width rule as on resize: the row takes the client width less 1 when the
				// vertical scroll bar shows, and that 1 goes to the right margin.
				control.Width = FlpActions.ClientRectangle.Width - (FlpActions.VerticalScroll.Visible ? 1 : 0);
				control.Margin = new Padding(0, 0, FlpActions.VerticalScroll.Visible ? 1 : 0, 0);
			}
			FlpActions.VerticalScroll.Visible = false;

			FlpActions.Visible = true;

		}

		private void Control_EditingAction(object sender, EditActionEventArgs<Penalty> e)
		{
			FlpActions.Hide();
			LabelTitle.Hide();
			editPenalty1.Setup(e.Action);
			editPenalty1.Show();
		}

		private void PenaltyList_Resize(object sender, System.EventArgs e)
		{
		}

		private void PenaltyList_SizeChanged(object sender, System.EventArgs e)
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
