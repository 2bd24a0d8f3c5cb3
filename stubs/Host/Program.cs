// Stand-in for the host application (not the real one): the start. It loads a model file into the
// stand-in of the native core, creates the view and the editor window, opens the Model Explorer on
// them, runs the message loop until the Explorer closes, and prints the model as it then stands.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Edit;

public static unsafe class Program
{
    /// <summary>The view's context bool parameter that has the Explorer send it its selection.</summary>
    public const int NotifySelectionParam = 10;

    // the model calls its notify clients through a native pointer to this delegate
    static readonly NotifyProc s_forwardToExplorer = Explorer.OnEvent;

    [STAThread]
    public static int Main(string[] args)
    {
        bool bNotify = false, b3DBugger = false, bEditor = true;
        string path = null;
        foreach (string arg in args)
        {
            if (arg == "--notify")
                bNotify = true;
            else if (arg == "--3dbugger")
                b3DBugger = true;
            else if (arg == "--no-editor")
                bEditor = false;
            else if (arg.StartsWith("-") || path != null)
            {
                Console.Error.WriteLine("usage: Host [--notify] [--3dbugger] [--no-editor] [model-file]");
                return 2;
            }
            else
                path = arg;
        }

        Model* model;
        try
        {
            model = path == null ? Model.Create() : ModelFile.Load(File.ReadAllText(path));
        }
        catch (Exception e) when (e is IOException || e is FormatException || e is ArgumentException)
        {
            Console.Error.WriteLine(e.Message);
            return 1;
        }

        ViewBase* view = Open(model, bNotify, b3DBugger, bEditor);
        Application.Run(Application.OpenForms["Explorer"]);

        Console.Write(ModelFile.Print(model));
        Console.WriteLine("# view updates: " + view->updates);
        return 0;
    }

    /// <summary>Creates the view (and the editor window) over the model and opens the Explorer on them.</summary>
    public static ViewBase* Open(Model* model, bool bNotifySelection, bool b3DBugger, bool bEditor)
    {
        ViewBase* view = ViewBase.Create(bEditor ? CWnd.Create(model, b3DBugger) : null);
        view->contextBoolParams[NotifySelectionParam] = bNotifySelection;
        int clientID = model->RegisterNotifyClient(Marshal.GetFunctionPointerForDelegate(s_forwardToExplorer));
        Explorer.Display((IntPtr)model, (IntPtr)view, 0, (IntPtr)clientID);
        return view;
    }
}
