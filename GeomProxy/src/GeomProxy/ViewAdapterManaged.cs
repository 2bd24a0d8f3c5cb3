/*
 * Wraps a native view pointer that it does not own and forwards to it: context flags, the editor
 * window, selection, refresh and navigation to an item. With no view, calls do nothing or return
 * false or null.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace GeomProxy
{
    public class ViewAdapterManaged : IDisposable
    {
        private unsafe ViewBase* m_pView;

        public unsafe ViewAdapterManaged(IntPtr pAdaptor)
        {
            m_pView = (ViewBase*)pAdaptor;
        }

        public unsafe ViewAdapterManaged()
        {
            m_pView = null;
        }

        public unsafe ViewBase* GetNative()
        {
            return m_pView;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool GetContextBoolParam(int param)
        {
            return m_pView == null ? false : m_pView->GetContextBoolParam(param);
        }

        /// <summary>
        /// ModelEditorManaged.Init takes its editor window from here.
        /// </summary>
        public unsafe CWnd* GetEditorWnd()
        {
            return m_pView == null ? null : m_pView->GetEditorWnd();
        }

        /// <summary>
        /// Hand the selected scene items to the view
        /// </summary>
        public unsafe void OnNotifySelectionChanged(ArrayList selection)
        {
            if (m_pView == null)
                return;

            // The buffer is sized for the whole list and lives on the stack only during this call.
            // Empty entries are skipped, so nItems can end below selection.Count and only that
            // many items are passed. Every element must be a SceneItemManaged.
            SceneItem** pItems = stackalloc SceneItem*[selection.Count];
            int nItems = 0;
            foreach (SceneItemManaged item in selection)
            {
                if (!item.IsEmpty())
                    pItems[nItems++] = item.GetSceneItem();
            }
            m_pView->OnSelectionChanged(pItems, nItems);
        }

        public unsafe void UpdateView()
        {
            if (m_pView != null)
                m_pView->Update();
        }

        public unsafe void GoTo(SceneItemManaged aItem)
        {
            if ((m_pView != null) && (aItem.IsEmpty() == false))
                m_pView->GoTo(aItem.GetSceneItem());
        }

        #region IDisposable Members

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }


        public void Dispose()
        {
            this.Dispose(true); GC.SuppressFinalize(this);
        }

        #endregion
    }
}
