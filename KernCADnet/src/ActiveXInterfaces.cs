/*
 * Declares managed views of native COM interfaces: an interface taking a parameter U and handing
 * back points and vectors through ref arguments, a model container, polygon and triangulation
 * meshes, indexed arrays of numbers, points, vectors and shapes, a shape explorer and a shape
 * builder. Each interface derives directly from IUnknown, so the runtime calls its members by slot
 * position. Member order must therefore match the native vtable exactly. No method uses
 * PreserveSig, so a failing HRESULT surfaces as an exception, and a declared return type maps to
 * the native retval parameter. Most getters write into ref or out arguments. Bulk data moves
 * through array interfaces passed in as arguments rather than returned.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernCADnet {
    /// <summary>
    /// The GUID must equal the native interface ID. Casting a COM object to this type queries for
    /// that ID, so a mismatch makes the cast throw InvalidCastException rather than bind to some
    /// other vtable.
    /// </summary>
    [ComImport]
    [Guid("05EC5404-9D05-4278-88D0-6DFD6385A11E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IKO_JetUnivar {
        /// <summary>
        /// Calls to these five methods go by slot in declaration order. Inserting, removing or
        /// reordering any one of them shifts every later call onto a different native function, and
        /// nothing in the signatures catches that.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void D0(double U, ref DIPoint P);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void D1(double U, ref DIPoint P, ref DIVect V1);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void D2(double U, ref DIPoint P, ref DIVect V1, ref DIVect V2);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void D3(double U, ref DIPoint P, ref DIVect V1, ref DIVect V2, ref DIVect V3);
        /// <summary>
        /// DN takes an extra int n and a single ref vector, where D1 to D3 take several. Because
        /// the parameter is ref, the caller must pass an initialized, assignable variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DN(double U, int n, ref DIVect v);
    }

    /// <summary>
    /// Each Add method yields an IKO_Standard_Object through the native retval slot. A failing
    /// HRESULT is raised as COMException rather than returned as a null result.
    /// </summary>
    [ComImport]
    [Guid("261860EF-912E-4F9A-9A0D-9E6C417725C5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IKO_Model {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IKO_Standard_Object AddShape([MarshalAs(UnmanagedType.Interface), In] IKO_TopoDS_Shape Shape);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IKO_Standard_Object AddGeometryItem([MarshalAs(UnmanagedType.Interface), In] IKO_Geom_Geometry item);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IKO_Standard_Object AddGraphic2d([MarshalAs(UnmanagedType.Interface), In] IKO_Graphic2d_Primitive item);
    }

    [ComImport]
    [Guid("1AF9AEB7-C312-4F22-AABF-30A0A08797B5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IKO_Poly_Polygon2D {
        /// <summary>
        /// Init and Nodes both take the point array as an in-only interface pointer, so the
        /// caller's reference is never replaced. Any data Nodes moves has to travel through the
        /// array object the caller supplies.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Init([MarshalAs(UnmanagedType.Interface), In] IKO_TColgp_Array1OfPnt2d Nodes);
        /// <summary>
        /// Reading and writing the deflection are split across two members. GetDeflection writes
        /// into a ref double, while Deflection takes the new value by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetDeflection(ref double val);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Deflection(double d);
        /// <summary>
        /// The count comes back through a ref int, so callers declare it first, for example int n =
        /// 0; poly.NbNodes(ref n); after which n holds the native value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void NbNodes(ref int Nodes);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Nodes([MarshalAs(UnmanagedType.Interface), In] IKO_TColgp_Array1OfPnt2d Nodes);
    }

    [ComImport]
    [Guid("D3B351DE-C05E-43AB-B4E9-0DAB0D171028")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IKO_Poly_Polygon3D {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Init([MarshalAs(UnmanagedType.Interface), In] IKO_TColgp_Array1OfPnt Nodes);
        /// <summary>
        /// Init2 differs from Init only by also passing a real array named Parameters alongside the
        /// points.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Init2([MarshalAs(UnmanagedType.Interface), In] IKO_TColgp_Array1OfPnt Nodes, [MarshalAs(UnmanagedType.Interface), In] IKO_TColStd_Array1OfReal Parameters);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetDeflection(ref double Deflection);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Deflection(double d);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void NbNodes(ref int Nodes);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Nodes([MarshalAs(UnmanagedType.Interface), In] IKO_TColgp_Array1OfPnt Nodes);
        /// <summary>
        /// HasParameters answers through a ref int here, whereas the PolygonOnTriangulation
        /// counterpart uses ref bool. Code written against one interface cannot move to the other
        /// by changing only the interface type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void HasParameters(ref int ret);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Parameters([MarshalAs(UnmanagedType.Interface), In] IKO_TColStd_Array1OfReal @params);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ChangeParameters([MarshalAs(UnmanagedType.Interface), In] IKO_TColStd_Array1OfReal @params);
    }

    [ComImport]
    [Guid("94AC6334-A23C-4390-B268-B701A3568CF8")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IKO_Poly_PolygonOnTriangulation {
        /// <summary>
        /// Nodes here are integer arrays rather than point arrays, unlike the 2D and 3D polygon
        /// interfaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Init([MarshalAs(UnmanagedType.Interface), In] IKO_TColStd_Array1OfInteger Nodes);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Init2([MarshalAs(UnmanagedType.Interface), In] IKO_TColStd_Array1OfInteger Nodes, [MarshalAs(UnmanagedType.Interface), In] IKO_TColStd_Array1OfReal Parameters);
        /// <summary>
        /// The naming runs the other way from the polygon interfaces above. Here Deflection with a
        /// ref double is the reader and Deflection2 is the writer, so calls ported between these
        /// interfaces must be remapped.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Deflection(ref double d);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Deflection2(double d);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void NbNodes(ref int count);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Nodes([MarshalAs(UnmanagedType.Interface), In] IKO_TColStd_Array1OfInteger Nodes);
        /// <summary>
        /// In a COM interface signature, bool is marshaled as a two-byte VARIANT_BOOL by default,
        /// so native code sees -1 for true and 0 for false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void HasParameters(ref bool val);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Parameters([MarshalAs(UnmanagedType.Interface), In] IKO_TColStd_Array1OfReal @params);
    }

    [ComImport]
    [Guid("989992C4-F81D-41DF-A89C-5AB1D833B85E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IKO_Poly_Triangulation {
        /// <summary>
        /// Init takes only the two counts and a bool flag. The flag crosses as VARIANT_BOOL, like
        /// the other bool members of this interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Init([In] int NbNodes, [In] int nbTriangles, [In] bool UVNodes);
        /// <summary>
        /// Init2 and Init3 pass triangles as an IArray2, and Init3 also carries a 2D point array
        /// named UVNodes. Every argument of both is in-only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Init2([MarshalAs(UnmanagedType.Interface), In] IKO_TColgp_Array1OfPnt Nodes, [MarshalAs(UnmanagedType.Interface), In] IArray2 Triangles);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Init3([MarshalAs(UnmanagedType.Interface), In] IKO_TColgp_Array1OfPnt Nodes, [MarshalAs(UnmanagedType.Interface), In] IKO_TColgp_Array1OfPnt2d UVNodes, [MarshalAs(UnmanagedType.Interface), In] IArray2 Triangles);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetDeflection(ref double Deflection);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Deflection(double d);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveUVNodes();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void NbNodes(ref int Nodes);
        /// <summary>
        /// nbTriangles and normals keep their lowercase names. Dispatch goes by slot, so the
        /// managed name need not match a native one, but renaming still breaks managed callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void nbTriangles(ref int Triangles);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void HasUVNodes(ref bool val);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Nodes([MarshalAs(UnmanagedType.Interface), In] IKO_TColgp_Array1OfPnt Nodes);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ChangeNodes([MarshalAs(UnmanagedType.Interface), In] IKO_TColgp_Array1OfPnt Nodes);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UVNodes([MarshalAs(UnmanagedType.Interface), In] IKO_TColgp_Array1OfPnt2d Nodes);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ChangeUVNodes([MarshalAs(UnmanagedType.Interface), In] IKO_TColgp_Array1OfPnt2d Nodes);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Triangles([MarshalAs(UnmanagedType.Interface), In] IArray2 Triangles);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ChangeTriangles([MarshalAs(UnmanagedType.Interface), In] IArray2 Triangles);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetNormals([MarshalAs(UnmanagedType.Interface), In] IKO_TColgp_Array1OfVec theNormals);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void normals([MarshalAs(UnmanagedType.Interface), In] IKO_TColgp_Array1OfVec normals);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ChangeNormals([MarshalAs(UnmanagedType.Interface), In] IKO_TColgp_Array1OfVec normals);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void HasNormals(ref bool val);
    }

    [ComImport]
    [Guid("E893F754-1DBD-41B4-AFC0-53D859BED941")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IKO_Standard_Object {
        /// <summary>
        /// The name travels as a BSTR by ref. The marshaler sends the current string in and
        /// converts whatever BSTR the native side leaves there back into a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetTypeName([MarshalAs(UnmanagedType.BStr)] ref string name);
        /// <summary>
        /// Replicate hands back an object through a ref interface pointer, so the variable passed
        /// in may be replaced by the call. Copy only takes the other object in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Replicate([MarshalAs(UnmanagedType.Interface)] ref IKO_Standard_Object newCopy);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Copy([MarshalAs(UnmanagedType.Interface), In] IKO_Standard_Object other);
    }

    [ComImport]
    [Guid("D7E48CA5-486E-4BA0-B053-F59A2A32E453")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IKO_TColStd_Array1 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Create([In] int lower, [In] int upper);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Assign([MarshalAs(UnmanagedType.Interface), In] IKO_TColStd_Array1 iArr);
        /// <summary>
        /// Length, lower and upper return through the retval slot, unlike the bound getters of
        /// IKO_TColStd_Array2, which write into ref ints.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int Length();
        [MethodImpl(MethodImplOptions.InternalCall)]
        int lower();
        [MethodImpl(MethodImplOptions.InternalCall)]
        int upper();
    }

    [ComImport]
    [Guid("C910C260-8EC5-4279-A340-86902166437C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IKO_TColStd_Array1OfBoolean {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Create([In] int lower, [In] int upper);
        /// <summary>
        /// The element crosses as a double, not a bool, in both directions; the parameter name
        /// VARIANT_BOOL stands as declared. A managed caller therefore passes and receives double
        /// values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetValue([In] int Index, [In] double VARIANT_BOOL);
        [MethodImpl(MethodImplOptions.InternalCall)]
        double GetValue([In] int Index);
    }

    [ComImport]
    [Guid("C1A3CFF1-8869-4F07-96FD-523B83925961")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IKO_TColStd_Array1OfInteger {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Create([In] int lower, [In] int upper);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetValue([In] int Index, [In] int d);
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetValue([In] int Index);
    }

    [ComImport]
    [Guid("D89F0E73-1152-4C0D-96E7-59450597C7B9")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IKO_TColStd_Array1OfReal {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Create([In] int lower, [In] int upper);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetValue([In] int Index, [In] double d);
        /// <summary>
        /// The reader here is named Value, not GetValue as in the integer and boolean arrays.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        double Value([In] int Index);
    }

    [ComImport]
    [Guid("4474368B-16A9-4643-8B1A-33233248E44C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IKO_TColStd_Array2 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Create([In] int R1, [In] int R2, [In] int C1, [In] int C2);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Destroy();
        /// <summary>
        /// Each size and bound getter writes into an [In, Out] ref int. The caller's starting value
        /// goes to native code and is then overwritten, for example int rows = 0; arr.ColLength(ref
        /// rows);
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ColLength([In, Out] ref int Length);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RowLength([In, Out] ref int Length);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LowerCol([In, Out] ref int ind);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LowerRow([In, Out] ref int ind);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpperCol([In, Out] ref int ind);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpperRow([In, Out] ref int ind);
    }

    [ComImport]
    [Guid("7686D11B-77D7-4AB6-B625-A4DB5DA3FE2F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IKO_TColStd_Array2OfReal {
        /// <summary>
        /// Create takes row bounds R1, R2 and then column bounds C1, C2, the same order as the
        /// other two-dimensional arrays. The absent [In] markers change nothing, because ints
        /// passed by value are in-only anyway.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Create(int R1, int R2, int C1, int C2);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetValue(int Row, int Col, double d);
        [MethodImpl(MethodImplOptions.InternalCall)]
        double GetValue([In] int Row, [In] int Col);
    }

    [ComImport]
    [Guid("C472C188-3CFC-4D85-89C0-99C33F9F8566")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IKO_TColgp_Array1OfPnt {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Create([In] int lower, [In] int upper);
        /// <summary>
        /// The point goes by ref, so the caller must pass an assignable variable, not a property or
        /// a method result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetValue([In] int Index, ref DIPoint pt);
        /// <summary>
        /// GetValue uses out, so the DIPoint need not be initialized before the call and is
        /// definitely assigned after it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetValue([In] int Index, out DIPoint pt);
    }

    [ComImport]
    [Guid("EA90C8EA-5097-4551-8431-A4D3B1BF5139")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IKO_TColgp_Array1OfPnt2d {
        /// <summary>
        /// This point array declares no Create, unlike the other one-dimensional arrays here. Its
        /// GetValue takes KC2D by ref instead of out, so the target must be initialized first, for
        /// example KC2D p = default; arr.GetValue(i, ref p);
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetValue([In] int Index, ref KC2D pt);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetValue([In] int Index, ref KC2D pt);
    }

    /// <summary>
    /// Mirrors IKO_TColgp_Array1OfPnt with DIVect elements: ref when writing, out when reading.
    /// </summary>
    [ComImport]
    [Guid("21C950AC-B796-423F-B2FB-7551DC8C5815")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IKO_TColgp_Array1OfVec {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Create([In] int lower, [In] int upper);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetValue([In] int Index, ref DIVect pt);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetValue([In] int Index, out DIVect pt);
    }

    [ComImport]
    [Guid("A9CCB766-A422-4019-92BD-F1351A704213")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IKO_TColgp_Array2OfPnt {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Create([In] int R1, [In] int R2, [In] int C1, [In] int C2);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetValue([In] int Row, [In] int Col, ref DIPoint pt);
        /// <summary>
        /// The reader is named Value and fills an out DIPoint. Row comes before Col, matching
        /// SetValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Value([In] int Row, [In] int Col, out DIPoint pt);
    }

    [ComImport]
    [Guid("A13EBB7A-88FF-41C2-B0B1-A570086B5672")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IKO_TopExp_Explorer {
        /// <summary>
        /// The shape kind is passed by value as the enum's underlying integer. TopAbs_ShapeEnumKO
        /// members must therefore keep the numbers the native side expects, and reordering them
        /// changes what is asked for.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IKO_TopTools_Array1OfShape GetSubShapes(TopAbs_ShapeEnumKO type);
        /// <summary>
        /// GetAncestors takes a shape in besides the kind. Like GetSubShapes, it returns the array
        /// interface through the retval slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IKO_TopTools_Array1OfShape GetAncestors([MarshalAs(UnmanagedType.Interface), In] IKO_TopoDS_Shape topShape, TopAbs_ShapeEnumKO type);
    }

    [ComImport]
    [Guid("A860B1FE-F826-4D76-9659-AD6DEB1A1FA9")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IKO_TopTools_Array1OfShape {
        /// <summary>
        /// GetSize and GetValue both return through the retval slot rather than filling ref
        /// arguments, unlike most getters in this file.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetSize();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetValue([In] int Index, [MarshalAs(UnmanagedType.Interface), In] IKO_TopoDS_Shape Shape);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IKO_TopoDS_Shape GetValue([In] int Index);
    }

    [ComImport]
    [Guid("994FFFC5-59E6-4357-9A06-9A6979D41A33")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IKO_TopoDS_Builder {
        /// <summary>
        /// Each Make method takes the target interface in-only and returns nothing. Any result must
        /// show up in the object the caller passes, since the reference itself is never replaced.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MakeWire([MarshalAs(UnmanagedType.Interface), In] IKO_TopoDS_Wire wire);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MakeShell([MarshalAs(UnmanagedType.Interface), In] IKO_TopoDS_Shell shell);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MakeSolid([MarshalAs(UnmanagedType.Interface), In] IKO_TopoDS_Solid solid);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MakeCompSolid([MarshalAs(UnmanagedType.Interface), In] IKO_TopoDS_CompSolid compSolid);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MakeCompound([MarshalAs(UnmanagedType.Interface), In] IKO_TopoDS_Compound compound);
        /// <summary>
        /// Add and Remove take the containing shape first and the shape being added or removed
        /// second. Swapping them still compiles, because both parameters are IKO_TopoDS_Shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Add([MarshalAs(UnmanagedType.Interface), In] IKO_TopoDS_Shape shapeTo, [MarshalAs(UnmanagedType.Interface), In] IKO_TopoDS_Shape shapeAdded);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([MarshalAs(UnmanagedType.Interface), In] IKO_TopoDS_Shape shapeFrom, [MarshalAs(UnmanagedType.Interface), In] IKO_TopoDS_Shape shapeRemoved);
    }
}
