/*
 * Binds three custom grids. Two share BindGrid, which pages and sorts people through a LINQ to SQL
 * DataContext, and the third gets a 5000-row DataTable built in memory. On first load all three
 * are bound at page 0. After that, each grid's page-and-sort event rebinds only that grid, and the
 * third grid's event rebuilds its whole table without reading the event arguments. PersonT maps
 * the queried rows to the People table.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Xml.XPath;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace TComponentsTest
{
    public partial class Test4 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindGrid(TwfGridView1, 0, null, null);
                BindGrid(TwfGridView2, 0, null, null);
                BindGrid3();
            }
        }
        /// <summary>
        /// Works on whichever grid is passed in and uses that grid's own PageSize, so TwfGridView1
        /// and TwfGridView2 page independently over the same query of people with Id up to 1238.
        /// </summary>
        private void BindGrid(Dramebex.TwfWebox.TwfGridView tgV, int pageindex,string sortexp,SortDirection? direct)
        {
            using (DataContext dc = new DataContext("Data Source=.;Initial Catalog=dbtest;Integrated Security=true;"))
            {
                var table = dc.GetTable<PersonT>().Where(c=>c.Id<=1238);
                int rowCount = table.Count();
                // Ceiling division as on the other pages: 1238 rows at size 10 leave a remainder
                // of 8, giving 123 + 1 = 124 pages.
                int pagecount = rowCount % tgV.PageSize == 0 ? rowCount / tgV.PageSize : rowCount / tgV.PageSize + 1;
                // Lowering first and raising second keeps an empty table, where pagecount is 0, at
                // page 0 instead of -1.
                if (pageindex > pagecount - 1) pageindex = pagecount - 1;
                if (pageindex < 0) pageindex = 0;
                var query = table;
                // Unlike the Entity Framework pages there is no fallback ordering, so a null or
                // unmatched expression pages over the filtered table in whatever order the
                // database returns it.
                if (sortexp == "Id")
                {
                    if(direct==SortDirection.Descending&&direct.HasValue)
                        query=query.OrderByDescending(x=>x.Id);
                    else
                        query = query.OrderBy(x => x.Id);
                }
                else if(sortexp=="Name")
                {
                    if (direct == SortDirection.Descending && direct.HasValue)
                        query = query.OrderByDescending(x => x.Name);
                    else
                        query = query.OrderBy(x => x.Name);
                }
                else if (sortexp == "Age")
                {
                    if (direct == SortDirection.Descending && direct.HasValue)
                        query = query.OrderByDescending(x => x.Age);
                    else
                        query = query.OrderBy(x => x.Age);
                }
                else if (sortexp == "Sex")
                {
                    if (direct == SortDirection.Descending && direct.HasValue)
                        query = query.OrderByDescending(x => x.Sex);
                    else
                        query = query.OrderBy(x => x.Sex);
                }
                else if (sortexp == "Address")
                {
                    if (direct == SortDirection.Descending && direct.HasValue)
                        query = query.OrderByDescending(x => x.Address);
                    else
                        query = query.OrderBy(x => x.Address);
                }
                // The grid gets the query before it runs, not a list. The query runs when DataBind
                // enumerates it, which must happen before the using block disposes the
                // DataContext.
                tgV.DataSource = query.Skip(pageindex * tgV.PageSize).Take(tgV.PageSize);
                tgV.DataBind(pageindex, rowCount);
            }
        }
        /// <summary>
        /// Fills an in-memory table for TwfGridView3 and binds it with the parameterless DataBind,
        /// handing the grid all rows rather than a single page.
        /// </summary>
        private void BindGrid3() {
            DataTable dt = new DataTable();
            dt.Columns.Add("Id", typeof(int));
            dt.Columns.Add("Name");
            dt.Columns.Add("Age");
            dt.Columns.Add("Address");
            dt.Columns.Add("Sex");
            // 1001 through 6000 inclusive produces 5000 rows.
            for (int i = 1001; i <= 6000; i++)
            {
                DataRow dr = dt.NewRow();
                // Indices follow the order in which the columns were added, so index 3 is Address
                // and index 4 is Sex.
                dr[0] = i;
                dr[1] = "Name" + i.ToString();
                dr[2] = "Age" + i.ToString();
                dr[3] = "Address" + i.ToString();
                dr[4] = "Sex" + i.ToString();
                dt.Rows.Add(dr);
            }
            TwfGridView3.DataSource = dt;
            TwfGridView3.DataBind();
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            Test1.RefreshPage(this);
        }

        protected void TwfGridView1_PageSorting(object sender, GridViewPageEventArgs ePage, Dramebex.TwfWebox.EGridViewSortArgs eSort)
        {
            BindGrid(TwfGridView1, ePage.NewPageIndex, eSort.SortExpression, eSort.SortDirection);
        }

        protected void TwfGridView2_PageSorting(object sender, GridViewPageEventArgs ePage, Dramebex.TwfWebox.EGridViewSortArgs eSort)
        {
            BindGrid(TwfGridView2, ePage.NewPageIndex, eSort.SortExpression, eSort.SortDirection);
        }

        protected void TwfGridView3_PageSorting(object sender, GridViewPageEventArgs ePage, Dramebex.TwfWebox.EGridViewSortArgs eSort)
        {
            // Ignores ePage and eSort and rebuilds the full table each time.
            BindGrid3();
        }
    }
    [Serializable]
    [Table(Name = "People")]
    public class PersonT
    {
        /// <summary>
        /// Key column. Age, like the other fields, is mapped as a string, so sorting by it is
        /// textual.
        /// </summary>
        [Column(IsPrimaryKey = true)]
        public int Id { get; set; }
        [Column]
        public string Name { get; set; }
        [Column]
        public string Age { get; set; }
        [Column]
        public string Sex { get; set; }
        [Column]
        public string Address { get; set; }
    }
}
