namespace GeomProxy
{
    public enum ValtaZaClassId
    {
        /// <summary>
        /// Values run implicitly from 0, so inserting or reordering renumbers later members.
        /// </summary>
        eC3DSectionId,
        eCSectSORId,
        eMeshSectBaseId,
        ePointArraySectionId,
        eLabel3DId,
        eSegmentStripSectionId,
        eViewPointId,
        eSceneItem,
        eLineSectionId,
        eOverlayId,
        eMeasurementId,
        eSectionOccId,
        eBRepTextSectionId,
        eBRepCharSectionId,
        eSmartLabelId,
        /// <summary>
        /// Aliases the last member (14), so it is inclusive; a count needs __MaxId + 1.
        /// </summary>
        __MaxId = eSmartLabelId
    }
}
