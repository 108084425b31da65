/*
 * Shows a generated list of 1000 Person records in a TwfGridView. Data is bound on the first
 * request and again whenever the grid raises its combined page/sort event.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace TComponentsTest
{
    public partial class WebForm1 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip binding. There the grid works from its own state until the
            // PageSorting1 handler rebinds it.
            if (!IsPostBack) Bind(0);
        }
        void Bind(int pageIndex) 
        {
            List<Person> dataSource = new List<Person>();
            for (int i = 1; i <= 1000; i++)
            {
                dataSource.Add(
                    new Person
                    {
                        Id = i,
                        Name = "Name" + i.ToString(),
                        Address = "Address" + i.ToString(),
                        Age = i.ToString(),
                        Sex = (i % 3).ToString(),
                    });
            }
            TwfGridView1.DataSource = dataSource;
            TwfGridView1.DataBind();
        }

        protected void TwfGridView1_PageSorting1(object sender, GridViewPageEventArgs ePage, Dramebex.TwfWebox.EGridViewSortArgs eSort)
        {
            // Rebuilds the whole 1000-row list before rebinding.
            Bind(ePage.NewPageIndex);
        }
    }
}
