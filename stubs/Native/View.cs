// Stand-in for the host application's native core (not the real core): the 3D view and the
// model editor window. The view renders nothing: it keeps the selection that it is sent, the
// item that it last went to and a count of its updates, and has the host's context parameters.
using System;
using System.Text;

public enum CME_MSG { CM_CLASSMSG = 0x0400 }

public enum CM_PARAM { CM_VIEW_CHANGED_SCENE_ITEM = 1 }

public unsafe struct CWnd
{
    public Model* pModel;
    public bool b3DBugger;

    public static CWnd* Create(Model* model, bool b3DBugger)
    {
        CWnd* editor = Arena.New<CWnd>();
        editor->pModel = model;
        editor->b3DBugger = b3DBugger;
        return editor;
    }

    public bool Is3DBuggerOn()
    {
        return b3DBugger;
    }

    /// <summary>CM_VIEW_CHANGED_SCENE_ITEM makes the item the current section, or leaves none current when it already was.</summary>
    public void SendMessage(CME_MSG msg, uint param, IntPtr lParam)
    {
        if (msg != CME_MSG.CM_CLASSMSG || param != (uint)CM_PARAM.CM_VIEW_CHANGED_SCENE_ITEM)
            return;
        SceneItem* item = (SceneItem*)lParam;
        pModel->SetCurrentSection(item == pModel->pCurrent ? null : item);
    }
}

public unsafe struct ViewBase
{
    public const int ContextBoolParams = 16;

    public CWnd* pEditor;
    public fixed bool contextBoolParams[ContextBoolParams];
    public SceneItem** selection;
    public int selectionCount;
    public SceneItem* goTo;
    public int updates;

    public static ViewBase* Create(CWnd* editor)
    {
        ViewBase* view = Arena.New<ViewBase>();
        view->pEditor = editor;
        return view;
    }

    public bool GetContextBoolParam(int param)
    {
        return param >= 0 && param < ContextBoolParams && contextBoolParams[param];
    }

    public CWnd* GetEditorWnd()
    {
        return pEditor;
    }

    public void OnSelectionChanged(SceneItem** items, int count)
    {
        for (int i = 0; i < selectionCount; i++)
            selection[i]->elemt.selected = false;
        selection = (SceneItem**)Arena.Alloc(count * sizeof(SceneItem*));
        selectionCount = count;
        StringBuilder names = new StringBuilder("selection:");
        for (int i = 0; i < count; i++)
        {
            selection[i] = items[i];
            items[i]->elemt.selected = true;
            names.Append(' ').Append(Arena.Text(items[i]->name));
        }
        Console.WriteLine(names);
    }

    public void GoTo(SceneItem* item)
    {
        goTo = item;
        Console.WriteLine("go to: " + Arena.Text(item->name));
    }

    public void Update()
    {
        updates++;
    }
}
