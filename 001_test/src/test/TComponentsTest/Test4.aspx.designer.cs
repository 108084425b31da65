namespace TComponentsTest
{
    public partial class Test4
    {
        protected global::Dramebex.TwfWebox.TwfGridView TwfGridView1;
        protected global::Dramebex.TwfWebox.TwfGridView TwfGridView2;
        protected global::Dramebex.TwfWebox.TwfGridView TwfGridView3;
    }
}
