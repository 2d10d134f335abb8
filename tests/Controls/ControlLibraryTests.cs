/*
 * Exercises three shared controls on real forms: the tree's check cascade, the date selector's
 * limit clamping and the progress screen's non-blocking modal display. The forms are shown so the
 * controls have live window handles.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Jalvalio.ControlLibrary;
using Xunit;

public class ControlLibraryTests
{
    [Fact]
    public void TreeRootCheckCascadesToChildrenOnly()
    {
        using (var form = new Form())
        {
            // A height of 40 shows only a few of the 41 nodes, so the cascade is also tested on
            // children scrolled out of view.
            var tree = new JalvalioTreeView { Height = 40 };
            form.Controls.Add(tree);
            var root = tree.Nodes.Add("project", "project");
            for (int i = 0; i < 20; i++) root.Nodes.Add("device" + i, "device" + i).Nodes.Add("x" + i);
            root.ExpandAll();
            form.Show();

            root.Nodes[19].EnsureVisible();
            root.Checked = true;
            Assert.All(root.Nodes.Cast<TreeNode>(), n => Assert.True(n.Checked));
            // The cascade goes down one level only, so the grandchildren stay unchecked.
            Assert.False(root.Nodes[0].Nodes[0].Checked);

            root.Nodes[0].Checked = false;
            // Unchecking one child leaves both the root and its siblings checked.
            Assert.True(root.Checked);
            Assert.True(root.Nodes[1].Checked);
        }
    }

    [Fact]
    public void DateTimeSelectorKeepsValueInsideLimitsSetInAnyOrder()
    {
        var selector = new JalvalioDateTimeSelector { Name = "min" };
        selector.MaxDate = new DateTime(2012, 12, 31);
        object sender = null;
        selector.ValueChanged += (s, e) => sender = s;

        // MinDate goes above the earlier MaxDate of 2012 and must still be accepted, so the limits
        // can be set in either order.
        selector.MinDate = new DateTime(2015, 1, 1);
        selector.MaxDate = new DateTime(2016, 1, 1);
        selector.Value = new DateTime(2020, 5, 5);
        Assert.Equal(new DateTime(2016, 1, 1), selector.Value);
        selector.Value = new DateTime(2000, 1, 1);
        Assert.Equal(new DateTime(2015, 1, 1), selector.Value);
        Assert.Same(selector, sender);
    }

    [Fact]
    public void ProgressScreenReturnsAtOnceAndBlocksTheOwnerUntilHidden()
    {
        using (var owner = new JalvalioForm())
        using (var screen = new JalvalioProgressScreen(owner))
        {
            owner.Show();
            screen.Maximum = 10000;
            // ShowModal returns at once, unlike ShowDialog. The owner stays disabled while the
            // screen is shown and is enabled again by Hide.
            screen.ShowModal();
            Assert.True(screen.Visible);
            Assert.False(owner.Enabled);
            screen.Value = 150;
            screen.AddLogText("line");
            screen.Hide();
            Assert.True(owner.Enabled);
        }
    }
}
