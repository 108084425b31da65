/*
 * Test page that fills a grid with 5000 generated rows and binds it on first load and on each
 * paging or sorting event. One button shows a browser alert; the other seeds a database through an
 * Entity Framework context with 10,000 generated people, reporting any exception through the same
 * alert helper.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Dramebex.TwfWebox;
using System.Data.Entity;

namespace TComponentsTest
{
    public partial class Test1 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Bind only on the first request; on postbacks the paging/sorting handler rebinds.
            if(!IsPostBack)
            {
                BindSource();
            }
        }
        void BindSource()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Name");
            dt.Columns.Add("Age");
            dt.Columns.Add("Address");
            dt.Columns.Add("Sex");
            // Each cell is its column name plus the row number; for example, row 7 gets Name7,
            // Age7, Address7 and Sex7.
            for (int i = 1; i <= 5000; i++)
            {
                DataRow dr = dt.NewRow();
                dr[0] = "Name" + i;
                dr[1] = "Age" + i;
                dr[2] = "Address" + i;
                dr[3] = "Sex" + i;
                dt.Rows.Add(dr);
            }

            TwfGridView1.DataSource = dt;
            TwfGridView1.DataBind();
        }

        /// <summary>
        /// Regenerates and rebinds the whole table on every page or sort change.
        /// </summary>
        protected void TwfGridView1_PageSorting(object sender, GridViewPageEventArgs ePage, EGridViewSortArgs eSort)
        {
            BindSource();
        }

        #region restart button
        protected void Button1_Click(object sender, EventArgs e)
        {
            RefreshPage(this);
        }

        public static void RefreshPage(Page p)
        {
            RefreshPage(p, "页面已经刷新了");
        }
        public static void RefreshPage(Page p, string msg)
        {
            // The fixed key registers at most one such block per page type per request;
            // JavaScriptStringEncode keeps quotes in the message from breaking the alert literal.
            p.ClientScript.RegisterClientScriptBlock(
                p.GetType(), "RefreshPage",
                "alert(\"" + HttpUtility.JavaScriptStringEncode(msg) + "\");",
                true);
        }
        #endregion

        protected void Button2_Click(object sender, EventArgs e)
        {
            string connstr = @"Data Source=.;Initial Catalog=dbtest;Integrated Security=True";
            try
            {
                Database.SetInitializer<EFDbContext>(new EFDBIniter());
                using (EFDbContext ef = new EFDbContext(connstr))
                {
                    ef.Database.Initialize(true);
                    for (int i = 1; i <= 10000; i++)
                    {
                        Person p = new Person()
                        {
                            Id = i,
                            Name = "Name" + i.ToString(),
                            Age = "Age" + i.ToString(),
                            Sex = "Sex" + i.ToString(),
                            Address = "Address" + i.ToString()
                        };

                        ef.Persons.Add(p);                        
                    }

                    ef.SaveChanges();
                }
                
            }
            catch (Exception ex)
            {
                // Any failure, including initialization, is shown as a browser alert with the
                // exception message.
                RefreshPage(this, ex.Message);
            }
        }

        
    }
}
