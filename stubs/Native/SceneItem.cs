// Stand-in for the host application's native core (not the real core): the model's scene items.
// An item holds its class, name, layer, visibility and, for sections, the items inside it
// (child sections first); oriented items also hold a local frame. No geometry is kept.
using System;
using KernCADnet;

/// <summary>The part that every element of the model starts with.</summary>
public struct Elemt
{
    public bool visible;
    public bool selected;   // marked by the view that holds the element in its selection

    public bool IsVisible()
    {
        return visible;
    }

    public bool IsSelected()
    {
        return selected;
    }
}

public unsafe struct SceneItem
{
    public Elemt elemt;
    public SceneItem* pParent;      // the section that holds the item; null at the top level
    public Model* pModel;
    public SceneItem* pFirst;       // the first item that this section holds
    public SceneItem* pNext;        // the next item in the same holder
    public int classDesc;           // RTTICheck's descriptor of the item's class
    public sbyte* name;
    public sbyte* layer;
    public sbyte* sectionType;
    public bool frameFlag;
    public DIPoint origin;
    public fixed double orientation[9];  // row by row; its columns are the local axes
    public fixed double sizes[3];        // a standard shape's sizes
    public int resolution;

    SceneItem* Self
    {
        get { fixed (SceneItem* self = &this) return self; }
    }

    public bool IsSection()
    {
        return RTTICheck.IsSection(classDesc);
    }

    public bool HasLocalFrame()
    {
        return IsSection() || classDesc == RTTICheck.GetRTTIClassDesc_k("Overlay") ||
            classDesc == RTTICheck.GetRTTIClassDesc_k("Measurement");
    }

    public sbyte* GetName()
    {
        return name;
    }

    public bool SetName(sbyte* newName)
    {
        if (newName == null || *newName == 0)
            return false;
        name = Arena.Copy(newName);
        pModel->Notify(false, Self);
        return true;
    }

    public sbyte* GetLayerName()
    {
        return layer;
    }

    public sbyte* GetSectionType()
    {
        return sectionType;
    }

    public void SetVisible(bool bShow)
    {
        SetVisible(bShow, false);
    }

    public void SetVisible(bool bShow, bool bWithChildren)
    {
        elemt.visible = bShow;
        for (SceneItem* p = pFirst; bWithChildren && p != null; p = p->pNext)
            p->SetVisible(bShow, true);
        pModel->Notify(false, Self);
    }

    #region What a section holds

    public int GetChildCount()
    {
        int count = 0;
        for (SceneItem* p = pFirst; p != null && p->IsSection(); p = p->pNext)
            count++;
        return count;
    }

    public SceneItem* GetChild(int index)
    {
        return index < GetChildCount() ? GetItem(index) : null;
    }

    public int GetItemCount()
    {
        int count = 0;
        for (SceneItem* p = pFirst; p != null; p = p->pNext)
            count++;
        return count;
    }

    public SceneItem* GetItem(int index)
    {
        SceneItem* p = pFirst;
        for (; p != null && index > 0; index--)
            p = p->pNext;
        return index == 0 ? p : null;
    }

    public int FindChild(SceneItem* pChild)
    {
        int index = 0;
        for (SceneItem* p = pFirst; p != null && p->IsSection(); p = p->pNext, index++)
        {
            if (p == pChild)
                return index;
        }
        return -1;
    }

    /// <summary>Swaps the child sections index and index + 1.</summary>
    public bool SwapSections(int index)
    {
        if (index < 0 || index + 1 >= GetChildCount())
            return false;
        SceneItem** link = &Self->pFirst;
        for (; index > 0; index--)
            link = &(*link)->pNext;
        SceneItem* first = *link;
        SceneItem* second = first->pNext;
        first->pNext = second->pNext;
        second->pNext = first;
        *link = second;
        pModel->Notify(true, Self);
        return true;
    }

    /// <summary>Puts an item into this holder: a section after the child sections, another item last.</summary>
    internal void Add(SceneItem* item)
    {
        SceneItem** link = &Self->pFirst;
        while (*link != null && (!item->IsSection() || (*link)->IsSection()))
            link = &(*link)->pNext;
        item->pNext = *link;
        *link = item;
        item->pParent = Self == pModel->pTop ? null : Self;
    }

    /// <summary>Takes the item out of its holder.</summary>
    internal void Unlink()
    {
        SceneItem** link = &(pParent != null ? pParent : pModel->pTop)->pFirst;
        while (*link != null && *link != Self)
            link = &(*link)->pNext;
        if (*link != null)
            *link = pNext;
        pNext = null;
    }

    /// <summary>Whether the item is this one or lies inside it.</summary>
    internal bool Holds(SceneItem* item)
    {
        for (; item != null; item = item->pParent)
        {
            if (item == Self)
                return true;
        }
        return false;
    }

    #endregion

    #region Local frame

    public bool GetFrameFlag()
    {
        return frameFlag;
    }

    public void SetFrameFlag(bool bShow)
    {
        frameFlag = bShow;
        pModel->Notify(false, Self);
    }

    public DIPoint GetOrigin()
    {
        return origin;
    }

    public void SetOrigin(DIPoint* pOrigin)
    {
        origin = *pOrigin;
        pModel->Notify(false, Self);
    }

    /// <summary>Moves the origin by a vector given in global or in local coordinates.</summary>
    public void TranslateBy(DIVect* v, bool bLocal)
    {
        double[] d = { v->x, v->y, v->z };
        if (bLocal)
        {
            for (int row = 0; row < 3; row++)
                d[row] = orientation[row * 3] * v->x + orientation[row * 3 + 1] * v->y + orientation[row * 3 + 2] * v->z;
        }
        origin.x += d[0];
        origin.y += d[1];
        origin.z += d[2];
        pModel->Notify(false, Self);
    }

    /// <summary>Turns the frame about its own origin: about a local axis (0, 1, 2: X, Y, Z) or a global one.</summary>
    public void RotateBy(double angleDegrees, int axis, bool bLocal)
    {
        double c = Math.Cos(angleDegrees * Math.PI / 180.0), s = Math.Sin(angleDegrees * Math.PI / 180.0);
        int i = (axis + 1) % 3, j = (axis + 2) % 3;
        double[] r = { 1, 0, 0, 0, 1, 0, 0, 0, 1 };
        r[i * 3 + i] = c;
        r[i * 3 + j] = -s;
        r[j * 3 + i] = s;
        r[j * 3 + j] = c;
        double[] m = new double[9];
        for (int k = 0; k < 9; k++)
            m[k] = orientation[k];
        for (int row = 0; row < 3; row++)
        {
            for (int col = 0; col < 3; col++)
            {
                double sum = 0;
                for (int k = 0; k < 3; k++)
                    sum += bLocal ? m[row * 3 + k] * r[k * 3 + col] : r[row * 3 + k] * m[k * 3 + col];
                orientation[row * 3 + col] = sum;
            }
        }
        pModel->Notify(false, Self);
    }

    public void ResetOrientation()
    {
        for (int k = 0; k < 9; k++)
            orientation[k] = k % 4 == 0 ? 1 : 0;
        pModel->Notify(false, Self);
    }

    #endregion
}

/// <summary>The classes of the model's items, by descriptor: CSectionBase, then its kinds, then the other items.</summary>
public static class RTTICheck
{
    internal static readonly string[] Classes =
    {
        "CSectionBase", "C3DSection", "CSectSOR", "MeshSectBase", "PointArraySection", "SegmentStripSection",
        "LineSection", "SectionOcc", "BRepTextSection", "BRepCharSection",
        "Label3D", "ViewPoint", "Overlay", "Measurement", "SmartLabel"
    };
    const int LastSection = 9;

    /// <summary>The descriptor of a class by its name; -1 for no class of the model.</summary>
    public static int GetRTTIClassDesc_k(string className)
    {
        return Array.IndexOf(Classes, className);
    }

    internal static bool IsSection(int classDesc)
    {
        return classDesc > 0 && classDesc <= LastSection;
    }
}

public static class CDispatchImpl
{
    /// <summary>1 when the item is of the class, or of a kind of it; else 0.</summary>
    public static unsafe int IsKindOf(SceneItem* pItem, int classDesc)
    {
        if (pItem == null || classDesc < 0)
            return 0;
        return pItem->classDesc == classDesc || (classDesc == 0 && pItem->IsSection()) ? 1 : 0;
    }
}
