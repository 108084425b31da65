using System.Web.UI;
using System.Web.UI.WebControls;

namespace Dramebex.TwfWebox
{
	/// <summary>
	/// 创建扩展控件
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="container">根容器</param>
	public delegate void TwfCreateGenControlHandler(object sender, Control container);


	/// <summary>
	/// 分页和排序事件
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="ePage">分页参数，为null表示未分页，详情见System.Web.UI.WebControls.GridViewPageEventArgs.NewPageIndex</param>
	/// <param name="eSort">排序参数，为null表示未排序,见EGridViewSortArgs</param>
	public delegate void TwfPageSortHandler(object sender, GridViewPageEventArgs ePage, EGridViewSortArgs eSort);
}
