using System;
using System.Runtime.InteropServices;

namespace GeomProxy
{
    public class ModelEditorManaged : IDisposable
    {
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
            return m_pModelEditor == null ? true : false;
        }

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

        public unsafe void SelectionChanged(SceneItemManaged itemManaged)
        {
            int pItem;

            if (m_pModelEditor != null)
            {
                if (itemManaged == null)
                {
                    SectionNet pSection = m_model != null ? m_model.GetCurrentSection() : new SectionNet();
                    pItem = (int)pSection.GetSceneItem();
                    if (pItem != 0)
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
                    pItem = (int)itemManaged.GetSceneItem();
                }

                if (pItem != 0)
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
            GC.SuppressFinalize((Object)this);
        }

        #endregion
    }
}
