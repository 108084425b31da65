namespace TComponentsTest
{
    public partial class Test2
    {
        protected global::Dramebex.TwfWebox.TwfGridView TwfGridView1;
    }
}
