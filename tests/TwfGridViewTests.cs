/*
 * Unit tests on TwfGridView with no page: DataBind(pageIndex, recordCount) binds a source that
 * holds only the requested page, RecordCount is derived from several source kinds, and Zero2Blank
 * and EGridViewSortArgs are checked on their own. Grids keep the default page size of ten rows,
 * which the page counts below depend on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI.WebControls;
using Dramebex.TwfWebox;
using Xunit;

namespace TComponentsTest.Tests
{
    // 数据绑定与分页规则, 直接作用于 TwfGridView
    public class TwfGridViewTests
    {
        static List<Person> People(int from, int count)
        {
            return Enumerable.Range(from, count).Select(i => new Person { Id = i, Name = "Name" + i }).ToList();
        }

        static string FirstCells(TwfGridView gv)
        {
            return string.Join(",", gv.Rows.Cast<GridViewRow>().Select(r => r.Cells[0].Text));
        }

        [Fact]
        public void DataBind_PartialSource_ShowsThatPage()
        {
            var gv = new TwfGridView();
            gv.DataSource = People(21, 10);
            // 95 records at ten per page give ten pages; index 2 shows the source as given, Ids 21
            // to 30.
            gv.DataBind(2, 95);
            Assert.Equal(2, gv.PageIndex);
            Assert.Equal(10, gv.PageCount);
            Assert.Equal(95, gv.RecordCount);
            Assert.Equal("21,22,23,24,25,26,27,28,29,30", FirstCells(gv));

            // 最后一页: 记录不足一页时补齐, 只显示该页的记录
            gv = new TwfGridView();
            gv.DataSource = People(91, 5);
            // The last page of 95 records holds five rows.
            gv.DataBind(9, 95);
            Assert.Equal(9, gv.PageIndex);
            Assert.Equal("91,92,93,94,95", FirstCells(gv));

            // 超出最后一页的页码按最后一页处理
            gv = new TwfGridView();
            gv.DataSource = People(91, 5);
            // Index 50 is clamped to the last index, 9.
            gv.DataBind(50, 95);
            Assert.Equal(9, gv.PageIndex);
            Assert.Equal("91,92,93,94,95", FirstCells(gv));
        }

        [Fact]
        public void DataBind_RefusesNegativeAndWrongPageSizes()
        {
            var gv = new TwfGridView();
            gv.DataSource = People(1, 10);
            // A negative page index or record count is rejected.
            Assert.Throws<ApplicationException>(() => gv.DataBind(-1, 100));
            Assert.Throws<ApplicationException>(() => gv.DataBind(0, -1));

            // 非最后一页的记录少于 PageSize
            gv = new TwfGridView();
            gv.DataSource = People(1, 6);
            // Index 3 of 100 records is a full page, so six rows is too few.
            Assert.Throws<ApplicationException>(() => gv.DataBind(3, 100));

            // 最后一页的记录多于 PageSize
            gv = new TwfGridView();
            gv.DataSource = People(1, 12);
            // The last page of 95 records needs five rows, so twelve is too many.
            Assert.Throws<ApplicationException>(() => gv.DataBind(9, 95));
        }

        /// <summary>
        /// A source that reports its own count: RecordCount takes 1234 from the interface instead
        /// of counting the three enumerated items.
        /// </summary>
        class Counted : IEnumerable, ITwfRecordCount
        {
            public int RecordCount() { return 1234; }
            public IEnumerator GetEnumerator() { return People(1, 3).GetEnumerator(); }
        }

        /// <summary>
        /// An iterator with no Count, so RecordCount must enumerate it.
        /// </summary>
        static IEnumerable<Person> Yielded()
        {
            foreach (var p in People(1, 7)) yield return p;
        }

        [Fact]
        public void DataSource_CountsRecordsOfEachSourceKind()
        {
            var table = new DataTable();
            table.Columns.Add("Name");
            for (int i = 0; i < 42; i++) table.Rows.Add("n" + i);
            var gv = new TwfGridView();

            gv.DataSource = table;
            Assert.Equal(42, gv.RecordCount);
            gv.DataSource = new Counted();
            Assert.Equal(1234, gv.RecordCount);
            gv.DataSource = People(1, 25).ToArray();
            Assert.Equal(25, gv.RecordCount);
            gv.DataSource = Yielded();
            Assert.Equal(7, gv.RecordCount);

            // 只能读一遍的数据读取器: 计数之后仍能绑定出记录
            gv = new TwfGridView { AutoGenerateColumns = false };
            gv.Columns.Add(new BoundField { DataField = "Name" });
            // A data reader reads forward once; counting it must not use up the rows the bind
            // needs.
            gv.DataSource = table.CreateDataReader();
            Assert.Equal(42, gv.RecordCount);
            gv.DataBind();
            // Only the first ten of the 42 rows are bound, one page.
            Assert.Equal("n0,n1,n2,n3,n4,n5,n6,n7,n8,n9", FirstCells(gv));
        }

        [Fact]
        public void Zero2Blank_BlanksZeroCells()
        {
            var gv = new TwfGridView { Zero2Blank = true };
            gv.DataSource = new[] { new Person { Id = 0, Name = "0" }, new Person { Id = 5, Name = "x" } };
            gv.DataBind();
            // Both the int 0 and the string "0" cells are blanked.
            Assert.Equal("", gv.Rows[0].Cells[0].Text);
            Assert.Equal("", gv.Rows[0].Cells[1].Text);
            Assert.Equal("5", gv.Rows[1].Cells[0].Text);
        }

        [Fact]
        public void SortArgs_ParseDirectionAndExpression()
        {
            var asc = new EGridViewSortArgs(1, "Name", "asc");
            Assert.Equal(SortDirection.Ascending, asc.SortDirection);
            Assert.Equal("asc", asc.DirectString);
            var desc = new EGridViewSortArgs(1, "Name", "desc");
            Assert.Equal(SortDirection.Descending, desc.SortDirection);
            Assert.Equal("desc", desc.DirectString);
            var other = new EGridViewSortArgs(1, "Name", "DESC");
            // Only lowercase "desc" yields Descending; any other text, even "DESC", falls back to
            // ascending.
            Assert.Equal(SortDirection.Ascending, other.SortDirection);
            Assert.Equal("asc", other.DirectString);
            // ',' 和 '~' 是状态串的分隔符
            Assert.Equal("a_b_c", new EGridViewSortArgs(0, "a,b~c", "asc").SortExpression);
        }

        [Fact]
        public void SortArgs_Equality()
        {
            // Equality compares column index, expression and direction, whether the direction came
            // as text or as a SortDirection.
            Assert.Equal(new EGridViewSortArgs(2, "Age", "desc"), new EGridViewSortArgs(2, "Age", SortDirection.Descending));
            Assert.NotEqual(new EGridViewSortArgs(2, "Age", "desc"), new EGridViewSortArgs(2, "Age", "asc"));
            Assert.NotEqual(new EGridViewSortArgs(2, "Age", "asc"), new EGridViewSortArgs(3, "Age", "asc"));
            Assert.NotEqual(new EGridViewSortArgs(2, "Age", "asc"), new EGridViewSortArgs(2, "Name", "asc"));
            Assert.True(EGridViewSortArgs.IsNullOrEmpty(null));
            // Column index -1 counts as empty even with a direction; index 0 does not.
            Assert.True(EGridViewSortArgs.IsNullOrEmpty(new EGridViewSortArgs(-1, "", "asc")));
            Assert.False(EGridViewSortArgs.IsNullOrEmpty(new EGridViewSortArgs(0, "", "asc")));
        }
    }

    public class Person
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
