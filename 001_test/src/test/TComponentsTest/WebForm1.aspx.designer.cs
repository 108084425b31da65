namespace TComponentsTest
{
    public partial class WebForm1
    {
        protected global::Dramebex.TwfWebox.TwfGridView TwfGridView1;
    }
}
