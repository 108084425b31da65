/*
 * Extends the standard GridView designer so the smart tag shows the base action lists first and
 * then the extended paging and sorting panel, rebuilt on each read of ActionLists.
 */
using System.Collections.Generic;
using System.Web.UI.Design.WebControls;
using System.ComponentModel.Design;

namespace Dramebex.TwfWebox
{
	/// <summary>
	/// TwfGridView联想设计
	/// </summary>
	public class TwfGridViewDesigner : GridViewDesigner
	{
		public override DesignerActionListCollection ActionLists
		{
			get
			{
				DesignerActionListCollection actions = new DesignerActionListCollection();
				actions.AddRange(base.ActionLists);
				actions.Add(new TwfGridDesignerActionList(this.Component));
				return actions;
			}
		}
	}
}
