/*
 * Console program acting as a designer host: it wraps a TwfGridView in TwfGridDesignerActionList
 * and lists the list's smart-tag items. It then sets StateMode to each enum value and turns
 * GotoEnable off and on through the list, printing grid properties after every change so each
 * setter's effect on the grid shows in the output.
 */
using System;
using System.ComponentModel.Design;
using Dramebex.TwfWebox;

namespace DesignerExample
{
	/// <summary>
	/// 示例: 扮演设计器宿主 (Visual Studio) 的角色, 使用 TwfGridViewDesigner.ActionLists 加入的智能标记
	/// (Mono 的 System.Design 没有 GridViewDesigner, TwfGridViewDesigner 本身在这里无法加载)
	/// </summary>
	class Program
	{
		[STAThread]
		static void Main()
		{
			TwfGridView grid = new TwfGridView();
			TwfGridDesignerActionList actions = new TwfGridDesignerActionList(grid);
			foreach (DesignerActionItem item in actions.GetSortedActionItems())
			{
				DesignerActionPropertyItem property = item as DesignerActionPropertyItem;
				// Property items add their bound member name in parentheses; other items print an
				// empty suffix.
				Console.WriteLine("{0}\t{1}{2}", item.GetType().Name, item.DisplayName, property != null ? " (" + property.MemberName + ")" : "");
			}
			foreach (TwfGridViewStateMode mode in Enum.GetValues(typeof(TwfGridViewStateMode)))
			{
				actions.StateMode = mode;
				Print("StateMode = " + mode, grid);
			}
			actions.GotoEnable = false;
			Print("GotoEnable = False", grid);
			actions.GotoEnable = true;
			Print("GotoEnable = True", grid);
			actions.About();
		}

		static void Print(string action, TwfGridView grid)
		{
			Console.WriteLine("{0}: EnableViewState={1}, AjaxViewState={2}, GoToBarEnable={3}, AllowPaging={4}",
				action, grid.EnableViewState, grid.AjaxViewState, grid.EPagerSetting.GoToBarEnable, grid.AllowPaging);
		}
	}
}
