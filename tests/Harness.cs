using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Edit;
using Xunit;

// Windows Forms under Mono is single-display: one Explorer at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Opens the Explorer on a model as the host program does, and works its window.</summary>
public unsafe abstract class ExplorerTest : IDisposable
{
    /// <summary>
    /// Ten items, three top-level sections, and Body current; the tests count on these numbers.
    /// </summary>
    protected const string Sample =
        "C3DSection Body layer=Parts type=Extrusion current\n" +
        "  CSectSOR Shaft layer=Parts type=Revolution\n" +
        "    PointArraySection Holes\n" +
        "  LineSection Outline layer=Parts type=Revolution\n" +
        "  Label3D Note\n" +
        "MeshSectBase Cover layer=Skins type=Mesh\n" +
        "  Measurement Gap\n" +
        "SectionOcc Bracket\n" +
        "ViewPoint Front\n" +
        "Overlay Grid\n";

    protected Model* model;
    protected ViewBase* view;
    protected Explorer explorer;

    protected void Open(string modelText, bool bNotify = false, bool b3DBugger = false, bool bEditor = true)
    {
        model = ModelFile.Load(modelText);
        view = Program.Open(model, bNotify, b3DBugger, bEditor);
        explorer = (Explorer)Application.OpenForms["Explorer"];
        // Lets the Explorer handle its pending messages before a test acts on it.
        Application.DoEvents();
    }

    public void Dispose()
    {
        // ToArray is needed because closing a form changes OpenForms while it is being enumerated.
        // Leftover forms would otherwise be found by the next test's lookups.
        foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
        {
            form.Close();
            form.Dispose();
        }
        Application.DoEvents();
    }

    protected T Field<T>(string name, object owner = null)
    {
        owner = owner ?? explorer;
        // GetField gives null for an unknown name, which fails here with a NullReferenceException.
        return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
    }

    protected TreeView Tree { get { return Field<TreeView>("ModelTreeView"); } }

    protected TreeNode Node(string name)
    {
        return Nodes(Tree.Nodes).First(node => node.Text == name);
    }

    static TreeNode[] Nodes(TreeNodeCollection nodes)
    {
        // Flattens the tree depth-first, each node ahead of its children.
        return nodes.Cast<TreeNode>().SelectMany(node => new[] { node }.Concat(Nodes(node.Nodes))).ToArray();
    }

    /// <summary>The tree, one node a line, two spaces of indent a level.</summary>
    protected string TreeText()
    {
        return string.Join("\n", Nodes(Tree.Nodes).Select(node => new string(' ', 2 * node.Level) + node.Text));
    }

    /// <summary>Clicks the nodes in turn (first, when given, plainly), the later ones with Ctrl or Shift held as given.</summary>
    protected void Select(string first, string modifier = null, params string[] more)
    {
        if (first != null)
            ClickNode(Node(first));
        foreach (string name in more)
        {
            // Sets the Explorer's modifier flag directly rather than sending key events. Any
            // modifier but "Shift", null included, holds Ctrl.
            typeof(Explorer).GetField(modifier == "Shift" ? "m_bShiftDown" : "m_bControlDown", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(explorer, true);
            ClickNode(Node(name));
        }
    }

    void ClickNode(TreeNode node)
    {
        // Setting SelectedNode to the node already selected raises no AfterSelect, so the handler
        // is called directly.
        if (Tree.SelectedNode == node)
            Call("ModelTreeView_AfterSelect", Tree, new TreeViewEventArgs(node));
        else
            Tree.SelectedNode = node;
    }

    /// <summary>The selected nodes (the Explorer paints them aqua), in tree order.</summary>
    protected string Selected()
    {
        return string.Join(" ", Nodes(Tree.Nodes).Where(node => node.BackColor == Color.Aqua).Select(node => node.Text));
    }

    protected string Text(string control)
    {
        return Field<Control>(control).Text;
    }

    /// <summary>Clicks a button or menu item of the Explorer, or of another of its windows.</summary>
    protected void Click(string name, object owner = null)
    {
        object item = Field<object>(name, owner);
        // Anything that is not a ToolStripItem must be a Button, or the cast throws.
        if (item is ToolStripItem)
            ((ToolStripItem)item).PerformClick();
        else
            ((Button)item).PerformClick();
        Application.DoEvents();
    }

    protected void Call(string method, params object[] args)
    {
        typeof(Explorer).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(explorer, args);
    }

    protected SceneItem* Item(string name)
    {
        return ((GeomProxy.SceneItemManaged)Node(name).Tag).GetSceneItem();
    }

    /// <summary>The host's printout of the model: one line an item.</summary>
    protected string Printed()
    {
        return ModelFile.Print(model);
    }

    /// <summary>The printed line of an item, its indent included.</summary>
    protected string Line(string name)
    {
        // Matches on the second word, the name. First throws when no line has it.
        return Printed().Split('\n').First(line => line.TrimStart().Split(' ')[1] == name);
    }
}
