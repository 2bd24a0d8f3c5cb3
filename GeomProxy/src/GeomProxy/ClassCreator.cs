/*
 * Builds standard shapes (cylinder, cone, disk, sphere, box, torus, circle, ellipse) as new
 * sections of a native model through StdShapeBuilderManaged, with Point3d carrying coordinates
 * into the native point and vector structs. A caller first sets the object name and the section
 * origin, which then apply to every later build, and then calls a Build method. Each Build method
 * runs its Check method, which throws CheckParamsException on a bad size or resolution, and then
 * the shared Build helper. That helper marshals the name to an ANSI buffer, copies the origin,
 * asks the native model to add the shape, frees the buffer and marks the model modified.
 */
using System;
using System.Runtime.InteropServices;
using KernCADnet;

namespace GeomProxy
{
    /// <summary>
    /// Geometry 3D point
    /// </summary>
    public class Point3d
    {
        public double X;
        public double Y;
        public double Z;

        public Point3d(double xx, double yy, double zz)
        {
            X = xx;
            Y = yy;
            Z = zz;
        }

        /// <summary>
        /// The default point is (0, 0, 0), which the builder uses as section origin until
        /// SetSectionLocalFrameOrigin is called.
        /// </summary>
        public Point3d()
        {
            X = 0.0;
            Y = 0.0;
            Z = 0.0;
        }

        /// <summary>
        /// Copy content of this class to native DIVect
        /// </summary>
        public unsafe void CopyTo(DIVect* v)
        {
            // The caller owns the destination struct; the pointer must be valid and writable, as
            // when it points to a stack local.
            v->x = X;
            v->y = Y;
            v->z = Z;
        }

        /// <summary>
        /// Copy content of this class to native DIPoint
        /// </summary>
        public unsafe void CopyTo(DIPoint* pt)
        {
            pt->x = X;
            pt->y = Y;
            pt->z = Z;
        }
    }

    /// <summary>
    /// List of Point3d
    /// </summary>
    public class Point3dList : System.Collections.Generic.List<Point3d>
    {
    }

    /// <summary>
    /// Exception thrown when checked parameter is not valid
    /// </summary>
    public class CheckParamsException : Exception
    {
        public CheckParamsException(string info) : base(info)
        {
        }
    }

    /// <summary>
    /// Holds one model plus the settings applied to every shape it builds; its Dispose does no
    /// cleanup, so the model wrapper is left as it is.
    /// </summary>
    public class StdShapeBuilderManaged : IDisposable
    {
        private ModelNet m_model;
        private string m_name;
        private Point3d m_sectionOrigin;
        /// <summary>
        /// Size threshold: any size at or below 1e-08 is rejected, so a radius of 1e-09 throws
        /// while 0.001 passes.
        /// </summary>
        private double m_tol;
        private bool m_useBSplines;

        #region ConstructorDestructor

        /// <summary>
        /// The B-spline choice is fixed for the life of the builder; the name starts empty and the
        /// origin at (0, 0, 0).
        /// </summary>
        public StdShapeBuilderManaged(ModelNet model, [MarshalAs(UnmanagedType.U1)] bool useBSplines)
        {
            m_model = model;
            m_name = "";
            m_sectionOrigin = new Point3d();
            m_tol = 1e-08;
            m_useBSplines = useBSplines;
        }

        #endregion

        #region Common

        /// <summary>
        /// Set name for created object
        /// </summary>
        public void SetObjectName(string name)
        {
            // The name is reused for every later shape until it is set again.
            m_name = name;
        }

        /// <summary>
        /// Set origin of section local frame in global coordinates.
        /// </summary>
        public void SetSectionLocalFrameOrigin(Point3d origin)
        {
            // The reference is kept, not a copy, so later changes to the same Point3d move shapes
            // built afterwards.
            m_sectionOrigin = origin;
        }
        #endregion

        #region Dual mode

        /// <summary>
        /// Public so callers can validate input without building. The resolution range is inclusive
        /// at both ends: 1 and 10000 pass, while 0 and 10001 throw.
        /// </summary>
        public void CheckCylinderParams(double radius, double height, int geomResolution)
        {
            if (radius <= m_tol)
                throw new CheckParamsException("Circle radius should be positive value");

            if (height <= m_tol)
                throw new CheckParamsException("Circle height should be positive value");

            if (geomResolution <= 0 || geomResolution > 10000)
                throw new CheckParamsException("Resolution must be between 1 and 10000");
        }

        public SectionNet BuildCylinder(double radius, double height, int geomResolution)
        {
            CheckCylinderParams(radius, height, geomResolution);
            // A cylinder uses only the first two size slots; the third is filled with 0.0.
            return Build(StdShape.Cylinder, radius, height, 0.0, geomResolution);
        }

        public void CheckConeParams(double baseRadius, double height, int geomResolution)
        {
            if (baseRadius <= m_tol)
                throw new CheckParamsException("Cone base radius should be positive value");

            if (height <= m_tol)
                throw new CheckParamsException("Cone height should be positive value");

            if (geomResolution <= 0 || geomResolution > 10000)
                throw new CheckParamsException("Resolution must be between 1 and 10000");
        }

        public SectionNet BuildCone(double baseRadius, double height, int geomResolution)
        {
            CheckConeParams(baseRadius, height, geomResolution);
            return Build(StdShape.Cone, baseRadius, height, 0.0, geomResolution);
        }

        public void CheckDiskParams(double innerRadius, double outerRadius, int geomResolution)
        {
            if (innerRadius <= m_tol)
                throw new CheckParamsException("Disk inner radius should be positive value");

            if (outerRadius <= m_tol)
                throw new CheckParamsException("Disk outer radius should be positive value");
 
            if (geomResolution <= 0 || geomResolution > 10000)
                throw new CheckParamsException("Resolution must be between 1 and 10000");
        }

        public SectionNet BuildDisk(double innerRadius, double outerRadius, int geomResolution)
        {
            CheckDiskParams(innerRadius, outerRadius, geomResolution);
            // The inner radius goes to the first size slot and the outer radius to the second.
            return Build(StdShape.Disk, innerRadius, outerRadius, 0.0, geomResolution);
        }

        public void CheckSphereParams(double radius, int geomResolution)
        {
            if (radius <= m_tol)
                throw new CheckParamsException("Sphere radius should be positive value");
      
            if (geomResolution <= 0 || geomResolution > 10000)
                throw new CheckParamsException("Resolution must be between 1 and 10000");
        }

        public SectionNet BuildSphere(double radius, int geomResolution)
        {
            CheckSphereParams(radius, geomResolution);
            return Build(StdShape.Sphere, radius, 0.0, 0.0, geomResolution);
        }

        public void CheckBoxParams(double width, double height, double length)
        {
            if (width <= m_tol)
                throw new CheckParamsException("Box width should be positive value");

            if (height <= m_tol)
                throw new CheckParamsException("Box height should be positive value");

            if (length <= m_tol)
                throw new CheckParamsException("Box length should be positive value");
        }

        /// <summary>
        /// The box is the only shape that fills all three size slots; its resolution is checked by
        /// CheckGeomResolution rather than inside CheckBoxParams.
        /// </summary>
        public SectionNet BuildBox(double width, double height, double length, int geomResolution)
        {
            CheckBoxParams(width, height, length);
            CheckGeomResolution(geomResolution);
            return Build(StdShape.Box, width, height, length, geomResolution);
        }

        public void CheckTorusParams(double radius, double radiusTube, int geomResolution)
        {
            if (radius <= m_tol)
                throw new CheckParamsException("Torus radius should be positive value");

            if (radiusTube <= m_tol)
                throw new CheckParamsException("Torus tube radius should be positive value");

            if (geomResolution <= 0 || geomResolution > 10000)
                throw new CheckParamsException("Resolution must be between 1 and 10000");
        }

        public SectionNet BuildTorus(double radius, double radiusTube, int geomResolution)
        {
            CheckTorusParams(radius, radiusTube, geomResolution);
            return Build(StdShape.Torus, radius, radiusTube, 0.0, geomResolution);
        }

        #endregion

        #region Single Position Build

        public void CheckCircleParams(double radius)
        {
            if (radius <= m_tol)
                throw new CheckParamsException("Circle radius should be positive value");
        }

        public SectionNet BuildCircle(double radius)
        {
            CheckCircleParams(radius);
            // Circle and ellipse pass 0 as resolution, so the 1 to 10000 range is not applied to
            // these two shapes.
            return Build(StdShape.Circle, radius, 0.0, 0.0, 0);
        }

        public void CheckEllipseParams(double bigRadius, double smallRadius)
        {
            if (bigRadius <= m_tol)
                throw new CheckParamsException("Ellipse big radius should be positive value");

            if (smallRadius <= m_tol)
                throw new CheckParamsException("Ellipse small radius should be positive value");
        }

        public SectionNet BuildEllipse(double bigRadius, double smallRadius)
        {
            CheckEllipseParams(bigRadius, smallRadius);
            return Build(StdShape.Ellipse, bigRadius, smallRadius, 0.0, 0);
        }
        #endregion

        /// <summary>
        /// Get m_name in ANSI char coding
        /// </summary>
        private unsafe sbyte* GetNameAnsi()
        {
            // The buffer is unmanaged heap memory owned by the caller, who must release it with
            // Marshal.FreeHGlobal, as Build does.
            IntPtr pstr = Marshal.StringToHGlobalAnsi(m_name);
            return (sbyte*)pstr.ToPointer();
        }

        /// <summary>
        /// Have the native model add the standard shape as a new section
        /// </summary>
        private unsafe SectionNet Build(StdShape shape, double size1, double size2, double size3, int geomResolution)
        {
            // With no native model attached, validation has already passed, but nothing is built
            // and an empty SectionNet comes back instead of an exception.
            Model* pMod = m_model.m_pModel;
            if (pMod == null)
                return new SectionNet();

            DIPoint origin;
            m_sectionOrigin.CopyTo(&origin);
            // The ANSI name must stay allocated through the native call, so it is freed only after
            // AddStdShape returns.
            sbyte* name = GetNameAnsi();
            SceneItem* pSection = pMod->AddStdShape(shape, name, &origin, m_useBSplines, size1, size2, size3, geomResolution);
            Marshal.FreeHGlobal((IntPtr)name);

            // The model is marked modified after each native add, whatever pointer that add
            // returned.
            m_model.SetPersistModifiedFlag(true);
            return new SectionNet(pSection);
        }

        /// <summary>
        /// Uses the same 1 to 10000 range as the resolution checks inside the other Check methods.
        /// </summary>
        private void CheckGeomResolution(int geomResolution)
        {
            if (geomResolution <= 0 || geomResolution > 10000)
                throw new CheckParamsException("Resolution must be between 1 and 10000");
        }

        #region IDisposable Members

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }


        public void Dispose()
        {
            // Standard dispose pattern: Dispose(true), then finalization is suppressed; the
            // overridable Dispose holds no cleanup.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
