namespace TComponentsTest
{
    public partial class Test1
    {
        protected global::Dramebex.TwfWebox.TwfGridView TwfGridView1;
    }
}
