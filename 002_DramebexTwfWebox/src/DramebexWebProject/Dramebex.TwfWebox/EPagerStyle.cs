/*
 * Defines the grid's pager options: two enums choose the navigation button layout and the go-to
 * box behaviour, and a serializable class holds CSS class names, texts and switches. The class
 * only stores values, and every property wraps its field with no checks. ExpandableObjectConverter
 * lets a property grid expand it into its members. NotifyParentProperty reports edits to the
 * owning control, and the sealed ToString supplies the text on the collapsed row.
 */
using System;
using System.ComponentModel;

namespace Dramebex.TwfWebox
{
	/// <summary>
	/// 按钮形式
	/// </summary>
	public enum TwfGridViewNavButton
	{
		/// <summary>
		/// Member order fixes the underlying values, with PrevNext as 0, so reordering changes the
		/// number behind each layout.
		/// </summary>
		PrevNext,
		NumButtons,
		PrevNextNum,
		NumPrevNext,
		PrevNumNext
	}

	/// <summary>
	/// 跳转按钮行为
	/// </summary>
	public enum TwfGoDropdownAction
	{
		/// <summary>
		/// None is 0, so an uninitialised TwfGoDropdownAction means no dropdown, while the class
		/// default below is DropdownSubmit.
		/// </summary>
		None,
		Dropdown,
		DropdownSubmit
	}

	/// <summary>
	/// 分页显示扩展
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class EPagerStyle
	{
		/// <summary>
		/// The layout defaults to PrevNumNext when nothing is set.
		/// </summary>
		private TwfGridViewNavButton _NavButton = TwfGridViewNavButton.PrevNumNext;
		/// <summary>
		/// 数字按钮组件
		/// </summary>
		[NotifyParentProperty(true)]
		public TwfGridViewNavButton NavButton
		{
			get { return _NavButton; }
			set { _NavButton = value; }
		}

		/// <summary>
		/// ClassName starts as an empty string, while the other CSS names below start as null until
		/// set.
		/// </summary>
		private string _ClassName = "";
		/// <summary>
		/// 分页栏class类名
		/// </summary>
		[NotifyParentProperty(true)]
		[Description("分页栏的样式")]
		public string ClassName
		{
			get { return _ClassName; }
			set { _ClassName = value; }
		}

		private string _NavMessageBarCss;
		/// <summary>
		/// 消息显示栏class类名
		/// </summary>
		[NotifyParentProperty(true)]
		[Description("页面信息栏样式")]
		public string NavMessageBarCss
		{
			get { return _NavMessageBarCss; }
			set { _NavMessageBarCss = value; }
		}

		private string _NumBtnBarCss;
		/// <summary>
		/// 数字按钮栏class类名
		/// </summary>
		[Description("数字页栏的样式")]
		[NotifyParentProperty(true)]
		public string NumBtnBarCss
		{
			get { return _NumBtnBarCss; }
			set { _NumBtnBarCss = value; }
		}

		private string _NumBtnCss;
		/// <summary>
		/// 数字按钮class类名
		/// </summary>
		[Description("数字页 按钮的样式")]
		[NotifyParentProperty(true)]
		public string NumBtnCss
		{
			get { return _NumBtnCss; }
			set { _NumBtnCss = value; }
		}

		private string _CurrentNumBtnCss;
		/// <summary>
		/// 当前页码class类名
		/// </summary>
		[NotifyParentProperty(true)]
		[Description("当前数字页按钮的样式")]
		public string CurrentNumBtnCss
		{
			get { return _CurrentNumBtnCss; }
			set { _CurrentNumBtnCss = value; }
		}

		private string _PrevNextBtnBarCss;
		/// <summary>
		/// 按钮行class类名
		/// </summary>
		[NotifyParentProperty(true)]
		[Description("上一页 下一页 按钮栏的样式")]
		public string PrevNextBtnBarCss
		{
			get { return _PrevNextBtnBarCss; }
			set { _PrevNextBtnBarCss = value; }
		}

		private string _PrevNextBtnCss;
		/// <summary>
		/// 上一次,下一次按钮
		/// </summary>
		[NotifyParentProperty(true)]
		[Description("上一页 下一页 按钮的样式")]
		public string PrevNextBtnCss
		{
			get { return _PrevNextBtnCss; }
			set { _PrevNextBtnCss = value; }
		}

		private string _DisabledPrevNextBtnCss;
		/// <summary>
		/// 上一次,下一次按钮不可用
		/// </summary>
		[NotifyParentProperty(true)]
		[Description("上一页下一页按钮不可用的样式")]
		public string DisabledPrevNextBtnCss
		{
			get { return _DisabledPrevNextBtnCss; }
			set { _DisabledPrevNextBtnCss = value; }
		}

		/// <summary>
		/// The default text uses named tokens in braces, {RecordCount}, {TotalCount}, {PageIndex}
		/// and {PageCount}, not numbered composite-format slots.
		/// </summary>
		private string _NavInfoFormatter = "<每页 {RecordCount} 条 共 {TotalCount} 条 当前第 {PageIndex}/{PageCount} 页>";
		/// <summary>
		/// 页面状态描述文本格式
		/// 可以使用参数
		///	RecordCount 当页记录数量
		///	TotalCount	总记录数
		///	PageIndex	页码索引
		///	PageCount	页码数
		/// </summary>
		[NotifyParentProperty(true)]
		[Description("页面信息")]
		public string PagerInfoFormatter
		{
			get { return _NavInfoFormatter; }
			set { _NavInfoFormatter = value; }
		}

		/// <summary>
		/// On by default; the designer action list toggles this value through its GotoEnable item.
		/// </summary>
		private bool _GoToBarEnable = true;
		/// <summary>
		/// 是否提供跳转行为
		/// </summary>
		[Description("是否提供 '转到' 按钮")]
		[NotifyParentProperty(true)]
		public bool GoToBarEnable
		{
			get { return _GoToBarEnable; }
			set { _GoToBarEnable = value; }
		}

		private string _GotoBtnText = "转到";
		/// <summary>
		/// 跳转按钮表达式
		/// </summary>
		[Description("Goto按钮上的文字")]
		[NotifyParentProperty(true)]
		public string GotoBtnText
		{
			get { return _GotoBtnText; }
			set { _GotoBtnText = value; }
		}

		/// <summary>
		/// Defaults to DropdownSubmit, the last of the three TwfGoDropdownAction values.
		/// </summary>
		private TwfGoDropdownAction _GoToDropdown = TwfGoDropdownAction.DropdownSubmit;
		/// <summary>
		/// 跳转按钮行为
		/// </summary>
		[Description("Goto文本框下拉菜单类型")]
		[NotifyParentProperty(true)]
		public TwfGoDropdownAction GoToDropdown
		{
			get { return _GoToDropdown; }
			set { _GoToDropdown = value; }
		}

		private string _GotoClassName;
		/// <summary>
		/// Goto class样式
		/// </summary>
		[NotifyParentProperty(true)]
		[Description("Goto栏的样式")]
		public string GotoClassName
		{
			get { return _GotoClassName; }
			set { _GotoClassName = value; }
		}

		private string _GotoTxtCss;
		/// <summary>
		/// Goto文本输入框class样式
		/// </summary>
		[NotifyParentProperty(true)]
		[Description("Goto文本框样式")]
		public string GotoTxtCss
		{
			get { return _GotoTxtCss; }
			set { _GotoTxtCss = value; }
		}

		private string _GotoBtnCss;
		/// <summary>
		/// Goto按钮class样式
		/// </summary>
		[Description("Goto按钮样式")]
		[NotifyParentProperty(true)]
		public string GotoBtnCss
		{
			get { return _GotoBtnCss; }
			set { _GotoBtnCss = value; }
		}

		/// <summary>
		/// Held as a raw string, with no parsing or validation in this class.
		/// </summary>
		private string _OnGotoClientSubmit;
		/// <summary>
		/// Goto提交时执行脚本
		/// </summary>
		[NotifyParentProperty(true)]
		[Description("Goto提交事件")]
		public string OnGotoClientSubmit
		{
			get { return _OnGotoClientSubmit; }
			set { _OnGotoClientSubmit = value; }
		}

		/// <summary>
		/// Sealed so subclasses cannot change the label; a TypeConverter turning this object into a
		/// string falls back to ToString, which is where the property grid gets its row text.
		/// </summary>
		public sealed override string ToString()
		{
			return "扩展分页设置";
		}
	}
}
