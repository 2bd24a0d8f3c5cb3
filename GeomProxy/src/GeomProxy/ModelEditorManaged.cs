/*
 * Routes editing commands from managed code to a native model and to the editor window. Each
 * operation receives the model to act on and returns or does nothing when that model has no native
 * pointer or the item is empty. It sets the model's persisted modified flag only after the native
 * call has run or reported success. The editor window pointer comes from a constructor,
 * AttachNativeEditor or Init, and it gates selection messages. The attached model is used by
 * SelectionChanged and DeleteAllObjects.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace GeomProxy
{
    public class ModelEditorManaged : IDisposable
    {
        /// <summary>
        /// Native editor window; null means detached, which IsEmpty reports.
        /// </summary>
        private unsafe CWnd* m_pModelEditor;
        private ModelNet m_model;
        private ViewAdapterManaged m_viewAdaptor;

        public unsafe ModelEditorManaged(CWnd* pEditor)
        {
            m_pModelEditor = pEditor;
        }

        public unsafe ModelEditorManaged()
        {
            m_pModelEditor = null;
        }
              
        public unsafe void AttachNativeEditor(CWnd* pEditor)
        {
            m_pModelEditor = pEditor;
        }
        
        public void AttachView(ViewAdapterManaged viewAdaptor)
        {
            m_viewAdaptor = viewAdaptor;
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsEmpty()
        {
            return m_pModelEditor == null;
        }

        /// <summary>
        /// A view without an editor window leaves any editor set earlier in place, while the view
        /// adapter is replaced even when it is null.
        /// </summary>
        public unsafe void Init(ViewAdapterManaged view)
        {
            m_viewAdaptor = view;
            if (view != null)
            {
                CWnd* editorWnd = view.GetEditorWnd();
                if (editorWnd != null)
                {
                    m_pModelEditor = editorWnd;
                }
            }
        }

        /// <summary>
        /// Given an item, forwards it to the editor. Given null, the current section is treated as
        /// deselected: another section becomes current (index 1 if the current one was at index 0,
        /// else index 0), or none when it is the only section, and the editor is then told about
        /// the old current section. Nothing is sent when no item results.
        /// </summary>
        public unsafe void SelectionChanged(SceneItemManaged itemManaged)
        {
            IntPtr pItem;

            if (m_pModelEditor != null)
            {
                if (itemManaged == null)
                {
                    // A missing model gives an empty section, so pItem stays zero and m_model is
                    // not touched below.
                    SectionNet pSection = m_model != null ? m_model.GetCurrentSection() : new SectionNet();
                    pItem = (IntPtr)pSection.GetSceneItem();
                    if (pItem != IntPtr.Zero)
                    {        
                        if (m_model.GetSectionsCount() > 1)
                        {
                            int index = (m_model.FindSection(pSection) == 0) ? 1 : 0;
                            m_model.SetCurrentSection(index);
                        }
                        else
                        {
                            m_model.SetCurrentSection((SectionNet)null);
                        }
                    }
                }
                else
                {
                    pItem = (IntPtr)itemManaged.GetSceneItem();
                }

                if (pItem != IntPtr.Zero)
                {
                    m_pModelEditor->SendMessage(CME_MSG.CM_CLASSMSG, (uint)(CM_PARAM.CM_VIEW_CHANGED_SCENE_ITEM), pItem);
                }
            }
        }

        public void UpdateViews()
        {
        }

        public void AttachModel(ModelNet aModel)
        {
            m_model = aModel;
        }

        /// <summary>
        /// itemManaged and aModel must not be null; only items that have a parent are detached.
        /// </summary>
        public unsafe void Detach(SceneItemManaged itemManaged, ModelNet aModel)
        {
            if ((itemManaged.IsEmpty() == false) && (aModel.m_pModel != null) && (itemManaged.HasParent() == true))
            {
                aModel.Detach(itemManaged);
                aModel.SetPersistModifiedFlag(true);
            }
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Replicate(SectionNet aSection, ModelNet aModel)
        {
            if ((aSection.IsEmpty() == false) && (aModel.m_pModel != null))
            {
                SectionNet result = aModel.AddReplica(aSection);
                if (result == null)
                    return false;

                aModel.SetPersistModifiedFlag(true);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Every element must be a SceneItemManaged or the cast throws; empty entries are skipped,
        /// and the model is marked modified once if any item was deleted.
        /// </summary>
        public unsafe void Delete(ArrayList items, ModelNet aModel)
        {
            if (aModel.m_pModel == null)
                return;

            bool bDeleted = false;
            foreach (SceneItemManaged itemManaged in items)
            {
                if (itemManaged.IsEmpty() == false)
                {
                    aModel.m_pModel->Delete(itemManaged.GetSceneItem());
                    bDeleted = true;
                }
            }
            if (bDeleted)
                aModel.SetPersistModifiedFlag(true);
        }

        public unsafe void Join(SectionNet aSection, ModelNet aModel)
        {
            if ((aSection.IsEmpty() == false) && (aModel.m_pModel != null))
            {
                if (aModel.m_pModel->Join(aSection.GetSceneItem()))
                    aModel.SetPersistModifiedFlag(true);
            }
        }

        /// <summary>
        /// Success is judged after the call: the model is marked modified only if the current
        /// section is now the item's parent, compared by wrapped pointer.
        /// </summary>
        public unsafe void JoinToCurrent(SceneItemManaged itemManaged, ModelNet aModel)
        {
            if ((itemManaged.IsEmpty() == false) && (aModel.m_pModel != null))
            {
                aModel.JoinToCurrent(itemManaged, false);
                SectionNet current = aModel.GetCurrentSection();
                if ((current.IsEmpty() == false) && itemManaged.GetParent().IsEqualTo(current))
                    aModel.SetPersistModifiedFlag(true);
            }
        }

        /// <summary>
        /// bClearAllFlag is passed through to the native Subtract; false comes back when that call
        /// fails, the section is empty or there is no model.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Subtract(SectionNet aSection, ModelNet aModel, [MarshalAs(UnmanagedType.U1)] bool bClearAllFlag)
        {
            if ((aSection.IsEmpty() == false) && (aModel.m_pModel != null))
            {
                if (!aModel.m_pModel->Subtract(aSection.GetSceneItem(), bClearAllFlag))
                    return false;

                aModel.SetPersistModifiedFlag(true);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Acts on the model given to AttachModel, not on a passed one.
        /// </summary>
        public unsafe void DeleteAllObjects()
        {
            if ((m_model != null) && (m_model.m_pModel != null))
            {
                m_model.m_pModel->DeleteAll();
                m_model.SetPersistModifiedFlag(true);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Is3DBuggerOn()
        {
            return m_pModelEditor == null ? false : m_pModelEditor->Is3DBuggerOn();
        }

        /// <summary>
        /// The explorer closes: the view drops the selection that it was sent
        /// </summary>
        public void OnClosing()
        {
            if (m_viewAdaptor != null)
                m_viewAdaptor.OnNotifySelectionChanged(new ArrayList());
        }

        public void GoTo(SceneItemManaged aItem)
        {

        }

        #region IDisposable Members

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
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
