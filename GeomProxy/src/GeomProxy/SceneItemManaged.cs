using System;
using System.Runtime.InteropServices;

namespace GeomProxy
{
    /// <summary>
    /// This is a non-owning wrapper: copies share the native pointer and Dispose frees nothing. The
    /// native item must outlive every wrapper of it.
    /// </summary>
    public class SceneItemManaged : IDisposable
    {
        
        /// <summary>
        /// Reference to the native SceneItem item
        /// </summary>
        protected unsafe SceneItem* m_pSceneItem;

        protected unsafe void SetSceneItem(SceneItem* pItem)
        {
            m_pSceneItem = pItem;
        }

        /// <summary>
        ///  Access the underlying native SceneItem object.
        /// </summary>
        public unsafe SceneItem* GetSceneItem()
        {
            return m_pSceneItem;
        }

        /// <summary>
        /// Wrap the native SceneItem object.
        /// </summary>
        public unsafe SceneItemManaged(SceneItemManaged aItem)
        {
            // aItem must be non-null, and only the pointer is shared.
            m_pSceneItem = aItem.m_pSceneItem;
        }

        /// <summary>
        /// Wrap the native SceneItem
        /// </summary>
        public unsafe SceneItemManaged(SceneItem* pSceneItem)
        {
            m_pSceneItem = pSceneItem;
        }
        
        /// <summary>
        /// Default construct with null native SceneItem
        /// </summary>      
        public unsafe SceneItemManaged()
        {
            m_pSceneItem = null;
        }

        /// <summary>
        /// Determine if the instance wraps a NULL SceneItem
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool IsEmpty()
        {
            return m_pSceneItem == null;
        }

        /// <summary>
        /// Determine if the instance wraps the same SceneItem as aItem
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsEqualTo(SceneItemManaged aItem)
        {
            // This is an identity test on the native pointer, so two empty wrappers count as
            // equal. aItem must be non-null.
            return m_pSceneItem == aItem.m_pSceneItem;
        }
        
        /// <summary>
        /// Determine if the instance wraps a section.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsSection()
        {
            return CDispatchImpl.IsKindOf(m_pSceneItem, RTTICheck.GetRTTIClassDesc_k("CSectionBase")) != 0;
        }

        /// <summary>
        /// Determine if the instance wraps a visible section.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsVisible()
        {
            return IsEmpty() ? false : ElemtCPP.IsVisible(m_pSceneItem);
        }

        /// <summary>
        /// Determine if the instance wraps a selected section.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsSelected()
        {
            return IsEmpty() ? false : CModelCPP.IsSelected((Elemt*)m_pSceneItem);
        }

        /// <summary>
        /// The class of the wrapped item: eC3DSectionId names the class C3DSection, and so on.
        /// </summary>
        public unsafe ValtaZaClassId GetActualClass()
        {
            // Enum.GetNames lists names in order of value, and the first class that matches wins.
            foreach (string idName in Enum.GetNames(typeof(ValtaZaClassId)))
            {
                if (!idName.StartsWith("e") || !idName.EndsWith("Id"))
                    continue;
                // This strips the leading "e" and trailing "Id". "eC3DSectionId" has 13
                // characters, so Substring(1, 10) gives "C3DSection".
                string className = idName.Substring(1, idName.Length - 3);
                if (CDispatchImpl.IsKindOf(m_pSceneItem, RTTICheck.GetRTTIClassDesc_k(className)) != 0)
                    return (ValtaZaClassId)Enum.Parse(typeof(ValtaZaClassId), idName);
            }
            // This is returned when no listed class matched.
            return ValtaZaClassId.eSceneItem;
        }

        public unsafe string GetName()
        {
            // The native name is read as a null-terminated ANSI string.
            return IsEmpty() ? "" : new string(m_pSceneItem->GetName());
        }

        /// <summary>
        /// Rename the item; the native item refuses an empty name.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetName(string name)
        {
            if (IsEmpty())
                return false;

            // The buffer is freed after the native call, so the native side sees it only during
            // SetName.
            IntPtr pstr = Marshal.StringToHGlobalAnsi(name);
            bool result = m_pSceneItem->SetName((sbyte*)pstr.ToPointer());
            Marshal.FreeHGlobal(pstr);
            return result;
        }

        public unsafe string GetLayerName()
        {
            return IsEmpty() ? "" : new string(m_pSceneItem->GetLayerName());
        }

        public unsafe void SetVisible([MarshalAs(UnmanagedType.U1)] bool bShow)
        {
            if (!IsEmpty())
                m_pSceneItem->SetVisible(bShow);
        }

        public unsafe SceneItemManaged GetParent()
        {
            // An empty item and a root item both give an empty wrapper.
            return IsEmpty() ? new SceneItemManaged() : ElemtCPP.GetParent(m_pSceneItem->pParent);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool HasParent()
        {
            return IsEmpty() ? false : m_pSceneItem->pParent != null;
        }
          
        #region IDisposable Members

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
        }


        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
