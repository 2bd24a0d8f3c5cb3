namespace GeomProxy
{
    /// <summary>
    /// Helpers over the native element calls
    /// </summary>
    internal static class ElemtCPP
    {
        /// <summary>
        /// pItem must be non-null and must be an Elemt. Callers check IsEmpty first.
        /// </summary>
        public static unsafe bool IsVisible(SceneItem* pItem)
        {
            return ((Elemt*)pItem)->IsVisible();
        }

        /// <summary>
        /// A null parent yields an empty wrapper.
        /// </summary>
        public static unsafe SceneItemManaged GetParent(SceneItem* pParent)
        {
            return new SceneItemManaged(pParent);
        }
    }

    /// <summary>
    /// Helpers over the native model calls
    /// </summary>
    internal static class CModelCPP
    {
        public static unsafe bool IsSelected(Elemt* pElemt)
        {
            return pElemt->IsSelected();
        }
    }
}
