/*
 * An issuer record within a study, tagged with a business line and a bond timeline.
 */
namespace PluginArchitecture
{
    public interface IIssuerInfo : IEditableObject
    {
        int ID { get; set; }
        int StudyID { get; set; }
        string IssuerName { get; set; }
        BusinessLine BusinessLine { get; set; }
        BondTimeline TimeLine { get; set; }
    }
}
