// Stand-in for the host application's native core (not the real core): the model. It holds the
// top-level sections and items, the current section, the modified flag and the notify clients,
// and does each editing operation's plain effect on that structure. It computes no geometry.
using System;
using System.Runtime.InteropServices;
using KernCADnet;

/// <summary>A notify client of the model: bit 1 of the event ID is set when the model's structure changed.</summary>
public delegate void NotifyProc(int eventID, int data);

public enum StdShape { Cylinder, Cone, Disk, Sphere, Box, Torus, Circle, Ellipse }

public unsafe struct Model
{
    public enum EScItemType { scSections, scItems }

    public const int ItemChangedEvent = 1, StructureChangedEvent = 2;
    const int MaxClients = 8;

    public SceneItem* pTop;         // holds the top-level sections, then the top-level items
    public SceneItem* pCurrent;
    public bool modified;
    public fixed long clients[MaxClients];  // NotifyProc pointers; a client's ID is its slot + 1

    Model* Self
    {
        get { fixed (Model* self = &this) return self; }
    }

    public static Model* Create()
    {
        Model* model = Arena.New<Model>();
        model->pTop = Arena.New<SceneItem>();
        model->pTop->pModel = model;
        return model;
    }

    /// <summary>A new item of a class, not yet in the model.</summary>
    public SceneItem* NewItem(string className, string name)
    {
        int classDesc = RTTICheck.GetRTTIClassDesc_k(className);
        if (classDesc <= 0)
            throw new ArgumentException("no such class of item: " + className);
        SceneItem* item = Arena.New<SceneItem>();
        item->pModel = Self;
        item->classDesc = classDesc;
        item->name = Arena.Copy(name);
        item->layer = Arena.Copy("");
        item->sectionType = Arena.Copy("");
        item->elemt.visible = true;
        item->orientation[0] = item->orientation[4] = item->orientation[8] = 1;
        return item;
    }

    public int GetItemCount()
    {
        return pTop->GetItemCount();
    }

    public int GetItemsCount(EScItemType type)
    {
        int sections = pTop->GetChildCount();
        return type == EScItemType.scSections ? sections : pTop->GetItemCount() - sections;
    }

    public SceneItem* GetSceneItem(int index, EScItemType type)
    {
        int sections = pTop->GetChildCount();
        if (type == EScItemType.scSections)
            return index < sections ? pTop->GetItem(index) : null;
        return index < 0 ? null : pTop->GetItem(sections + index);
    }

    /// <summary>The index of a section among the top-level sections or, recursively, among all sections in tree order; -1 when not found.</summary>
    public int FindSection(SceneItem* section, bool bRecursive)
    {
        int index = 0;
        return FindSection(pTop, section, bRecursive, ref index) ? index : -1;
    }

    static bool FindSection(SceneItem* holder, SceneItem* section, bool bRecursive, ref int index)
    {
        for (SceneItem* p = holder->pFirst; p != null && p->IsSection(); p = p->pNext)
        {
            if (p == section)
                return true;
            index++;
            if (bRecursive && FindSection(p, section, true, ref index))
                return true;
        }
        return false;
    }

    #region Current section

    public SceneItem* GetCurrentSection()
    {
        return pCurrent;
    }

    public void SetCurrentSection(int index)
    {
        SetCurrentSection(GetSceneItem(index, EScItemType.scSections));
    }

    public void SetCurrentSection(SceneItem* section)
    {
        pCurrent = section;
        Console.WriteLine("current section: " + (section == null ? "none" : Arena.Text(section->name)));
        Notify(false, section);
    }

    public void ResetCurrentSection()
    {
        SetCurrentSection(null);
    }

    #endregion

    public void ProcessItems(bool bShow, bool bSelectedOnly)
    {
        ProcessItems(pTop, bShow, bSelectedOnly);
        Notify(false, null);
    }

    static void ProcessItems(SceneItem* holder, bool bShow, bool bSelectedOnly)
    {
        for (SceneItem* p = holder->pFirst; p != null; p = p->pNext)
        {
            if (!bSelectedOnly || p->elemt.selected)
                p->elemt.visible = bShow;
            ProcessItems(p, bShow, bSelectedOnly);
        }
    }

    public bool SwapSections(int index)
    {
        return pTop->SwapSections(index);
    }

    public void SetPersistModifiedFlag(bool fModified)
    {
        modified = fModified;
        Console.WriteLine("modified: " + fModified);
    }

    #region Editing

    public void Delete(SceneItem* item)
    {
        item->Unlink();
        if (item->Holds(pCurrent))
            SetCurrentSection(null);
        Notify(true, item);
    }

    public void DeleteAll()
    {
        pTop->pFirst = null;
        if (pCurrent != null)
            SetCurrentSection(null);
        Notify(true, null);
    }

    /// <summary>Moves an item out of its section to the top level.</summary>
    public void Detach(SceneItem* item)
    {
        item->Unlink();
        pTop->Add(item);
        Notify(true, item);
    }

    bool CanJoin(SceneItem* item)
    {
        return pCurrent != null && !item->Holds(pCurrent);
    }

    /// <summary>Moves an item under the current section.</summary>
    public void JoinToCurrent(SceneItem* item, bool bNewItem)
    {
        if (!CanJoin(item))
            return;
        if (!bNewItem)
            item->Unlink();
        pCurrent->Add(item);
        Notify(true, item);
    }

    /// <summary>Merges a section into the current section: what it holds moves there, and it leaves the model.</summary>
    public bool Join(SceneItem* section)
    {
        if (!CanJoin(section))
            return false;
        while (section->pFirst != null)
        {
            SceneItem* item = section->pFirst;
            item->Unlink();
            pCurrent->Add(item);
        }
        section->Unlink();
        Notify(true, section);
        return true;
    }

    /// <summary>Cuts the current section by a tool section, which is then hidden, or removed with bClearAll.</summary>
    public bool Subtract(SceneItem* tool, bool bClearAll)
    {
        if (pCurrent == null || tool == pCurrent)
            return false;
        if (bClearAll)
            Delete(tool);
        else
            tool->SetVisible(false);
        return true;
    }

    /// <summary>Adds a copy of a section, with what it holds, at the top level.</summary>
    public SceneItem* AddReplica(SceneItem* section)
    {
        SceneItem* copy = Copy(section);
        pTop->Add(copy);
        Notify(true, copy);
        return copy;
    }

    static SceneItem* Copy(SceneItem* item)
    {
        SceneItem* copy = Arena.New<SceneItem>();
        *copy = *item;
        copy->pFirst = null;
        copy->pNext = null;
        for (SceneItem* p = item->pFirst; p != null; p = p->pNext)
            copy->Add(Copy(p));
        return copy;
    }

    /// <summary>Adds a standard shape as a new top-level section, named after its kind when the name is empty.</summary>
    public SceneItem* AddStdShape(StdShape shape, sbyte* name, DIPoint* origin, bool bBSplines,
        double size1, double size2, double size3, int resolution)
    {
        string className = shape >= StdShape.Circle ? "LineSection" : bBSplines ? "C3DSection" : "MeshSectBase";
        SceneItem* section = NewItem(className, *name == 0 ? shape.ToString() : Arena.Text(name));
        section->sectionType = Arena.Copy(shape.ToString());
        section->origin = *origin;
        section->sizes[0] = size1;
        section->sizes[1] = size2;
        section->sizes[2] = size3;
        section->resolution = resolution;
        pTop->Add(section);
        Notify(true, section);
        return section;
    }

    #endregion

    #region Notify clients

    public int RegisterNotifyClient(IntPtr notifyProc)
    {
        for (int slot = 0; slot < MaxClients; slot++)
        {
            if (clients[slot] == 0)
            {
                clients[slot] = (long)notifyProc;
                return slot + 1;
            }
        }
        return 0;
    }

    public void UnregisterNotifyClient(int clientID, int reserved)
    {
        if (clientID > 0 && clientID <= MaxClients)
            clients[clientID - 1] = 0;
    }

    internal void Notify(bool bStructure, SceneItem* item)
    {
        for (int slot = 0; slot < MaxClients; slot++)
        {
            if (clients[slot] != 0)
                Marshal.GetDelegateForFunctionPointer<NotifyProc>((IntPtr)clients[slot])(
                    bStructure ? StructureChangedEvent : ItemChangedEvent, (int)item);
        }
    }

    #endregion
}
