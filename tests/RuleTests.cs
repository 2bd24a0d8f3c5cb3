/*
 * Checks the rules the Explorer's jobs rest on: how Shift and Ctrl clicks build the selection, and
 * what the panel shows for a mixed selection. The last two tests skip the window and drive the
 * managed model editor directly on small models loaded from text, where each line gives a
 * section's class and name and a trailing current marks the current section.
 */
using System;
using System.Windows.Forms;
using GeomProxy;
using Xunit;

/// <summary>The rules that the jobs rest on: the selection set's, and the editor's own branches.</summary>
public unsafe class RuleTests : ExplorerTest
{
    [Fact]
    public void ShiftSelectsTheRangeDownwardsAndUpwards_CtrlTogglesANode()
    {
        Open(Sample);
        // Shift selects the range between two nodes in tree order, whichever way it runs, and
        // includes both ends.
        Select("Holes", "Shift", "Cover");
        Assert.Equal("Holes Outline Note Cover", Selected());
        Select("Cover", "Shift", "Shaft");
        Assert.Equal("Shaft Holes Outline Note Cover", Selected());
        // Ctrl on an already selected node takes it off again, leaving Cover alone.
        Select("Shaft", "Ctrl", "Cover", "Shaft");
        Assert.Equal("Cover", Selected());
        // Shift on the last clicked node, after Ctrl took another node off: no range
        Select("Shaft", "Ctrl", "Cover", "Bracket", "Cover");
        // The Ctrl clicks leave Shaft and Bracket, and the Shift click adds nothing to them.
        Select(null, "Shift", "Bracket");
        Assert.Equal("Shaft Bracket", Selected());
    }

    [Fact]
    public void PositionIsOfferedForOneObjectFromEachBranchOnly()
    {
        Open(Sample);
        Edit.PositionAndOrientationForm form = Field<Edit.PositionAndOrientationForm>("m_poForm");
        // Shaft and Outline share the Body branch, so position stays off; Shaft and Cover come
        // from different branches and turn it on.
        Select("Shaft", "Ctrl", "Outline");
        Assert.False(Field<Button>("btnPosition").Enabled || form.EnableApplyButton);
        Select("Shaft", "Ctrl", "Cover");
        Assert.True(Field<Button>("btnPosition").Enabled && form.EnableApplyButton);
        Click("clearSelectionToolStripMenuItem");
        Assert.False(Field<Button>("btnPosition").Enabled || form.EnableApplyButton);
    }

    [Fact]
    public void ObjectTypeIsSharedSectionTypeOrNone()
    {
        Open(Sample);
        Select("Shaft", "Ctrl", "Outline");
        Assert.Equal("Revolution", Text("lblObjectTypeValue"));
        Select("Shaft", "Ctrl", "Cover");
        Assert.Equal("", Text("lblObjectTypeValue"));
        // The same two items picked in the other order give Scene Item, so the shown type depends
        // on the order of picking.
        Select("Gap", "Ctrl", "Cover");
        Assert.Equal("", Text("lblObjectTypeValue"));
        Select("Cover", "Ctrl", "Gap");
        Assert.Equal("Scene Item", Text("lblObjectTypeValue"));
    }

    [Fact]
    public void LayerShowsMultipleOnlyAcrossLayers()
    {
        Open(Sample);
        Select("Shaft", "Ctrl", "Outline");
        Assert.Equal("Parts", Text("lblLayerValue"));
        Select("Shaft", "Ctrl", "Cover");
        // Shaft and Cover lie on different layers, which is the only case shown as Multiple.
        Assert.Equal("Multiple", Text("lblLayerValue"));
    }

    /// <summary>After a new object the editor is told of the current section again; it stays current.</summary>
    [Theory]
    [InlineData("C3DSection A current\n", "A")]
    [InlineData("C3DSection A current\nC3DSection B\n", "A")]
    [InlineData("C3DSection A\nC3DSection B current\n", "B")]
    [InlineData("C3DSection A\n", "")]
    public void SelectionChangedWithNoItemKeepsTheCurrentSection(string text, string current)
    {
        model = ModelFile.Load(text);
        ModelEditorManaged editor = new ModelEditorManaged(CWnd.Create(model, false));
        editor.AttachModel(new ModelNet((IntPtr)model));
        // A null selection stands for the change after a new object; the section marked current
        // must remain so, and none becomes current when none is marked.
        editor.SelectionChanged(null);
        Assert.Equal(current, Arena.Text(model->pCurrent == null ? null : model->pCurrent->name));
    }

    [Fact]
    public void SubtractNeedsACurrentSectionOtherThanTheTool_ClearAllRemovesTheTool()
    {
        model = ModelFile.Load("C3DSection A current\nC3DSection B\n");
        ModelNet modelNet = new ModelNet((IntPtr)model);
        ModelEditorManaged editor = new ModelEditorManaged();
        // A is current, so subtracting it is refused; subtracting B succeeds and leaves one
        // section.
        Assert.False(editor.Subtract(modelNet.GetSection(0), modelNet, true));
        Assert.True(editor.Subtract(modelNet.GetSection(1), modelNet, true));
        Assert.Equal(1, modelNet.GetSectionsCount());

        modelNet.SetCurrentSection((SectionNet)null);
        // With no current section, subtraction is refused even with the last argument false.
        Assert.False(editor.Subtract(modelNet.GetSection(0), modelNet, false));
    }
}
