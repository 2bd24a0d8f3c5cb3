/*
 * Each test opens the Explorer on the Sample model and works its window through selections, button
 * clicks, menu items and direct calls to its event handlers. It then checks the tree's text and
 * image indexes, the panel's fields, the printed model lines and the view's selection and jump
 * target. Tree text indents each child two spaces under its parent, so the Sample has Body, Cover,
 * Bracket, Front and Grid at the top, Shaft, Outline and Note under Body, Holes under Shaft and
 * Gap under Cover.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Edit;
using Xunit;

/// <summary>One test a job of the Explorer, worked as a user works its window.</summary>
public unsafe class JobTests : ExplorerTest
{
    [Fact]
    public void Open_ListsTheModelWithClassImagesAndTheCurrentSectionMarked()
    {
        Open(Sample);
        Assert.Equal("Body\n  Shaft\n    Holes\n  Outline\n  Note\nCover\n  Gap\nBracket\nFront\nGrid", TreeText());
        // Body is the current section here; the SetCurrent test shows its index going from 1 to 0
        // once Cover is made current, while Cover's goes from 4 to 5.
        Assert.Equal(new[] { 1, 2, 6, 14, 8, 4, 18, 20, 12, 16 },
            new[] { "Body", "Shaft", "Holes", "Outline", "Note", "Cover", "Gap", "Bracket", "Front", "Grid" }.Select(name => Node(name).ImageIndex));

        // Calling Display again while the form is open must reuse that window, so exactly one
        // Explorer stays in OpenForms.
        Explorer.Display((IntPtr)model, (IntPtr)view, 0, IntPtr.Zero);
        Assert.Same(explorer, Application.OpenForms.OfType<Explorer>().Single());

        // no model: an empty tree, and the whole-model menus do nothing
        explorer.Close();
        // With no model, Display still opens a window; it is looked up by name because the old
        // reference points at the closed form.
        Explorer.Display(IntPtr.Zero, (IntPtr)view, 0, IntPtr.Zero);
        explorer = (Explorer)Application.OpenForms["Explorer"];
        Assert.Empty(Tree.Nodes);
        // The test only needs this click to complete without throwing on the empty tree.
        Click("hideAllToolStripMenuItem");
    }

    [Fact]
    public void Select_ShowsTheItemInThePanel()
    {
        Open(Sample);
        Select("Shaft");
        // Shaft is a revolution section on the Parts layer, so the panel offers Set current and
        // the Up button and local-frame box are live.
        Assert.Equal(new[] { "Object", "Revolution", "Shaft", "Parts", "Set current" },
            new[] { "lblItemTypeValue", "lblObjectTypeValue", "tbName", "lblLayerValue", "bnSetCurrent" }.Select(Text));
        Assert.True(Field<Button>("bnUp").Enabled);
        Assert.True(Field<CheckBox>("cbShowLocalFrame").Enabled);

        // A 3D label on the Default layer gets Edit instead of Set current and can neither be
        // moved up nor show a local frame.
        Select("Note");
        Assert.Equal(new[] { "3D Label", "Scene Item", "Default", "Edit" },
            new[] { "lblItemTypeValue", "lblObjectTypeValue", "lblLayerValue", "bnSetCurrent" }.Select(Text));
        Assert.False(Field<CheckBox>("cbShowLocalFrame").Enabled);
        Assert.False(Field<Button>("bnUp").Enabled);

        Select("Front");
        Assert.Equal("Make default", Text("bnSetCurrent"));
        // Without the notify flag, selecting in the tree leaves the view's selection empty.
        Assert.Equal(0, view->selectionCount);
    }

    [Fact]
    public void Select_WithTheNotifyFlag_HandsTheSelectionToTheView()
    {
        Open(Sample, bNotify: true);
        // Ctrl adds Cover to Shaft, and the view receives both in the order they were picked.
        Select("Shaft", "Ctrl", "Cover");
        Assert.Equal(2, view->selectionCount);
        Assert.Equal("Shaft Cover", Arena.Text(view->selection[0]->name) + " " + Arena.Text(view->selection[1]->name));
    }

    [Fact]
    public void Rename_RenamesItemAndNode_AndRefusesAnEmptyName()
    {
        Open(Sample);
        Select("Cover");
        TextBox name = Field<TextBox>("tbName");
        name.Text = "Lid";
        // Enter in the name box commits the rename to both the tree node and the model line, which
        // starts with the class and then the name.
        Call("tbName_KeyPress", name, new KeyPressEventArgs('\r'));
        Assert.Equal("Lid", Tree.Nodes[1].Text);
        Assert.StartsWith("MeshSectBase Lid ", Line("Lid"));

        // Leaving the box with an empty name must leave the old name in place in both tree and
        // model.
        name.Text = "";
        Call("tbName_Leave", name, EventArgs.Empty);
        Assert.Equal("Lid", Tree.Nodes[1].Text);
        Assert.StartsWith("MeshSectBase Lid ", Line("Lid"));
    }

    [Fact]
    public void VisibleCheckBox_HidesAndShowsTheSelectedItems()
    {
        Open(Sample);
        Select("Cover", "Ctrl", "Front");
        Field<CheckBox>("cbVisible").Checked = false;
        Assert.Contains(" hidden", Line("Cover"));
        Assert.Contains(" hidden", Line("Front"));
        // Gap sits under Cover yet stays visible, so the check box hides only the selected items,
        // unlike the branch Hide menu.
        Assert.DoesNotContain(" hidden", Line("Gap"));

        Field<CheckBox>("cbVisible").Checked = true;
        Assert.DoesNotContain(" hidden", Printed());
    }

    [Fact]
    public void ShowLocalFrame_SetsTheFrameFlagOfTheSelectedOrientedItems()
    {
        Open(Sample);
        Select("Front", "Ctrl", "Grid");
        Field<CheckBox>("cbShowLocalFrame").Checked = true;
        Assert.Contains(" frame", Line("Grid"));
        // Front's line still holds only its class and name, so only Grid received the frame flag.
        Assert.Equal("ViewPoint Front", Line("Front"));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void SetCurrent_MakesTheSectionCurrent_ThenNotCurrent(bool bEditor)
    {
        // The theory runs with and without the editor, and both paths must give the same lines,
        // images and button text.
        Open(Sample, bEditor: bEditor);
        Select("Cover");
        Click("bnSetCurrent");
        Assert.Contains(" current ", Line("Cover"));
        Assert.Equal(new[] { 0, 5 }, new[] { Node("Body").ImageIndex, Node("Cover").ImageIndex });
        Assert.Equal("Make not current", Text("bnSetCurrent"));

        Click("bnSetCurrent");
        // A second click leaves no line marked current, so Body does not get its current mark
        // back.
        Assert.DoesNotContain(" current", Printed());
    }

    [Fact]
    public void GoTo_SendsTheViewToTheSelectedItem()
    {
        Open(Sample);
        Select("Gap");
        Click("bnGoTo");
        Assert.Equal("Gap", Arena.Text(view->goTo->name));
    }

    [Fact]
    public void UpDown_MoveASectionAmongItsSiblings_AndNothingAtEitherEnd()
    {
        // Cover moves up above Body; Outline's first Up puts it above Shaft, and its second does
        // nothing at the head of Body's children.
        Open(Sample);
        Select("Cover");
        Click("bnUp");
        Select("Outline");
        Click("bnUp");
        Click("bnUp");
        Select("Bracket");
        Click("bnDown");
        // Bracket stays above Front and Grid, so its Down click left it in place.
        Assert.Equal("Cover\n  Gap\nBody\n  Outline\n  Shaft\n    Holes\n  Note\nBracket\nFront\nGrid", TreeText());
        // The first 21 characters hold the two-space indent, class and name, showing the model's
        // own order moved with the tree.
        Assert.Equal("  LineSection Outline", Line("Outline").Substring(0, 21));
    }

    [Fact]
    public void Delete_ByMenuAndByKey_RemovesTheSelectedItems()
    {
        Open(Sample);
        // Deleting Shaft also removes Holes beneath it, and the Delete key through the KeyDown
        // handler removes Grid the same way.
        Select("Shaft", "Ctrl", "Front");
        Click("deleteToolStripMenuItem");
        Select("Grid");
        Call("ModelTreeView_KeyDown", Tree, new KeyEventArgs(Keys.Delete));
        Assert.Equal("Body\n  Outline\n  Note\nCover\n  Gap\nBracket", TreeText());
        Assert.DoesNotContain("Holes", Printed());
        Assert.Contains("# modified: True", Printed());
    }

    [Fact]
    public void Detach_MovesAChildToTheTopLevel()
    {
        Open(Sample);
        Select("Shaft");
        // Shaft moves to the top level after Bracket and before Front, carrying Holes with it.
        Click("detachToolStripMenuItem");
        Assert.Equal("Body\n  Outline\n  Note\nCover\n  Gap\nBracket\nShaft\n  Holes\nFront\nGrid", TreeText());
        Assert.StartsWith("CSectSOR Shaft", Line("Shaft"));
    }

    [Fact]
    public void Join_MergesTheSectionIntoTheCurrentSection()
    {
        Open(Sample);
        Select("Cover");
        // Cover is merged into Body, the current section: Gap becomes Body's last child and Cover
        // disappears from the model.
        Click("joinToolStripMenuItem");
        Assert.Equal("Body\n  Shaft\n    Holes\n  Outline\n  Note\n  Gap\nBracket\nFront\nGrid", TreeText());
        Assert.DoesNotContain("Cover", Printed());
    }

    [Fact]
    public void JoinToCurrent_MovesTheItemUnderTheCurrentSection()
    {
        Open(Sample);
        Select("Front");
        // Front is now indented in the model under Body and is a child of Body's node in the tree.
        Click("joinToCurToolStripMenuItem");
        Assert.Equal("  ViewPoint Front", Line("Front"));
        Assert.Equal("Body", Node("Front").Parent.Text);
    }

    [Fact]
    public void Subtract_HidesTheTool_AndIsRefusedForTheCurrentSection()
    {
        Open(Sample);
        // Body is the current section, so subtracting it is refused and the model stays
        // unmodified.
        Select("Body");
        Click("subtractToolStripMenuItem");
        Assert.Contains("# modified: False", Printed());

        Select("Cover");
        Click("subtractToolStripMenuItem");
        // Cover, used as the tool, is hidden while Body stays visible.
        Assert.Contains(" hidden", Line("Cover"));
        Assert.DoesNotContain(" hidden", Line("Body"));
        Assert.Contains("# modified: True", Printed());
    }

    [Fact]
    public void Replicate_AddsACopyOfTheSectionWithWhatItHolds()
    {
        Open(Sample);
        Select("Shaft");
        Click("replicateToolStripMenuItem");
        // Tree.Nodes holds only the top level, so a count of 2 means the copy of Shaft sits beside
        // Body at the top.
        Assert.Equal(2, Tree.Nodes.Cast<TreeNode>().Count(node => node.Text == "Shaft" || node.Text == "Body"));
        Assert.StartsWith("CSectSOR Shaft", Printed().Split('\n').Last(line => line.Contains("Shaft")));
        // Holes appears twice, so the copy brings its child along.
        Assert.Equal(2, Printed().Split('\n').Count(line => line.Contains("Holes")));
    }

    [Fact]
    public void ClearAll_IsShownIn3DBuggerModeOnly_AndEmptiesModelAndTree()
    {
        Open(Sample);
        // Without the 3D bugger flag the Clear all item is not available.
        Assert.False(Field<ToolStripMenuItem>("miActionClearAll").Available);
        explorer.Close();

        Open(Sample, b3DBugger: true);
        Assert.True(Field<ToolStripMenuItem>("miActionClearAll").Available);
        Click("miActionClearAll");
        Assert.Empty(Tree.Nodes);
        Assert.Equal(0, model->GetItemCount());
    }

    [Fact]
    public void BranchHideAndShow_TakeTheSectionsChildrenAlong()
    {
        Open(Sample);
        Select("Body");
        Click("hideToolStripMenuItem");
        // Five hidden lines are Body with Shaft, Holes, Outline and Note; Cover in its own branch
        // stays shown.
        Assert.Equal(5, Printed().Split('\n').Count(line => line.Contains(" hidden")));
        Assert.DoesNotContain(" hidden", Line("Cover"));

        Click("showToolStripMenuItem");
        Assert.DoesNotContain(" hidden", Printed());
    }

    [Fact]
    public void SelectAll_ByMenuAndByTheAKey_AndClearSelection()
    {
        Open(Sample);
        Click("selectAllToolStripMenuItem");
        // Select all gives the items in the tree's depth-first order.
        Assert.Equal("Body Shaft Holes Outline Note Cover Gap Bracket Front Grid", Selected());
        Click("clearSelectionToolStripMenuItem");
        Assert.Equal("", Selected());
        Call("ModelTreeView_KeyDown", Tree, new KeyEventArgs(Keys.Control | Keys.A));
        Assert.Equal(10, Selected().Split(' ').Length);
    }

    [Fact]
    public void HideAllAndShowAll_TakeTheWholeModel()
    {
        Open(Sample);
        Click("hideAllToolStripMenuItem");
        // All ten items are hidden, one line each.
        Assert.Equal(10, Printed().Split('\n').Count(line => line.Contains(" hidden")));
        Click("showAllToolStripMenuItem");
        Assert.DoesNotContain(" hidden", Printed());
    }

    [Fact]
    public void ModelChangeFromTheHost_RefreshesTheTreeOnStructureChangesOnly()
    {
        Open(Sample);
        model->Detach(Item("Holes"));
        // The host's Detach already reached the tree: Holes stands fourth at the top level, after
        // Body, Cover and Bracket.
        Assert.Equal("Holes", Tree.Nodes[3].Text);

        Tree.Nodes.Clear();
        // An item-changed event must not rebuild the tree, so the emptied tree stays empty until a
        // structure-changed event arrives.
        Explorer.OnEvent(Model.ItemChangedEvent, 0);
        Assert.Empty(Tree.Nodes);
        Explorer.OnEvent(Model.StructureChangedEvent, 0);
        Assert.Equal("Body", Tree.Nodes[0].Text);
    }

    [Fact]
    public void Close_DropsTheViewsSelectionAndUnregistersTheNotifyClient()
    {
        Open(Sample, bNotify: true);
        Select("Cover");
        Assert.Equal(1, view->selectionCount);
        explorer.Close();
        // Closing hands an empty selection back to the view, removes the form and clears the
        // model's first client slot.
        Assert.Equal(0, view->selectionCount);
        Assert.Null(Application.OpenForms["Explorer"]);
        Assert.Equal(0, model->clients[0]);
        GeomProxy.ModelNet.GetModel().UnregisterNotifyClient(1);
    }
}
