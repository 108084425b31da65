/*
 * Holds the header sort settings: CSS class names for the ascending, descending and unsorted
 * states, and text formats for sorted headers. A property grid shows it as one expandable object
 * labelled by its sealed ToString.
 */
using System;
using System.ComponentModel;

namespace Dramebex.TwfWebox
{
	/// <summary>
	/// 排序扩展
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ESortStyle
	{
		/// <summary>
		/// The three CSS names start as null until set.
		/// </summary>
		private string _SortAscCss;
		[Description("升序时的样式")]
		[NotifyParentProperty(true)]
		public string SortAscCss
		{
			get { return _SortAscCss; }
			set { _SortAscCss = value; }
		}

		private string _SortDescCss;
		/// <summary>
		/// 排序降序样式
		/// </summary>
		[NotifyParentProperty(true)]
		[Description("降序时的样式")]
		public string SortDescCss
		{
			get { return _SortDescCss; }
			set { _SortDescCss = value; }
		}

		private string _SortDefaultCss;
		/// <summary>
		/// 默认未排序时样式
		/// </summary>
		[NotifyParentProperty(true)]
		[Description("默认排序样式")]
		public string SortDefaultCss
		{
			get { return _SortDefaultCss; }
			set { _SortDefaultCss = value; }
		}

		/// <summary>
		/// A composite format with slot {0}, so String.Format(AscFormatter, "Name") gives "Name↑";
		/// DescFormatter works the same way with ↓.
		/// </summary>
		private string _AscFormatter = "{0}↑";
		/// <summary>
		/// 升序显示的格式
		/// </summary>
		[Description("升序文本表达式")]
		[NotifyParentProperty(true)]
		public string AscFormatter
		{
			get { return _AscFormatter; }
			set { _AscFormatter = value; }
		}

		private string _DescFormatter = "{0}↓";
		/// <summary>
		/// 降序显示的格式
		/// </summary>
		[NotifyParentProperty(true)]
		[Description("降序文本表达式")]
		public string DescFormatter
		{
			get { return _DescFormatter; }
			set { _DescFormatter = value; }
		}

		public sealed override string ToString()
		{
			return "扩展排序设置";
		}
	}
}
