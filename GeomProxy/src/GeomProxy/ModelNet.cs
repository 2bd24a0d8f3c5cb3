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

        public unsafe ModelNet(IntPtr pModel)
        {
            m_pModel = (Model*)pModel;
        }

        #region IsEmpty
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsEmpty()
        {
            return m_pModel == null ? true : false;
        }


        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsEmptyEx([MarshalAs(UnmanagedType.U1)] bool includeItems)
        {
            Model* pModel = m_pModel;
            if (pModel == null)
                return true;

            int itemsCount = includeItems ? pModel->GetItemCount() : GetSectionsCount();

            return itemsCount == 0 ? true : false;
        }
        #endregion


        public unsafe Model* AccessModel()
        {
            return m_pModel;
        }

        public unsafe int GetItemCount()
        {
            Model* pMod = m_pModel;
            return pMod == null ? 0 : pMod->GetItemCount();
        }

        public unsafe int GetSectionsCount()
        {
            Model* pMod = m_pModel;
            return pMod == null ? 0 : pMod->GetItemsCount(Model.EScItemType.scSections);
        }

        public unsafe int GetItemsCount()
        {
            Model* pMod = m_pModel;
            return pMod == null ? 0 : pMod->GetItemsCount(Model.EScItemType.scItems);
        }

        #region Current Section Methods
        public unsafe SectionNet GetCurrentSection()
        {
            Model* pMod = m_pModel;
            return pMod == null ? new SectionNet() : new SectionNet(pMod->GetCurrentSection());
        }

        public unsafe void SetCurrentSection(int section)
        {
            Model* pMod = m_pModel;
            if (pMod == null)
                return;
            pMod->SetCurrentSection(section);
        }

        /// <summary>
        /// Make the section current; null leaves no section current
        /// </summary>
        public unsafe void SetCurrentSection(SectionNet section)
        {
            Model* pMod = m_pModel;
            if (pMod == null)
                return;
            pMod->SetCurrentSection(section == null ? null : section.GetSceneItem());
        }

        public unsafe void ResetCurrentSection()
        {
            Model* pMod = m_pModel;
            if (pMod == null)
                return;
            pMod->ResetCurrentSection();
        }
        #endregion
        
        public unsafe SectionNet GetSection(int iSectionIdx)
        {
            Model* pMod = m_pModel;
            if (pMod == null)
                return new SectionNet();

            return new SectionNet(pMod->GetSceneItem(iSectionIdx, Model.EScItemType.scSections));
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
            Model* pMod = m_pModel;
            if ((pMod == null) || aSection.IsEmpty())
                return -1;
            return pMod->FindSection(aSection.GetSceneItem(), bRecursive);
        }

        public unsafe SectionNet AddReplica(SectionNet aSection)
        {
            Model* pMod = m_pModel;
            if ((pMod == null) || aSection.IsEmpty())
                return null;

            SceneItem* pCopy = pMod->AddReplica(aSection.GetSceneItem());
            return pCopy == null ? null : new SectionNet(pCopy);
        }

        public unsafe SceneItemManaged GetItem(int iItemIdx)
        {
            Model* pMod = m_pModel;
            if (pMod == null)
                return null;

            SceneItem* pItem = pMod->GetSceneItem(iItemIdx, Model.EScItemType.scItems);
            return pItem == null ? null : new SceneItemManaged(pItem);
        }


        public unsafe void ShowAll([MarshalAs(UnmanagedType.U1)]bool bShow)
        {
            Model* pMod = m_pModel;
            if (pMod == null)
                return;
            pMod->ProcessItems(bShow, false);
        }
        

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SwapSections(int i)
        {
            Model* pMod = m_pModel;
            if (pMod == null)
                return false;
            return pMod->SwapSections(i);
        }

        public unsafe void SetPersistModifiedFlag([MarshalAs(UnmanagedType.U1)]bool fModified)
        {
            Model* pMod = m_pModel;
            if (pMod == null)
                return;
            pMod->SetPersistModifiedFlag(fModified);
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

        public static ModelNet GetModel()
        {
            return new ModelNet();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsModelStructureFlagOn(int flags)
        {
            return (flags >> 1 & 1) != 0 ? true : false;
        }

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
            GC.SuppressFinalize((Object)this);
        }

        #endregion
    }
}
