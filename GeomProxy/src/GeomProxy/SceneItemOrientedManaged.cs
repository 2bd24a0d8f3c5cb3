/*
 * Wraps scene items that have a local frame and passes frame operations to the native item:
 * reading and setting the frame flag and origin, translating by a local or global vector,
 * resetting orientation and rotating. Coordinates travel through a Point3d into a native point or
 * vector on the stack. An instance that wraps nothing, as when the given item had no local frame,
 * ignores setters and returns false or a zero origin. FrameOrigin is a plain coordinate triple
 * returned to callers.
 */
using System.Runtime.ExceptionServices;
using KernCADnet;
using System.Runtime.InteropServices;

namespace GeomProxy
{
    /// <summary>
    /// Wraps SceneItems which have a local coordinate frame.
    /// </summary>
    public class SceneItemOrientedManaged : SceneItemManaged
    {
        public SceneItemOrientedManaged()
        {
        }

        /// <summary>
        /// Wrap the item when it has a local frame; else the instance is empty.
        /// </summary>
        public unsafe SceneItemOrientedManaged(SceneItemManaged aItem)
        {
            // Null and empty are checked before the item is dereferenced; an item without a local
            // frame leaves the pointer null from the base constructor.
            if ((aItem != null) && (aItem.IsEmpty() == false) && aItem.GetSceneItem()->HasLocalFrame())
                SetSceneItem(aItem.GetSceneItem());
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool GetFrameFlag()
        {
            return IsEmpty() ? false : m_pSceneItem->GetFrameFlag();
        }

        public unsafe void SetFrameFlag([MarshalAs(UnmanagedType.U1)] bool bShow)
        {
            if (!IsEmpty())
                m_pSceneItem->SetFrameFlag(bShow);
        }

        public unsafe FrameOrigin GetLocalFrameOrigin()
        {
            // Starts at (0, 0, 0), which is also what an empty instance returns.
            FrameOrigin theOrigin = new FrameOrigin();
            if (!IsEmpty())
            {
                DIPoint pt = m_pSceneItem->GetOrigin();
                theOrigin.x = pt.x;
                theOrigin.y = pt.y;
                theOrigin.z = pt.z;
            }
            return theOrigin;
        }

        public unsafe void SetOrigin(double x, double y, double z)
        {
            if (IsEmpty())
                return;
            DIPoint pt;
            new Point3d(x, y, z).CopyTo(&pt);
            m_pSceneItem->SetOrigin(&pt);
        }

        /// <summary>
        /// Both public translations share TranslateBy and differ only in the local flag: true here,
        /// false for the global vector.
        /// </summary>
        public void TranslateByLocalVector(double x, double y, double z)
        {
            TranslateBy(x, y, z, true);
        }

        public void TranslateByGlobalVector(double x, double y, double z)
        {
            TranslateBy(x, y, z, false);
        }

        private unsafe void TranslateBy(double x, double y, double z, bool bLocal)
        {
            if (IsEmpty())
                return;
            // Point3d copies the three components into the stack vector before the native call
            // reads it through its address.
            DIVect v;
            new Point3d(x, y, z).CopyTo(&v);
            m_pSceneItem->TranslateBy(&v, bLocal);
        }

        public unsafe void ResetOrientation()
        {
            if (!IsEmpty())
                m_pSceneItem->ResetOrientation();
        }

        /// <summary>
        /// Rotate about the frame's own origin by angle degrees, about axis 0, 1, 2 (X, Y, Z), local or global.
        /// </summary>
        public unsafe void RotateBy(double angle, int axis, [MarshalAs(UnmanagedType.U1)] bool bLocal)
        {
            if (!IsEmpty())
                m_pSceneItem->RotateBy(angle, axis, bLocal);
        }

        public static SceneItemOrientedManaged GetSceneItemOriented()
        {
            return new SceneItemOrientedManaged();
        }

        /// <summary>
        /// This level adds no cleanup of its own and always reaches the base class, through the
        /// finally block when disposing.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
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

        /// <summary>
        /// Copies the values, so later changes to aOrigin leave this one unchanged.
        /// </summary>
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
