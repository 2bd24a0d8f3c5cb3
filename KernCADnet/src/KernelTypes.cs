using System.Runtime.InteropServices;

namespace KernCADnet {
    // The kernel's value types and the interfaces that ActiveXInterfaces.cs names.
    // The interfaces' GUIDs belong to the kernel's type library, which is not part of this repository:
    // they are declared here without [ComImport] and without members, as no caller uses one yet.

    [StructLayout(LayoutKind.Sequential)]
    public struct DIPoint {
        /// <summary>
        /// Sequential layout of three doubles, 24 bytes. Field order and types must match the
        /// native point, because the struct crosses COM by reference.
        /// </summary>
        public double x;
        public double y;
        public double z;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct DIVect {
        /// <summary>
        /// Same 24-byte shape as DIPoint, but the signatures keep the two types apart.
        /// </summary>
        public double x;
        public double y;
        public double z;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct KC2D {
        /// <summary>
        /// Two doubles, 16 bytes, in x, y order.
        /// </summary>
        public double x;
        public double y;
    }

    /// <summary>
    /// With no members, the underlying type is int. Values pass to and from the kernel as raw ints,
    /// with no named case to compare against.
    /// </summary>
    public enum TopAbs_ShapeEnumKO {
    }

    /// <summary>
    /// These interfaces declare no members, so nothing can be called through them; they only type
    /// the parameters.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IArray2 {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IKO_TopoDS_Shape {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IKO_Geom_Geometry {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IKO_Graphic2d_Primitive {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IKO_TopoDS_Wire {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IKO_TopoDS_Shell {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IKO_TopoDS_Solid {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IKO_TopoDS_CompSolid {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IKO_TopoDS_Compound {
    }
}
