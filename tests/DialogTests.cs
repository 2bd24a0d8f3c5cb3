/*
 * Tests the New Object and Position and Orientation windows by driving them through the Explorer's
 * menu and buttons, then checking the model's printout and the tree. The New Object dialog is
 * modal, so each of its tests first queues its work on Application.Idle and only then clicks the
 * menu item. The Idle event keeps firing inside the modal loop, so the queued work fills the
 * dialog and closes it, and the menu click returns. The model file's Numbers rounds to 9 places
 * and adds 0.0, so results such as cos 90° ≈ 6e-17 and -0 print as 0 and compare exactly.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Edit;
using Xunit;

/// <summary>The Explorer's own windows: New Object and Position and Orientation.</summary>
public unsafe class DialogTests : ExplorerTest
{
    /// <summary>Works the New Object dialog once it is open: Action > New Object shows it modally.</summary>
    void OnNewObjectDialog(Action<NewStandardObjectForm> work)
    {
        EventHandler idle = null;
        idle = (sender, e) =>
        {
            NewStandardObjectForm dialog = Application.OpenForms.OfType<NewStandardObjectForm>().FirstOrDefault();
            // The form can be in OpenForms before it is shown, and filling it then would have no
            // effect.
            if (dialog == null || !dialog.Visible)
                return;
            // Unhooks before the work so the work runs once, even though the work itself pumps
            // more idle events.
            Application.Idle -= idle;
            work(dialog);
        };
        Application.Idle += idle;
    }

    void Fill(NewStandardObjectForm dialog, string kind, params string[] sizes)
    {
        Field<ComboBox>("cbKind", dialog).SelectedItem = kind;
        for (int i = 0; i < sizes.Length; i++)
            Field<TextBox[]>("tbSizes", dialog)[i].Text = sizes[i];
    }

    [Fact]
    public void NewObject_BuildsAStandardShapeIntoTheModelAndTheTree()
    {
        Open(Sample);
        OnNewObjectDialog(dialog =>
        {
            Fill(dialog, "Torus", "4", "1");
            Field<TextBox>("tbResolution", dialog).Text = "24";
            Field<CheckBox>("cbBSplines", dialog).Checked = true;
            Field<TextBox[]>("tbOrigin", dialog)[0].Text = "5";
            Click("btnOK", dialog);
        });
        Click("newObjectMainMnuItem");

        // A Torus with B-splines gives C3DSection, while Circle and Ellipse always give
        // LineSection. The third size is left at 0, and the origin fields not filled stay 0.
        Assert.Equal("C3DSection Torus type=Torus origin=5,0,0 orientation=1,0,0,0,1,0,0,0,1 sizes=4,1,0 resolution=24", Line("Torus"));
        // Index 3 places the new section after Sample's three top-level sections (Body, Cover,
        // Bracket) and before the top-level items.
        Assert.Equal("Torus", Tree.Nodes[3].Text);
        Assert.Contains(" current ", Line("Body"));

        // a builder that was given no origin builds at the global origin
        using (GeomProxy.StdShapeBuilderManaged builder = new GeomProxy.StdShapeBuilderManaged(new GeomProxy.ModelNet((IntPtr)model), false))
            builder.BuildCircle(2);
        Assert.StartsWith("LineSection Circle type=Circle origin=0,0,0 ", Line("Circle"));
    }

    [Fact]
    public void NewObject_ShowsAFailedCheckAndStaysOpen_CancelBuildsNothing()
    {
        Open(Sample);
        string shown = null;
        OnNewObjectDialog(dialog =>
        {
            Fill(dialog, "Sphere", "0");
            Click("btnOK", dialog);
            // Read here because the label is checked after the dialog has gone.
            shown = Field<Label>("lblError", dialog).Text;
            Assert.True(dialog.Visible);
            Click("btnCancel", dialog);
        });
        Click("newObjectMainMnuItem");

        Assert.Equal("Sphere radius should be positive value", shown);
        // Sample has ten items, and lines starting with # (the modified flag) are left out, so ten
        // lines means nothing was built.
        Assert.Equal(10, Printed().Split('\n').Count(line => line.Length > 0 && !line.StartsWith("#")));
    }

    [Fact]
    public void PositionAndOrientation_TranslatesRotatesResetsAndMovesTheOrigin()
    {
        Open(Sample);
        Select("Cover");
        Click("btnPosition");
        PositionAndOrientationForm form = Field<PositionAndOrientationForm>("m_poForm");
        Func<string, TextBox> box = name => Field<TextBox>(name, form);

        box("tbTranslateX").Text = "1";
        box("tbTranslateY").Text = "2";
        box("tbTranslateZ").Text = "3";
        Click("btnApply", form);
        // A global translation from the origin 0,0,0 by 1,2,3.
        Assert.Contains(" origin=1,2,3 ", Line("Cover"));
        Assert.Equal("2", box("tbOriginY").Text);

        // Zeroed so that the next Apply only rotates.
        box("tbTranslateY").Text = box("tbTranslateZ").Text = "0";
        box("tbTranslateX").Text = "0";
        box("tbAngle").Text = "90";
        Field<RadioButton>("rbAxisZ", form).Checked = true;
        Field<RadioButton>("rbLocalCS", form).Checked = true;
        Click("btnApply", form);
        box("tbAngle").Text = "0";
        box("tbTranslateX").Text = "1";
        Click("btnApply", form);
        // A 90° turn about local Z gives the rows 0,-1,0 / 1,0,0 / 0,0,1. Local X now points along
        // global Y, so 1,2,3 + (0,1,0) = 1,3,3.
        Assert.Contains(" origin=1,3,3 orientation=0,-1,0,1,0,0,0,0,1", Line("Cover"));

        Click("btnResetOrientation", form);
        box("tbTranslateX").Text = "0";
        // Only X is typed in, so Y and Z stay at 3,3.
        box("tbOriginX").Text = "7";
        Click("btnApply", form);
        Assert.Contains(" origin=7,3,3 orientation=1,0,0,0,1,0,0,0,1", Line("Cover"));

        Click("btnClose", form);
        Assert.False(form.Visible);
        // The same form instance, captured as m_poForm above, is shown again.
        Click("btnPosition");
        Assert.True(form.Visible);
    }
}
