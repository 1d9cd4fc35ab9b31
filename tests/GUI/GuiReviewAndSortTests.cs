using GUI;
using GUI.Interface;
using GUI.ViewModels;
using GuiFramework.RefDefinitions;
using Xunit;

namespace Tests.GUI
{
    /// <summary>
    /// Review comments stored with an image, the operation parameters' name sort, a component's
    /// costs and the zone tooltip's view model. None needs WPF.
    /// </summary>
    public class GuiReviewAndSortTests
    {
        [Fact]
        public void ACommentMentioningADateSurvivesSavingAndLoading()
        {
            var details = new ReviewDetails();
            details.capturedImageCommentsList.Add(new Comment { Username = "ana", MsgTimeStamp = "1/2/2024",
                ReviewComment = "Due Date: Friday", replies = new System.Collections.ObjectModel.ObservableCollection<Comment>() });
            details.GenerateCommentText();
            details.GenerateCommentList(true);

            Assert.Single(details.capturedImageCommentsList);
            Assert.Equal("Due Date: Friday", details.capturedImageCommentsList[0].ReviewComment);
            Assert.Equal("1/2/2024", details.capturedImageCommentsList[0].MsgTimeStamp);
        }

        [Fact]
        public void NamesWithLongNumbersSortByValue()
        {
            var sorted = new System.Collections.Generic.List<object> { "Part 12345678901", "Part 9" };
            sorted.Sort(new AlphanumComparatorFast());
            Assert.Equal(new object[] { "Part 9", "Part 12345678901" }, sorted);
        }

        [Fact]
        public void ANewPartCostGivesTheTotalForTheQuantity()
        {
            var component = new Component(1, "bracket", 4, 0, 2.5, 0, 0, 0, 0, 0, false);
            component.SetPartCost(3);
            Assert.Equal(12m, component.TotalCost);
        }

        [Fact]
        public void AZoneTooltipWhoseDataIsNotAnArrayLeavesTheTitle()
        {
            var vm = (BaseWidgetControlVM)System.Activator.CreateInstance(
                typeof(Component).Assembly.GetType("GUI.ViewModels.ToolTipViewerVM"), true);
            vm.Title = "Zone";
            vm.OnUpdate(new Hint(HintType.DISPLAY_ZONE_TOOLTIP), null, "hole depth");
            Assert.Equal("Zone", vm.Title);
        }
    }
}
