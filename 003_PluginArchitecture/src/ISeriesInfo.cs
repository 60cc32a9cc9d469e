/*
 * A series record in a study: an ID and a name.
 */
namespace PluginArchitecture
{
    public interface ISeriesInfo : IEditableObject
    {
        int ID { get; set; }
        int StudyID { get; set; }
        string SeriesName { get; set; }
    }
}
