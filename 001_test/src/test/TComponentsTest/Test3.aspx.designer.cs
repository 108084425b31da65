namespace TComponentsTest
{
    public partial class Test3
    {
        protected global::Dramebex.TwfWebox.TwfGridView TwfGridView1;
    }
}
