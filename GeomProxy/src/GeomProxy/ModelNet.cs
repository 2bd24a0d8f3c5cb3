/*
 * Wraps a native model pointer that it does not own: the pointer comes from the caller or stays
 * null, and Dispose does no cleanup. Nearly every member first checks the pointer and, when it is
 * null, returns a neutral value (0, false, -1, null or an empty SectionNet) or does nothing. A
 * default-constructed or GetModel instance can therefore be called on without a native model.
 * Sections come back wrapped as SectionNet and items as SceneItemManaged.
 */
using System;
using System.Runtime.InteropServices;

namespace GeomProxy
{
    public class ModelNet : IDisposable
    {
        /// <summary>
        /// Note:  These are public ....
        /// </summary>
        public unsafe Model* m_pModel;

        public unsafe ModelNet()
        {
            m_pModel = null;
        }

        /// <summary>
        /// The IntPtr is cast without checks; IntPtr.Zero gives an empty model.
        /// </summary>
        public unsafe ModelNet(IntPtr pModel)
        {
            m_pModel = (Model*)pModel;
        }

        #region IsEmpty
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsEmpty()
        {
            return m_pModel == null;
        }


        /// <summary>
        /// With includeItems true, counts through the native GetItemCount; with false, counts
        /// sections only. A model that has items but no sections is therefore empty when
        /// includeItems is false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsEmptyEx([MarshalAs(UnmanagedType.U1)] bool includeItems)
        {
            if (m_pModel == null)
                return true;

            int itemsCount = includeItems ? m_pModel->GetItemCount() : GetSectionsCount();

            return itemsCount == 0;
        }
        #endregion


        /// <summary>
        /// Returns the raw pointer, null included, for callers that call the native model directly.
        /// </summary>
        public unsafe Model* AccessModel()
        {
            return m_pModel;
        }

        public unsafe int GetItemCount()
        {
            return m_pModel == null ? 0 : m_pModel->GetItemCount();
        }

        public unsafe int GetSectionsCount()
        {
            return m_pModel == null ? 0 : m_pModel->GetItemsCount(Model.EScItemType.scSections);
        }

        public unsafe int GetItemsCount()
        {
            return m_pModel == null ? 0 : m_pModel->GetItemsCount(Model.EScItemType.scItems);
        }

        #region Current Section Methods
        public unsafe SectionNet GetCurrentSection()
        {
            return m_pModel == null ? new SectionNet() : new SectionNet(m_pModel->GetCurrentSection());
        }

        /// <summary>
        /// The index is passed to the native model unchecked.
        /// </summary>
        public unsafe void SetCurrentSection(int section)
        {
            if (m_pModel == null)
                return;
            m_pModel->SetCurrentSection(section);
        }

        /// <summary>
        /// Make the section current; null leaves no section current
        /// </summary>
        public unsafe void SetCurrentSection(SectionNet section)
        {
            if (m_pModel == null)
                return;
            m_pModel->SetCurrentSection(section == null ? null : section.GetSceneItem());
        }

        public unsafe void ResetCurrentSection()
        {
            if (m_pModel == null)
                return;
            m_pModel->ResetCurrentSection();
        }
        #endregion
        
        /// <summary>
        /// The index is not range-checked here; the native call receives it as is.
        /// </summary>
        public unsafe SectionNet GetSection(int iSectionIdx)
        {
            if (m_pModel == null)
                return new SectionNet();

            return new SectionNet(m_pModel->GetSceneItem(iSectionIdx, Model.EScItemType.scSections));
        }

        /// <summary>
        /// Index of the section among all sections in tree order; -1 when not found
        /// </summary>
        public int FindSection(SectionNet aSection)
        {
            return FindSection(aSection, true);
        }

        /// <summary>
        /// Index of the section among all sections in tree order, or among the top level sections only; -1 when not found
        /// </summary>
        public unsafe int FindSection(SectionNet aSection, [MarshalAs(UnmanagedType.U1)]bool bRecursive)
        {
            if ((m_pModel == null) || aSection.IsEmpty())
                return -1;
            return m_pModel->FindSection(aSection.GetSceneItem(), bRecursive);
        }

        /// <summary>
        /// Returns null rather than an empty SectionNet on failure, which
        /// ModelEditorManaged.Replicate tests for.
        /// </summary>
        public unsafe SectionNet AddReplica(SectionNet aSection)
        {
            if ((m_pModel == null) || aSection.IsEmpty())
                return null;

            SceneItem* pCopy = m_pModel->AddReplica(aSection.GetSceneItem());
            return pCopy == null ? null : new SectionNet(pCopy);
        }

        /// <summary>
        /// Returns null both without a model and when the native lookup yields no item.
        /// </summary>
        public unsafe SceneItemManaged GetItem(int iItemIdx)
        {
            if (m_pModel == null)
                return null;

            SceneItem* pItem = m_pModel->GetSceneItem(iItemIdx, Model.EScItemType.scItems);
            return pItem == null ? null : new SceneItemManaged(pItem);
        }


        public unsafe void ShowAll([MarshalAs(UnmanagedType.U1)]bool bShow)
        {
            if (m_pModel == null)
                return;
            m_pModel->ProcessItems(bShow, false);
        }
        

        /// <summary>
        /// Returns the native result, and false when no model is attached.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SwapSections(int i)
        {
            if (m_pModel == null)
                return false;
            return m_pModel->SwapSections(i);
        }

        public unsafe void SetPersistModifiedFlag([MarshalAs(UnmanagedType.U1)]bool fModified)
        {
            if (m_pModel == null)
                return;
            m_pModel->SetPersistModifiedFlag(fModified);
        }

        public unsafe void Detach(SceneItemManaged aItem)
        {
            if ((m_pModel != null) && (aItem.IsEmpty() == false))
                m_pModel->Detach(aItem.GetSceneItem());
        }

        public unsafe void JoinToCurrent(SceneItemManaged pItem, [MarshalAs(UnmanagedType.U1)]bool bNewItem)
        {
            if ((m_pModel != null) && (pItem.IsEmpty() == false))
                m_pModel->JoinToCurrent(pItem.GetSceneItem(), bNewItem);
        }

        /// <summary>
        /// Returns a model with no native pointer.
        /// </summary>
        public static ModelNet GetModel()
        {
            return new ModelNet();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsModelStructureFlagOn(int flags)
        {
            // The shift binds tighter than the mask, so this tests bit 1 of flags: 2 and 3 give
            // true, 0 and 1 give false.
            return (flags >> 1 & 1) != 0;
        }

        /// <summary>
        /// The second argument is always 0 from here.
        /// </summary>
        public unsafe void UnregisterNotifyClient(int clientID)
        {
            if (m_pModel != null)
                m_pModel->UnregisterNotifyClient(clientID, 0);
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
