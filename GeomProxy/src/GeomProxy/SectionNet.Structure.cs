/*
 * Forwards structure queries to the native section item that the instance wraps. Each method
 * checks IsEmpty before touching m_pSceneItem. On an empty instance it returns a neutral value
 * instead: 0, -1, false, null, an empty string or an empty SectionNet. Indexes are passed through
 * to the native calls unchecked.
 */
using System.Runtime.InteropServices;

namespace GeomProxy
{
    public partial class SectionNet
    {
        public SectionNet()
        {
        }

        public unsafe SectionNet(SceneItem* pSection)
        {
            SetSceneItem(pSection);
        }

        /// <summary>
        /// Wrap the item when it is a section; else the instance is empty.
        /// </summary>
        public unsafe SectionNet(SceneItemManaged aItem)
        {
            // A null item or a non-section item leaves the instance empty.
            if ((aItem != null) && aItem.IsSection())
                SetSceneItem(aItem.GetSceneItem());
        }

        /// <summary>
        /// Number of child sections; they come first among the section's items
        /// </summary>
        public unsafe int GetChildCount()
        {
            return IsEmpty() ? 0 : m_pSceneItem->GetChildCount();
        }

        public unsafe SectionNet GetChild(int iChildIdx)
        {
            // An empty parent gives an empty SectionNet, so callers can chain calls without null
            // checks.
            return IsEmpty() ? new SectionNet() : new SectionNet(m_pSceneItem->GetChild(iChildIdx));
        }

        /// <summary>
        /// Number of all items of the section, child sections included
        /// </summary>
        public unsafe int GetItemCount()
        {
            return IsEmpty() ? 0 : m_pSceneItem->GetItemCount();
        }

        public unsafe SceneItemManaged GetItem(int iItemIdx)
        {
            if (IsEmpty())
                return null;

            SceneItem* pItem = m_pSceneItem->GetItem(iItemIdx);
            return pItem == null ? null : new SceneItemManaged(pItem);
        }

        public unsafe int FindChild(SectionNet aChild)
        {
            return IsEmpty() ? -1 : m_pSceneItem->FindChild(aChild.GetSceneItem());
        }

        /// <summary>
        /// U1 marshals the bool as one byte, on the return here and on SetVisible's parameters.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SwapSections(int i)
        {
            return IsEmpty() ? false : m_pSceneItem->SwapSections(i);
        }

        public unsafe void SetVisible([MarshalAs(UnmanagedType.U1)] bool bShow, [MarshalAs(UnmanagedType.U1)] bool bIncludeChildren)
        {
            if (!IsEmpty())
                m_pSceneItem->SetVisible(bShow, bIncludeChildren);
        }

        public unsafe string GetSectionType()
        {
            // An empty instance gives "" rather than null.
            return IsEmpty() ? "" : new string(m_pSceneItem->GetSectionType());
        }
    }
}
