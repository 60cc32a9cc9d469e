/*
 * Defines one study: its identity and purpose, the fiscal year range, the bond set IDs to load for
 * each group, and a final flag with comments. HistoricalYear, StartFiscalYear, EndFiscalYear and
 * NumberOfStudyYears are each settable on their own, so nothing here keeps them consistent.
 */
using System;

namespace PluginArchitecture
{
    public interface IStudyParameters : IEditableObject
    {
        int StudyID { get; set; }
        string StudyName { get; set; }
        string StudyDescription { get; set; }
        string StudyPurpose { get; set; }
        int HistoricalYear { get; set; }
        int StartFiscalYear { get; set; }
        int EndFiscalYear { get; set; }
        int NumberOfStudyYears { get; set; }
        DateTime FiscalYearModel { get; set; }
        BusinessLine BusinessLinesIncluded { get; set; }
        int FederalHistoricalBondSetID { get; set; }
        int FederalProjectedBondSetID { get; set; }
        int NonFederalHistoricalBondSetID { get; set; }
        int NonFederalProjectedBondSetID { get; set; }
        int ReplacementBondSetID { get; set; }
        Boolean MarkFinal { get; set; }
        string MarkFinalComments { get; set; }
    }
}
