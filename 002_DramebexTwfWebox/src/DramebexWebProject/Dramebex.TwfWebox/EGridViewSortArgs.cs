/*
 * Holds one grid sort request as a column index, an expression and a direction, built from either
 * an "asc"/"desc" string or a SortDirection. Empty and IsNullOrEmpty mark the unsorted state by
 * comparing fields through Equals.
 */
using System;
using System.Web.UI.WebControls;

namespace Dramebex.TwfWebox
{
	/// <summary>
	/// 排序结构（和WEB内排序结构不一致）
	/// </summary>
	[Serializable]
	public class EGridViewSortArgs
	{
		private string _DirectString = "";
		public string DirectString
		{
			get { return _DirectString; }
		}

		private int _ColumnIndex = -1;
		public int ColumnIndex
		{
			get { return _ColumnIndex; }
		}

		private string _SortExpression;
		private SortDirection _SortDirection = SortDirection.Ascending;

		public SortDirection SortDirection
		{
			get { return _SortDirection; }
		}
		public string SortExpression
		{
			get { return _SortExpression; }
		}

		/// <summary>
		/// Direction text other than exactly "asc" or "desc" (case-sensitive) keeps Ascending and
		/// stores "asc", so "ASC" gives Ascending with DirectString "asc". sortExpression must not
		/// be null, since Replace is called on it; "a,b~c" is stored as "a_b_c".
		/// </summary>
		public EGridViewSortArgs(int index, string sortExpression, string sortDirection)
		{
			_ColumnIndex = index;
			_SortExpression = sortExpression.Replace(',', '_').Replace('~', '_');
			_DirectString = sortDirection;
			if (sortDirection == "asc")
			{
				_SortDirection = SortDirection.Ascending;
			}
			else if (sortDirection == "desc")
			{
				_SortDirection = SortDirection.Descending;
			}
			else
			{
				_DirectString = "asc";
			}
		}
		public EGridViewSortArgs(int index, string sortExpression, SortDirection sortDirection)
			:
			this(index, sortExpression, (sortDirection==SortDirection.Ascending)?"asc":"desc")
		{
		}
		/// <summary>
		/// 空值
		/// </summary>
		public static readonly EGridViewSortArgs Empty = new EGridViewSortArgs(-1, "", SortDirection.Ascending);
		/// <summary>
		/// True for null, or for any instance with column -1, an empty expression and Ascending;
		/// (-1, "", "desc") is not empty.
		/// </summary>
		public static bool IsNullOrEmpty(EGridViewSortArgs eSort)
		{
			return eSort == null || eSort.Equals(EGridViewSortArgs.Empty);
		}

		public override bool Equals(object obj)
		{
			EGridViewSortArgs target = obj as EGridViewSortArgs;
			if (target == null) return false;
			// The same instance returns true at once; otherwise the three fields decide, and
			// DirectString is not compared.
			if (base.Equals(obj))return true;
			return this._ColumnIndex == target._ColumnIndex && this._SortDirection == target._SortDirection && this._SortExpression == target.SortExpression;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
