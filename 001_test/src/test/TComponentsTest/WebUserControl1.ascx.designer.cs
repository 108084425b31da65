namespace TComponentsTest
{
    public partial class WebUserControl1
    {
        protected global::Dramebex.TwfWebox.TwfGridView TwfGridView1;
    }
}
