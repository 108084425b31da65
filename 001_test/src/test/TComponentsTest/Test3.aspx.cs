/*
 * Uses the same paged, sorted Entity Framework grid as Test2, here over people with Id up to and
 * including 5135, plus row templates that hold editable fields. As each data row is created, its
 * sex radio list is preselected by alternating on the row index. A button or link inside a row
 * reads that row's name, age and sex controls and passes a summary string to Test1.RefreshPage.
 * The link reuses the button handler, passing its own sender.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.Entity;

namespace TComponentsTest
{
    public partial class Test3 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                DataBinder(0, null, null);
            }
        }
        /// <summary>
        /// Counts, clamps, sorts and pages exactly as Test2's DataBinder does, on a context that is
        /// opened and disposed on each call.
        /// </summary>
        void DataBinder(int pageindex,string sortexp,SortDirection? direct)
        {
            using (var db = new EFDbContext("Data Source=.;Initial Catalog=dbtest;Integrated Security=true;"))
            {
                var setTable =  db.Set<Person>().Where(c => c.Id <= 5135);
                int itemCount = setTable.Count();
                // If 5135 rows match at PageSize 20, then 5135 % 20 = 15, so the result is 256 + 1
                // = 257 pages.
                int pagecount = itemCount % TwfGridView1.PageSize == 0 ? itemCount / TwfGridView1.PageSize : itemCount / TwfGridView1.PageSize + 1;
                // Lowering first and raising second keeps an empty result at page 0.
                if (pageindex > pagecount - 1) pageindex = pagecount - 1;
                if (pageindex < 0) pageindex = 0;
                var query = setTable;
                if (sortexp == "Id")
                {

                    if (direct==SortDirection.Descending&&direct.HasValue) 
                        query = query.OrderByDescending(x => x.Id);
                    else
                        query = query.OrderBy(x => x.Id);
                }
                else if (sortexp == "Name")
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
                else
                {
                    // A default Id order is required before Skip under LINQ to Entities.
                    query = query.OrderBy(x => x.Id);
                }
                query = query.Skip(pageindex * TwfGridView1.PageSize).Take(TwfGridView1.PageSize);
                TwfGridView1.DataSource = query.ToList();
                TwfGridView1.DataBind(pageindex,itemCount);
            }
        }
        protected void TwfGridView1_PageSorting(object sender, GridViewPageEventArgs ePage, Dramebex.TwfWebox.EGridViewSortArgs eSort)
        {
            DataBinder(ePage.NewPageIndex, eSort.SortExpression,eSort.SortDirection);
        }

        protected void TwfGridView1_RowCreated(object sender, GridViewRowEventArgs e)
        {
            // Header, footer and pager rows are skipped, and only data rows are searched for
            // radSex.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                RadioButtonList radSex = e.Row.FindControl("radSex") as RadioButtonList;
                if (radSex != null)
                {
                    // Row index modulo 2 alternates the selection: row 0 selects item 0, row 1
                    // selects item 1, and row 2 selects item 0 again.
                    radSex.SelectedIndex = e.Row.RowIndex % 2;
                }
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // The clicked control's Parent is the container searched for sibling fields. The
            // sender must therefore be a WebControl placed beside txtName, txtAge and radSex;
            // otherwise a lookup returns null and reading it throws.
            WebControl ctrContainer = sender as WebControl;
            TextBox txtName = ctrContainer.Parent.FindControl("txtName") as TextBox;
            TextBox txtAge = ctrContainer.Parent.FindControl("txtAge") as TextBox;
            RadioButtonList radSex = ctrContainer.Parent.FindControl("radSex") as RadioButtonList;
            Test1.RefreshPage(this, "Name="+txtName.Text+", Age="+txtAge.Text+",Sex="+radSex.SelectedItem.Text);
        }

        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            // Forwards its own sender so the sibling lookup starts from the link's parent. The
            // null EventArgs causes no problem because Button1_Click never reads e.
            Button1_Click(sender, null);
        }
    }
}
