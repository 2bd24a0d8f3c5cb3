using System;
using System.Runtime.InteropServices;

namespace GeomProxy
{
    public class ViewAdapterManaged : IDisposable
    {
        private unsafe ViewBase* m_pView;

        public unsafe ViewAdapterManaged(int pAdaptor)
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

        #region IDisposable Members

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }


        public void Dispose()
        {
            this.Dispose(true); GC.SuppressFinalize((Object)this);
        }

        #endregion
    }
}
