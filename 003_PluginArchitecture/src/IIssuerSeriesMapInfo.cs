/*
 * Links one issuer, series and project together with a bond type and a debt class name.
 */
namespace PluginArchitecture
{
    public interface IIssuerSeriesMapInfo : IEditableObject
    {
        IIssuerInfo Issuer { get; set; }
        ISeriesInfo Series { get; set; }
        IProject Project { get; set; }
        BondType BondType { get; set; }
        string DebtClassName { get; set; }
    }
}
