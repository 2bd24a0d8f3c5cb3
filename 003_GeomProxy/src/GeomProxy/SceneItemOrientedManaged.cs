using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace GeomProxy
{
    /// <summary>
    /// Wraps SceneItems which have a local coordinate frame.
    /// </summary>
    public class SceneItemOrientedManaged : SceneItemManaged
    {
        public static SceneItemOrientedManaged GetSceneItemOriented()
        {
            return new SceneItemOrientedManaged();
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing != false)
            {
                try
                {

                }
                finally
                {
                    base.Dispose(true);
                }

            }
            else
            {
                base.Dispose(false);
            }
        }

    }


    public class FrameOrigin
    {
        public double x;
        public double y;
        public double z;

        public FrameOrigin(FrameOrigin aOrigin)
        {
            this.x = aOrigin.x;
            this.y = aOrigin.y;
            this.z = aOrigin.z;
        }

        public FrameOrigin()
        {
            this.x = 0.0;
            this.y = 0.0;
            this.z = 0.0;
        }
    }
}
