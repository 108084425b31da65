/*
 * Checks the designer smart-tag action list against a bare TwfGridView, with no page or site: each
 * action property is read back through the grid's own settings, so a failure points at the mapping
 * between the two.
 */
using Dramebex.TwfWebox;
using Xunit;

namespace TComponentsTest.Tests
{
    // 智能标记 TwfGridDesignerActionList 作用于网格
    public class DesignerTests
    {
        [Fact]
        public void StateMode_SetsAndReadsBackTheViewStateSettings()
        {
            var grid = new TwfGridView();
            var actions = new TwfGridDesignerActionList(grid);
            // A new grid reports Part, which the later steps show means EnableViewState on and
            // AjaxViewState off.
            Assert.Equal(TwfGridViewStateMode.Part, actions.StateMode);

            // Each mode is one pair of flags: All sets both true, None sets both false, and Part
            // turns on only EnableViewState.
            actions.StateMode = TwfGridViewStateMode.All;
            Assert.True(grid.EnableViewState);
            Assert.True(grid.AjaxViewState);
            Assert.Equal(TwfGridViewStateMode.All, actions.StateMode);

            actions.StateMode = TwfGridViewStateMode.None;
            Assert.False(grid.EnableViewState);
            Assert.False(grid.AjaxViewState);
            Assert.Equal(TwfGridViewStateMode.None, actions.StateMode);

            actions.StateMode = TwfGridViewStateMode.Part;
            Assert.True(grid.EnableViewState);
            Assert.False(grid.AjaxViewState);
            Assert.Equal(TwfGridViewStateMode.Part, actions.StateMode);
        }

        [Fact]
        public void GotoEnable_ReachesThePagerSetting()
        {
            var grid = new TwfGridView();
            var actions = new TwfGridDesignerActionList(grid);
            actions.GotoEnable = false;
            Assert.False(grid.EPagerSetting.GoToBarEnable);
            Assert.False(actions.GotoEnable);
            // Turning the go-to bar off leaves paging itself enabled.
            Assert.True(grid.AllowPaging);
            actions.GotoEnable = true;
            Assert.True(grid.EPagerSetting.GoToBarEnable);
        }
    }
}
