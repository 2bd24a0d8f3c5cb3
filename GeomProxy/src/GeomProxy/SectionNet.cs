/*
 * Adds named rotations about a single axis to sections, mapping X, Y and Z to axis indexes 0, 1
 * and 2 and choosing the local or global frame, all through RotateBy.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace GeomProxy
{
    public partial class SectionNet : SceneItemOrientedManaged
    {
        /// <summary>
        /// Local variants pass true as the last RotateBy argument and global variants pass false;
        /// the angle is in degrees.
        /// </summary>
        public void RotateAboutTheLocalXAxisBy(double angle)
        {
            RotateBy(angle, 0, true);
        }

        public void RotateAboutTheLocalYAxisBy(double angle)
        {
            RotateBy(angle, 1, true);
        }

        public void RotateAboutTheLocalZAxisBy(double angle)
        {
            RotateBy(angle, 2, true);
        }

        public void RotateAboutTheGlobalXAxisBy(double angle)
        {
            RotateBy(angle, 0, false);
        }

        public void RotateAboutTheGlobalYAxisBy(double angle)
        {
            RotateBy(angle, 1, false);
        }

        public void RotateAboutTheGlobalZAxisBy(double angle)
        {
            RotateBy(angle, 2, false);
        }

        public static SectionNet GetSection()
        {
            return new SectionNet();
        }

        /// <summary>
        /// Does no cleanup of its own and passes the disposing flag on to the base class.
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
}
