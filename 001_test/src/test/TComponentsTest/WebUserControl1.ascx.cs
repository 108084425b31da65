/*
 * Fills a TwfGridView inside a user control with 2000 generated Person records. Binding happens on
 * the first request and again on each grid page/sort event. A button passes the hosting page to
 * Test1.RefreshPage.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace TComponentsTest
{
    public partial class WebUserControl1 : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            { 
                BindSource();     
            }
        }
        void BindSource()
        {
            List<Person> listP = new List<Person>();
            // Every text field carries its own prefix. For example, i = 5 gives Name "Name5", Age
            // "Age5" and Sex "Sex5".
            for (int i = 1; i <= 2000; i++) 
            {
                Person p = new Person
                {
                    Id = i,
                    Name = "Name" + i.ToString(),
                    Age = "Age" + i.ToString(),
                    Address = "Address" + i.ToString(),
                    Sex = "Sex" + i.ToString(),
                };
                listP.Add(p);
            }
            TwfGridView1.DataSource = listP;
            TwfGridView1.DataBind();
        }

        protected void TwfGridView1_PageSorting1(object sender, GridViewPageEventArgs ePage, Dramebex.TwfWebox.EGridViewSortArgs eSort)
        {
            // The handler rebuilds and rebinds the same 2000 rows each time the grid raises its
            // combined page/sort event.
            BindSource();
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Passes the containing Page, not this user control.
            Test1.RefreshPage(this.Page);
        }
    }
}
