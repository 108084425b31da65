/*
 * Adds an extended paging and sorting panel to the grid's smart tag at design time.
 * GetSortedActionItems lists items whose names bind by reflection to this class's public
 * properties and its About method. Those properties read the TwfGridView directly and write
 * through property descriptors. StateMode folds the EnableViewState and AjaxViewState switches
 * into one three-way choice.
 */
using System;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Web.UI.WebControls;
using System.Windows.Forms;

namespace Dramebex.TwfWebox
{
	/// <summary>
	/// 增加TwfGridView智能菜单
	/// </summary>
	public class TwfGridDesignerActionList : DesignerActionList
	{
		/// <summary>
		/// 宿主组建
		/// </summary>
		TwfGridView twfGridView;

		/// <summary>
		/// The component must be a TwfGridView; otherwise twfGridView is null and every property
		/// below throws on first use.
		/// </summary>
		public TwfGridDesignerActionList(IComponent component)
			: base(component)
		{
			twfGridView = component as TwfGridView;
		}

		/// <summary>
		/// Writes through the property descriptor instead of assigning directly, so the designer
		/// host is told of the change. Throws if propertyName does not name a property of the grid.
		/// </summary>
		private void SetProperty(string propertyName, object value)
		{
			TypeDescriptor.GetProperties(twfGridView)[propertyName].SetValue(twfGridView, value);
		}

		public override DesignerActionItemCollection GetSortedActionItems()
		{
			DesignerActionItemCollection actionItems = new DesignerActionItemCollection();
			actionItems.Add(new DesignerActionHeaderItem("扩展分页/排序","kzfypx"));
			actionItems.Add(new DesignerActionPropertyItem("AllowPaging", "允许分页","kzfypx"));
			actionItems.Add(new DesignerActionPropertyItem("AllowSorting", "允许排序", "kzfypx"));
			actionItems.Add(new DesignerActionPropertyItem("GotoEnable", "启用'转到'按钮", "kzfypx"));
			actionItems.Add(new DesignerActionPropertyItem("StateMode", "视图状态", "kzfypx", "Part:部分状态\r\nNone:无状态\r\nAll:完全状态"));
			// The final true also shows About as a designer verb in the control's context menu.
			actionItems.Add(new DesignerActionMethodItem(this, "About", "关于 TwfGridView ...", "kzfypx", true));
			return actionItems;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool GotoEnable
		{
			get
			{
				return twfGridView.EPagerSetting.GoToBarEnable;
			}
			set
			{
				TypeDescriptor.GetProperties(twfGridView.EPagerSetting)["GoToBarEnable"].SetValue(twfGridView.EPagerSetting, value);
				// Writes AllowPaging back unchanged so that the grid component itself gets a
				// property change, not only its EPagerSetting object.
				this.AllowPaging = this.AllowPaging;
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void About()
		{
			new FrmAbout().ShowDialog();
		}

		/// <summary>
		/// 允许排序
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool AllowSorting
		{
			get
			{
				return twfGridView.AllowSorting;
			}
			set
			{
				SetProperty("AllowSorting", value);
			}
		}
		/// <summary>
		/// 允许分页
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool AllowPaging
		{
			get
			{
				return twfGridView.AllowPaging;
			}
			set
			{
				SetProperty("AllowPaging", value);
			}
		}

		/// <summary>
		/// 服务器视图状态
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public TwfGridViewStateMode StateMode
		{
			// With EnableViewState off the result is None whatever AjaxViewState holds, so the
			// setter's None case clears both switches to round-trip.
			get
			{
				if (!twfGridView.EnableViewState) return TwfGridViewStateMode.None;
				if (!twfGridView.AjaxViewState) return TwfGridViewStateMode.Part;
				return TwfGridViewStateMode.All;
			}
			set
			{
				switch (value)
				{
					case TwfGridViewStateMode.None:
						SetProperty("EnableViewState", false);
						SetProperty("AjaxViewState", false);
						break;
					case TwfGridViewStateMode.Part:
						SetProperty("EnableViewState", true);
						SetProperty("AjaxViewState", false);
						break;
					case TwfGridViewStateMode.All:
						SetProperty("EnableViewState", true);
						SetProperty("AjaxViewState", true);
						break;
					// Reached only for values outside the enum, such as (TwfGridViewStateMode)5.
					default:
						throw new Exception("error param");
				}
			}
		}
	}
}
